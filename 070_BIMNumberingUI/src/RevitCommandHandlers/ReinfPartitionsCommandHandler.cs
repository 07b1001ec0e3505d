/*
 * Binds the add-in to a Revit command id and, when that command runs, opens the reinforcement
 * partitions dialog for the active document. The command is available only for project documents
 * that are not read-only and have no transaction open.
 */
using BIM.Numbering.UI.Partitioning;
using BIM.Numbering.UI.Properties;
using UI;
using Autodesk.Revit.UI;

namespace BIM.Numbering.UI.RevitCommandHandlers
{
    public class ReinfPartitionsCommandHandler : RevitCommandHandler
    {
        private static readonly string REVIT_COMMAND_ID = "ID_NUMBERING_REINF_PARTITIONS";

        public ReinfPartitionsCommandHandler() : base(REVIT_COMMAND_ID) { }

        protected override bool CanExecuteCommand(UIApplication uiApp)
        {
            if (uiApp.ActiveUIDocument != null)
            {
                var doc = uiApp.ActiveUIDocument.Document;
                // IsModifiable is true while a transaction is open, so the command is disabled
                // during one. Family and read-only documents are excluded too.
                return !doc.IsFamilyDocument && !doc.IsReadOnly && !doc.IsModifiable;
            }
            return false;
        }

        protected override void ExecuteCommand(UIApplication uiApp)
        {
            if (uiApp == null) return;
            if (uiApp.ActiveUIDocument == null) return;

            var doc = uiApp.ActiveUIDocument.Document;
            if (doc == null) return;
            
            ReinfPartitionsWindow window = null;

            try
            {
                // The second argument is the command id prefixed with "H". ShowDialog blocks until
                // the window closes.
                window = new ReinfPartitionsWindow(new ReinfPartitionsViewModel(doc), $"H{REVIT_COMMAND_ID}");
                window.SetParent(uiApp.MainWindowHandle);
                window.ShowDialog();
            }
            catch
            {
                // Any exception from building, parenting or showing the window ends in a generic
                // error dialog instead of propagating into Revit.
                ErrorMessageBox.Show(Resources.String_ErrorOpeningDialog);
            }
            finally
            {
                // Closes the window if an exception left it open.
                if (window != null && window.IsVisible)
                {
                    window.Close();
                }
            }
        }
    }
}
