/*
 * A process-wide singleton that holds tracker factories keyed by unique name, optional per-factory
 * filters, and the ApplicationLifeCycleEvent created by StartUp. Nothing is tracked until StartUp
 * sets that lifecycle. After that, each event passed to Track is first recorded in the lifecycle's
 * recent-event list and then offered to every factory, whose tracker sends it unless the factory's
 * filter returns false. ShutDown disposes the lifecycle, which ends idle and uptime timing, and
 * then clears factories and filters, so factories must be registered again before a later StartUp.
 */
using System;
using System.Collections.Generic;
using Autodesk.Analytics.Events;

namespace Autodesk.Analytics.Core
{
    public class Service : IDisposable
    {
        /// <summary>
        /// Keyed by each factory's UniqueName.
        /// </summary>
        private Dictionary<string, IEventTrackerFactory> factories =
            new Dictionary<string, IEventTrackerFactory>();

        /// <summary>
        /// An optional gate per factory name; a factory with no entry here is still tracked,
        /// because Track swallows the KeyNotFoundException from the lookup.
        /// </summary>
        private readonly Dictionary<string, Func<bool>> trackerFilters = 
            new Dictionary<string, Func<bool>>();

        // singleton =============================================================
        private static Lazy<Service> instance =
            new Lazy<Service>(() => { return new Service(); }, true);

        /// <summary>
        /// Private, so Instance is the only way to obtain the service.
        /// </summary>
        private Service()
        {
        }

        internal IEnumerable<IEventTrackerFactory> TrackerFactories => factories.Values;

        public static Service Instance => instance.Value;

        /// <summary>
        /// Registering the same instance again is a no-op, while a different factory under a taken
        /// name throws, so replacing one requires Unregister first.
        /// </summary>
        public void Register(IEventTrackerFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }

            IEventTrackerFactory exising  = null;
            if (factories.TryGetValue(factory.UniqueName, out exising) && exising != factory)
            {
                throw new InvalidOperationException(
                    $"{factory.UniqueName} is already registered");
            }

            factories[factory.UniqueName] = factory;
        }

        /// <summary>
        /// Returns null rather than throwing when the name is unknown.
        /// </summary>
        public IEventTrackerFactory GetTrackerFactory(string name)
        {
            IEventTrackerFactory factory = null;
            if (!factories.TryGetValue(name, out factory))
            {
                return null;
            }

            return factory;
        }

        /// <summary>
        /// Returns false when the name was not registered, and any filter added under that name
        /// stays in place.
        /// </summary>
        public bool Unregister(string name)
        {
            return factories.Remove(name);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if a filter already exists for the name; a null
        /// filter acts as no filter, because ?.Invoke then yields null, not false.
        /// </summary>
        public void AddTrackerFactoryFilter(string trackerName, Func<bool> filter)
        {
            trackerFilters.Add(trackerName, filter);
        }

        /// <summary>
        /// Does nothing before StartUp or after ShutDown; AnalyticsEvent.Track routes here, so the
        /// lifecycle event itself also passes through, and OnEvent skips it.
        /// </summary>
        public void Track(AnalyticsEvent analyticsEvent)
        {
            if (!IsInitialized)
                return;

            if (lifecycle != null)
                lifecycle.OnEvent(analyticsEvent);

            // For each factory: a null tracker skips it, a filter returning false skips it, and a
            // missing or throwing filter lets the event through.
            foreach (var factory in TrackerFactories)
            {
                var tracker = factory.CreateTracker(analyticsEvent);
                if (tracker== null) continue;
                try
                {
                    // The indexer throws when no filter was added; the empty catch turns that, and
                    // any exception from the filter, into tracking anyway.
                    if (trackerFilters[factory.UniqueName]?.Invoke() == false)
                        continue;
                }
                catch (Exception)
                {
                }
                
                tracker.Track(analyticsEvent, factory);
            }
        }

        // static shortcut ========================================================================
        public static bool IsInitialized => Instance.lifecycle != null;

        /// <summary>
        /// Both return null before StartUp and after ShutDown.
        /// </summary>
        public static ProductInfo Product => IsInitialized ? Instance.lifecycle.Product : null;

        public static UserInfo User => IsInitialized ? Instance.lifecycle.User : null;

        [Obsolete("This function is obsoleted, please use the other version")]
        public static void StartUp(ProductInfo product, UserInfo user, TimeSpan? idleThreshold = null)
        {
            // The lifecycle is assigned before Track, so IsInitialized is already true and its
            // Start event reaches the registered factories.
            Instance.lifecycle = new ApplicationLifeCycleEvent(product, user, 
                idleThreshold ?? TimeSpan.FromMinutes(30));
            Instance.lifecycle.Track();
        }

        public static void StartUp(ProductInfo product, UserInfo user, HostContextInfo hostContextInfo, TimeSpan? idleThreshold = null)
        {
            // The idle threshold defaults to 30 minutes when none is given.
            Instance.lifecycle = new ApplicationLifeCycleEvent(product, user, hostContextInfo,
                idleThreshold ?? TimeSpan.FromMinutes(30));
            Instance.lifecycle.Track();
        }

        /// <summary>
        /// Throws before StartUp, unlike Track, which silently ignores events; a fatal exception
        /// marks the session as crashed.
        /// </summary>
        public static void TrackException(Exception ex, bool isFatal)
        {
            if (Instance.lifecycle == null)
                throw new InvalidOperationException("Service has not started yet!!");

            Instance.lifecycle.OnException(ex, isFatal);
        }

        /// <summary>
        /// Throws if not started; otherwise it disposes the singleton, but Instance itself stays
        /// usable for a later StartUp.
        /// </summary>
        public static void ShutDown()
        {
            if (Instance.lifecycle == null)
                throw new InvalidOperationException("Service has not started yet!!");

            Instance.Dispose();
        }

        // IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            // The lifecycle is disposed before it is nulled, so its closing event still sees
            // IsInitialized true and reaches the factories before they are cleared.
            if (lifecycle != null)
            {
                lifecycle.Dispose();
                lifecycle = null;
                factories.Clear();
                trackerFilters.Clear();
            }
        }

        #region private function ===============================================================
        /// <summary>
        /// Null until StartUp and again after ShutDown; IsInitialized, Product and User all read
        /// it.
        /// </summary>
        private ApplicationLifeCycleEvent lifecycle;
        #endregion
    }
}
