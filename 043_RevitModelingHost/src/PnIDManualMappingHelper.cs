/*
 * Lets a user link one part row to Revit elements by picking them in the model, then stores the
 * link and tag values in the document. mapPartByPick drives the flow: it may first offer to clear
 * the row's existing links, then runs one pick (or a pick loop for plain parts) through
 * MappingElementSelectionFilter, passes each picked id to addIdToMap, and for non-part rows copies
 * the part's tag into the element with updateProperty. Each accepted pick recalculates pipe
 * mapping, resets part status and redraws the view, and the mapping data is saved in one
 * transaction at the end.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autodesk.ProcessPower.P360.Data;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using RevitModelingHost.Resources;
using RevitModelingHost.ViewModels;
using System;
using PnIDModeler.ViewModels;
using PnIDModeler;
using PnIDModeler.Models;

namespace RevitModelingHost
{
    class PnIdManualMappingHelper
    {
		/// <summary>
		/// Pick prompts per row type, built once on first use and shared by all instances.
		/// </summary>
		static IDictionary<PartRowType, string> s_rowTypeAndStatusPrompt;
        /// <summary>
        /// Null when no PartInfo was supplied; addIdToMap and updateProperty read PartRow.Id and
        /// PartRow.Properties directly, so a non-null PartInfo is a precondition for them.
        /// </summary>
        public Row PartRow
        {
            get
            {
                if (PartInfo != null)
                    return PartInfo.PartRow;
                return null;
            }
        }

        private PartInfoViewModel PartInfo { get; set; }


        public PnIdManualMappingHelper(PartInfoViewModel partInfo)
        {
            PartInfo = partInfo;
        }

        /// <summary>
        /// Adds one picked element to currentMappingRow and returns whether the link was kept. If
        /// the element already belongs to a row with a different key, the user must choose the
        /// first command link to move it; any other answer leaves it where it was and returns
        /// false.
        /// </summary>
        bool addIdToMap(Document doc, ElementId id, PnIdRevitMappingRow currentMappingRow, DocumentInstancemappingData instanceMappingData)
        {
            if (doc == null || instanceMappingData == null || instanceMappingData.getData() == null)
                return false;

            bool added = false;

            PnIdMappingHelper helper = new PnIdMappingHelper(doc, instanceMappingData);

            PnIdRevitMappingRow mappingRow = instanceMappingData.GetMappingRowByRevitInstanceId(id);
            // The key compared with the element's existing row is built from the part row id alone
            // and then composed through the shared modeler context.
            PnIDKey partKey = new PnIDKey() { PartId = PartRow.Id };
            partKey = PnIdModelerContext.getPnIdModelerContext().compositPartListKey(partKey);

            if (mappingRow != null && mappingRow.PnIDKey != partKey)
            {
                // disply the remap warning
                string CommonMessageBoxCaption = ResourceMain.InstanceMappingWarningTitle;
                // The message names the tag of the row that currently owns the element.
                string fsmessageinst = string.Format(ResourceMain.ElementMappedMessageInstruction, mappingRow.PnIDTag);

                string button1txt = ResourceMain.Remap;
                string button2txt = ResourceMain.RemoveMapping;
                string button3txt = ResourceMain.NotRemap;
                string button4txt = ResourceMain.KeepMapping;

                TaskDialogResult result = PnIdMappingHelper.invokeCustomizedWarningTaskDialog(CommonMessageBoxCaption, fsmessageinst, button1txt, button2txt, button3txt, button4txt, false);
                if (result == TaskDialogResult.CommandLink1)
                {
                    // The element's part status is cleared and it is detached from its old row
                    // before it joins the new one.
                    List<ElementId> ids = new List<ElementId>() { id };
                    helper.clearPartsStatus(doc, ids);

                    mappingRow.ElementIds.Remove(id);
                    // An old row left with no elements is deleted from the table unless it is
                    // marked ignored, so ignored rows stay even when empty.
                    if (mappingRow.ElementIds.Count < 1 && !mappingRow.IsIgnored)
                    {
                        var pnidTable = instanceMappingData.getData();
                        if (pnidTable != null)
                            pnidTable.RemoveRowByPnIdKey(mappingRow.PnIDKey);
                    }

                    if (currentMappingRow != null)
                    {
                        currentMappingRow.addElementId(id);
                        added = true;
                    }
                }
            }
            else if (currentMappingRow != null)
            {
                // Reached when the element is unmapped or already sits in a row with the same key,
                // so no prompt is needed.
                currentMappingRow.addElementId(id);
                added = true;
            }

            // A successful add is still passed to RemoveMisOrderMapping, whose result becomes the
            // final answer.
            if (added)
            {
                PnIdMappingHelper helper1 = new PnIdMappingHelper(doc, instanceMappingData);
                added = helper1.RemoveMisOrderMapping(PartInfo, id);
            }

            return added;
        }

        /// <summary>
        /// Writes the part row's Tag value into each writable text parameter that the settings map
        /// to the tag for this element's category. Only family instances are handled, and the tag
        /// must exist and be non-empty. Each write runs in its own transaction, so the caller must
        /// not already have one open on doc.
        /// </summary>
        public void updateProperty(Document doc, ElementId id)
        {
            Element elem = doc.GetElement(id);
            FamilyInstance symbolInstance = elem as FamilyInstance;
            if (symbolInstance != null)
            {
                ObservableCollection<PropertyMapping> pnidPropertyRevitMapings = SettingsDialogViewModel.getPropertyMappingData(doc);

                if (this.PartRow.Properties.ContainsKey("Tag"))
                {
                    String strTagValue = this.PartRow.Properties["Tag"] as String;
                    if (!String.IsNullOrEmpty(strTagValue))
                    {
                        // Pipe accessories and mechanical equipment get their own mapping type;
                        // any other category keeps eInvalid and matches only mappings stored with
                        // that type.
                        TabbedObjectMappingViewModel.MappingType type = TabbedObjectMappingViewModel.MappingType.eInvalid;
                        if (symbolInstance.Category.BuiltInCategory == BuiltInCategory.OST_PipeAccessory)
                        {
                            type = TabbedObjectMappingViewModel.MappingType.ePipeAccessory;
                        }
                        else if (symbolInstance.Category.BuiltInCategory == BuiltInCategory.OST_MechanicalEquipment)
                        {
                            type = TabbedObjectMappingViewModel.MappingType.eMechanical;
                        }
                        foreach (PropertyMapping propertyMap in pnidPropertyRevitMapings)
                        {
                            if (propertyMap.PnIDPropertyName == ResourceMain.Tag && propertyMap.PnIDPropertyName == ResourceMain.Tag && propertyMap.MappingType == type)
                            {
                                Parameter propertyInstance = symbolInstance.get_Parameter(propertyMap.RevitPropertyID);
                                if (propertyInstance != null && !propertyInstance.IsReadOnly)
                                {
                                    // Only string-typed parameters receive the tag text.
                                    if (propertyInstance.Definition.GetDataType() == SpecTypeId.String.Text)
                                    {
                                        using (Transaction t = new Transaction(doc, ResourceMain.UpdateProperty))
                                        {
                                            t.Start();
                                            propertyInstance.Set(strTagValue);
                                            t.Commit();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Blanks the tag-mapped text parameters of each listed family instance, using the same
        /// category and mapping rules as updateProperty. With bStartTransaction true each write
        /// gets its own transaction; pass false only when the caller already has a transaction open
        /// on doc, since Revit refuses document changes outside one.
        /// </summary>
        public void clearProperty(Document doc, HashSet<ElementId> ids, bool bStartTransaction = true)
        {
            foreach (var id in ids)
            {
                Element elem = doc.GetElement(id);
                FamilyInstance symbolInstance = elem as FamilyInstance;
                if (symbolInstance != null)
                {
                    ObservableCollection<PropertyMapping> pnidPropertyRevitMapings = SettingsDialogViewModel.getPropertyMappingData(doc);
                    TabbedObjectMappingViewModel.MappingType type = TabbedObjectMappingViewModel.MappingType.eInvalid;
                    if (symbolInstance.Category.BuiltInCategory == BuiltInCategory.OST_PipeAccessory)
                    {
                        type = TabbedObjectMappingViewModel.MappingType.ePipeAccessory;
                    }
                    else if (symbolInstance.Category.BuiltInCategory == BuiltInCategory.OST_MechanicalEquipment)
                    {
                        type = TabbedObjectMappingViewModel.MappingType.eMechanical;
                    }
                    foreach (PropertyMapping propertyMap in pnidPropertyRevitMapings)
                    {
                        if (propertyMap.PnIDPropertyName == ResourceMain.Tag && propertyMap.PnIDPropertyName == ResourceMain.Tag && propertyMap.MappingType == type)
                        {
                            Parameter propertyInstance = symbolInstance.get_Parameter(propertyMap.RevitPropertyID);
                            if (propertyInstance != null && !propertyInstance.IsReadOnly)
                            {
                                if (propertyInstance.Definition.GetDataType() == SpecTypeId.String.Text)
                                {
                                    if (bStartTransaction)
                                    {
                                        using (Transaction t = new Transaction(doc, ResourceMain.UpdateProperty))
                                        {
                                            t.Start();
                                            propertyInstance.Set("");
                                            t.Commit();
                                        }
                                    }
                                    else
                                    {
                                        propertyInstance.Set("");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the interactive mapping for PartInfo in the active document and returns true when
        /// at least one link changed. Returns false without picking for an invalid row type or
        /// missing mapping data, and also when the user does not choose to clear an existing link
        /// of a non-part row.
        /// </summary>
        public bool mapPartByPick(UIApplication app, DocumentInstancemappingData instanceMappingData)
        {
            Document doc = app.ActiveUIDocument.Document;

            PartRowType type = PartInfo.RowType;
            if (type == PartRowType.eInvalid)
                return false;

            if (doc == null || instanceMappingData == null || instanceMappingData.getData() == null)
                return false;

            PnIdMappingHelper helper = new PnIdMappingHelper(doc, instanceMappingData);

            // Starting a pick for a row marked ignored un-ignores it, even if nothing is picked
            // afterwards.
            PnIdRevitMappingRow currentMappingRow = instanceMappingData.getOrCreateSelectedMappingRow(PartInfo);
            if (currentMappingRow != null && currentMappingRow.IsIgnored)
            {
                currentMappingRow.IsIgnored = false;//cancel the ignored state
            }

            bool changedMapping = false;
            // Plain parts can collect many elements, so only other row types warn when the row
            // already has links.
            if (type != PartRowType.ePart && currentMappingRow != null && currentMappingRow.ElementIds.Count > 0)
            {
                // disply the remap warning
                string CommonMessageBoxCaption = ResourceMain.InstanceMappingWarningTitle;
                string message = ResourceMain.PartRowMappedMessageInstruction;
                string button1txt = ResourceMain.Remap;
                string button2txt = ResourceMain.RemapPickingElem;
                string button3txt = ResourceMain.NotRemap;
                string button4txt = ResourceMain.KeepMapping;

                TaskDialogResult result = PnIdMappingHelper.invokeCustomizedWarningTaskDialog(CommonMessageBoxCaption, message, button1txt, button2txt, button3txt, button4txt, false);
                // Only the first command link clears the old links and goes on to picking; every
                // other answer returns here with no change.
                if (result == TaskDialogResult.CommandLink1)
                {
                    if (currentMappingRow != null)
                    {
                        // Tags are blanked and statuses cleared before the ids are dropped,
                        // because both steps need the ids.
                        clearProperty(doc, currentMappingRow.ElementIds, true);
                        helper.clearPartsStatus(doc, currentMappingRow.ElementIds);

                        currentMappingRow.ElementIds.Clear();
                        changedMapping = true;

                        // Pipe mapping is recalculated after clearing so part status and the view
                        // reflect the now-empty row.
                        instanceMappingData.reCalculatePipeInstanceMapping();
                        helper.clearPartsStatus(PartInfo);
                        ClientApp.InvalidateView();
                    }
                }
                else
                {
                    return changedMapping;
                }
            }

            // If the row type has no entry in the table, TryGetValue replaces this empty string
            // with null.
            string strPickStatusPrompt = "";
            if (s_rowTypeAndStatusPrompt == null)
            {
                s_rowTypeAndStatusPrompt = new Dictionary<PartRowType, string>();
                s_rowTypeAndStatusPrompt.Add(PartRowType.ePart, "Please pick pipes or fittings.");
                s_rowTypeAndStatusPrompt.Add(PartRowType.ePipeAccessory, "Please pick one pipe accessory.");
                s_rowTypeAndStatusPrompt.Add(PartRowType.eMechanicalEquipment, "Please pick one mechanical equipment.");
                s_rowTypeAndStatusPrompt.Add(PartRowType.eReducer, "Please pick one reducer fitting.");
            }

            s_rowTypeAndStatusPrompt.TryGetValue(type, out strPickStatusPrompt);

            // The filter rejects wrong categories and elements already linked to this part, so the
            // same element cannot be picked twice.
            MappingElementSelectionFilter selectFilter = new MappingElementSelectionFilter(doc);
            selectFilter.PartInfo = PartInfo;

            UIDocument uidoc = app.ActiveUIDocument;
            if (uidoc == null)
                return false;


            try
            {
                // Plain parts loop so the user can pick several pipes or fittings one after
                // another.
                if (type == PartRowType.ePart)
                {
                    bool isPicking = true;
                    while (isPicking)
                    {
                        Reference selRef = uidoc.Selection.PickObject(ObjectType.Element, selectFilter, strPickStatusPrompt);
                        // A pick that yields no element ends the loop; otherwise the loop runs
                        // until the pick call throws.
                        if (selRef != null && uidoc.Document != null && uidoc.Document.GetElement(selRef) != null)
                        {
                            if (addIdToMap(doc, selRef.ElementId, currentMappingRow, instanceMappingData))
                            {
                                changedMapping = true;
                                instanceMappingData.reCalculatePipeInstanceMapping();
                                helper.clearPartsStatus(PartInfo);
                                ClientApp.InvalidateView();
                            }
                        }
                        else
                        {
                            isPicking = false;
                        }
                    }
                }
                else
                {
                    // Other row types take exactly one element, and that element also receives the
                    // part's tag.
                    Reference selRef = uidoc.Selection.PickObject(ObjectType.Element, selectFilter, strPickStatusPrompt);
                    if (addIdToMap(doc, selRef.ElementId, currentMappingRow, instanceMappingData))
                    {
                        updateProperty(doc, selRef.ElementId);
                        changedMapping = true;
                        instanceMappingData.reCalculatePipeInstanceMapping();
                        helper.clearPartsStatus(PartInfo);
                        ClientApp.InvalidateView();
                    }
                }
            }
            catch (Exception ex)
            {
                // Cancelling a Revit pick throws, so this is the normal exit from the loop; links
                // accepted before it are still saved below.
                string msg = ex.ToString();
            }

            // All changes are saved in one transaction; if it does not commit, the document's
            // cached mapping data is invalidated and part status and the view are refreshed.
            if (changedMapping && doc != null)
            {
                using (Transaction trans = new Transaction(doc, ResourceMain.MapToExisting))
                {
                    trans.Start();
                    instanceMappingData.saveData();
                    var result = trans.Commit();
                    if (result != TransactionStatus.Committed)
                    {
                        DocumentInstancemappingData.inValidateCache(doc);
                        helper.clearPartsStatus(PartInfo);
                        ClientApp.InvalidateView();
                    }
                }
            }

            return changedMapping;
        }
    }
}
