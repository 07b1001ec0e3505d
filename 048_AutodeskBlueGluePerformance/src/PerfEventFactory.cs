/*
 * Collects performance events through a background write-behind queue. CreatePerfEvent stamps an
 * event with the start time and the host's IPv4 address. SaveEvent fills in the end and elapsed
 * times and, when collection is enabled, queues the event, and a lazily started task takes events
 * off the queue and hands them to the injected data store. The enabled flag and the shutdown wait
 * are read from the executing assembly's app settings, and shutdown queues a sentinel event,
 * closes the queue and waits for the consumer before disposing the shared Windsor container that
 * GetFactory resolves factories from.
 */
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using Castle.Windsor;
using Castle.Windsor.Configuration.Interpreters;
using log4net;

namespace Autodesk.BlueGlue.Performance
{
    public class PerfEventFactory
    {
        public const string PERF_EVT_ENABLED_FLAG = "blueglue.performance.enable";
        const string PERF_EVT_TIMEOUT = "blueglue.performance.timeout";
        const string VERSION = "v1";
        /// <summary>
        /// An event whose RunId equals this value stops the WriteBehind loop instead of being
        /// persisted.
        /// </summary>
        public const string SHUTDOWN_SIGNAL = "BlueGluePerfShutDown";
        readonly BlockingCollection<PerfEvent> m_queue;
        readonly IPerfEventDataStore m_store;
        Task m_task;
        bool m_initialized;
        bool m_enabled;
        string m_hostName;
        readonly int m_timeout;
        
        public static string NProfileConfigPath { get; set; }
        
        readonly ILog LOG = LogManager.GetLogger(typeof(PerfEventFactory));
        readonly object m_lock = new object();
        /// <summary>
        /// Built on the first GetFactory or shutdown call, so NProfileConfigPath must be set before
        /// then; when it is empty, XmlInterpreter reads the application's own configuration file.
        /// </summary>
        static readonly Lazy<IWindsorContainer> m_container = new Lazy<IWindsorContainer>(() => new WindsorContainer(string.IsNullOrEmpty(NProfileConfigPath) ? new XmlInterpreter() : new XmlInterpreter(NProfileConfigPath)));
        
        public PerfEventFactory(IPerfEventDataStore a_store)
            : this(new BlockingCollection<PerfEvent>(), null, a_store)
        {
        }

        internal PerfEventFactory(BlockingCollection<PerfEvent> a_queue, Task a_task, IPerfEventDataStore a_store)
        {
            // If either setting is missing or unparsable, the catch logs it and the fields keep
            // what was parsed so far: false for enabled, zero for timeout, so shutdown would not
            // wait at all.
            var config = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
            try
            {
                m_enabled = bool.Parse(config.AppSettings.Settings[PERF_EVT_ENABLED_FLAG].Value);
                m_timeout = int.Parse(config.AppSettings.Settings[PERF_EVT_TIMEOUT].Value);
            }
            catch (Exception e)
            {
                LOG?.Error("Failed to read configuration", e);
            }

            m_store = a_store;
            m_queue = a_queue;
            m_task = a_task;
        }

        void InitializeIfNeeded()
        {
            lock (m_lock)
            {
                if (m_initialized)
                {
                    return;
                }

                // A task passed to the internal constructor is kept as is and is not started here.
                if (m_task == null)
                {
                    m_task = new Task(WriteBehind);
                    m_task.Start();
                }

                m_initialized = true;
            }
        }

        string GetHostName()
        {
            lock (m_lock)
            {
                if (m_hostName == null)
                {
                    try
                    {
                        // The first IPv4 address is cached; if there is none, the field stays null
                        // and the lookup repeats on the next call.
                        var addressList = Dns.GetHostAddresses(Dns.GetHostName());
                        foreach (var address in addressList)
                        {
                            if (address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                m_hostName = address.ToString();
                                break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        throw new PerfException("Failed to initialize the host address", e);
                    }
                }

                return m_hostName;
            }
        }

        public bool IsEnabled()
        {
            lock (m_lock)
            {
                return m_enabled;
            }
        }

        public void SetEnabled(bool a_enabled)
        {
            lock (m_lock)
            {
                m_enabled = a_enabled;
            }
        }

        public PerfEvent CreatePerfEvent(string a_runId)
        {
            return new PerfEvent(a_runId, VERSION, CurrentTimeMillis(), GetHostName());
        }

        public void SaveEvent(PerfEvent a_evt)
        {
            var stopTime = CurrentTimeMillis();
            // Example: a StartTime of 1000 and a stop time of 1250 give EndTime 1250 and
            // ElapsedTime 250; the timing is recorded even when collection is disabled.
            var elapseTime = stopTime - a_evt.StartTime;

            a_evt.EndTime = stopTime;
            a_evt.ElapsedTime = elapseTime;

            if (IsEnabled())
            {
                InitializeIfNeeded();
                if (!m_queue.TryAdd(a_evt))
                {
                    //make a room in the queue for the new event by taking the head event
                    m_queue.Take();
                    m_queue.TryAdd(a_evt);
                }
            }
        }

        public void shutdown()
        {
            Task task;
            lock (m_lock)
            {
                if (m_task == null)
                {
                    //event collection hasn't been started yet, so there is no reason to stop anything
                    return;
                }

                task = m_task;
            }
            // The sentinel goes in behind events that are already queued, so those are persisted
            // before the loop stops. It is queued only while collection is enabled, and
            // CompleteAdding lets the loop end once the queue is empty.
            SaveEvent(CreatePerfEvent(SHUTDOWN_SIGNAL));
            m_queue.CompleteAdding();
            task.Wait(m_timeout);
            m_container.Value.Dispose();
            LOG?.Debug("PerfEventFactory is shutdown");
        }

        long CurrentTimeMillis()
        {
            // Milliseconds since the Unix epoch, in UTC.
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }

        void WriteBehind()
        {
            while (!m_queue.IsCompleted)
            {
                PerfEvent evt = null;
                try
                {
                    // Take blocks until an event arrives. An exception from Take or from the store
                    // is logged and the loop continues, with evt still null if Take threw.
                    evt = m_queue.Take();
                    if (evt.RunId == SHUTDOWN_SIGNAL)
                    {
                        break;
                    }
                    m_store.PersistEvent(evt);
                }
                catch (Exception e)
                {
                    LOG?.Warn($"Failed to write event '{evt}' to data store", e);
                }
            }
        }

        public static PerfEventFactory GetFactory()
        {
            return m_container.Value.Resolve<PerfEventFactory>();
        }
    }
}
