/*
 * Registers the partition-numbering command handler when Revit starts the add-in, removes it on
 * shutdown, and provides a shared error dialog helper.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using BIM.Numbering.UI.Properties;
using BIM.Numbering.UI.RevitCommandHandlers;
using System.Windows.Controls;
using UI;

namespace BIM.Numbering.UI
{
    public static class ErrorMessageBox
    {
        /// <summary>
        /// Shows the message as the dialog's main instruction under the String_Revit resource
        /// title. Setting TitleAutoPrefix to false keeps Revit from prefixing that title.
        /// </summary>
        public static void Show(string errorMessage)
        {
            TaskDialog dlg = new TaskDialog(Resources.String_Revit);
            dlg.MainInstruction = errorMessage;
            dlg.TitleAutoPrefix = false;
            dlg.Show();
        }
    }

    [TransactionAttribute(TransactionMode.Manual)]
    public class ReinforcementNumberingApplication : IExternalApplication
    {
        /// <summary>
        /// Created with the instance, so the same handler object is registered in OnStartup and
        /// unregistered in OnShutdown.
        /// </summary>
        RevitCommandHandler m_numberingReinfPartitionsCmdHandler = new ReinfPartitionsCommandHandler();

        public Result OnStartup(UIControlledApplication application)
        {
            m_numberingReinfPartitionsCmdHandler.Register(application);
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            m_numberingReinfPartitionsCmdHandler.Unregister(application);
            return Result.Succeeded;
        }
    }
}
