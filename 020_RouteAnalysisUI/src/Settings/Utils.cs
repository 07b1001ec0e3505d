/*
 * Shows a simple message box whose caption is the given title exactly, with no automatic prefix.
 */
#region Namespaces

using Autodesk.Revit.UI;

#endregion // Namespaces

namespace RouteAnalysisUI.Settings
{
    public class Utils
    {
        public static void TaskDialogShow(string title, string message)
        {
            var dialog = new TaskDialog(title);
            dialog.MainInstruction = message;
            dialog.TitleAutoPrefix = false;
            dialog.Show();
        }
    }
}
