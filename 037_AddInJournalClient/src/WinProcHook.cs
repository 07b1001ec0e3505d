using System;
using System.Windows.Forms;

namespace AddInJournalClient
{
    /// <summary>
    /// Subclasses a window and reports each message it receives before the window handles it.
    /// The hook lets go of the window when the window is destroyed.
    /// </summary>
    internal class WinProcHook : NativeWindow
    {
        public delegate void WinProcHandler(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        public event WinProcHandler WinProcEvent;

        public void Attach(IntPtr hwnd)
        {
            AssignHandle(hwnd);
        }

        protected override void WndProc(ref Message m)
        {
            WinProcEvent?.Invoke(m.HWnd, (uint)m.Msg, m.WParam, m.LParam);
            base.WndProc(ref m);
            if ((uint)m.Msg == WindowsAPI.WM_DESTROY)
            {
                ReleaseHandle();
            }
        }
    }
}
