/*
 * Declares the native user32 and kernel32 entry points, structures and constants for installing a
 * Windows hook on the current thread and for dialog and window-position calls. LocalWindowsHook
 * installs with SetWindowsHookEx on the thread from GetCurrentThreadId, hands each call on with
 * CallNextHookEx, and removes the hook with UnhookWindowsHookEx.
 */
using System;
using System.Runtime.InteropServices;

namespace Win32
{
    /// <summary>
    /// The user32 functions, structures and constants FormHook and LocalWindowsHook call.
    /// </summary>
    public static class User32
    {
        /// <summary>
        /// The values are the Win32 WH_ hook identifiers and go to SetWindowsHookEx unchanged, so
        /// renumbering a member installs a different kind of hook.
        /// </summary>
        public enum HookType : int
        {
            WH_JOURNALRECORD = 0,
            WH_JOURNALPLAYBACK = 1,
            WH_KEYBOARD = 2,
            WH_GETMESSAGE = 3,
            WH_CALLWNDPROC = 4,
            WH_CBT = 5,
            WH_SYSMSGFILTER = 6,
            WH_MOUSE = 7,
            WH_HARDWARE = 8,
            WH_DEBUG = 9,
            WH_SHELL = 10,
            WH_FOREGROUNDIDLE = 11,
            WH_CALLWNDPROCRET = 12,
            WH_KEYBOARD_LL = 13,
            WH_MOUSE_LL = 14
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;
        }

        /// <summary>
        /// Sequential layout keeps the field order of the native MSG structure, so the struct
        /// marshals field for field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MSG
        {
            public IntPtr hwnd;
            public uint Msg;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public POINT pt;
        }

        /// <summary>
        /// The Win32 insert-after value that puts a window at the bottom of the Z order when passed
        /// to SetWindowPos.
        /// </summary>
        public static readonly IntPtr HWND_BOTTOM = new IntPtr(1);

        /// <summary>
        /// Must match the native hook callback; the int it returns goes back to the system as the
        /// hook's result.
        /// </summary>
        public delegate int HookProc(int code, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// With a null module handle and a thread id, as LocalWindowsHook passes, the hook covers
        /// only that thread; the result is zero when installing fails.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SetWindowsHookEx(HookType code, HookProc func, IntPtr hInstance, int threadID);

        [DllImport("user32.dll")]
        public static extern int UnhookWindowsHookEx(IntPtr hhook);

        [DllImport("user32.dll")]
        public static extern int CallNextHookEx(IntPtr hhook, int code, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern int IsDialogMessage(IntPtr hDlg, IntPtr lpMsg);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);

        /// <summary>
        /// Gives the native thread id that SetWindowsHookEx expects, which is not the same as the
        /// managed thread id.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int GetCurrentThreadId();
    }
}
