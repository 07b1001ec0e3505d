using System;
using System.Windows.Forms;
using AddInJournalEngine;
using System.IO;
using System.Threading;

namespace AddInJournalClient
{
    /// <summary>
    /// Journals a native file dialog: OK, Cancel, and a file name still in the box when the window
    /// is destroyed.
    /// </summary>
    class JournalFileDialog : JournalNativeWindow
    {
        string m_lastFileName = null;

        /// <summary>
        /// Runs inside the hooked window procedure for the dialog; exceptions are logged as journal
        /// comments so they are not thrown out of the hook.
        /// </summary>
        protected override void OnWinProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            try
            {
                if (msg == WindowsAPI.WM_COMMAND)
                {
                    int loWord = WindowsAPI.LowWord(wParam);
                    if (loWord == WindowsAPI.IDOK) //OK button
                    {
                        string fileType = null;

                        // Stores the name at OK so WM_DESTROY can tell whether it was already
                        // recorded.
                        WindowUtil.GetFileDialogFileName(NativeHandle, ref m_lastFileName, ref fileType);
                        Record("SelectFile", m_lastFileName, fileType);
                    }
                    else if (loWord == WindowsAPI.IDCANCEL)  //Cancel button
                    {
                        string lastFileType = null;

                        // Cancel also updates the stored name, so the destroy check does not
                        // record a name the user cancelled.
                        WindowUtil.GetFileDialogFileName(NativeHandle, ref m_lastFileName, ref lastFileType);
                        Record("Cancel");
                    }
                }
                else if (msg == WindowsAPI.WM_DESTROY)
                {
                    string fileName = null;
                    string fileType = null;

                    WindowUtil.GetFileDialogFileName(NativeHandle, ref fileName, ref fileType);
                    if (string.Compare(m_lastFileName, fileName) != 0)
                    {
                        /**
                        * It is necessary to capture the file dialog file name before it is destroyed.  If the last selected
                        * file name is not equal to the one we get when the file dialog is destroyed, we record that the name
                        * may have been changed without the selection of OK button or Cancel button.
                        */
                        Record("SelectFile", fileName, fileType);
                    }
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        void SelectFile(string file)
        {
            // Used for journal lines with no file type; this placeholder is passed on to
            // SetFileDialogFileName as the type.
            SelectFile(file, "???ABC???");
        }

        void SelectFile(string file, string fileType)
        {
            string fileName = file;
            // Relative names in the journal are resolved against the playback folder, so
            // recordings can be moved between machines.
            if (!Path.IsPathRooted(file))
            {
                fileName = System.IO.Path.Combine(DataSharing.PlaybackPath, file);
            }

            FileInfo fileInfo = new FileInfo(fileName);
            string directory = System.IO.Path.GetDirectoryName(fileName);
            // The target folder is created first so the dialog does not stop on a missing-path
            // error.
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            WindowUtil.SetFileDialogFileName(NativeHandle, fileInfo.FullName, fileType);
            // Gives the dialog a second to take the new name before OK is pressed.
            Thread.Sleep(1000);
            ClickDialogButton(WindowsAPI.IDOK);
        }

        void Cancel()
        {
            ClickDialogButton(WindowsAPI.IDCANCEL);
        }
    }
}
