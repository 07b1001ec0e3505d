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

        private static readonly bool s_isMono = Type.GetType("Mono.Runtime") != null;

        public void Attach(IntPtr hwnd)
        {
            // Mono's NativeWindow takes a handle over rather than subclassing it, so the window's own
            // NativeWindow (a WinForms control's) would lose its messages: a window owned already is
            // left unhooked there.
            if (s_isMono && NativeWindow.FromHandle(hwnd) != null)
            {
                return;
            }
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
