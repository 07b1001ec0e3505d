// The common library's user32 calls (Win32.User32), missing from its sources: the window functions the
// library's REXLibrary calls (bring to front, redraw, window handle check). The preferences part keeps its
// own variant with other functions. (Mono has no user32: the calls throw DllNotFoundException there.)
using System;
using System.Runtime.InteropServices;

namespace Win32
{
    internal static class User32
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        public const uint RDW_INVALIDATE = 0x0001;
        public const uint RDW_UPDATENOW = 0x0100;
        public const uint RDW_ALLCHILDREN = 0x0080;

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool RedrawWindow(IntPtr hWnd, ref RECT lprcUpdate, IntPtr hrgnUpdate, uint flags);

        [DllImport("user32.dll")]
        public static extern bool IsWindow(IntPtr hWnd);
    }
}
