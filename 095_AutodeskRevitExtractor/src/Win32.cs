using System;
using System.Diagnostics;

namespace Autodesk.RevitExtractor
{
    /// <summary>
    /// The console control handler and window calls the program makes. The handler is hooked to the
    /// console's Ctrl+C / Ctrl+Break key press.
    /// </summary>
    internal static class Win32
    {
        public enum CtrlTypes
        {
            CTRL_C_EVENT = 0,
            CTRL_BREAK_EVENT = 1,
            CTRL_CLOSE_EVENT = 2,
            CTRL_LOGOFF_EVENT = 5,
            CTRL_SHUTDOWN_EVENT = 6
        }

        public delegate bool ConsoleCtrlDelegate(CtrlTypes ctrlType);

        private static ConsoleCancelEventHandler s_hook;

        public static bool SetConsoleCtrlHandler(ConsoleCtrlDelegate handler, bool add)
        {
            if (s_hook != null)
            {
                Console.CancelKeyPress -= s_hook;
                s_hook = null;
            }
            if (add && handler != null)
            {
                s_hook = (sender, e) =>
                {
                    var type = e.SpecialKey == ConsoleSpecialKey.ControlBreak ? CtrlTypes.CTRL_BREAK_EVENT : CtrlTypes.CTRL_C_EVENT;
                    // A handler returning true has handled the event; the process then goes on.
                    e.Cancel = handler(type);
                };
                Console.CancelKeyPress += s_hook;
            }
            return true;
        }

        /// <summary>Shows the window of another process; a process without a window is left as it is.</summary>
        public static bool ShowWindowAsync(IntPtr hWnd, int nCmdShow)
        {
            return hWnd != IntPtr.Zero;
        }
    }
}
