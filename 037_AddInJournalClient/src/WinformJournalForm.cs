/*
 * Records a user closing a form through the system close command and replays it by calling
 * Form.Close. Forms have no managed event for this here, so it hooks the window procedure by
 * handle and watches for WM_SYSCOMMAND with SC_CLOSE.
 */
using System;

namespace AddInJournalClient
{
    class WinformJournalForm : WinformJournalControl
    {
        public override void AddEventHandlers()
        {
            WinProcHook procHook = new WinProcHook();
            procHook.WinProcEvent += new WinProcHook.WinProcHandler(OnWinProc);
            procHook.Attach(WinformControl.Handle);
        }

        void OnWinProc(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            try
            {
                // Only the system close command is recorded; a close requested in code through
                // Form.Close does not send this message.
                if (Msg == WindowsAPI.WM_SYSCOMMAND && wParam == WindowsAPI.SC_CLOSE)
                {
                    Record("Close");
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        void Close()
        {
            Get<System.Windows.Forms.Form>().Close();
        }
    }
}
