using Autodesk.Revit.UI;

namespace Autodesk.RaaS.RevitAddin
{
    /// <summary>
    /// Messages of the render command, shown in the host's task dialog.
    /// </summary>
    internal static class MSG
    {
        internal static void ShowSaveProjectMsg()
        {
            TaskDialog.Show(Properties.Resources.STR_TITLE, Properties.Resources.STR_ERROR_SAVEPROJECT);
        }

        internal static void ShowErrorMessage(string message)
        {
            TaskDialog.Show(Properties.Resources.STR_TITLE, message);
        }
    }

    /// <summary>
    /// Error messages in the host's task dialog, with their arguments filled in; without a message, the
    /// unknown error.
    /// </summary>
    internal static class NativeMSG
    {
        internal static void ShowErrorMsg(string message, params object[] args)
        {
            string text = message == null ? Properties.Resources.STR_ERROR_UNKNOWN : string.Format(message, args);
            TaskDialog.Show(Properties.Resources.STR_TITLE, text);
        }
    }
}
