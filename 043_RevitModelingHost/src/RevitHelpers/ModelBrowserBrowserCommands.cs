/*
 * Holds the model-browser commands and the external-event workers behind them. Each command's
 * execute only passes its stored part and arguments to a static raiseNewEvent, which builds a
 * worker and gives it to PnIDExternalEventHandlerManager. The worker's Execute later runs inside
 * Revit against the active document. The clear and ignore workers read the document's mapping
 * table, change the mapped elements and the table inside one named transaction, and save the
 * table. They invalidate the cached data if the commit does not succeed.
 */
namespace RevitModelingHost.RevitHelpers
{
    #region namespaces

    using Autodesk.Revit.DB;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using PnIDModeler.ViewModels;
    using Autodesk.Revit;
    using Autodesk.Revit.DB.Plumbing;
    using Autodesk.Revit.UI;
    using Autodesk.ProcessPower.P360.Data;
    using Autodesk.Revit.DB.Mechanical;
    using System.Windows.Controls;
    using PnIDModeler.Models;
    using RevitModelingHost.Resources;
    using System.Windows.Forms;
    using Autodesk.Revit.DB.Electrical;
    using Newtonsoft.Json;

    #endregion
    /// <summary>
    /// Command to place the element into Revit
    /// </summary>
    internal class PlacePartCommand : BrowserCommand
    {
        /// <summary>
        /// Index is passed unchanged to the placing worker, which decides what it means.
        /// </summary>
        public PlacePartCommand(PartInfoViewModel partInfo, int index)
        {
            PartViewModel = partInfo;
            Index = index;
        }

        public PartInfoViewModel PartViewModel { get; set; }

        public int Index { get; set; }

        public void execute()
        {
            // Placing and mapping share one worker: true with Index selects placing, while
            // MapPartCommand sends false and -1.
            PnIdPlacingEventHandler.raiseNewEvent(PartViewModel, true, Index);
        }

    }
    internal class RefreshBrowserOnLoginCommand : BrowserCommand
    {
        public RefreshBrowserOnLoginCommand()
        { }
        public void execute()
        {
            RefreshBrowserOnLoginEventHandler.raiseNewEvent();
        }
    }
    /// <summary>
    /// Command to map the part to an already existing element
    /// </summary>
    internal class MapPartCommand : BrowserCommand
    {
        public MapPartCommand(PartInfoViewModel partInfo)
        {
            PartViewModel = partInfo;
        }

        public PartInfoViewModel PartViewModel { get; set; }

        public void execute()
        {
            PnIdPlacingEventHandler.raiseNewEvent(PartViewModel, false, -1);
        }
    }

    /// <summary>
    /// command to clear mapping on given part
    /// </summary>
    internal class ClearMappingEventHandler : IExternalEventWorker
    {
        public PartInfoViewModel PartRow { get; set; }

        #region IExternalEventWorker Members

        public string GetName()
        {
            return "ClearMappingEventHandler";
        }

        /// <summary>
        /// Clears a part's mapping in one of two ways. If the table has a mapped row for the part,
        /// the mapped elements, part status and row are cleared in a transaction and the action is
        /// reported through collectADPData. Otherwise only the view model's status is reset and the
        /// view redrawn, with no document change.
        /// </summary>
        public void Execute(UIApplication app)
        {
            Document doc = GlobalInfo.getActiveDocument();
            DocumentInstancemappingData mappingDataObj = new DocumentInstancemappingData(doc);
            // Returns without change when there is no active document or no stored mapping table.
            if (doc == null || mappingDataObj.getData() == null)
            {
                return;
            }
            
            PnIdRevitMappingTable mappingTable = mappingDataObj.getData();
            if (mappingTable == null)
            {
                return;
            }

            if (PartRow == null)
                return;
            //delete from mapping table and part row
            PnIdRevitMappingRow mappingRow = mappingTable.GetRow(PartRow.PartRow.Id);

            if (mappingRow != null && mappingRow.isMapped())
            {
                using (Transaction trans = new Transaction(doc, ResourceMain.ClearMapping))
                {
                    trans.Start();
                    PnIdManualMappingHelper manualMappingHelper = new PnIdManualMappingHelper(PartRow);
                    // Property clearing and row removal happen inside the same transaction as
                    // saveData, so the element parameters and the stored table are committed
                    // together.
                    manualMappingHelper.clearProperty(doc, mappingRow.ElementIds, false);
                    
                    PnIdMappingHelper mappingHelper = new PnIdMappingHelper(doc, mappingDataObj);
                    mappingHelper.clearPartsStatus(PartRow);
                    
                    mappingTable.RemoveRow(mappingRow);
                    mappingDataObj.saveData();
                    
                    TransactionStatus transStatus = trans.Commit();
                    // The row was already removed from the in-memory table before the commit, so
                    // on any other status the document's cached mapping data is invalidated
                    // instead of kept.
                    if (transStatus != TransactionStatus.Committed)
                    {
                        DocumentInstancemappingData.inValidateCache(doc);
                    }
                }
                Dictionary<string, string> initADPData = new Dictionary<string, string>();
                initADPData.Add(PnIDWaypoint.att_clearMappingCommand, PartRow.PartTag + "," + PnIDWaypoint.Instance.getPartCategory(PartRow));
                PnIDWaypoint.Instance.collectADPData(initADPData);
            }
            else
            {
                // Without a mapped row, only the view model's mapping status is cleared and the
                // view invalidated; no transaction is opened on the document.
                PartRow.clearMappingStatus();
                PnIDModeler.ClientApp.InvalidateView();
            }
        }

        #endregion
        static internal void raiseNewEvent(PartInfoViewModel partRow)
        {
            ClearMappingEventHandler handler = new ClearMappingEventHandler();
            handler.PartRow = partRow;

            // The manager's bool result is dropped. If no pooled handler is free, or the document
            // is in failure mode, the worker is never run.
            PnIDExternalEventHandlerManager.Instance.RaiseEvent(handler);
        }
    }


    internal class ClearMappingCommand : BrowserCommand
    {
        public ClearMappingCommand(PartInfoViewModel partRow)
        {
            PartRow = partRow;
        }

        public PartInfoViewModel PartRow { get; set; }

        public void execute()
        {
            ClearMappingEventHandler.raiseNewEvent(PartRow);
        }
    }

    internal class IgnorePartEventHandler : IExternalEventWorker
    {
        public PartInfoViewModel PartRow { get; set; }
        public bool IsIgnore { get; set; }

        #region IExternalEventWorker Members

        public string GetName()
        {
            return "IgnorePartEventHandler";
        }

        /// <summary>
        /// Switches the part's ignored flag in its mapping row, creating the row if needed. Nothing
        /// happens when the row already has the requested state, so repeating the same command does
        /// nothing.
        /// </summary>
        public void Execute(UIApplication app)
        {
            Document doc = GlobalInfo.getActiveDocument();
            DocumentInstancemappingData mappingDataObj = new DocumentInstancemappingData(doc);
            if (doc == null || mappingDataObj.getData() == null)
            {
                return;
            }

            PnIdRevitMappingRow mappingRow = mappingDataObj.getOrCreateSelectedMappingRow(PartRow);

            if (mappingRow != null && mappingRow.IsIgnored != IsIgnore)
            {
                string transactionName = ResourceMain.IgnorePart;
                // The transaction name follows the direction of the change: ignore or unignore.
                if (!IsIgnore)
                    transactionName = ResourceMain.UnignorePart;
                using (Transaction trans = new Transaction(doc, transactionName))
                {
                    trans.Start();
                    
                    PnIdMappingHelper mappingHelper = new PnIdMappingHelper(doc, mappingDataObj);
                    // Ignoring also removes the existing mapping: properties on the mapped
                    // elements are cleared, the part status is reset, the row's mapping is
                    // cleared, and the action is reported. Unignoring only flips the flag.
                    if (IsIgnore)
                    {
                        PnIdManualMappingHelper manualMappingHelper = new PnIdManualMappingHelper(PartRow);
                        manualMappingHelper.clearProperty(doc, mappingRow.ElementIds, false);
                        //remove highlight and status on part viewmodel
                        mappingHelper.clearPartsStatus(PartRow);
                        mappingRow.clearMapping();
                        Dictionary<string, string> initADPData = new Dictionary<string, string>();
                        initADPData.Add(PnIDWaypoint.att_ignorePartCommand, PartRow.PartTag + "," + PnIDWaypoint.Instance.getPartCategory(PartRow));
                        PnIDWaypoint.Instance.collectADPData(initADPData);
                    }
                    // Runs in both directions, so when ignoring, the part status is cleared a
                    // second time after the mapping is removed.
                    mappingHelper.clearPartsStatus(PartRow);
                    mappingRow.IsIgnored = IsIgnore;
                    mappingDataObj.saveData();

                    TransactionStatus transStatus = trans.Commit();
                    // The row and table were changed in memory before the commit, so a failed
                    // commit invalidates the document's cached mapping data.
                    if (transStatus != TransactionStatus.Committed)
                    {
                        DocumentInstancemappingData.inValidateCache(doc);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// As with clearing, the manager's result is not checked, so a refused raise drops the
        /// request.
        /// </summary>
        static internal void raiseNewEvent(PartInfoViewModel partRow, bool IsIgnore)
        {
            IgnorePartEventHandler handler = new IgnorePartEventHandler();
            handler.PartRow = partRow;
            handler.IsIgnore = IsIgnore;

            PnIDExternalEventHandlerManager.Instance.RaiseEvent(handler);
        }
    }
    /// <summary>
    /// Carries the part and the target state: true asks to ignore, false to unignore.
    /// </summary>
    internal class IgnorePartCommand : BrowserCommand
    {
        public IgnorePartCommand(PartInfoViewModel partRow, bool bIngore)
        {
            PartRow = partRow;
            IsIgnore = bIngore;
        }

        public PartInfoViewModel PartRow { get; set; }
        public bool IsIgnore { get; set; }

        public void execute()
        {
            IgnorePartEventHandler.raiseNewEvent(PartRow, IsIgnore);
        }
    }
    /// <summary>
    /// Passes the part and Index straight to ShowAdditionalPartsEventHandler.
    /// </summary>
    internal class ShowAdditionalPartsCommand : BrowserCommand
    {
        public ShowAdditionalPartsCommand(PartInfoViewModel partRow, int index)
        {
            PartRow = partRow;
            Index = index;
        }

        public PartInfoViewModel PartRow { get; set; }
        public int Index { get; set; }

        public void execute()
        {
            ShowAdditionalPartsEventHandler.raiseNewEvent(PartRow, Index);
        }
    }

    /// <summary>
    /// Passes the part and Index straight to ShowEndsOfDisconnectedPartEventHandler.
    /// </summary>
    internal class ShowEndsOfDisconnectedPartCommand : BrowserCommand
    {
        public ShowEndsOfDisconnectedPartCommand(PartInfoViewModel partRow, int index)
        {
            PartRow = partRow;
            Index = index;
        }

        public PartInfoViewModel PartRow { get; set; }
        public int Index { get; set; }

        public void execute()
        {
            ShowEndsOfDisconnectedPartEventHandler.raiseNewEvent(PartRow, Index);
        }
    }

}
