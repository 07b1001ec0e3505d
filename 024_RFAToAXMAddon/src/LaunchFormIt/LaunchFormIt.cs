/*
 * Overrides two built-in Revit commands. One exports the active 3D view to a temporary .axm file
 * and starts an external program on it; the other reopens a selected linked .axm import in that
 * program. Both paths find the executable, turn features on by its file major version, start the
 * process with command-line switches, and then attach a CommunicationWebSocket to it. A static map
 * from each document to its sockets is shared by the launch step, the reuse lookup, and
 * name-change and camera forwarding, and a document's entry is dropped when it closes. The
 * remaining classes are JSON message shapes whose objectName field names the message type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Threading;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.DesktopConnector.API;
using RFAToAXMDotNetWrapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Autodesk.Revit.UI.Events;
using UIFrameworkServices;
using RFAToAXMAddon.Properties;

namespace LaunchFormIt
{
    /// <summary>
    /// Holds only static members. BindCommand attaches the handlers to Revit commands, and the
    /// public document-close, rename and camera methods are entry points for other code to forward
    /// events.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class LaunchFormItCommand
    {
        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr handle);

        [DllImport("User32.dll")]
        private static extern bool ShowWindow(IntPtr handle, int nCmdShow);

        [DllImport("User32.dll")]
        private static extern bool IsIconic(IntPtr handle);

        /// <summary>
        /// Set from the executable's file version each time either command runs. Major parts 21, 22
        /// and 23 unlock launching, language selection and editing, and camera linking.
        /// </summary>
        public static FileVersionInfo FormItVersion { get; set; }

        /// <summary>
        /// Maps each Revit document to the sockets opened for the processes started from it.
        /// CreateWebSocketForProcess adds entries when first needed, and OnDocumentClosing drops
        /// them.
        /// </summary>
        private static Dictionary<Document, List<CommunicationWebSocket>> m_docCommunication =
            new Dictionary<Document, List<CommunicationWebSocket>>();

        // to be used during development instead of the installed version
        private static bool useFormitDev = false;

        /// <summary>
        /// Returns the full path of the external executable, or an empty string when no install
        /// location is recorded. Callers test the result with File.Exists, which is false for "".
        /// </summary>
        private static string FindFormItExecutable()
        {
            if (useFormitDev)
            {
                return "D:\\Development\\Repos\\FormIt360\\formItDesktopQt\\Win64_2019\\Debug\\FormIt.exe";
            }
            else
            {
                // Registry.GetValue returns the supplied "" default when the InstallPath value is
                // absent under the key.
                string FormItPath = (string)Microsoft.Win32.Registry.GetValue(
                    "HKEY_LOCAL_MACHINE\\SOFTWARE\\Autodesk\\FormIt 360",
                    "InstallPath",
                    "");
                if (FormItPath != "")
                {
                    return FormItPath + "\\FormIt.exe";
                }
                return "";
            }
        }

        /// <summary>
        /// Shows a dialog with the given title. An empty instruction, content or footer string
        /// leaves that section unset instead of showing an empty area.
        /// </summary>
        public static void ShowTaskDialog(string title, string instructions, string content, string footer)
        {
            TaskDialog resultDialog = new TaskDialog(title);
            // With TitleAutoPrefix off, Revit does not put the add-in name in front of the title.
            resultDialog.TitleAutoPrefix = false;
            if (instructions.Length > 0)
            {
                resultDialog.MainInstruction = instructions;
            }
            if (content.Length > 0)
            {
                resultDialog.MainContent = content;
            }
            if (footer.Length > 0)
            {
                resultDialog.FooterText = footer;
            }
            resultDialog.Show();
        }

        /// <summary>
        /// Selects which geometry to export: everything visible in the active view, or only the
        /// current selection and its dependents.
        /// </summary>
        private enum ImportOption
        {
            AllVisible = 0,
            SelectedOnly = 1
        }
        /// <summary>
        /// Asks the user to pick one of the two command links. A pick sets option and returns
        /// Succeeded; Cancel or closing the dialog returns Cancelled and leaves option unchanged.
        /// </summary>
        private static Autodesk.Revit.UI.Result GetImportOptionFromDialog(ref ImportOption option)
        {
            TaskDialog taskDialog = new TaskDialog(StringResources.LaunchFormItDlgTitle);
            taskDialog.Id = "TaskDialog_3DSketch";
            taskDialog.TitleAutoPrefix = false;
            taskDialog.MainInstruction = StringResources.LaunchFormItDlgInstruction;
            taskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, StringResources.LaunchFormItDlgCmdLink1Main, StringResources.LaunchFormItDlgCmdLink1Support);
            taskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink2, StringResources.LaunchFormItDlgCmdLink2Main, StringResources.LaunchFormItDlgCmdLink2Support);
            taskDialog.CommonButtons = Autodesk.Revit.UI.TaskDialogCommonButtons.Cancel;
            taskDialog.FooterText = "<a href=\"#\">" + StringResources.LaunchFormItDlgFooter + "</a>";
            var exportOptionResult = taskDialog.Show();
            if ((int)TaskDialogResult.CommandLink1 == (int)exportOptionResult)
            {
                option = ImportOption.AllVisible;
            }
            else if ((int)TaskDialogResult.CommandLink2 == (int)exportOptionResult)
            {
                option = ImportOption.SelectedOnly;
            }
            else
            {
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// Exports the active view to an ATFX file in the temp folder and converts it through
        /// ATFWrapper into a model reference. It then has AXMGenerator write RevitExport.axm beside
        /// that file, with the view's level names and elevations. Returns false at the first
        /// failing stage. Levels are hidden in the view inside a committed transaction, so both
        /// callers wrap this in a TransactionGroup that they roll back afterwards.
        /// </summary>
        private static bool ExportToAXM(UIDocument docUI, out string axmPath)
        {
            bool exportToATFX = true;
            bool bRes = true;
            // Fixed file names in the temp folder mean each export overwrites the files of the
            // previous one.
            string tmpFormItPath = Path.GetTempPath();
            string satFileName = exportToATFX ? "RevitExport.atfx" : "RevitExport.sat";
            string axmFileName = "RevitExport.axm";
            axmPath = "";
            // The collector is scoped to the active view, so only the levels visible there are
            // gathered and later hidden.
            var levelCollector = new FilteredElementCollector(docUI.Document, docUI.ActiveView.Id);
            var justLevels = levelCollector.OfClass(typeof(Level));
            var levels = justLevels.ToElements();
            // Name/elevation pairs are captured before the levels are hidden and passed to the
            // generator, so level data still reaches the .axm file.
            var levelNamesAndElevation = new List<KeyValuePair<string, double>>();
            foreach (var elt in levels)
            {
                var lvl = elt as Level;
                levelNamesAndElevation.Add(new KeyValuePair<string, double>(lvl.Name, lvl.Elevation));
            }
            var levelIds = justLevels.ToElementIds();
            // HideElements is skipped for an empty set. The transaction is needed because hiding
            // changes the document.
            if (levelIds.Count > 0)
            {
                using (Transaction transaction = new Transaction(docUI.Document, StringResources.LaunchFormItMsgImportFormIt))
                {
                    transaction.Start();
                    docUI.ActiveView.HideElements(levelIds);
                    transaction.Commit();
                }
            }
            if (exportToATFX)
            {
                var exportOptions = new ATFXMLExportOptions();
                exportOptions.ViewId = docUI.ActiveView.Id;
                bRes = docUI.Document.Export(tmpFormItPath, satFileName, exportOptions);
            }
            else
            {
                System.Collections.ObjectModel.Collection<ElementId> views = new System.Collections.ObjectModel.Collection<ElementId>();
                views.Add(docUI.ActiveView.Id);
                bRes = docUI.Document.Export(tmpFormItPath, satFileName, views, new SATExportOptions());
            }
            if (bRes)
            {
                // Starting value passed by ref. ConvertXML2AXM supplies the model reference that
                // Generate then consumes.
                UInt64 formItModelRef = UInt64.MaxValue;
                string filePath = Path.Combine(tmpFormItPath, satFileName);
                bRes = ATFWrapper.AXMConverter.ConvertXML2AXM(filePath, ref formItModelRef);
                if (bRes)
                {
                    var axmGenerator = new AXMGenerator();
                    axmPath = Path.Combine(tmpFormItPath, axmFileName);
                    // Generate receives axmPath by ref and may replace it. Whatever value it holds
                    // afterwards is what the launch handler puts on the command line.
                    bRes = axmGenerator.Generate(formItModelRef, ref axmPath, null, null, levelNamesAndElevation);
                }
            }
            return bRes;
        }

        /// <summary>
        /// Maps the Revit UI language to a three-letter code and returns it as an "-a" switch. Any
        /// language not listed falls back to ENU. Example: German gives "-a DEU", and English_GB
        /// gives "-a ENG".
        /// </summary>
        private static string GetFormItLanguageOption(Document document)
        {
            var language = document.Application.Language;
            string formItLanguage = "ENU";
            switch (language)
            {
                case LanguageType.English_GB:
                    formItLanguage = "ENG";
                    break;
                case LanguageType.German:
                    formItLanguage = "DEU";
                    break;
                case LanguageType.Spanish:
                    formItLanguage = "ESP";
                    break;
                case LanguageType.French:
                    formItLanguage = "FRA";
                    break;
                case LanguageType.Italian:
                    formItLanguage = "ITA";
                    break;
                case LanguageType.Chinese_Simplified:
                    formItLanguage = "CHS";
                    break;
                case LanguageType.Chinese_Traditional:
                    formItLanguage = "CHT";
                    break;
                case LanguageType.Japanese:
                    formItLanguage = "JPN";
                    break;
                case LanguageType.Korean:
                    formItLanguage = "KOR";
                    break;
                case LanguageType.Russian:
                    formItLanguage = "RUS";
                    break;
                case LanguageType.Czech:
                    formItLanguage = "CSY";
                    break;
                case LanguageType.Polish:
                    formItLanguage = "PLK";
                    break;
                case LanguageType.Brazilian_Portuguese:
                    formItLanguage = "PTB";
                    break;
            }
            
            return "-a " + formItLanguage;
        }

        /// <summary>
        /// Handler for ID_LAUNCH_FORMIT. It checks the install and version, asks which geometry to
        /// send, exports to .axm when needed, starts the program, and opens a socket to it. Each
        /// failure path sets e.Cancel and returns; success ends with e.Cancel false.
        /// </summary>
        private static void ExecuteLaunchFormIt(object sender, ExecutedEventArgs e)
        {
            UIApplication app = sender as UIApplication;
            UIDocument docUI = app.ActiveUIDocument;
            string FormItPath = FindFormItExecutable();
            if (File.Exists(FormItPath))
            {
                FormItVersion = FileVersionInfo.GetVersionInfo(FormItPath);
                // Example: file version 22.1 passes the launch check and gets the language switch,
                // but not camera linking, which needs 23.
                bool versionOk = FormItVersion.FileMajorPart >= 21;
                bool supportAlternateLanguage = FormItVersion.FileMajorPart >= 22;
                bool supportCameraLinking = FormItVersion.FileMajorPart >= 23;
                if (!versionOk)
                {
                    ShowTaskDialog(StringResources.LaunchFormItMsgVersionTitle,
                        StringResources.LaunchFormItMsgVersionInstruction,
                        StringResources.LaunchFormItMsgVersionContent,
                        "<a href=\"https://formit.autodesk.com/page/download\">" + StringResources.LaunchFormItMsgInstallFooter + "</a>");
                    e.Cancel = true;
                    return;
                }

                // display dialog to know which geometry to convert and # of arguments
                ImportOption option = ImportOption.AllVisible;
                if (GetImportOptionFromDialog(ref option) != Autodesk.Revit.UI.Result.Succeeded)
                {
                    e.Cancel = true;
                    return;
                }

                int processID = 0;
                // "-y" is always sent. The language switch is added before it and the .axm path
                // after it below.
                string arguments = "-y";
                string alternateLanguageOption = GetFormItLanguageOption(docUI.Document);
                bool haveSelection = docUI.Selection.GetElementIds().Count > 0;
                // Choosing selected-only with an empty selection skips the export and starts the
                // program with no file argument.
                if (option == ImportOption.SelectedOnly && !haveSelection)
                {
                    string tempArguments = arguments;
                    if (supportAlternateLanguage)
                    {
                        tempArguments = alternateLanguageOption + " " + tempArguments;
                    }
                    Process p = System.Diagnostics.Process.Start(FormItPath, tempArguments);
                    processID = p.Id;
                }
                else
                {
                    bool bRes = false;
                    string axmPath;
                    // Selected-only: hides everything visible in the view except the selection and
                    // its dependents, then exports. The group rollback in finally restores the
                    // view even if the export throws.
                    if (option == ImportOption.SelectedOnly)
                    {
                        // create a new transaction
                        using (TransactionGroup transGroup = new TransactionGroup(docUI.Document))
                        {
                            try
                            {
                                // must not save during the export, it creates many issues!
                                transGroup.Start("Hide non selected for export to FormIt");
                                using (Transaction transaction = new Transaction(docUI.Document))
                                {
                                    transaction.Start("Hide non selected for export to FormIt");
                                    // This collector over the active view returns the ids visible
                                    // there, which is the set of candidates for hiding.
                                    var viewCollector = new FilteredElementCollector(docUI.Document, docUI.ActiveView.Id);
                                    ICollection<ElementId> allVisibleElementIds = viewCollector.ToElementIds();
                                    var selectionIdSet = new HashSet<ElementId>(docUI.Selection.GetElementIds());
                                    var listofDependentElements = new List<ElementId>();
                                    foreach (var selectedEltId in selectionIdSet)
                                    {
                                        var selectedElt = docUI.Document.GetElement(selectedEltId);
                                        // Levels are skipped so that a selected level does not
                                        // bring in every element that depends on it. The level id
                                        // itself stays in the set.
                                        if (selectedElt is Level) continue;
                                        // Dependent elements are added to the kept set, so
                                        // elements tied to a selected element are exported with
                                        // it; the null filter accepts all dependents.
                                        listofDependentElements.AddRange(selectedElt.GetDependentElements(null));
                                    }
                                    selectionIdSet.UnionWith(listofDependentElements);

                                    var idsToHide = new List<ElementId>();
                                    foreach (var eltId in allVisibleElementIds)
                                    {
                                        var elt = docUI.Document.GetElement(eltId);
                                        // HideElements rejects elements that cannot be hidden in
                                        // the view, so those stay visible and are exported.
                                        if (!selectionIdSet.Contains(eltId) && elt.CanBeHidden(docUI.ActiveView))
                                        {
                                            idsToHide.Add(eltId);
                                        }
                                    }
                                    // When nothing needs hiding, the transaction is not committed,
                                    // and disposing it rolls it back.
                                    if (idsToHide.Count > 0)
                                    {
                                        docUI.ActiveView.HideElements(idsToHide);
                                        transaction.Commit();
                                    }
                                }
                                bRes = ExportToAXM(docUI, out axmPath);
                            }
                            finally
                            {
                                // Rolling back the whole group undoes this hiding and the level
                                // hiding inside ExportToAXM, leaving the model as it was.
                                transGroup.RollBack();
                            }
                        }
                    }
                    else
                    {
                        // create a new transaction group
                        using (TransactionGroup transGroup = new TransactionGroup(docUI.Document))
                        {
                            try
                            {
                                // All-visible: the group exists here only so the level hiding done
                                // by ExportToAXM can be rolled back.
                                transGroup.Start();
                                bRes = ExportToAXM(docUI, out axmPath);
                            }
                            finally
                            {
                                transGroup.RollBack();
                            }
                        }
                    }
                    if (bRes)
                    {
                        // Example: with German as the language and <temp>\RevitExport.axm as the
                        // path, the arguments become -a DEU -y "<temp>\RevitExport.axm". The
                        // quotes keep a path that contains spaces as one argument.
                        string axmArg = axmPath == "" ? arguments : arguments + " \"" + axmPath + "\"";
                        if (supportAlternateLanguage)
                        {
                            axmArg = alternateLanguageOption + " " + axmArg;
                        }
                        Process p = System.Diagnostics.Process.Start(FormItPath, axmArg);
                        processID = p.Id;
                    }
                    else
                    {
                        ShowTaskDialog(StringResources.LaunchFormItMsgExportErrorTitle,
                            StringResources.LaunchFormItMsgExportErrorInstruction,
                            StringResources.LaunchFormItMsgExportErrorContent,
                            "");
                        e.Cancel = true;
                        return;
                    }
                }

                // socket communication
                if (!e.Cancel)
                {
                    // The camera orientation is sent on start only when the version supports
                    // camera linking. The site location is always sent after a launch.
                    CreateWebSocketForProcess(docUI, processID, "", supportCameraLinking, true);
                }
            }
            else
            {
                ShowTaskDialog(StringResources.LaunchFormItMsgInstallTitle,
                    StringResources.LaunchFormItMsgInstallInstruction,
                    StringResources.LaunchFormItMsgInstallContent,
                    "<a href=\"https://formit.autodesk.com/page/download\">" + StringResources.LaunchFormItMsgInstallFooter + "</a>");
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
        }

        /// <summary>
        /// Enables the launch command only when the active view is 3D and the document has no open
        /// transaction (IsModifiable false). With no application or active document, the command is
        /// disabled.
        /// </summary>
        private static void CanExecuteLaunchFormIt(object sender, CanExecuteEventArgs e)
        {
            UIApplication app = sender as UIApplication;
            if (app == null)
            {
                e.CanExecute = false;
                return;
            }
            UIDocument docUI = app.ActiveUIDocument;
            if (docUI != null)
            {
                if (docUI.Document.IsModifiable == false && docUI.ActiveView.ViewType == ViewType.ThreeD)
                {
                    e.CanExecute = true;
                    return;
                }
                else
                {
                    e.CanExecute = false;
                    return;
                }
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /**
         * Check if "edit in FormIt" should be enabled
         * This is possible when a single element is selected and is
         * an import instance of an .axm file
         **/
        private static bool GetAXMPathForEditInFormIt(UIDocument docUI, out string axmPath)
        {
            axmPath = "";
            Document doc = docUI.Document;
            List<ElementId> selection = new List<ElementId>(docUI.Selection.GetElementIds());
            // Exactly one selected element is required; zero or several disable editing.
            if (selection.Count != 1)
            {
                return false;
            }
            Element elt = doc.GetElement(selection[0]);
            ImportInstance importInst = elt as ImportInstance;
            // Import instances that are imported rather than linked are rejected.
            if (importInst == null ||
                importInst.IsLinked == false)
            {
                return false;
            }

            // get file path for elt
            string filePath = GetFilePathFromImportInstance(doc, importInst);
            // Example: a link that resolves to an existing Site.AXM qualifies, because the
            // extension test ignores case. A missing file leaves axmPath empty, so the method
            // returns false.
            if (File.Exists(filePath) &&
                String.Equals(Path.GetExtension(filePath), ".axm", StringComparison.OrdinalIgnoreCase))
            {
                axmPath = filePath;
            }
            return !string.IsNullOrEmpty(axmPath);
        }

        /// <summary>
        /// Handler for ID_EDIT_IN_FORMIT, which requires version 22 or later. It either starts the
        /// program on the selected .axm file or brings an already running process for that same
        /// path to the front. With no valid selection it does nothing and leaves e.Cancel unset.
        /// </summary>
        private static void ExecuteEditInFormIt(object sender, ExecutedEventArgs e)
        {
            UIApplication app = sender as UIApplication;
            UIDocument docUI = app.ActiveUIDocument;
            string FormItPath = FindFormItExecutable();
            if (File.Exists(FormItPath))
            {
                FormItVersion = FileVersionInfo.GetVersionInfo(FormItPath);
                bool versionOk = FormItVersion.FileMajorPart >= 22;
                bool supportCameraLinking = FormItVersion.FileMajorPart >= 23;
                if (!versionOk)
                {
                    ShowTaskDialog(StringResources.LaunchFormItMsgVersionTitle,
                        StringResources.LaunchFormItMsgVersionInstruction,
                        StringResources.LaunchFormItMsgVersionContent,
                        "<a href=\"https://formit.autodesk.com/page/download\">" + StringResources.LaunchFormItMsgInstallFooter + "</a>");
                    e.Cancel = true;
                    return;
                }

                // check if selection is import instance
                string axmPath;
                if (GetAXMPathForEditInFormIt(docUI, out axmPath))
                {
                    // A process found here was started earlier from this document for the same
                    // path, and its socket still reports an id other than -1.
                    int processID = GetFormItProcessIdForPath(docUI, axmPath);
                    // there isn't a FormIt process for this axm file
                    if (processID == -1)
                    {
                        Process p = null;
                        // The language switch is added without a version check because this
                        // command already requires major version 22, the level at which the launch
                        // command starts adding it.
                        string arguments = "-x \"" + axmPath + "\"";
                        string alternateLanguageOption = GetFormItLanguageOption(docUI.Document);
                        arguments = alternateLanguageOption + " " + arguments;
                        p = System.Diagnostics.Process.Start(FormItPath, arguments);
                        processID = p.Id;

                        // socket communication
                        CreateWebSocketForProcess(docUI, processID, axmPath, supportCameraLinking, false);
                    }
                    else
                    {
                        // there is a FormIt process for this filepath, so just make it foreground
                        Process p = Process.GetProcessById(processID);
                        if (p != null)
                        {
                            // A minimized window is restored with SW_RESTORE (9); otherwise the
                            // window is brought to the foreground.
                            if (IsIconic(p.MainWindowHandle))
                            {
                                const int SW_RESTORE = 9;
                                ShowWindow(p.MainWindowHandle, SW_RESTORE);
                            }
                            else
                            {
                                SetForegroundWindow(p.MainWindowHandle);
                            }
                        }
                    }
                }
            }
            else
            {
                ShowTaskDialog(StringResources.LaunchFormItMsgInstallTitle,
                    StringResources.LaunchFormItMsgInstallInstruction,
                    StringResources.LaunchFormItMsgInstallContent,
                    "<a href=\"https://formit.autodesk.com/page/download\">" + StringResources.LaunchFormItMsgInstallFooter + "</a>");
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Sets both the enabled state and the ribbon visibility condition IsEditInFormItVisible.
        /// The command is therefore shown and enabled only when exactly one linked, existing .axm
        /// import is selected.
        /// </summary>
        private static void CanExecuteEditInFormIt(object sender, CanExecuteEventArgs e)
        {
            UIApplication app = sender as UIApplication;
            if (app != null)
            {
                UIDocument docUI = app.ActiveUIDocument;
                // check if seelection is import instance
                string axmPath;
                if(docUI != null && GetAXMPathForEditInFormIt(docUI, out axmPath))
                {
                    VisibleFilterService.SetConditionVisible("IsEditInFormItVisible", true);
                    e.CanExecute = true;
                    return;
                }
            }
            VisibleFilterService.SetConditionVisible("IsEditInFormItVisible", false);
            e.CanExecute = false;
        }

        /// <summary>
        /// Replaces the built-in behavior of ID_LAUNCH_FORMIT and ID_EDIT_IN_FORMIT with the
        /// handlers above, using the UIControlledApplication that is available at startup.
        /// </summary>
        public static void BindCommand(UIControlledApplication application)
        {
            RevitCommandId commandLaunchFormIt = RevitCommandId.LookupCommandId("ID_LAUNCH_FORMIT");
            AddInCommandBinding launchFormItCommandBinding = application.CreateAddInCommandBinding(commandLaunchFormIt);
            launchFormItCommandBinding.Executed += ExecuteLaunchFormIt;
            launchFormItCommandBinding.CanExecute += CanExecuteLaunchFormIt;

            RevitCommandId commandEditInFormIt = RevitCommandId.LookupCommandId("ID_EDIT_IN_FORMIT");
            AddInCommandBinding editInFormItCommandBinding = application.CreateAddInCommandBinding(commandEditInFormIt);
            editInFormItCommandBinding.Executed += ExecuteEditInFormIt;
            editInFormItCommandBinding.CanExecute += CanExecuteEditInFormIt;
        }

        /// <summary>
        /// Stops every socket of the closing document and removes its entry. Remove does nothing
        /// when the document has no entry.
        /// </summary>
        public static void OnDocumentClosing(Document doc)
        {
            List<CommunicationWebSocket> listSockets;
            if (m_docCommunication.TryGetValue(doc, out listSockets))
            {
                foreach (CommunicationWebSocket socket in listSockets)
                {
                    socket.Stop();
                }
            }
            m_docCommunication.Remove(doc);
        }

        /// <summary>
        /// Stops the socket and removes it from every document's list. A list that becomes empty
        /// stays in the map until its document closes.
        /// </summary>
        public static void RemoveCommunicationWebSocket(CommunicationWebSocket webSocketToRemove)
        {
            webSocketToRemove.Stop();
            foreach (var docWebSockets in m_docCommunication)
            {
                docWebSockets.Value.Remove(webSocketToRemove);
            }
        }

        /// <summary>
        /// Forwards the document's new title to each socket opened for it.
        /// </summary>
        public static void OnDocumentNameChanged(Document doc)
        {
            List<CommunicationWebSocket> listSockets;
            if (m_docCommunication.TryGetValue(doc, out listSockets))
            {
                foreach (CommunicationWebSocket socket in listSockets)
                {
                    socket.OnDocumentNameChanged(doc.Title);
                }
            }
        }

        /// <summary>
        /// Forwards a changed camera to every socket of the document with false as the second
        /// argument. The first send in CreateWebSocketForProcess passes true.
        /// </summary>
        public static void UpdateViewOrientation3D(UIDocument docUI, ViewOrientation3D v3d)
        {
            List<CommunicationWebSocket> listSockets;
            if (m_docCommunication.TryGetValue(docUI.Document, out listSockets))
            {
                foreach (CommunicationWebSocket socket in listSockets)
                {
                    socket.UpdateViewOrientation3D(v3d, false);
                }
            }
        }

        /// <summary>
        /// Creates and starts a socket for the process id and records the .axm path used by reuse
        /// lookups. It files the socket under the document, then optionally sends the current 3D
        /// camera and the site location. A process id of 0, the launch handler's starting value,
        /// creates nothing.
        /// </summary>
        private static void CreateWebSocketForProcess(UIDocument docUI, int formitProcessId, string axmPath,
            bool sendCameraOrientationOnStart, bool sendSiteLocationOnStart)
        {
            if (formitProcessId != 0)
            {
                CommunicationWebSocket webSocket =
                    new CommunicationWebSocket(docUI, Dispatcher.CurrentDispatcher);
                webSocket.Start(formitProcessId);
                webSocket.AXMPath = axmPath;
                List<CommunicationWebSocket> listSockets;
                if (!m_docCommunication.TryGetValue(docUI.Document, out listSockets))
                {
                    listSockets = new List<CommunicationWebSocket>();
                    m_docCommunication.Add(docUI.Document, listSockets);
                }
                listSockets.Add(webSocket);

                if (sendCameraOrientationOnStart)
                {
                    // When ActiveGraphicalView is not a 3D view, the cast gives null and no camera
                    // is sent.
                    View3D v3d = docUI.ActiveGraphicalView as View3D;
                    if (v3d != null)
                    {
                        ViewOrientation3D v = v3d.GetOrientation();
                        if (v.IsValidObject)
                        {
                            webSocket.UpdateViewOrientation3D(v, true);
                        }
                    }
                }

                if (sendSiteLocationOnStart)
                {
                    SiteLocation loc = docUI.Document.SiteLocation;
                    if (loc != null)
                    {
                        // SiteLocation holds latitude and longitude in radians, so dividing by
                        // π/180 converts them to degrees. For example, 0.7854 rad becomes about
                        // 45.0.
                        webSocket.UpdateLocation(loc.PlaceName,
                            loc.Latitude / (Math.PI / 180), loc.Longitude / (Math.PI / 180));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the process id of the first socket of this document whose AXMPath equals the
        /// path exactly (case-sensitive) and whose process id is not -1. Otherwise returns -1.
        /// </summary>
        private static int GetFormItProcessIdForPath(UIDocument docUI, string axmPath)
        {
            List<CommunicationWebSocket> listSockets;
            if (m_docCommunication.TryGetValue(docUI.Document, out listSockets))
            {
                foreach (CommunicationWebSocket socket in listSockets)
                {
                    if (socket.AXMPath == axmPath && socket.GetFormItProcessId() != -1)
                    {
                        return socket.GetFormItProcessId();
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Resolves the file behind a CAD link import. A plain external file reference gives its
        /// absolute path; otherwise the resource reference is read through its CDX_TYPE entry.
        /// Returns "" when the type is not a CADLinkType or nothing resolves.
        /// </summary>
        public static string GetFilePathFromImportInstance(Document doc, ImportInstance importInst)
        {
            string filePath = "";
            ElementId typeId = importInst.GetTypeId();
            CADLinkType cadLinkType = doc.GetElement(typeId) as CADLinkType;
            if (cadLinkType == null)
            {
                return filePath;
            }

            if (ExternalFileUtils.IsExternalFileReference(doc, typeId))
            {
                ExternalFileReference refExternalFile = ExternalFileUtils.GetExternalFileReference(doc, importInst.GetTypeId());
                ModelPath mp = refExternalFile.GetAbsolutePath();
                filePath = ModelPathUtils.ConvertModelPathToUserVisiblePath(mp);
            }
            else
            {
                ExternalResourceReference refCAD =
                    cadLinkType.GetExternalResourceReference(ExternalResourceTypes.BuiltInExternalResourceTypes.CADLink);
                IDictionary<string, string> referenceInformation = refCAD.GetReferenceInformation();
                // For CDX_FILE_ID, the id is looked up through DesktopConnectorService and the
                // first successful item's WorkspacePath is used. For CDX_FILE_PATH, the stored
                // path is used as is. Any other CDX_TYPE leaves "".
                if (referenceInformation.ContainsKey("CDX_TYPE"))
                {
                    if (referenceInformation["CDX_TYPE"] == "CDX_FILE_ID" && referenceInformation.ContainsKey("CDX_FILE_ID"))
                    {
                        using (DesktopConnectorService desktopconnector = new DesktopConnectorService())
                        {
                            foreach (PermanentIdToItemResult item in desktopconnector.GetItemsByPermanentIds(new[] { referenceInformation["CDX_FILE_ID"] }))
                            {
                                if (Autodesk.DesktopConnector.API.Result.Success == item.Result)
                                {
                                    filePath = item.Item.WorkspacePath;
                                    break;
                                }
                            }
                        }
                    }
                    else if (referenceInformation["CDX_TYPE"] == "CDX_FILE_PATH" && referenceInformation.ContainsKey("CDX_FILE_PATH"))
                    {
                        filePath = referenceInformation["CDX_FILE_PATH"];
                    }
                }
            }
            return filePath;
        }
    }

    /// <summary>
    /// Base for the JSON messages. ObjectName is serialized as objectName and tells the message
    /// types apart.
    /// </summary>
    public class MessageBase
    {
        protected MessageBase(string objectName)
        {
            ObjectName = objectName;
        }

        /// <summary>
        /// This constructor leaves ObjectName null.
        /// </summary>
        protected MessageBase()
        {
        }

        [JsonProperty("objectName")]
        public string ObjectName { get; set; }
    }

    /// <summary>
    /// Serializes as objectName "Point3d" plus x, y and z. Vector3D has the same shape with
    /// "Vector3d".
    /// </summary>
    public class Point3D : MessageBase
    {
        public Point3D(double x, double y, double z)
            : base("Point3d")
        {
            X = x;
            Y = y;
            Z = z;
        }

        [JsonProperty("x")]
        public double X { get; set; }

        [JsonProperty("y")]
        public double Y { get; set; }

        [JsonProperty("z")]
        public double Z { get; set; }
    }

    public class Vector3D : MessageBase
    {
        public Vector3D(double x, double y, double z)
            : base("Vector3d")
        {
            X = x;
            Y = y;
            Z = z;
        }

        [JsonProperty("x")]
        public double X { get; set; }

        [JsonProperty("y")]
        public double Y { get; set; }

        [JsonProperty("z")]
        public double Z { get; set; }
    }

    /// <summary>
    /// Camera message made of an eye point and forward and up vectors.
    /// </summary>
    public class MessageCameraChanged : MessageBase
    {
        public const string ObjectNameStr = "CameraChanged";

        public MessageCameraChanged(Point3D eye, Vector3D forward, Vector3D up)
            : base(ObjectNameStr)
        {
            Eye = eye;
            Forward = forward;
            Up = up;
        }

        [JsonProperty("eye")]
        public Point3D Eye { get; set; }

        [JsonProperty("forward")]
        public Vector3D Forward { get; set; }

        [JsonProperty("up")]
        public Vector3D Up { get; set; }
    }

    /// <summary>
    /// Carries a file path in "path" under objectName ImportFromFile. The path is assigned after
    /// construction.
    /// </summary>
    public class MessageRevitImportFromFile : MessageBase
    {
        public const string ObjectNameStr = "ImportFromFile";

        public MessageRevitImportFromFile()
            : base(ObjectNameStr)
        {
        }

        [JsonProperty("path")]
        public string Path { get; set; }
    }

    /// <summary>
    /// Same shape as MessageRevitImportFromFile, but with objectName UpdateAXMFile.
    /// </summary>
    public class MessageRevitUpdateAXMFile : MessageBase
    {
        public const string ObjectNameStr = "UpdateAXMFile";

        public MessageRevitUpdateAXMFile()
            : base(ObjectNameStr)
        {
        }

        [JsonProperty("path")]
        public string Path { get; set; }
    }

    /// <summary>
    /// DocumentName is private yet still serialized, because Json.NET includes non-public members
    /// marked with JsonProperty.
    /// </summary>
    public class MessageDocumentNameChanged : MessageBase
    {
        const string ObjectNameStr = "DocumentNameChanged";

        public MessageDocumentNameChanged(string documentName)
            : base(ObjectNameStr)
        {
            DocumentName = documentName;
        }

        [JsonProperty("documentName")]
        string DocumentName { get; set; }
    }

    /// <summary>
    /// The properties are private but serialized through their JsonProperty attributes.
    /// CreateWebSocketForProcess converts latitude and longitude to degrees before passing them to
    /// UpdateLocation.
    /// </summary>
    public class MessageSetLocation : MessageBase
    {
        const string ObjectNameStr = "SetLocation";

        public MessageSetLocation(string placeName, double latitude, double longitude)
            : base(ObjectNameStr)
        {
            PlaceName = placeName;
            Latitude = latitude;
            Longitude = longitude;
        }

        [JsonProperty("placeName")]
        string PlaceName { get; set; }

        [JsonProperty("latitude")]
        double Latitude { get; set; }

        [JsonProperty("longitude")]
        double Longitude { get; set; }
    }

    /// <summary>
    /// Carries the enabled flag under objectName EnableCameraSynchronization. Enabled is false
    /// until it is set.
    /// </summary>
    public class MessageEnableCameraSynchronization : MessageBase
    {
        public const string ObjectNameStr = "EnableCameraSynchronization";

        public MessageEnableCameraSynchronization()
            : base(ObjectNameStr)
        {
        }
        [JsonProperty("enabled")]
        public bool Enabled { get; set; }
    }
}
