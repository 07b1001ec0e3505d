/*
 * Revit external application that takes over the built-in space naming command rather than adding
 * its own button. On startup it binds handlers to that command id: Revit then asks CansnuExecute
 * whether the command is enabled and calls snuExecute, which runs SampleSpace on the active
 * document. OnShutdown detaches the same handlers.
 */
using System;
using System.Reflection;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI.Events;

namespace SpaceNaming
{
    /// <summary>
    /// Implements the Revit add-in interface IExternalApplication
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class Command : Autodesk.Revit.UI.IExternalApplication
    {
        const string RibbonHelpId = "HID_SNU_STARTING";
        const string RibbonButtonName = "Ribbon_SNU_Btn";
        static String AssemblyLocation = typeof(Command).Assembly.Location;

        /// <summary>
        /// Implements the OnStartup event handler
        /// </summary>
        public Result OnStartup(UIControlledApplication uiApplication)
        {
            ControlledApplication application = uiApplication.ControlledApplication;
            // Any exception while looking up or binding the command makes startup report Failed. A
            // command id that is not found skips the binding but still reports success.
            try
            {
                RevitCommandId commandId = RevitCommandId.LookupCommandId("ID_MEP_SPACE_NAMING_UTILITY");
                if (commandId != null)
                {
                    AddInCommandBinding optionBinding = uiApplication.CreateAddInCommandBinding(commandId);
                    if (optionBinding != null)
                    {
                        optionBinding.CanExecute += new EventHandler<CanExecuteEventArgs>(CansnuExecute);
                        optionBinding.Executed += new EventHandler<ExecutedEventArgs>(snuExecute);
                    }

                }
            }
            catch
            {
                return Result.Failed;
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// Implements the OnShutdown event handler
        /// </summary>
        public Result OnShutdown(UIControlledApplication application)
        {
            // Remove SNU
            RevitCommandId commandId = RevitCommandId.LookupCommandId("ID_MEP_SPACE_NAMING_UTILITY");
            // Handlers are removed with new delegates; delegate removal matches by method and
            // target, so this undoes OnStartup's additions when called on the same Command
            // instance.
            if (commandId != null)
            {
                AddInCommandBinding optionBinding = application.CreateAddInCommandBinding(commandId);
                if (optionBinding != null)
                {
                    optionBinding.CanExecute -= new EventHandler<CanExecuteEventArgs>(CansnuExecute);
                    optionBinding.Executed -= new EventHandler<ExecutedEventArgs>(snuExecute);
                }

            }

            return Result.Succeeded;
        }

        /// <summary>
        /// Sets whether or not the SNU command is available to the user
        /// </summary>
        private void CansnuExecute(object obj, CanExecuteEventArgs avgs)
        {
            // The command is offered only for an open, editable document, since running it writes
            // space parameters inside a transaction.
            if (avgs.ActiveDocument == null || avgs.ActiveDocument.IsReadOnly)
            {
                avgs.CanExecute = false;
                return;
            }
            avgs.CanExecute = true;
        }

        /// <summary>
        /// Call the SNU to open the dialog box.
        /// </summary>
        private void snuExecute(object obj, ExecutedEventArgs avgs)
        {
            // SampleSpace.run shows the dialog and handles its own rollback and error message;
            // anything that still escapes is rethrown to Revit.
            try
            {
                Document document = avgs.ActiveDocument;
                SampleSpace space = new SampleSpace(document);
                space.run();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
}
