using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Automation;

namespace AddInJournalEngine
{
    public enum MessageBoxEnum
    {
        /// <summary>
        /// Zero means "not a message box". The other values follow in declaration order.
        /// </summary>
        Not_MessageBox = 0,
        AbortRetryIgnore,
        YesNoCancel,
        RetryCancel,
        OKCancel,
        YesNo,
        OK,
    }

    public enum FileDialogEnum
    {
        /// <summary>
        /// Zero means "not a file dialog".
        /// </summary>
        Not_FileDialog = 0,
        OldStyle,
        Win7Open,
        Win7Save,
    };

    public partial class WindowUtil
    {
        /// <summary>
        /// Get the WPF window from the IntPtr of the window.
        /// </summary>
        /// <param name="hwnd">The IntPtr of the window for looking up.</param>
        /// <returns>The WPF window with the same IntPtr as the specified IntPtr.</returns>
        public static System.Windows.Window GetWPFWindow(IntPtr hwnd)
        {
            HwndSource source = System.Windows.Interop.HwndSource.FromHwnd(hwnd);
            
            // Windows that WPF does not host, or that have no root visual, give null.
            if (source != null && source.RootVisual != null)
                return System.Windows.Window.GetWindow(source.RootVisual);
            
            return null;
        }

        public static bool IsDialog(IntPtr hwnd)
        {
            // "#32770" is the standard Win32 dialog window class.
            return (GetClassName(hwnd).Equals("#32770")) ? true : false;
        }

        /// <summary>
        /// Determine whether the given window is a winform.
        /// </summary>
        /// <param name="hwnd">The IntPtr of the window.</param>
        /// <returns>true if it is a winform.</returns>
        public static bool IsWinform(IntPtr hwnd)
        {
            // The check is by class-name prefix, so any window class that starts with
            // "WindowsForms" counts.
            return (GetClassName(hwnd).StartsWith("WindowsForms")) ? true : false;
        }

        /// <summary>
        /// Determine whether the given window is a WPF window.
        /// </summary>
        /// <param name="hwnd">The IntPtr of the window.</param>
        /// <returns>true if it is a WPF window.</returns>
        public static bool IsWPF(IntPtr hwnd)
        {
            return (GetClassName(hwnd).StartsWith("HwndWrapper")) ? true : false;
        }

        /// <summary>
        /// Determine whether the given window belongs to a dockable pane.
        /// </summary>
        /// <param name="hwnd">The IntPtr of the window.</param>
        /// <returns>true if it belongs to a dockable pane.</returns>
        public static bool IsWPFOnDockablePane(IntPtr hwnd)
        {
            String v = null;
            IntPtr handle = GetWPFDockablePane(hwnd, ref v);
            return (handle != IntPtr.Zero);
        }

        /// <summary>
        /// A dialog-class window counts only when it has a recognized button layout and is not the
        /// "InHouse Diagnostic" copy.
        /// </summary>
        public static bool IsMessageBox(IntPtr hwnd)
        {
            if (!GetClassName(hwnd).Equals("#32770"))
                return false;

            if (MessageBoxEnum.Not_MessageBox == GetMessageBoxType(hwnd))
                return false;

            // When this message is shown, there are two identical windows. 
            // One is 'InHouse Diagnostic', and the other is real one. We should ignore the InHouse one.
            if (GetTitle(hwnd).Equals("InHouse Diagnostic"))
                return false;

            return true;
        }

        /// <summary>
        /// Requires the dialog class and a recognized file-dialog type.
        /// </summary>
        public static bool IsFileDialog(IntPtr hwnd)
        {
            if (!GetClassName(hwnd).Equals("#32770"))
                return false;

            if (FileDialogEnum.Not_FileDialog == GetFileDialogType(hwnd))
                return false;

            return true;
        }

    }
}
