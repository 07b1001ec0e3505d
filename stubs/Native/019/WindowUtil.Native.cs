// Stands in for the native half of the journal engine (part 019): the Win32 window queries of
// WindowUtil (class name, title, the names WinForms and WPF give a window, the dialog kinds and
// their file/folder fields) and ThreadWindows.Refresh (the windows of the calling thread).
// Windows are looked up through the UI libraries that own them: a WinForms handle through
// Control.FromHandle, a WPF one through its HwndSource. A plain Win32 dialog (message box, file
// dialog, folder browser) is no window either library owns, so none is found here.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Interop;
using Wf = System.Windows.Forms;

namespace AddInJournalEngine
{
    public partial class WindowUtil
    {
        private const String WinFormsClassPrefix = "WindowsForms10.Window.8.app.0.";
        private const String WpfClassPrefix = "HwndWrapper[";

        public static String GetClassName(IntPtr hwnd)
        {
            Wf.Control control = Wf.Control.FromHandle(hwnd);
            if (control != null)
                return WinFormsClassPrefix + control.GetType().Name;
            return IsWpfSource(hwnd) ? WpfClassPrefix + AppDomain.CurrentDomain.FriendlyName + "]" : String.Empty;
        }

        public static String GetTitle(IntPtr hwnd)
        {
            Wf.Control control = Wf.Control.FromHandle(hwnd);
            if (control != null)
                return control.Text ?? String.Empty;
            return IsWpfSource(hwnd) ? GetWPFTitle(hwnd) : String.Empty;
        }

        public static String GetWinFormName(IntPtr hwnd)
        {
            Wf.Control control = Wf.Control.FromHandle(hwnd);
            return control != null ? control.Name ?? String.Empty : String.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetWPFName(IntPtr hwnd)
        {
            System.Windows.FrameworkElement root = GetWpfRoot(hwnd) as System.Windows.FrameworkElement;
            return root != null ? root.Name ?? String.Empty : String.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetWPFTitle(IntPtr hwnd)
        {
            System.Windows.Window window = GetWPFWindow(hwnd);
            return window != null ? window.Title ?? String.Empty : String.Empty;
        }

        /// <summary>The dockable pane holding the window: none outside the host's own frame.</summary>
        public static IntPtr GetWPFDockablePane(IntPtr hwnd, ref String paneId)
        {
            return IntPtr.Zero;
        }

        public static MessageBoxEnum GetMessageBoxType(IntPtr hwnd)
        {
            return MessageBoxEnum.Not_MessageBox;
        }

        public static FileDialogEnum GetFileDialogType(IntPtr hwnd)
        {
            return FileDialogEnum.Not_FileDialog;
        }

        public static bool IsFolderBrowser(IntPtr hwnd)
        {
            return false;
        }

        public static bool GetFileDialogFileName(IntPtr hwnd, ref String fileName, ref String fileType)
        {
            return false;
        }

        public static bool SetFileDialogFileName(IntPtr hwnd, String fileName, String fileType)
        {
            return false;
        }

        public static bool GetFolderBrowserPath(IntPtr hwnd, ref String path)
        {
            return false;
        }

        public static bool SetFolderBrowserPath(IntPtr hwnd, String path)
        {
            return false;
        }

        private static bool IsWpfSource(IntPtr hwnd)
        {
            try
            {
                return GetWpfRoot(hwnd) != null || HasWpfSource(hwnd);
            }
            catch (System.IO.FileNotFoundException)
            {
                // No WPF in this runtime (Mono): no window is a WPF one.
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasWpfSource(IntPtr hwnd)
        {
            return HwndSource.FromHwnd(hwnd) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static System.Windows.Media.Visual GetWpfRoot(IntPtr hwnd)
        {
            HwndSource source = HwndSource.FromHwnd(hwnd);
            return source != null ? source.RootVisual : null;
        }
    }

    public partial class ThreadWindows
    {
        /// <summary>Collects the top-level windows created on the calling thread.</summary>
        public void Refresh()
        {
            m_windows = new List<IntPtr>();
            foreach (Wf.Form form in Wf.Application.OpenForms)
            {
                if (form.IsHandleCreated && !form.InvokeRequired)
                    Add(form.Handle);
            }
            try
            {
                AddWpfSources();
            }
            catch (System.IO.FileNotFoundException)
            {
                // No WPF in this runtime (Mono).
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddWpfSources()
        {
            foreach (System.Windows.PresentationSource source in System.Windows.PresentationSource.CurrentSources)
            {
                HwndSource hwndSource = source as HwndSource;
                if (hwndSource != null && hwndSource.CheckAccess())
                    Add(hwndSource.Handle);
            }
        }
    }
}
