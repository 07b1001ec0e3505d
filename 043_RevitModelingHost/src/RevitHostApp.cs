/*
 * Implements IHostApp, the interface the P&ID modeler UI calls into Revit through. Actions from
 * the browser are wrapped in command objects and pushed onto BrowserCommandRouter rather than run
 * directly; these include place, map, clear, ignore, show additional parts, show ends, report
 * error, update storage and open project dialog. Queries such as part status, connectivity, match
 * status and associated project data build a new DocumentInstancemappingData and PnIdMappingHelper
 * over the active document on each call, so they read the mapping currently stored. The
 * entitlement result is cached in _hasEntitlement until ResetEntitlement clears it.
 */
using PnIDModeler;
using PnIDModeler.ViewModels;
using RevitModelingHost.RevitHelpers;
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Collaborate.Interface;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.ProcessPower.P360.Data;

namespace RevitModelingHost
{
    public class RevitHostApp : IHostApp
    {
        /// <summary>
        /// Cached entitlement state: -1 not yet checked, 0 not entitled, 1 entitled.
        /// </summary>
        private int _hasEntitlement = -1;

        public RevitHostApp()
        {
            IsRevitClosing = false;
        }

        public static AddInId AddinIdForUPI { get; set; }
        public static ViewModels.SettingsDialogViewModel SettingsViewModel { get; set; }

        public bool IsRevitClosing { get; set; }
        public bool IsAppClosing()
        {
            return IsRevitClosing;
        }

        public void PlacePart(PartInfoViewModel partInfo, int Index=-1)
        {
            // While s_showAdditional is set by ShowAdditionalPartsOfPipePart, placement requests
            // are dropped instead of queued.
            if (partInfo != null && !ShowAdditionalPartsEventHandler.s_showAdditional)
            {
                // Not allow to place the pipe part which has been ignored.
                DocumentInstancemappingData dataUtil = new DocumentInstancemappingData(GlobalInfo.getActiveDocument());                
                PnIdMappingHelper mapHelper = new PnIdMappingHelper(GlobalInfo.getActiveDocument(), dataUtil);
                // An ignored part is refused before a command is created.
                if (mapHelper.isIgnored(partInfo))
                    return;

                PlacePartCommand command = new PlacePartCommand(partInfo, Index);
                // The command is queued, not run, so placement happens when the router processes
                // it.
                BrowserCommandRouter.push(command);
            }
        }

        public void MapPart(PnIDModeler.ViewModels.PartInfoViewModel partInfo)
        {
            if (partInfo != null)
            {
                MapPartCommand command = new MapPartCommand(partInfo);
                BrowserCommandRouter.push(command);
            }
        }

        public void ClearMap(PartInfoViewModel partInfo)
        {
            if (partInfo != null)
            {
                ClearMappingCommand command = new ClearMappingCommand(partInfo);
                BrowserCommandRouter.push(command);
            }
        }

        public void IgnorePart(PartInfoViewModel partRow, bool bIgnore)
        {
            if (partRow != null)
            {
                IgnorePartCommand command = new IgnorePartCommand(partRow, bIgnore);
                BrowserCommandRouter.push(command);
            }
        }

        public int getCurrentRevitDocHashCode()
        {
            Document doc = GlobalInfo.getActiveDocument();
            // The active document's hash code serves as its key for the UI; 0 means no active
            // document.
            if (null != doc)
                return doc.GetHashCode();
            return 0;    
        }

        /// <summary>
        /// Ignored wins over everything, and no stored mapping data gives eNone. Line rows count as
        /// in use when mapped or connected; other rows only when mapped. An in-use row is eMismatch
        /// if any match entry has PropertyMismatch set, otherwise eMapped. For example, a line row
        /// that is not mapped but connected, with one mismatching entry, returns eMismatch.
        /// </summary>
        public PartStatus GetPartStatus(PnIDModeler.ViewModels.PartInfoViewModel partInfo)
        {
            Document doc = GlobalInfo.getActiveDocument();
            DocumentInstancemappingData dataUtil = new DocumentInstancemappingData(doc);
            if (null == doc || dataUtil.getData() == null)
                return PartStatus.eNone;

            PnIdMappingHelper mapHelper = new PnIdMappingHelper(doc, dataUtil);
            if (mapHelper.isIgnored(partInfo))
                return PartStatus.eIgnored;

            bool bMapped = mapHelper.isMapped(partInfo);

            if (partInfo.RowType == PartRowType.eLine)
            {
                List<ElementId> connectors = new List<ElementId>();
                bool bConnected = mapHelper.isPartConnected(partInfo, partInfo.Index, out connectors, true, 0, false);

                if (!bMapped && !bConnected)
                    return PartStatus.eNone;

                List<PnIdRevitPropertyMapping> status = GetPartMatchStatus(partInfo);

                if (null == status || status.Count < 1)
                    return PartStatus.eMapped;

                foreach (PnIdRevitPropertyMapping item in status)
                {
                    if (item.PropertyMismatch)
                        return PartStatus.eMismatch;
                }

                return PartStatus.eMapped;
            }
            else
            {
                if (bMapped)
                {
                    List<PnIdRevitPropertyMapping> status = GetPartMatchStatus(partInfo);
                    if (null == status || status.Count < 1)
                        return PartStatus.eMapped;
                    foreach (PnIdRevitPropertyMapping item in status)
                    {
                        if (item.PropertyMismatch)
                            return PartStatus.eMismatch;
                    }
                    return PartStatus.eMapped;
                }
                return PartStatus.eNone;
            }            
        }

        /// <summary>
        /// Returns false when there is no document, row or mapping data. Otherwise only a line row
        /// that is mapped but not connected counts as disconnected. Non-line rows, connected lines
        /// and unmapped lines all return true.
        /// </summary>
        public bool IsPartConnected(PartInfoViewModel partInfo)
        {
            Row partRow = partInfo.PartRow;
            int Index = partInfo.Index;
            if (GlobalInfo.getActiveDocument() == null ||
                partRow == null)
            {
                return false;
            }
            DocumentInstancemappingData dataUtil = new DocumentInstancemappingData(GlobalInfo.getActiveDocument());
            if (dataUtil.getData() == null)
                return false;
            PnIdMappingHelper mapHelper = new PnIdMappingHelper(GlobalInfo.getActiveDocument(), dataUtil);
            if (partInfo.RowType != PartRowType.eLine)
                return true;
            List<ElementId> connectors = new List<ElementId>();
            bool bConnected = mapHelper.isPartConnected(partInfo, Index, out connectors, true, 0, true);
            if (bConnected)
                return true;
            else
            {
                if (!mapHelper.isMapped(partInfo))
                    return true;
            }
            return bConnected;
        }

        public List<PnIdRevitPropertyMapping> GetPartMatchStatus(PnIDModeler.ViewModels.PartInfoViewModel partInfo)
        {
            // Builds the helpers over the active document on each call, so the status reflects the
            // current stored mapping.
            DocumentInstancemappingData dataUtil = new DocumentInstancemappingData(GlobalInfo.getActiveDocument());
            PnIdMappingHelper mapHelper = new PnIdMappingHelper(GlobalInfo.getActiveDocument(), dataUtil);
            return mapHelper.getPartMatchStatus(partInfo);
        }

        public bool DoesPipePartContainAdditionalParts(PartInfoViewModel partInfo, int Index, out List<string> additionalPartNames)
        {
            // The out list is assigned first, so callers get an empty list on the early false
            // return.
            additionalPartNames = new List<string>();

            if (GlobalInfo.getActiveDocument() == null ||
                partInfo == null)
            {
                return false;
            }
            bool bContain = false;
            try
            {
                DocumentInstancemappingData dataUtil = new DocumentInstancemappingData(GlobalInfo.getActiveDocument());
                PnIdMappingHelper mapHelper = new PnIdMappingHelper(GlobalInfo.getActiveDocument(), dataUtil);
                bContain = mapHelper.doesPipePartContainAdditionalParts(partInfo, Index, out additionalPartNames);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bContain;
        }

        public void ShowAdditionalPartsOfPipePart(PartInfoViewModel partInfo, int Index)
        {
            if (partInfo != null)
            {
                // This flag allows the placing commands issued by the browser interface
                // will not be queue to execution, after the start of showing the additional
                // parts of a pipe line.
                ShowAdditionalPartsEventHandler.s_showAdditional = true;

                ShowAdditionalPartsCommand command = new ShowAdditionalPartsCommand(partInfo, Index);
                BrowserCommandRouter.push(command);
            }
        }

        public void ShowEndsOfDisconnectedPart(PnIDModeler.ViewModels.PartInfoViewModel partInfo, int Index)
        {
            if (partInfo != null)
            {
                ShowEndsOfDisconnectedPartCommand command = new ShowEndsOfDisconnectedPartCommand(partInfo, Index);
                BrowserCommandRouter.push(command);
            }
        }

        public AddInId getAddinIdForUPI()
        {
            return AddinIdForUPI;
        }

        public void ReportError(string mainInstruction, string mainContent = "")
        {
            BrowserCommandRouter.push(new ReportErrorCommand(mainInstruction, mainContent));
        }

        public void UpdateInstanceMappingStorage(int docHash)
        {
            // Resolves the document from the hash produced by getCurrentRevitDocHashCode; if none
            // matches, nothing is queued.
            Document doc = GlobalInfo.getDocument(docHash);
            if (doc != null)
            {
                BrowserCommandRouter.push(new UpdateInstanceMappingCommand(doc));
            }
        }

        public PnIDModeler.Models.PnIdModelerContext getCurrentPnIdModelerContext()
        {
            if (null == GlobalInfo.getActiveDocument())
                return null;
            return GlobalInfo.GetPnIDModelerContext(GlobalInfo.getActiveDocument()); 
        }

        public string GetAssociatedPnIdProjectRegion()
        {
            if (null == GlobalInfo.getActiveDocument())
                return null;
            return PnIDDataStorageUtils.GetAssociatedProjectRegion(GlobalInfo.getActiveDocument());
        }

        public string GetAssociatedPnIdProjectId()
        {
            if (null == GlobalInfo.getActiveDocument())
                return null;
            return PnIDDataStorageUtils.GetAssociatedProjectIdData(GlobalInfo.getActiveDocument());
        }

        public bool SwitchPnIDProject(string projectId, string projectName)
        {
            if (null == GlobalInfo.getActiveDocument())
                return false;
            // Returns true only when the user picks the first command link; the second link or
            // Cancel gives false.
            using (TaskDialog taskDialog = new TaskDialog(Resources.ResourceMain.SwitchPnIDProjectWarningTitle))
            {
                taskDialog.TitleAutoPrefix = false;
                taskDialog.MainInstruction = Resources.ResourceMain.SwitchPnIDProjectInstruction;
                taskDialog.MainIcon = TaskDialogIcon.TaskDialogIconWarning;
                taskDialog.CommonButtons = TaskDialogCommonButtons.Cancel;
                taskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, Resources.ResourceMain.SwitchPnIDProjectMain1, Resources.ResourceMain.SwitchPnIDProjectSupporting1);
                taskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink2, Resources.ResourceMain.SwitchPnIDProjectMain2, Resources.ResourceMain.SwitchPnIDProjectSupporting2);

                TaskDialogResult result = taskDialog.Show();
                if (result == TaskDialogResult.CommandLink1)
                    return true;
            }
            return false;
        }
        public void invokeOpenProjectDialog(bool bOpenAssociatedProject)
        {
            InvokeOpenProjectDialogCommand cmd = new InvokeOpenProjectDialogCommand(bOpenAssociatedProject);
            BrowserCommandRouter.push(cmd);
        }

        public string GetAssociatedProjectName()
        {
            if (null == GlobalInfo.getActiveDocument())
                return null;
            return PnIDDataStorageUtils.GetAssociatedProjectNameData(GlobalInfo.getActiveDocument());
        }

        public BitmapImage GetAssociatedProjectImage()
        {
            if (null == GlobalInfo.getActiveDocument())
                return null;
            string strImgData = PnIDDataStorageUtils.GetAssociatedProjectImageData(GlobalInfo.getActiveDocument());
            // Empty or missing image data yields null instead of a conversion attempt.
            if (!string.IsNullOrEmpty(strImgData))
                return PnIDDataStorageUtils.convertStringToBitmapImage(strImgData);
            return null;
        }

        public void ResetEntitlement()
        {
            _hasEntitlement = -1;
        }

        public bool HasEntitlement()
        {
            AdWebServicesBase adWebServicesBase = AdWebServicesBase.GetInstance();
            // A missing or expired login returns false without reading or changing the cache.
            if (!adWebServicesBase.IsLoggedIn() || adWebServicesBase.IsLoginExpired())
                return false;

            // Cache the value and return it
            if (_hasEntitlement == -1)
            {
                try
                {
                    // The continuation turns a faulted or cancelled call into false, and otherwise
                    // tests the eHasBIM360IntegratePnID bit. Reading task.Result blocks until the
                    // check finishes; for example, flags that include that bit give 1.
                    var task = ManagementClientWrapper.GetEntitlementsAsync()
                        .ContinueWith(t =>
                        {
                            return !t.IsFaulted &&
                                   !t.IsCanceled &&
                                   (t.Result & Entitlements.eHasBIM360IntegratePnID) ==
                                   Entitlements.eHasBIM360IntegratePnID;
                        });
                    _hasEntitlement = task.Result ? 1 : 0;
                }
                catch (Exception)
                {
                    // A failure is cached as not entitled until ResetEntitlement sets the value
                    // back to -1.
                    _hasEntitlement = 0;
                }
            }

            return _hasEntitlement == 1;
        }

        public bool IsDockableWindowVisible()
        {
            return DockableWindowUtils.IsDockableWindowVisible(GlobalInfo.s_UIApplication);
        }

        public void LaunchHelp(string productName, Guid helpPageGuid)
        {
            Utils.LaunchHelp(productName, helpPageGuid);
        }

        public void LaunchRevitHelp(string contextId)
        {
            Utils.LaunchRevitHelp(contextId);
        }

        public void PnidJournalComment(string callersName, string message)
        {
            // The journal entry reads "P&ID Modeler: <caller>: <message>".
            GlobalInfo.s_UIApplication.Application.WriteJournalComment("P&ID Modeler: " + callersName + ": " + message, true);
        }

    }
}
