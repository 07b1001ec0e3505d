// Stand-in for the host CAD program: its UI thread's dispatcher (System.Windows.Threading, WindowsBase). Each
// time the host idles (after the model opens, after each command, and every 0.1 s of --idle SECONDS) it runs
// what its thread's dispatcher has queued so far: the add-ins' queued operations and the ticks of their
// DispatcherTimers that are due.
using System;
using System.Windows.Threading;

namespace Host
{
    public partial class Session
    {
        /// <summary>Runs the operations queued on this thread's dispatcher up to now, then returns.</summary>
        private static void RunDispatcher()
        {
            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.SystemIdle, (Action)(() => frame.Continue = false));
            Dispatcher.PushFrame(frame);
        }
    }
}
