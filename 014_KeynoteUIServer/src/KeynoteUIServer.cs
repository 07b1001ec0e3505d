using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.Creation;
using KeynoteUIServer;

namespace KeynoteUIServer
{
    /// <summary>
    /// UI server paired with a DB server by id; reports reload outcomes for keynote and assembly
    /// code tables and posts read failures to the document.
    /// </summary>
    public class KeynoteUIServer : IExternalResourceUIServer
    {
        // An id. used for identifying a builtin DBService.
        public Guid GetDBServerId()
        {
            // Must match the id of the DB server this UI server works with; changing it detaches
            // the pairing.
            return new Guid("BD4F0F53-394A-4468-B37E-1E7949013382");
        }

        /// <summary>
        /// A utility method used for display a general success message for the successful load
        /// of resource.
        /// </summary>
        /// <param name="instruction">The load message to be displayed.</param>
        public void ShowLoadSuccessDlg(string instruction)
        {
            TaskDialog dlg = new TaskDialog(KeynoteUIServerResources.ReloadSuccessfulTitle);
            dlg.MainInstruction = instruction;
            dlg.CommonButtons = TaskDialogCommonButtons.Ok;
            dlg.TitleAutoPrefix = false;
            dlg.Show();
        }

        /// <summary>
        /// Entries whose type is neither keynote nor assembly code table are ignored.
        /// </summary>
        public void HandleLoadResourceResults(Document doc, IList<ExternalResourceLoadData> loadDataList)
        {
            foreach (ExternalResourceLoadData data in loadDataList)
            {
                ExternalResourceLoadContent content = data.GetLoadContent();
                KeyBasedTreeEntriesLoadContent treeEntriesLoadContent = content as KeyBasedTreeEntriesLoadContent;

                if (ExternalResourceTypes.BuiltInExternalResourceTypes.KeynoteTable == data.ExternalResourceType ||
                    ExternalResourceTypes.BuiltInExternalResourceTypes.AssemblyCodeTable == data.ExternalResourceType)
                {

                    String type = (ExternalResourceTypes.BuiltInExternalResourceTypes.KeynoteTable == data.ExternalResourceType ?
                        KeynoteUIServerResources.Keynotetable : KeynoteUIServerResources.Assemblycode);
                    String message = String.Format(KeynoteUIServerResources.XReloadSuccessful, type);

                    // If the resource is already current after an explicit reload, the
                    // reload is reported as successful.
                    if (ExternalResourceLoadStatus.ResourceAlreadyCurrent == data.LoadStatus
                        && LoadOperationType.Explicit == data.GetLoadContext().LoadOperationType)
                    {
                        ShowLoadSuccessDlg(message);
                        // Returns from the whole method, so any later entries in loadDataList are
                        // not processed once this dialog is shown.
                        return;
                    }

                    // The results are only available for the content cases that
                    // has been load from disk.
                    if (null == treeEntriesLoadContent)
                        return;

                    // the results will be null if the content never actually builds any entries.
                    KeyBasedTreeEntriesLoadResults results =
                        KeyBasedTreeEntriesLoadContent.IsEntriesBuilt(treeEntriesLoadContent) ?
                        treeEntriesLoadContent.GetLoadResults() : null;

                    // Dialogs appear only for user-requested reloads; automatic loads fall through
                    // to failure posting alone.
                    if (LoadOperationType.Explicit == data.GetLoadContext().LoadOperationType)
                    {
                        // create a load successful TaskDialog
                        if (ExternalResourceLoadStatus.Success == data.LoadStatus)
                        {
                            // When entries were built and carry failure messages, no success
                            // dialog is shown; the messages are posted below instead.
                            if (null == results || results.GetFailureMessages().Count == 0)
                               ShowLoadSuccessDlg(message);
                        }
                        else
                        {
                            // The generic unsuccessful dialog is skipped when file read errors
                            // exist. This checks GetFileReadErrors, while the success branch and
                            // the posting loop use GetFailureMessages.
                            if (null == results || results.GetFileReadErrors().Count == 0)
                            {
                                TaskDialog dlg = new TaskDialog(KeynoteUIServerResources.ReloadUnsuccessfulTitle);
                                dlg.MainInstruction = String.Format(KeynoteUIServerResources.ReloadUnsuccessfulX, type.ToLower());
                                dlg.CommonButtons = TaskDialogCommonButtons.Ok;
                                dlg.MainIcon = TaskDialogIcon.TaskDialogIconWarning;
                                dlg.TitleAutoPrefix = false;
                                dlg.Show();
                            }
                        }
                    }

                    // post failure messages, if any
                    if (null != results)
                    {
                        // Posted for both explicit and automatic loads, whether the load status
                        // was success or not.
                        IList<FailureMessage> fileReadErrors = results.GetFailureMessages();
                        foreach (FailureMessage readError in fileReadErrors)
                        {
                            // If the load was triggered automatically, don't post the
                            // "CannotOpenFileForRead" warning.
                            if (readError.GetFailureDefinitionId() == BuiltInFailures.KeyBasedTreeFileFailures.CannotOpenFileForRead
                                && data.GetLoadContext().LoadOperationType == LoadOperationType.Automatic)
                            {
                                // During automatic loads, a missing or unreadable file is skipped;
                                // other failures are still posted.
                                continue;
                            }

                            // There are currently no actions for the failure messages.
                            doc.PostFailure(readError);
                        }
                    }
                }
            }
        }

        public void HandleBrowseResult(ExternalResourceUIBrowseResultType resultType, string browsingItemPath)
        {
            // Does nothing
        }

        // An exclusive id refers to this server itself. It's not required to be a builtin id.
        public Guid GetServerId()
        {
            // Identifies this server within the service; must stay unique among registered
            // servers.
            return new Guid("3FFC688A-BB2E-4145-90AB-9443DA02AEF6");
        }

        // The servide id for ExternalResourceService.
        public ExternalServiceId GetServiceId()
        {
            // Ties the server to the external resource UI service that ServerApp registers it
            // with.
            return ExternalServices.BuiltInExternalServices.ExternalResourceUIService;
        }

        // The server name. It'll be displayed on Revit UI.
        public string GetName()
        {
            return "Revit Default UI Server.";
        }

        // The vendor Id.
        public string GetVendorId()
        {
            return "JALRANIX";
        }

        // The server description.
        public string GetDescription()
        {
            return "Handles user interface operations related to Revit builtIn DB server for local resources.";
        }
    }
}
