/*
 * Hooks two Revit commands, looked up by the ids "ID_INFRASTRUCTURE_CREATE_ALIGNMENT" and
 * "ID_INFRASTRUCTURE_UPDATE_ALIGNMENT", to the handlers below when the add-in starts. Each command
 * is enabled only while there is an active document. On execution, the user picks a JSON file, and
 * the whole file is read as alignment data. Inside one transaction, the handler moves the project
 * position and survey point to the alignment's start. It then builds AlignmentData spanning the
 * full alignment length, passes it through Utility.initAlignmentData, and either creates or
 * updates the alignment.
 */
using System;
using System.IO;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using DBInfracstructure = Autodesk.Revit.DB.Infrastructure;

namespace Revit.Infrastructure.AlignmentsUI
{
    /// <summary>
    /// class for external UI application
    /// </summary>
    [Transaction(TransactionMode.Manual), Journaling(JournalingMode.NoCommandData)]
    public class AlignmentsUIApplication : IExternalApplication
    {
        #region Implements IExternalApplication

        /// <summary>
        /// implements IExternalApplication method. do nothing
        /// </summary>
        /// <param name="application"> Controlled Revit application </param>
        /// <returns> Result.Succeeded </returns>
        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        /// <summary>
        /// implements IExternalApplication method
        /// </summary>
        /// <param name="application"> Controlled Revit application </param>
        /// <returns> Result.Succeeded </returns>
        public Result OnStartup(UIControlledApplication application)
        {
            // LookupCommandId returns null when no command has this id; the binding is then
            // skipped silently and startup still succeeds.
            RevitCommandId commandId = RevitCommandId.LookupCommandId("ID_INFRASTRUCTURE_CREATE_ALIGNMENT");
            if (commandId != null)
            {
                AddInCommandBinding binding = application.CreateAddInCommandBinding(commandId);
                if (binding != null)
                {
                    // These two events send this command's enablement check and its execution to
                    // the handlers in this class.
                    binding.CanExecute += new EventHandler<Autodesk.Revit.UI.Events.CanExecuteEventArgs>(CanCreateAlignmentExecute);
                    binding.Executed += new EventHandler<ExecutedEventArgs>(CreateAlignmentExecute);
                }
            }
            // Same binding pattern as above, but for the update command, which gets its own pair
            // of handlers.
            RevitCommandId updateCommandId = RevitCommandId.LookupCommandId("ID_INFRASTRUCTURE_UPDATE_ALIGNMENT");
            if (updateCommandId != null)
            {
                AddInCommandBinding binding = application.CreateAddInCommandBinding(updateCommandId);
                if (binding != null)
                {
                    binding.CanExecute += new EventHandler<Autodesk.Revit.UI.Events.CanExecuteEventArgs>(CanUpdateAlignmentExecute);
                    binding.Executed += new EventHandler<ExecutedEventArgs>(UpdateAlignmentExecute);
                }
            }

            // Returns Succeeded even when neither command was found, so the add-in loads either
            // way.
            return Result.Succeeded;
        }

        #endregion

        #region Event Handler

        private void CanCreateAlignmentExecute(Object obj, Autodesk.Revit.UI.Events.CanExecuteEventArgs args)
        {
            // The command is enabled only when an active document exists and that document has an
            // Application.
            args.CanExecute = (args.ActiveDocument != null) && (args.ActiveDocument.Application != null);
        }

        private void CreateAlignmentExecute(Object obj, Autodesk.Revit.UI.Events.ExecutedEventArgs args)
        {
            // The filter is the localized description followed by the *.json pattern.
            FileOpenDialog fileOpenDlg = new FileOpenDialog(Properties.Resources.JsonFileFilter + " (*.json)|*.json");
            fileOpenDlg.Title = Properties.Resources.OpenJSONFileTitle;
            if (fileOpenDlg.Show() != ItemSelectionDialogResult.Confirmed)
            {
                // Cancelling the dialog leaves the document untouched.
                return;
            }

            Autodesk.Revit.DB.ModelPath modelPath = fileOpenDlg.GetSelectedModelPath();
            // The dialog yields a ModelPath; it is converted to a plain user-visible path so
            // StreamReader can open it as an ordinary file.
            string modelPathString = Autodesk.Revit.DB.ModelPathUtils.ConvertModelPathToUserVisiblePath(modelPath);
            using (StreamReader streamReader = new StreamReader(modelPathString))
            {
                // The entire file is read into memory, and the same JSON string feeds every
                // infrastructure call below.
                string alignmentJson = streamReader.ReadToEnd();
                Autodesk.Revit.DB.Document document = args.ActiveDocument;

                // Start the transaction to modify document.
                using (Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(document, Properties.Resources.CreateAlignment))
                {
                    Autodesk.Revit.DB.FailureHandlingOptions failureHandlingOptions = transaction.GetFailureHandlingOptions();
                    // Forced modal handling makes failures raised by this transaction's changes
                    // get resolved during Commit, before it returns.
                    failureHandlingOptions.SetForcedModalHandling(true);
                    transaction.SetFailureHandlingOptions(failureHandlingOptions);

                    transaction.Start();
                    // move survey point to alignment start point and set it project base point
                    DBInfracstructure.CoordPoint coordPoint = DBInfracstructure.Utilities.GetAlignmentStart(alignmentJson);
                    DBInfracstructure.Utilities.SetProjectPositionAndSurveyPoint(document, coordPoint);

                    DBInfracstructure.AlignmentData data = new DBInfracstructure.AlignmentData();
                    data.JSON = alignmentJson;
                    data.DisplayedStartDistance = 0;
                    // The displayed range covers the whole alignment. For example, a JSON length
                    // of 1200 gives 0 to 1200, unless initAlignmentData overrides it in debug
                    // mode.
                    data.DisplayedEndDistance = DBInfracstructure.Utilities.GetAlignmentLength(alignmentJson);

                    DBInfracstructure.Alignment.CreateAlignment(document, Utility.initAlignmentData(data));
                    // If any step above throws, Commit is skipped, and disposing the uncommitted
                    // transaction rolls back the survey point move as well.
                    transaction.Commit();
                }
            }
        }

        private void CanUpdateAlignmentExecute(Object obj, Autodesk.Revit.UI.Events.CanExecuteEventArgs args)
        {
            args.CanExecute = (args.ActiveDocument != null) && (args.ActiveDocument.Application != null);
        }

        /// <summary>
        /// Follows the same flow as CreateAlignmentExecute, except that the active document is
        /// taken before the file is opened and UpdateAlignment is called at the end.
        /// </summary>
        private void UpdateAlignmentExecute(Object obj, Autodesk.Revit.UI.Events.ExecutedEventArgs args)
        {
            FileOpenDialog fileOpenDlg = new FileOpenDialog(Properties.Resources.JsonFileFilter + " (*.json)|*.json");
            fileOpenDlg.Title = Properties.Resources.OpenJSONFileTitle;
            if (fileOpenDlg.Show() != ItemSelectionDialogResult.Confirmed)
            {
                return;
            }

            Autodesk.Revit.DB.ModelPath modelPath = fileOpenDlg.GetSelectedModelPath();
            string modelPathString = Autodesk.Revit.DB.ModelPathUtils.ConvertModelPathToUserVisiblePath(modelPath);
            Autodesk.Revit.DB.Document document = args.ActiveDocument;
            using (StreamReader streamReader = new StreamReader(modelPathString))
            {
                string alignmentJson = streamReader.ReadToEnd();

                // Start the transaction to modify document.
                using (Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(document, Properties.Resources.UpdateAlignment))
                {
                    Autodesk.Revit.DB.FailureHandlingOptions failureHandlingOptions = transaction.GetFailureHandlingOptions();
                    failureHandlingOptions.SetForcedModalHandling(true);
                    transaction.SetFailureHandlingOptions(failureHandlingOptions);

                    transaction.Start();
                    // move survey point to alignment start point and set it project base point
                    DBInfracstructure.CoordPoint coordPoint = DBInfracstructure.Utilities.GetAlignmentStart(alignmentJson);
                    DBInfracstructure.Utilities.SetProjectPositionAndSurveyPoint(document, coordPoint);

                    DBInfracstructure.AlignmentData data = new DBInfracstructure.AlignmentData();
                    data.JSON = alignmentJson;
                    data.DisplayedStartDistance = 0;
                    data.DisplayedEndDistance = DBInfracstructure.Utilities.GetAlignmentLength(alignmentJson);

                    // Uses UpdateAlignment instead of CreateAlignment, with the same prepared data
                    // and the same transaction rules.
                    DBInfracstructure.Alignment.UpdateAlignment(document, Utility.initAlignmentData(data));
                    transaction.Commit();
                }
            }
        }

        #endregion
    }
}
