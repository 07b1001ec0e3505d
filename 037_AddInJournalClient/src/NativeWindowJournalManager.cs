/*
 * Dispatches native dialogs to their journaling wrappers. Record tests a window as a message box,
 * then a file dialog, then a folder browser, and attaches a hooked wrapper for recording.
 * GetJournalNativeWindow builds the same kind of wrapper without a hook for playback. Playback
 * parses a journal line, finds the window by its recorded name and invokes the named method on the
 * wrapper through reflection.
 */
using System;
using System.Collections.Generic;
using AddInJournalEngine;

namespace AddInJournalClient
{
    class NativeWindowJournalManager
    {
        /// <summary>
        /// Returns true when hwnd matches one of the three dialog kinds and a hooked wrapper was
        /// attached. It returns false when none matches.
        /// </summary>
        public static bool Record(IntPtr hwnd)
        {
            if (WindowUtil.IsMessageBox(hwnd))
            {
                JournalMessageBox msgBox = new JournalMessageBox();
                msgBox.Initialize(hwnd, true);
                return true;
            }

            if (WindowUtil.IsFileDialog(hwnd))
            {
                JournalFileDialog fileDlg = new JournalFileDialog();
                fileDlg.Initialize(hwnd, true);
                return true;
            }

            if (WindowUtil.IsFolderBrowser(hwnd))
            {
                JournalFolderBrowser folderBrowser = new JournalFolderBrowser();
                folderBrowser.Initialize(hwnd, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the same test order as Record, but no hook is installed, and null is returned
        /// for a window of no known kind.
        /// </summary>
        public static JournalNativeWindow GetJournalNativeWindow(IntPtr hwnd)
        {
            if (WindowUtil.IsMessageBox(hwnd))
            {
                JournalMessageBox msgBox = new JournalMessageBox();
                msgBox.Initialize(hwnd, false);
                return msgBox;
            }

            if (WindowUtil.IsFileDialog(hwnd))
            {
                JournalFileDialog fileDlg = new JournalFileDialog();
                fileDlg.Initialize(hwnd, false);
                return fileDlg;
            }

            if (WindowUtil.IsFolderBrowser(hwnd))
            {
                JournalFolderBrowser folderBrowser = new JournalFolderBrowser();
                folderBrowser.Initialize(hwnd, false);
                return folderBrowser;
            }
            return null;
        }

        /// <summary>
        /// The result says whether the line belonged to a native dialog. It is false only for an
        /// unsupported window name. A missing window or a failed call still returns true, after
        /// being reported as a fatal error.
        /// </summary>
        public static bool Playback(string journal)
        {
            IList<string> dotSplitterList = JournalParser.SplitWithDot(journal);
            // The first dot-separated part names the window and the last part holds the call. For
            // FolderBrowser(title).SelectFolder(path), they are FolderBrowser(title) and
            // SelectFolder(path).
            string winName = dotSplitterList[0];
            if (NativeWindowNamingHelper.IsSupported(winName) == false)
            {
                return false;
            }

            IntPtr hwnd = NativeWindowNamingHelper.WinHandleFromName(winName);
            if (hwnd == IntPtr.Zero)
            {
                JournalWriter.WriteFatalError("Can't find the window for journal: {0}.", journal);
                return true;
            }

            JournalNativeWindow win = NativeWindowJournalManager.GetJournalNativeWindow(hwnd);
            string method = JournalParser.GetMethodName(dotSplitterList[dotSplitterList.Count - 1]);
            IList<string> methodParameterList = JournalParser.GetMethodParameters(dotSplitterList[dotSplitterList.Count - 1]);

            try
            {
                // A single empty parameter counts as an empty argument list, so a line ending in
                // Cancel() invokes Cancel with no arguments.
                if (1 == methodParameterList.Count && string.IsNullOrEmpty(methodParameterList[0]))
                {
                    ReflectionUtil.Invoke(win, method);
                }
                else
                {
                    // Every other parameter is passed as a string, so replay methods take strings
                    // and parse them themselves.
                    string[] methodParameters = new string[methodParameterList.Count];
                    methodParameterList.CopyTo(methodParameters, 0);
                    ReflectionUtil.Invoke(win, method, methodParameters);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteFatalError(ex.ToString());
            }
            return true;
        }
    }
}
