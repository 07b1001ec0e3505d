using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace Autodesk.LightboxUI
{
    /// <summary>
    /// Extension to WPF window to shot / hide maximize / minimize action
    /// </summary>
    static class WindowExtensions
    {
        /// <summary>
        /// Helper to get WindowLong
        /// </summary>
        /// <param name="hwnd">The hwnd.</param>
        /// <param name="index">The index.</param>
        [DllImport("user32.dll")]
        static extern int GetWindowLong(IntPtr hwnd, int index);

        /// <summary>
        /// Helper to set windows long
        /// </summary>
        /// <param name="hwnd">The hwnd.</param>
        /// <param name="index">The index.</param>
        /// <param name="value">The value.</param>
        [DllImport("user32.dll")]
        static extern int SetWindowLong(IntPtr hwnd, int index, int value);

        private const int GWL_STYLE = -16;
        /// <summary>
        /// Window style bits from Win32 GWL_STYLE; clearing them hides the matching caption
        /// buttons.
        /// </summary>
        private const int WS_MAXIMIZEBOX = 0x10000; // maximize button
        private const int WS_MINIMIZEBOX = 0x20000; // minimize button

        /// <summary>
        /// Hides the minimize and maximize buttons.
        /// </summary>
        /// <param name="window">The window.</param>
        internal static void HideMinimizeAndMaximizeButtons(this Window window)
        {
            // The handle is zero until the window has been shown or had its source created, so
            // this must run after that point.
            IntPtr hwnd = new System.Windows.Interop.WindowInteropHelper(window).Handle;
            var currentStyle = GetWindowLong(hwnd, GWL_STYLE);

            // Only the two caption-button bits are cleared; every other style bit is written back
            // unchanged.
            SetWindowLong(hwnd, GWL_STYLE, (currentStyle & ~WS_MAXIMIZEBOX & ~WS_MINIMIZEBOX));
        }
    }
}
