using System;

namespace Win32
{
    /// <summary>
    /// A hook of the given type on the current thread; each call of the hook procedure raises
    /// HookInvoked and then passes the call on to the next hook.
    /// </summary>
    public class LocalWindowsHook
    {
        public class HookEventArgs : EventArgs
        {
            public int HookCode;
            public IntPtr wParam;
            public IntPtr lParam;
        }

        public delegate void HookEventHandler(object sender, HookEventArgs e);

        public event HookEventHandler HookInvoked;

        private readonly User32.HookType HookTypeRef;
        // Kept in a field so the delegate handed to the system is not collected while installed.
        private readonly User32.HookProc FilterFunc;
        private IntPtr HookHandle = IntPtr.Zero;

        public LocalWindowsHook(User32.HookType hook)
        {
            HookTypeRef = hook;
            FilterFunc = CoreHookProc;
        }

        private int CoreHookProc(int code, IntPtr wParam, IntPtr lParam)
        {
            if (code < 0) return User32.CallNextHookEx(HookHandle, code, wParam, lParam);

            if (HookInvoked != null)
                HookInvoked(this, new HookEventArgs { HookCode = code, wParam = wParam, lParam = lParam });

            return User32.CallNextHookEx(HookHandle, code, wParam, lParam);
        }

        public void Install()
        {
            HookHandle = User32.SetWindowsHookEx(HookTypeRef, FilterFunc, IntPtr.Zero, User32.GetCurrentThreadId());
        }

        public void Uninstall()
        {
            if (HookHandle == IntPtr.Zero) return;
            User32.UnhookWindowsHookEx(HookHandle);
            HookHandle = IntPtr.Zero;
        }
    }
}
