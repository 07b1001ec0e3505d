// Stands in for WPF's WindowsBase dispatcher (System.Windows.Threading.Dispatcher, DispatcherPriority,
// DispatcherOperation, DispatcherObject.Dispatcher) under Mono, for tests only: Mono's own dispatcher lacks
// Invoke(Action) and its Run does not end on InvokeShutdown. One queue per thread; Run works it off until
// shutdown; Invoke from another thread waits for the call.
using System.Collections.Concurrent;
using System.Threading;

namespace System.Windows.Threading
{
    public enum DispatcherPriority
    {
        Invalid = -1, Inactive = 0, SystemIdle = 1, ApplicationIdle = 2, ContextIdle = 3, Background = 4,
        Input = 5, Loaded = 6, Render = 7, DataBind = 8, Normal = 9, Send = 10
    }

    public sealed class DispatcherOperation
    {
        internal readonly ManualResetEventSlim Done = new ManualResetEventSlim();
        internal Exception Error;
    }

    public sealed partial class Dispatcher
    {
        private static readonly ConcurrentDictionary<Thread, Dispatcher> dispatchers = new ConcurrentDictionary<Thread, Dispatcher>();
        private readonly BlockingCollection<Tuple<Delegate, DispatcherOperation>> queue = new BlockingCollection<Tuple<Delegate, DispatcherOperation>>();
        private volatile bool shutdown;

        private Dispatcher(Thread thread) { Thread = thread; }

        public Thread Thread { get; }
        public static Dispatcher CurrentDispatcher { get { return dispatchers.GetOrAdd(Thread.CurrentThread, t => new Dispatcher(t)); } }
        public static Dispatcher FromThread(Thread thread) { Dispatcher d; return thread != null && dispatchers.TryGetValue(thread, out d) ? d : null; }

        public static void Run()
        {
            Dispatcher d = CurrentDispatcher;
            while (!d.shutdown)
            {
                Tuple<Delegate, DispatcherOperation> item;
                if (!d.queue.TryTake(out item, 100)) continue;
                // An exception from a queued call is stored on its operation and the loop goes on,
                // whereas WPF would raise Dispatcher.UnhandledException.
                try { item.Item1.DynamicInvoke(); }
                catch (Exception e) { item.Item2.Error = e.InnerException ?? e; }
                item.Item2.Done.Set();
            }
            dispatchers.TryRemove(d.Thread, out d);
        }

        /// <summary>
        /// Priority is ignored: every call joins one first-in, first-out queue, whereas WPF runs
        /// queued calls in priority order.
        /// </summary>
        public DispatcherOperation BeginInvoke(DispatcherPriority priority, Delegate method)
        {
            var operation = new DispatcherOperation();
            queue.Add(Tuple.Create(method, operation));
            return operation;
        }

        public void Invoke(Action callback) { Invoke(callback, DispatcherPriority.Send); }

        public void Invoke(Action callback, DispatcherPriority priority)
        {
            if (Thread == Thread.CurrentThread) { callback(); return; }
            DispatcherOperation operation = BeginInvoke(priority, callback);
            operation.Done.Wait();
            if (operation.Error != null) throw operation.Error;
        }

        public void InvokeShutdown() { shutdown = true; }
    }

    public partial class DispatcherObject
    {
        private readonly Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
        public Dispatcher Dispatcher { get { return dispatcher; } }
    }
}
