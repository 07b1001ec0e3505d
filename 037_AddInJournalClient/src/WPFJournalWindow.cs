/*
 * Records a WPF window being closed by the system close command and can close it again on replay.
 * It hooks the native window procedure of the wrapped Window and watches its messages.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using AddInJournalClient.Base;

namespace AddInJournalClient
{
    class WPFJournalWindow : WPFJournalControl
    {
        public override void AddEventHandlers()
        {
            // The hook is attached to the window's native handle, so the handle must exist when
            // AddEventHandlers runs.
            WinProcHook hook = new WinProcHook();
            hook.WinProcEvent += OnWinProc;
            IntPtr windowHandle = new WindowInteropHelper(Get<Window>()).Handle;
            hook.Attach(windowHandle);
        }

        private void OnWinProc(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            try
            {
                // Record the window being closed through the system command
                // (eg. pressing the close button or alt-f4).
                if ((Msg == WindowsAPI.WM_SYSCOMMAND) && (wParam == WindowsAPI.SC_CLOSE))
                {
                    Record("Close");
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        /// <summary>
        /// This is the counterpart of the recorded "Close" action and closes the wrapped Window.
        /// </summary>
        private void Close()
        {
            Get<Window>().Close();
        }
    }
}
