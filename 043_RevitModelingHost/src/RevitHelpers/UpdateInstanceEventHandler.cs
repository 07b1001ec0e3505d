/*
 * Brings stored instance mapping in line with the current project's parts when the external event
 * runs. For each part whose tag contains its row's Number, Execute finds mapping entries and
 * ignored entries with the same tag but a different part id. These entries are JSON strings held
 * in the document. For each match it clears the part's status through the mapping helper and
 * rewrites the stored id. Only if something changed does it invalidate the mapping cache, write
 * both collections back in one transaction and refresh the client view. raiseNewEvent creates the
 * handler for a document and queues it.
 */
using Autodesk.Revit.DB;
using PnIDModeler.Models;
using PnIDModeler.ViewModels;
using RevitModelingHost.Resources;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace RevitModelingHost.RevitHelpers
{
    internal class UpdateInstanceEventHandler : IExternalEventWorker
    {
        #region Public methods

        public PnIDKey DrawingKey { get; set; }

        public Document Doc { get; set; }

        #endregion

        #region IExternalEventWorker

        public string GetName()
        {
            return "UpdateInstanceEventHandler";
        }

        public void Execute(Autodesk.Revit.UI.UIApplication app)
        {
            var doc = Doc as Document;
            DocumentInstancemappingData documentInstancemappingData = new DocumentInstancemappingData(doc);
            // Nothing is done when there is no document or no mapping data for it.
            if (doc == null || documentInstancemappingData == null || documentInstancemappingData.getData() == null)
                return;

            bool isModified = false;
            var instancedata = PnIDDataStorageUtils.GetInstanceMappingData(doc);
            var ignoredInstance = PnIDDataStorageUtils.GetIgnoredStatus(doc);
            // Without a modeler context there is no selected project to compare against, so the
            // handler stops without writing anything.
            if (PnIdModelerContext.getPnIdModelerContext() == null)
                return;

            ObservableCollection<PartInfoViewModel> partInfos = PnIdModelerContext.getPnIdModelerContext().
                getAllPartsByProject(PnIDKey.NewProjectIdKey(PnIdModelerContext.getPnIdModelerContext().SelectedProject.Id, null));

            PnIdMappingHelper pnIdMappingHelper = new PnIdMappingHelper(doc, documentInstancemappingData);
            foreach (var partInfo in partInfos)
            {
                // Example: a part tagged "P-101A" whose row Number is "101" qualifies, since the
                // tag contains the number. Parts without a row or without a Number property are
                // skipped.
                if (partInfo.PartRow != null
                    && partInfo.PartRow.Properties.ContainsKey("Number")
                    && (partInfo.PartTag.Contains((String)partInfo.PartRow.Properties["Number"])))
                {
                    // Iterating over a copied key array lets the loop assign new values into
                    // instancedata without enumerating its live key collection.
                    ElementId[] keys = instancedata.Keys.ToArray();
                    for (int i = 0; i < keys.Length; i++)
                    {
                        bool modifiedID = false;
                        if (!string.IsNullOrEmpty(instancedata[keys[i]]))
                        {
                            var instancemapInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<InstanceMappingInfo>(instancedata[keys[i]]);
                            if (instancemapInfo != null
                                && instancemapInfo.PnIDTag == partInfo.PartTag)
                            {
                                // Only a mismatched part id counts as a change. Entries already
                                // pointing at the row's id are left untouched and do not set
                                // isModified.
                                if (instancemapInfo.PnIdKey.PartId != partInfo.PartRow.Id)
                                {
                                    pnIdMappingHelper.clearPartsStatus(partInfo);
                                    instancemapInfo.PnIdKey.PartId = partInfo.PartRow.Id;
                                    modifiedID = true;
                                }

                                if (modifiedID)
                                {
                                    isModified = true;
                                    instancedata[keys[i]] = Newtonsoft.Json.JsonConvert.SerializeObject(instancemapInfo);
                                }
                            }
                        }
                    }

                    // Ignored entries get the same tag and id comparison and are rewritten in
                    // place within the list.
                    for (int j = 0; j < ignoredInstance.Count; j++)
                    {
                        string ij = ignoredInstance[j];
                        var ignoredMapInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<InstanceMappingInfo>(ij);
                        if (ignoredMapInfo.PnIDTag == partInfo.PartTag
                            && ignoredMapInfo.PnIdKey.PartId != partInfo.PartRow.Id)
                        {
                            pnIdMappingHelper.clearPartsStatus(partInfo);
                            // ignore this instance
                            ignoredMapInfo.PnIdKey.PartId = partInfo.PartRow.Id;
                            ignoredInstance[j] = Newtonsoft.Json.JsonConvert.SerializeObject(ignoredMapInfo);
                            isModified = true;
                        }
                    }
                }
            }

            // Revit requires a started transaction to modify the document, so both collections are
            // saved inside one. The cache for doc is invalidated before the transaction.
            if (isModified)
            {
                DocumentInstancemappingData.inValidateCache(doc);
                using (Transaction t = new Transaction(doc, ResourceMain.UpdateInstanceMapping))
                {
                    t.Start();
                    PnIDDataStorageUtils.SetInstanceMappingData(doc, instancedata);
                    PnIDDataStorageUtils.SetIgnoredStatus(doc, ignoredInstance);
                    t.Commit();
                }
                PnIDModeler.ClientApp.InvalidateView();
            }
        }

        /// <summary>
        /// Called by UpdateInstanceMappingCommand. Only Doc is set on the new handler; DrawingKey
        /// stays unset.
        /// </summary>
        internal static void raiseNewEvent(Document doc)
        {
            UpdateInstanceEventHandler handler = new UpdateInstanceEventHandler();
            handler.Doc = doc;
            PnIDExternalEventHandlerManager.Instance.RaiseEvent(handler);
        }
        #endregion
    }
}
