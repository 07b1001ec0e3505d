/*
 * Keeps one table per Revit document that links PnID part keys to Revit element ids, and keeps it
 * current as the model changes. A static cache keyed by the document's hash code lets every
 * DocumentInstancemappingData for the same document share one PnIdRevitMappingTable. Saving or
 * invalidating sets that cache entry to null, so the next initialize reloads the table from
 * document storage. Change handlers drop deleted ids, detect edits to mapped pipe elements, and
 * attach newly added elements to the part selected in the placing handler. Persistence goes
 * through saveInstanceMappingData, which SaveMappingDataEventHandler calls inside a Revit
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Windows.Media.Media3D;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;
using PnIDModeler;
using PnIDModeler.Models;
using PnIDModeler.ViewModels;
using RevitModelingHost.RevitHelpers;
using RevitModelingHost.Resources;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.ProcessPower.P360.Data;
using Newtonsoft.Json;
using Point = System.Windows.Point;

namespace RevitModelingHost
{
    /// <summary>
    /// Worker that writes InstanceMappingData into the active document. InstanceMappingData must be
    /// set before Execute runs, or nothing is saved.
    /// </summary>
    class SaveMappingDataEventHandler : IExternalEventWorker
    {
        #region IExternalEventWorker

        public DocumentInstancemappingData InstanceMappingData { get; set; }

        public string GetName()
        {
            return "SaveMappingDataEventHandler";
        }

        public void Execute(UIApplication app)
        {
            if(app == null)
            {
                return;
            }

            Document document = app.ActiveUIDocument.Document;
            
            // Nothing is saved when no table has been set or loaded.
            if(document == null || InstanceMappingData == null || InstanceMappingData.getData() == null)
            {
                return;
            }

            // Writing to the document requires an open transaction, so saveData runs between Start
            // and Commit. The commit status is not checked.
            using (Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(document, Resources.ResourceMain.MapToExisting))
            {
                transaction.Start();
                InstanceMappingData.saveData();
                // After the commit, the cache entry for this document is cleared again (saveData
                // already does the same), so the next DocumentInstancemappingData reloads the
                // table from storage.
                TransactionStatus transStatus = transaction.Commit();
                //make cache invalid if necessary
                DocumentInstancemappingData.inValidateCache(document);
            }
        }

        #endregion       
    }

    /// <summary>
    /// Record serialized to JSON once for each mapped element id; it is also the item type of the
    /// stored ignored-parts list.
    /// </summary>
    public class InstanceMappingInfo
    {
        public InstanceMappingInfo(PnIDKey pnidKey, string pnpTag, PartInfoViewModel.PartEndType endtype)
        {
            PnIdKey = pnidKey;
            PnIDTag = pnpTag;
            PartEndType = endtype;
        }

        public PnIDKey PnIdKey { get; set; }

        public string PnIDTag { get; set; }

        public PartInfoViewModel.PartEndType PartEndType { get; set; }
    }

    public class DocumentInstancemappingData
    {
        //store revit document and Instance mapping pair
        private static Dictionary<int, PnIdRevitMappingTable> m_tableCache = new Dictionary<int, PnIdRevitMappingTable>();

        /// <summary>
        /// Table used by every instance method here; it may be the same object as the cached entry
        /// for m_doc.
        /// </summary>
        private PnIdRevitMappingTable m_PnIdRevitMappingTable;

        //current document 
        private Document m_doc;

        /// <summary>
        /// Requires a non-null doc, since initialize calls its GetHashCode.
        /// </summary>
        public DocumentInstancemappingData(Document doc)
        {
            m_doc = doc;

            initialize();
        }

        /// <summary>
        /// Reuses the cached table when the entry for this document's hash is non-null. Otherwise
        /// it loads the table from storage, uses an empty table when loading gives null (for
        /// example in family documents), and caches the result.
        /// </summary>
        public void initialize()
        {
            if (m_tableCache.ContainsKey(m_doc.GetHashCode()) && m_tableCache[m_doc.GetHashCode()] != null)
            {
                m_PnIdRevitMappingTable = m_tableCache[m_doc.GetHashCode()];
            }
            else
            {
                m_PnIdRevitMappingTable = getInstanceMappingData(m_doc);

                if (m_PnIdRevitMappingTable == null)
                {
                    m_PnIdRevitMappingTable = new PnIdRevitMappingTable();
                }

                m_tableCache[m_doc.GetHashCode()] = m_PnIdRevitMappingTable;
            }
        }

        public PnIdRevitMappingTable getData()
        {
            return m_PnIdRevitMappingTable;
        }
        /// <summary>
        /// Returns true without doing any work.
        /// </summary>
        public bool reCalculatePipeInstanceMapping()
        {
            return true;
        }

        /// <summary>
        /// Writes the current table, then nulls the cache entry so later instances reload from
        /// storage instead of reusing this object. The caller must have a transaction open, as
        /// SaveMappingDataEventHandler does.
        /// </summary>
        public void saveData()
        {
            saveInstanceMappingData(m_doc, m_PnIdRevitMappingTable);

            //can't update cached table, a new table instance is needed
            m_tableCache[m_doc.GetHashCode()] = null;
        }

        /// <summary>
        /// Static, so it can be called with only a document; the next initialize for that document
        /// rebuilds the table.
        /// </summary>
        public static void inValidateCache(Document doc)
        {
            m_tableCache[doc.GetHashCode()] = null;
        }

        /// <summary>
        /// Linear scan that returns the first row containing id whose key belongs to the selected
        /// project, so rows of other projects holding the same element are passed over. Returns
        /// null when there is no modeler context.
        /// </summary>
        public PnIdRevitMappingRow GetMappingRowByRevitInstanceId(ElementId id)
        {
            if (id == null || m_PnIdRevitMappingTable == null || PnIdModelerContext.getPnIdModelerContext() == null)
            {
                return null;
            }

            PnIdRevitMappingRow realMappingRow = null;

            string selectedProjId = PnIdModelerContext.getPnIdModelerContext().SelectedProject.Id;
            foreach (PnIdRevitMappingRow searchRow in m_PnIdRevitMappingTable.GetAllRows())
            {
                if(searchRow.ElementIds.Contains(id) && searchRow.PnIDKey.ProjectId == selectedProjId)
                {
                    realMappingRow = searchRow;
                    break;
                }
            }

            return realMappingRow;
        }

        /// <summary>
        /// Helper method for deleted mapping data 
        /// </summary>
        /// <param name="deleteIds"></param>
        /// <returns></returns>
        public bool updateMappingDataFromDeletedIds(ICollection<ElementId> deleteIds)
        {
            // Removes every deleted id from every row. Rows left empty and not ignored have their
            // keys collected and are dropped after the scan, because removing from the set while
            // enumerating it would break the loop. Ignored rows stay even when empty, so their
            // ignored status survives. deleteIds must be non-null.
            if (m_PnIdRevitMappingTable == null || deleteIds.Count < 1 || m_PnIdRevitMappingTable.GetAllRows().Count < 1)
            {
                return false;
            }

            bool isMappingDataModified = false;

            List<PnIDKey> unmappedKeys = new List<PnIDKey>();

            foreach (PnIdRevitMappingRow searchRow in m_PnIdRevitMappingTable.GetAllRows())
            {
                foreach (ElementId deletedId in deleteIds)
                {
                    if (searchRow == null)
                    {
                        continue;
                    }

                    if (searchRow.ElementIds != null &&  searchRow.ElementIds.Remove(deletedId))
                    {
                        isMappingDataModified = true;
                    }

                    // This check runs once per deleted id, so an empty row's key can be collected
                    // more than once.
                    if (searchRow.ElementIds == null || searchRow.ElementIds.Count < 1)
                    {
                        if (!searchRow.IsIgnored)
                        {
                            unmappedKeys.Add(searchRow.PnIDKey);                            
                        }                       
                    }                   
                }
            }

            // delete unmapped rows by pn&id part keys
            foreach (PnIDKey iter in unmappedKeys)
            {
                this.m_PnIdRevitMappingTable.RemoveRowByPnIdKey(iter);
            }

            // When no id was removed, the method still reports true if the current page shows a
            // parts list, so that view refreshes. Otherwise the result is whether any row lost an
            // id.
            if (!isMappingDataModified && (ClientApp.ModelerViewModel != null) && (ClientApp.ModelerViewModel.CurrentPage != null))
            {
                // check if it's part list view then update all parts
                ViewerPanelViewModel viewerPanel = ClientApp.ModelerViewModel.CurrentPage as ViewerPanelViewModel;
                if(viewerPanel != null && viewerPanel.CurrentPanel != null)
                {
                    PartsListViewModel partsLstViewModel = viewerPanel.CurrentPanel as PartsListViewModel;
                    if(partsLstViewModel != null)
                    {
                        return true;
                    }
                }
            }

            return isMappingDataModified;
        }

        /// <summary>
        /// Takes each pipe's two connector origins, the first as start and the second as end,
        /// normalizes start minus end, and compares the two directions with a 1e-8 tolerance. Pipes
        /// without exactly two connectors give false. Example: a pipe from (0,0,0) to (10,0,0)
        /// yields (-1,0,0).
        /// </summary>
        public bool areTwoPipesParallel(Pipe pipe1, Pipe pipe2)
        {
            if (pipe1 == null || pipe1.ConnectorManager == null || pipe2 == null || pipe2.ConnectorManager == null)
            {
                return false;
            }

            if (pipe1.ConnectorManager.Connectors == null || pipe2.ConnectorManager.Connectors == null)
            {
                return false;
            }

            if (pipe1.ConnectorManager.Connectors.Size != 2 || pipe2.ConnectorManager.Connectors.Size != 2)
            {
                return false;
            }

            XYZ pipe1Start = new XYZ();
            XYZ pipe1End = new XYZ();

            XYZ pipe2Start = new XYZ();
            XYZ pipe2End = new XYZ();

            int i = 0;
            foreach (Connector iter in pipe1.ConnectorManager.Connectors)
            {
                if (i == 0)
                {
                    pipe1Start = iter.Origin;
                }
                else
                {
                    pipe1End = iter.Origin;
                }
                i++;
            }

            XYZ vec1 = (pipe1Start.Subtract(pipe1End)).Normalize();

            i = 0;
            foreach (Connector iter in pipe2.ConnectorManager.Connectors)
            {
                if (i == 0)
                {
                    pipe2Start = iter.Origin;
                }
                else
                {
                    pipe2End = iter.Origin;
                }
                i++;
            }

            XYZ vec2 = (pipe2Start.Subtract(pipe2End)).Normalize();
            return Utils.IsParallelTo(vec1, vec2, 0.00000001);
        }

        /// <summary>
        /// Returns true as soon as any modified element of a pipe-related category is found in any
        /// row. Filtering by category first skips the row scan when only elements of other
        /// categories changed.
        /// </summary>
        public bool isMappingInstanceModified(ICollection<ElementId> modifyIds)
        {
            if(m_PnIdRevitMappingTable == null || modifyIds.Count < 1)
            {
                return false;
            }

            List<ElementId> categories = new List<ElementId>();

            categories.Add(new ElementId(BuiltInCategory.OST_PipeCurves));
            categories.Add(new ElementId(BuiltInCategory.OST_PipeFitting));
            categories.Add(new ElementId(BuiltInCategory.OST_PipeAccessory));
            categories.Add(new ElementId(BuiltInCategory.OST_MechanicalEquipment));
            categories.Add(new ElementId(BuiltInCategory.OST_PlumbingFixtures));

            List<ElementId> filterIds = new List<ElementId>();

            foreach (ElementId id in modifyIds)
            {
                Element element = m_doc.GetElement(id);
                if(element != null && element.Category != null && categories.Contains(element.Category.Id))
                {
                    filterIds.Add(id);
                }
            }

            if (filterIds.Count < 1)
            {
                return false;
            }

            bool isMappingDataModified = false;
            foreach (PnIdRevitMappingRow searchRow in m_PnIdRevitMappingTable.GetAllRows())
            {
                if (searchRow != null && searchRow.ElementIds.Count >= 1)
                {
                    foreach (ElementId modifiedId in filterIds)
                    {
                        if (searchRow.ElementIds.Contains(modifiedId))
                        {
                            return true;
                        }
                    }
                }             
            }          

            // Same parts-list rule as in the deletion handler: reaching this point means no mapped
            // element changed, yet the parts list still gets true.
            if ((ClientApp.ModelerViewModel != null) && (ClientApp.ModelerViewModel.CurrentPage != null))
            {
                // check if it's part list view then update all parts
                ViewerPanelViewModel viewerPanel = ClientApp.ModelerViewModel.CurrentPage as ViewerPanelViewModel;
                if (viewerPanel != null && viewerPanel.CurrentPanel != null)
                {
                    PartsListViewModel partsLstViewModel = viewerPanel.CurrentPanel as PartsListViewModel;
                    if (partsLstViewModel != null)
                    {
                        return true;
                    }
                }
            }

            return isMappingDataModified;
        }

        /// <summary>
        /// Attaches newly added elements to the part currently selected in
        /// PnIdPlacingEventHandler.s_eHandler. Elements are sorted by category into five lists, and
        /// the row type decides which list is used: a leading row takes the first pipe curve, a
        /// host row the first pipe accessory, and a union row the first mechanical equipment. Other
        /// row types add nothing.
        /// </summary>
        public bool updateMappingDataFromAddIds(ICollection<ElementId> addIds)
        {            
            if(m_doc == null)
            {
                return false;
            }

            if(addIds.Count == 0)
            {
                return false;
            }

            bool isMappingDataModifed = false;
            if (addIds.Count > 0)
            {
                List<ElementId> categories = new List<ElementId>();
                
                categories.Add(new ElementId(BuiltInCategory.OST_PipeCurves));
                categories.Add(new ElementId(BuiltInCategory.OST_PipeFitting));
                categories.Add(new ElementId(BuiltInCategory.OST_PipeAccessory));
                categories.Add(new ElementId(BuiltInCategory.OST_MechanicalEquipment));
                categories.Add(new ElementId(BuiltInCategory.OST_PlumbingFixtures));

                List<ElementId> valveFlangeFilterIds = new List<ElementId>();
                List<ElementId> hostUnionCouplingFilterIds = new List<ElementId>();
                List<ElementId> tubesFilterIds = new List<ElementId>();
                List<ElementId> hangersFilterIds = new List<ElementId>();
                List<ElementId> ductworkFilterIds = new List<ElementId>();

                foreach (ElementId id in addIds)
                {
                    Element element = m_doc.GetElement(id);

                    //filter categories firstly
                    if (element != null && element.Category != null && categories.Contains(element.Category.Id))
                    {
                        //filter unrelated type
                        FamilySymbol fType = element as FamilySymbol;
                        // FamilySymbol elements are types, not placed instances, so only instances
                        // are sorted.
                        if(fType == null)
                        {
                            // Pipe curves go to valveFlangeFilterIds, fittings to
                            // hostUnionCouplingFilterIds, mechanical equipment to hangersFilterIds
                            // and plumbing fixtures to ductworkFilterIds. The remaining category,
                            // pipe accessories, goes to tubesFilterIds.
                            if (element.Category.Id == new ElementId(BuiltInCategory.OST_PipeCurves))
                            {
                                valveFlangeFilterIds.Add(id);
                            }
                            else if (element.Category.Id == new ElementId(BuiltInCategory.OST_PipeFitting))
                            {
                                hostUnionCouplingFilterIds.Add(id);
                            }
                            else if(element.Category.Id == new ElementId(BuiltInCategory.OST_MechanicalEquipment))
                            {
                                hangersFilterIds.Add(id);
                            }
                            else if (element.Category.Id == new ElementId(BuiltInCategory.OST_PlumbingFixtures))
                            {
                                ductworkFilterIds.Add(id);
                            }
                            else
                            {
                                tubesFilterIds.Add(id);
                            }
                        }
                    }
                }

                //select mapping row
                PartRowType rowType = PartRowType.partRow;
                PnIdRevitMappingRow mappingRow = null;

                if (PnIdPlacingEventHandler.s_eHandler != null && PnIdPlacingEventHandler.s_eHandler.PartViewModel != null
                    && PnIdPlacingEventHandler.s_eHandler.PartViewModel.PartRow != null)
                {
                    // Looks up the row for the selected part, and creates it and adds it to the
                    // table when it is missing, even if none of the added elements is used below.
                    mappingRow = getOrCreateSelectedMappingRow(PnIdPlacingEventHandler.s_eHandler.PartViewModel);
                    rowType = PnIdPlacingEventHandler.s_eHandler.PartViewModel.RowType;
                }

                if (mappingRow == null)
                {
                    return isMappingDataModifed;
                }

                // hostUnionCouplingFilterIds and ductworkFilterIds only count toward this check;
                // no branch below maps them.
                if (valveFlangeFilterIds.Count > 0 ||hostUnionCouplingFilterIds.Count > 0 || tubesFilterIds.Count > 0 
                    || hangersFilterIds.Count > 0 || ductworkFilterIds.Count > 0)
                {

                    // Only the first pipe curve is mapped, even if several were added in one
                    // change.
                    if (rowType == PartRowType.leadingRow)
                    {
                        //only set first valve id as leading
                        if (valveFlangeFilterIds.Count > 0)
                        {
                            mappingRow.addElementId(valveFlangeFilterIds[0]);
                            isMappingDataModifed = true;
                        }

                        //clear instance ids to avoid map as missed order rows

                        valveFlangeFilterIds.Clear();
                    }
                    else if (rowType == PartRowType.hostRow || rowType == PartRowType.unionRow)
                    {
                        List<ElementId> filterElementIds = null;
                        if (rowType == PartRowType.hostRow)
                        {
                            filterElementIds = tubesFilterIds;
                        }
                        else if (rowType == PartRowType.unionRow)
                        {
                            filterElementIds = hangersFilterIds;
                        }

                        // At most one candidate is used: the loop breaks at once when the row is
                        // already mapped, and otherwise ends after a single attempt.
                        foreach(ElementId id in filterElementIds)
                        {
                            //first found the id as missed order row then jump out
                            if(mappingRow.ElementIds != null && mappingRow.ElementIds.Count > 0)
                            {
                                break;
                            }

                            isMappingDataModifed = true;
                            mappingRow.addElementId(id);

                            // The result of RemoveMisOrderMapping replaces the earlier true. When
                            // it is false, clearing the row, which was empty before, takes out the
                            // id just added, so the row ends unmapped.
                            PnIdMappingHelper helper = new PnIdMappingHelper(m_doc, this);
                            isMappingDataModifed = helper.RemoveMisOrderMapping(PnIdPlacingEventHandler.s_eHandler.PartViewModel, id);
                            if (isMappingDataModifed)
                            {
                                break;
                            }
                            else
                            {
                                mappingRow.clearMapping();
                            }
                            break;
                        }
                    }
                }
            }

            return isMappingDataModifed;
        }

        /// <summary>
        /// Builds the key from the part id, the current modeler context and the part's line id,
        /// then returns the matching row or null. Expects partRow and its PartRow to be non-null.
        /// </summary>
        public PnIdRevitMappingRow getMappingRowByPartInfo(PartInfoViewModel partRow)
        {
            PnIdRevitMappingRow mappingRow = null;
            if(m_PnIdRevitMappingTable == null)
            {
                return null;
            }

            PnIDKey pnidKey = PnIDKey.NewPartIdKey(partRow.PartRow.Id, PnIdModelerContext.getPnIdModelerContext());
            pnidKey.LineId = partRow.LineId;
            mappingRow = this.m_PnIdRevitMappingTable.GetRow(pnidKey);
            return mappingRow;
        }

        /// <summary>
        /// When the table is missing, a new one is created and the lookup is skipped, so a fresh
        /// row is made. A new row copies the part's end type, key and Tag property (a Tag that is
        /// not a string leaves PnIDTag null). AddRow replaces any row with an equal key.
        /// </summary>
        public PnIdRevitMappingRow getOrCreateSelectedMappingRow(PartInfoViewModel partRow)
        {
            PnIdRevitMappingRow mappingRow = null;
            if (m_PnIdRevitMappingTable == null)
            {
                m_PnIdRevitMappingTable = new PnIdRevitMappingTable();
            }
            else
            {
                PnIDKey pnidKey = PnIDKey.NewPartIdKey(partRow.PartRow.Id, PnIdModelerContext.getPnIdModelerContext());
                pnidKey.LineId = partRow.LineId;
                mappingRow = this.m_PnIdRevitMappingTable.GetRow(pnidKey);
            }
           
            if (mappingRow == null)
            {
                mappingRow = new PnIdRevitMappingRow();
                mappingRow.PartEndType = partRow.EndType;

                PnIDKey pnidKey = PnIDKey.NewPartIdKey(partRow.PartRow.Id, PnIdModelerContext.getPnIdModelerContext());
                pnidKey.LineId = partRow.LineId;
                mappingRow.PnIDKey = pnidKey;

                // set tag
                if(partRow.PartRow.Properties.ContainsKey("Tag") && partRow.PartRow.Properties["Tag"] != null)
                {
                    mappingRow.PnIDTag = partRow.PartRow.Properties["Tag"] as string;
                }

                // add to the table
                m_PnIdRevitMappingTable.AddRow(mappingRow);
            }

            return mappingRow;
        }
        /// <summary>
        /// Returns null for a missing document or a family document. Otherwise it builds the table
        /// from the stored element-to-JSON map and the stored ignored list.
        /// </summary>
        public static PnIdRevitMappingTable getInstanceMappingData(Document doc)
        {
            if (doc == null)
            {
                return null;
            }

            if (doc.IsFamilyDocument)
            {
                return null;
            }

            PnIdRevitMappingTable pnidMappingTable = new PnIdRevitMappingTable(PnIDDataStorageUtils.GetInstanceMappingData(doc), PnIDDataStorageUtils.GetIgnoredStatus(doc));

            return pnidMappingTable;
        }

        /// <summary>
        /// Flattens the table into one JSON InstanceMappingInfo per element id plus a deduplicated
        /// list of JSON entries for ignored rows, then writes both through PnIDDataStorageUtils. If
        /// an element id appears in several rows, the row enumerated last wins.
        /// </summary>
        public static void saveInstanceMappingData(Document doc, PnIdRevitMappingTable pnIDRevitMappingData)
        {
            if (doc == null || pnIDRevitMappingData == null)
            {
                return;
            }

            if (doc.IsFamilyDocument)
            {
                return;
            }

            try
            {
                IDictionary<ElementId, string> mappingData = new Dictionary<ElementId, string>();
                IList<string> ignoredPnIdParts = new List<string>();
                foreach (PnIdRevitMappingRow searchRow in pnIDRevitMappingData.GetAllRows())
                {
                    foreach (ElementId id in searchRow.ElementIds)
                    {
                        InstanceMappingInfo storedInfo = new InstanceMappingInfo(searchRow.PnIDKey, searchRow.PnIDTag, searchRow.PartEndType);
                        mappingData[id] = JsonConvert.SerializeObject(storedInfo);
                    }

                    // store ignored status
                    if (searchRow.IsIgnored)
                    {
                        InstanceMappingInfo storedInfo = new InstanceMappingInfo(searchRow.PnIDKey, searchRow.PnIDTag, searchRow.PartEndType);

                        if (!ignoredPnIdParts.Contains(JsonConvert.SerializeObject(storedInfo)))
                        {
                            ignoredPnIdParts.Add(JsonConvert.SerializeObject(storedInfo));
                        }
                    }
                    else // remove
                    {
                        // The list starts empty on each save, so this removal only undoes an
                        // identical entry added earlier in this loop. For example, two rows with
                        // equal key, tag and end type, the first ignored and the second not, leave
                        // no ignored entry.
                        InstanceMappingInfo storedInfo = new InstanceMappingInfo(searchRow.PnIDKey, searchRow.PnIDTag, searchRow.PartEndType);

                        ignoredPnIdParts.Remove(JsonConvert.SerializeObject(storedInfo));
                    }
                }

                // Ignored status is written before the mapping data.
                PnIDDataStorageUtils.SetIgnoredStatus(doc, ignoredPnIdParts);
                PnIDDataStorageUtils.SetInstanceMappingData(doc, mappingData);
                
            }
            catch (Exception ex)
            {
                // Exceptions are caught and only turned into a string, so the caller cannot tell
                // whether anything was written.
                string exString = ex.ToString();
            }
        }

        /// <summary>
        /// Finds the row for the element in the selected project, then collects parts from the
        /// project's full parts list whose id matches the row's part id. A non-leading match ends
        /// the search right after it is added, while leading matches let it continue, so several
        /// leading rows for one part can all be returned. Returns an empty collection when nothing
        /// matches or no context exists for m_doc.
        /// </summary>
        public ObservableCollection<PartInfoViewModel> getMappedPartsByElementId(ElementId id)
        {
            ObservableCollection<PartInfoViewModel> partsViewModels = new ObservableCollection<PartInfoViewModel>();
            
            PnIdRevitMappingRow matchedRow = this.GetMappingRowByRevitInstanceId(id);

            if(matchedRow != null)
            {
                // The context here is looked up by this document's hash, whereas
                // GetMappingRowByRevitInstanceId uses the current context.
                PnIdModelerContext pnidContext = PnIdModelerContext.getPnIDModelerContext(m_doc.GetHashCode());
                if(pnidContext == null)
                {
                    return partsViewModels;
                }

                ObservableCollection<PartInfoViewModel> totalparts = pnidContext.getAllPartsByProject(PnIDKey.NewProjectIdKey(pnidContext.SelectedProject.Id, null));

                if(totalparts != null)
                {
                    foreach(PartInfoViewModel part in totalparts)
                    {
                        if(part.PartRow.Id == matchedRow.PnIDKey.PartId)
                        {
                            partsViewModels.Add(part);
                            if (part.RowType != PartRowType.leadingRow)
                            {
                                break;
                            }
                        }                        
                    }
                }
            }          

            return partsViewModels;
        }
    }
}
