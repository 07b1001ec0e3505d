using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace AddInJournalEngine
{
    /// <summary>
    /// Threadwindows is the class that holds all the windows on the current Thread.  
    /// </summary>
    public partial class ThreadWindows
    {
        /// <summary>
        /// Set by Refresh. The finders scan it in insertion order and return the first match.
        /// </summary>
        IList<IntPtr> m_windows = null;

        public ThreadWindows()
        {
          Refresh();
        }

        public IntPtr FindByTitle(string title)
        {
          for (int i=0; i<m_windows.Count; i++)
          {
            // Match is exact and case-sensitive. A null title throws on Equals.
            String temp = WindowUtil.GetTitle(m_windows[i]);
            if (title.Equals(temp))
              return m_windows[i];
          }

          return IntPtr.Zero;
        }

        public IntPtr FindByName(string name)
        {
          for (int i=0; i<m_windows.Count; i++)
          {
            String temp = WindowUtil.GetWinFormName(m_windows[i]);
            if (name.Equals(temp))
              return m_windows[i];
          }

          return IntPtr.Zero;
        }

        public IntPtr FindMessageBox(string title)
        {
            for (int i = 0; i < m_windows.Count; i++)
            {
                // The title is compared first, so the window-type query runs only on matching
                // titles.
                if (WindowUtil.GetTitle(m_windows[i]).Equals(title)
                    && WindowUtil.IsMessageBox(m_windows[i]))
                    return m_windows[i];
            }

            return IntPtr.Zero;
        }

        public IntPtr FindFileDialog(string title)
        {
            for (int i = 0; i < m_windows.Count; i++)
            {
                if (WindowUtil.GetTitle(m_windows[i]).Equals(title)
                    && WindowUtil.IsFileDialog(m_windows[i]))
                    return m_windows[i];
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// Find an IntPtr of a folder browser with the specified title.
        /// </summary>
        /// <param name="title">
        /// The title of the folder browser.
        /// </param>
        /// <returns>
        /// The found IntPtr or IntPtr.Zero if not found.
        /// </returns>
        public IntPtr FindFolderBrowser(string title)
        {
            for (int i = 0; i < m_windows.Count; i++)
            {
                if (WindowUtil.GetTitle(m_windows[i]).Equals(title)
                    && WindowUtil.IsFolderBrowser(m_windows[i]))
                    return m_windows[i];
            }

            return IntPtr.Zero;
        }

        public IntPtr FindWinformWindow(string name)
        {
            for (int i = 0; i < m_windows.Count; i++)
            {
                if (WindowUtil.GetWinFormName(m_windows[i]).Equals(name)
                    && WindowUtil.IsWinform(m_windows[i]))
                    return m_windows[i];
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// Find WPF window by its HWND name.
        /// </summary>
        /// <param name="name">Name of WPF HWND (x:Name)</param>
        /// <returns>HWND pointer if HWND window found otherwise IntPtr.Zero</returns>
        public IntPtr FindWPFWindowByName(string name)
        {
            for (int i = 0; i < m_windows.Count; ++i)
            {
                if (WindowUtil.GetWPFName(m_windows[i]).Equals(name) && WindowUtil.IsWPF(m_windows[i]))
                    return m_windows[i];
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Find WPF window by its Title.
        /// </summary>
        /// <param name="title">Title of WPF window</param>
        /// <returns>HWND pointer if window found otherwise IntPtr.Zero</returns>
        public IntPtr FindWPFWindowByTitle(string title)
        {
            for (int i = 0; i < m_windows.Count; ++i)
            {
                if (WindowUtil.GetWPFTitle(m_windows[i]).Equals(title) && WindowUtil.IsWPF(m_windows[i]))
                    return m_windows[i];
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Find HWND WPFPopup window. By default, Popup window does not provide
        /// handle as it is not a Window. To retrieve the handle, we forcefully cast
        /// it to HwndSource and check if its on a Popup. Find all HWND that is on popup.
        /// And then find the one with passed valid passed name.
        /// </summary>
        /// <param name="name">Name of WPFPopup</param>
        /// <returns>HWND pointer if POPUP Window found otherwise IntPtr.Zero</returns>
        public IntPtr FindWPFPopupWindow(string name)
        {
            for (int i = 0; i < m_windows.Count; ++i)
            {
                IntPtr hwnd = m_windows[i];
                HwndSource hwndSource = HwndSource.FromHwnd(hwnd);
                // Only a root visual that is a FrameworkElement can expose Parent, which is how
                // the popup is reached.
                if (hwndSource != null && hwndSource.RootVisual != null && hwndSource.RootVisual is FrameworkElement)
                {
                    var popup = ((FrameworkElement)hwndSource.RootVisual).Parent as Popup;
                    // A popup with no Name has an empty name, so it matches only when the
                    // requested name is empty.
                    if (popup != null && popup.Name.Equals(name))
                        return hwnd;
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Adds without checking for duplicates, so the same handle can be matched more than once.
        /// </summary>
        internal void Add(IntPtr hwnd)
        {
            m_windows.Add(hwnd);
        }
    }
}
