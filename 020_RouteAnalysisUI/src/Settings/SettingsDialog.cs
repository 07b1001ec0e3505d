/*
 * Base class for the settings dialogs. Its document constructor points the shared length converter
 * at the document, and its help handling opens URL help keyed by the window's Name.
 */
#region Namespaces

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.UI.Windows;
using RouteAnalysisUI.Converters;

#endregion // Namespaces

namespace RouteAnalysisUI.Settings
{
    public class SettingsDialog : ChildWindow
    {
        public SettingsDialog() : base() { }

        public SettingsDialog(Document doc)
        {
            LengthUnitConverter.Document = doc;
        }

        protected override bool OnContextHelp()
        {
            // The help key is "HDialog_" followed by the window's Name.
            var ctx = new ContextualHelp(ContextualHelpType.Url, @"HDialog_" + base.Name);
            ctx.Launch();
            return true;
        }

        /// <summary>
        /// Lets a Help button open the same help page as the context-help request.
        /// </summary>
        protected void OnHelpClick(object sender, System.Windows.RoutedEventArgs e)
        {
            OnContextHelp();
        }
    }
}
