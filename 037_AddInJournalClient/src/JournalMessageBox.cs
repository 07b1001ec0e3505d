using System;
using System.Windows.Forms;

namespace AddInJournalClient
{
    /// <summary>
    /// Journals which button closed a native message box, recorded by button name.
    /// </summary>
    class JournalMessageBox : JournalNativeWindow
    {
        enum MsgBoxIdEnum
        {
            OK = WindowsAPI.IDOK,
            Cancel = WindowsAPI.IDCANCEL,
            Abort = WindowsAPI.IDABORT,
            Retry = WindowsAPI.IDRETRY,
            Ignore = WindowsAPI.IDIGNORE,
            Yes = WindowsAPI.IDYES,
            No = WindowsAPI.IDNO
        }

        protected override void OnWinProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            try
            {
                if (msg == WindowsAPI.WM_COMMAND)
                {
                    /**
                     * If the wParam parameter specifies a button pressed, the HIWORD of the wParam parameter
                     * is zero and the LOWORD of the wParam parameter is the ID of the button chosen by the user. 
                     */
                    int loWord = WindowsAPI.LowWord(wParam);
                    // Depends on the IDs being contiguous from IDOK to IDNO; any other command ID
                    // is ignored.
                    if (loWord >= (int)MsgBoxIdEnum.OK && loWord <= (int)MsgBoxIdEnum.No)
                    {
                        Record("Click", (MsgBoxIdEnum)(loWord));
                    }
                }
            }
             catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        void Click(string controlId)
        {
            // Parses the name written by Record (for example "Yes") back to its button ID.
            int buttonId = (int) Enum.Parse(typeof(MsgBoxIdEnum), controlId);
            ClickDialogButton(buttonId);
        }
    }
}
