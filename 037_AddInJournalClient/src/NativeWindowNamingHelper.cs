/*
 * Converts between window handles and the window names used in journal lines. NameFromWinHandle
 * builds MessageBox(style,title), FileDialog(style,title) or FolderBrowser(title) from a live
 * window. WinHandleFromName parses such a name back and looks the window up by its title through
 * ThreadWindows. IsSupported tells whether a name's kind is one of these three.
 */
using System;
using System.Collections.Generic;
using AddInJournalEngine;
using System.Windows.Forms;


namespace AddInJournalClient
{
    static class NativeWindowNamingHelper
    {
        static readonly string messageBox_str = "MessageBox";
        static readonly string fileDlg_str = "FileDialog";
        static readonly string folderBrowser_str = "FolderBrowser";

        public static bool IsSupported(string winName)
        {
            // A window name has the shape of a call, so GetMethodName extracts its kind, for
            // example MessageBox from MessageBox(style,title).
            string winType = JournalParser.GetMethodName(winName);
            return (winType.Equals(messageBox_str) || winType.Equals(fileDlg_str) || winType.Equals(folderBrowser_str)); 
        }
        
        public static string NameFromWinHandle(IntPtr hwnd)
        {
            if (WindowUtil.IsMessageBox(hwnd))
            {
                MessageBoxEnum buttonStyle = WindowUtil.GetMessageBoxType(hwnd);
                string className = WindowUtil.GetClassName(hwnd);

                /**
                 * get the window title, for example, the MessageBox with Yes and No buttons may have a window caption as
                 * "System.Windows.Forms.MessageBox, Yes, No".
                 */
                string title = WindowUtil.GetTitle(hwnd);

                // The style is written as its enum name without encoding, and only the title is
                // encoded.
                return string.Format("{0}({1},{2})", messageBox_str, buttonStyle, JournalParser.Encode(title));
            }

            if (WindowUtil.IsFileDialog(hwnd))
            {
                FileDialogEnum fileDlgStyle = WindowUtil.GetFileDialogType(hwnd);
                string className = WindowUtil.GetClassName(hwnd);

                //get the window title, for example "Open", "Save As"
                string title = WindowUtil.GetTitle(hwnd);

                return string.Format("{0}({1},{2})", fileDlg_str, fileDlgStyle, JournalParser.Encode(title));
            }

            if (WindowUtil.IsFolderBrowser(hwnd))
            {
                //get the window title, for example"Browser For Folder"
                string title = WindowUtil.GetTitle(hwnd);

                // Folder browsers have no style slot, so their title sits at parameter 0, while
                // the other two kinds keep it at index 1.
                return string.Format("{0}({1})", folderBrowser_str, JournalParser.Encode(title));
            }
           
            return null;
        }

        /// <summary>
        /// Only the title is used for the lookup, so the recorded style plays no part in finding
        /// the window. An unknown kind yields IntPtr.Zero.
        /// </summary>
        public static IntPtr WinHandleFromName(string winName)
        {
            string winTye = JournalParser.GetMethodName(winName);
            IList<string> paramList = JournalParser.GetMethodParameters(winName);

            if (winTye.Equals(messageBox_str))
            {
                ThreadWindows threadWindows = new ThreadWindows();
                // Index 1 is the title, because index 0 holds the button style.
                return threadWindows.FindMessageBox(paramList[1]);
            }
            else if (winTye.Equals(fileDlg_str))
            {
                ThreadWindows threadWindows = new ThreadWindows();
                return threadWindows.FindFileDialog(paramList[1]);
            }
            else if (winTye.Equals(folderBrowser_str))
            {
                ThreadWindows threadWindows = new ThreadWindows();
                return threadWindows.FindFolderBrowser(paramList[0]);
            }

            return IntPtr.Zero;

        }
    }
}
