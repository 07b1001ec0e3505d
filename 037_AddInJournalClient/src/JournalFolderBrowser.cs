/*
 * Records and replays a folder-browser dialog. Once hooked to the dialog's window procedure,
 * OnWinProc turns the OK and Cancel commands into journal entries. During playback, SelectFolder
 * and Cancel are called by name on a wrapper for the same dialog, and they drive it through its
 * own buttons.
 */
using System;
using System.Windows.Forms;
using AddInJournalEngine;
using System.IO;
using System.Threading;

namespace AddInJournalClient
{
    class JournalFolderBrowser : JournalNativeWindow
    {
        protected override void OnWinProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            try
            {
                if (msg == WindowsAPI.WM_COMMAND)
                {
                    int loWord = WindowsAPI.LowWord(wParam);
                    if (loWord == WindowsAPI.IDOK) //OK button
                    {
                        string path = null;
                        // OK is recorded only when a path can be read from the dialog; if
                        // GetFolderBrowserPath returns false, nothing is written.
                        if (WindowUtil.GetFolderBrowserPath(hWnd, ref path))
                        {
                            Record("SelectFolder", path);
                        }
                    }
                    else if (loWord == WindowsAPI.IDCANCEL)  //Cancel button
                    {
                        Record("Cancel");
                    }
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        void SelectFolder(string folder)
        {
            string targetPath = folder;
            // A relative journal path is resolved against the playback path, so "out" becomes
            // PlaybackPath\out. The folder is created if it is missing before it is put into the
            // dialog.
            if (!Path.IsPathRooted(folder))
            {
                targetPath = System.IO.Path.Combine(DataSharing.PlaybackPath, folder);
            }

            DirectoryInfo dirInfo = new DirectoryInfo(targetPath);
            if (!dirInfo.Exists)
            {
                dirInfo.Create();
            }

            WindowUtil.SetFolderBrowserPath(NativeHandle, dirInfo.FullName);
            Thread.Sleep(1000);
            // The dialog is confirmed through the same OK button ID that OnWinProc listens for.
            ClickDialogButton(WindowsAPI.IDOK);
        }

        void Cancel()
        {
            ClickDialogButton(WindowsAPI.IDCANCEL);
        }
    }
}
