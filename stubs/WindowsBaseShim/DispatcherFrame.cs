// Stands in for WPF's WindowsBase dispatcher frames (System.Windows.Threading.DispatcherFrame,
// Dispatcher.PushFrame) under Mono, for tests only (see Dispatcher.cs): the host stand-in's idle loop pushes
// a frame to run what its thread's dispatcher has queued. PushFrame works the queue off until the frame
// is told to stop (or the dispatcher shuts down).
namespace System.Windows.Threading
{
    public class DispatcherFrame
    {
        public bool Continue { get; set; } = true;
    }

    public sealed partial class Dispatcher
    {
        public static void PushFrame(DispatcherFrame frame)
        {
            Dispatcher d = CurrentDispatcher;
            while (frame.Continue && !d.shutdown)
            {
                Tuple<Delegate, DispatcherOperation> item;
                if (!d.queue.TryTake(out item, 100)) continue;
                try { item.Item1.DynamicInvoke(); }
                catch (Exception e) { item.Item2.Error = e.InnerException ?? e; }
                item.Item2.Done.Set();
            }
        }
    }
}
