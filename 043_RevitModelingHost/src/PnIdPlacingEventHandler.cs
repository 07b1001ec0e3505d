/*
 * Handles a PnID part row chosen in the browser by either mapping it to an existing Revit element
 * the user picks or starting placement of a new Revit element for it. raiseNewEvent builds a
 * handler carrying the row, the mode and an index. Execute first shows and selects rows that are
 * already mapped or connected, and in workshared models it checks out the row's mapping data
 * storage. It then records ADP data and routes the row to placePipe or placeComponent. Both
 * placement paths turn the document's object mapping into filter rules, narrow the candidate Revit
 * types with those rules and post a placement request, or else show a warning and fall back to a
 * postable command. Execute stores the running handler in the static s_eHandler, and placePipe
 * reads the part row back through it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using PnIDModeler;
using PnIDModeler.Models;
using PnIDModeler.ViewModels;
using RevitModelingHost.RevitHelpers;
using RevitModelingHost.Resources;
using RevitModelingHost.ViewModels;
using RevitModelingHost.Views;
using Newtonsoft.Json;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using System.Windows.Controls;

namespace RevitModelingHost
{
    class PnIdPlacingEventHandler : IExternalEventWorker
    {
        /// <summary>
        /// Holds the handler whose Execute is running, set near the start of Execute. placePipe
        /// reads the part row through this field, and some exits clear the row through it.
        /// </summary>
        public static PnIdPlacingEventHandler s_eHandler;
        /// <summary>
        /// Position within the part row that is passed to the pipe connection checks in Execute.
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// When false, Execute maps the row to an element the user picks instead of placing a new
        /// one.
        /// </summary>
        public bool IsPlacingPart { get; set; }

        public ElementId PipeTypeId { get; internal set; } = null;
        public PartInfoViewModel PartViewModel { get; set; } = null;

        /// <summary>
        /// Lazily built table from row type to the Revit postable command used as the fallback
        /// placement command.
        /// </summary>
        static IDictionary<PartRowType, PostableCommand> s_rowTypeAndCommand;

        /// <summary>
        /// Builds the four-entry table on first call, then looks up the row type. For a row type
        /// missing from the table, TryGetValue sets the out value to the enum default, replacing
        /// whatever the caller passed in.
        /// </summary>
        public static void tryGetPlacingCommand(PartRowType rtype, out PostableCommand command)
        {
            if (null == s_rowTypeAndCommand)
            {
                s_rowTypeAndCommand = new Dictionary<PartRowType, PostableCommand>();
                s_rowTypeAndCommand.Add(PartRowType.Pipe, (PostableCommand)37100);
                s_rowTypeAndCommand.Add(PartRowType.PipeFitting, (PostableCommand)37105);
                s_rowTypeAndCommand.Add(PartRowType.InstancePart, (PostableCommand)37008);
                s_rowTypeAndCommand.Add(PartRowType.Clash, (PostableCommand)37103);
            }

            s_rowTypeAndCommand.TryGetValue(rtype, out command);
        }

        /// <summary>
        /// Each request gets its own handler instance, holding the row, the mode and the index that
        /// Execute later reads.
        /// </summary>
        public static void raiseNewEvent(PartInfoViewModel partInfo, bool isPlacingPart, int index)
        {
            var eHandler = new PnIdPlacingEventHandler();
            eHandler.PartViewModel = partInfo;
            eHandler.IsPlacingPart = isPlacingPart;
            eHandler.Index = index;

            PnIDExternalEventHandlerManager.Instance.RaiseEvent(eHandler);
        }

        /// <summary>
        /// Looks up the row's mapping entry, which may be created by getOrCreateSelectedMappingRow,
        /// and zooms the view to its elements. It does nothing when the entry has no element ids,
        /// or when the document has no mapping data.
        /// </summary>
        public static void showPart(UIDocument uidoc, PartInfoViewModel partRow)
        {
            if (null == uidoc || null == partRow)
            {
                return;
            }

            Document doc = uidoc.Document;
            DocumentInstancemappingData docmappingData = new DocumentInstancemappingData(doc);
            if (null == doc || null == docmappingData.getData())
            {
                return;
            }
            PnIdRevitMappingRow mapData = docmappingData.getOrCreateSelectedMappingRow(partRow);
            if (null != mapData && mapData.ElementIds.Count > 0)
            {
                uidoc.ShowElements(mapData.ElementIds);
            }
        }

        /// <summary>
        /// Same lookup as showPart, but it replaces the current selection with the mapped elements
        /// instead of showing them.
        /// </summary>
        public static void selectPart(UIDocument uidoc, PartInfoViewModel partRow)
        {
            if (null == uidoc || null == partRow)
            {
                return;
            }

            Document doc = uidoc.Document;
            DocumentInstancemappingData docmappingData = new DocumentInstancemappingData(doc);
            if (null == doc || null == docmappingData.getData())
            {
                return;
            }
            PnIdRevitMappingRow mapData = docmappingData.getOrCreateSelectedMappingRow(partRow);
            if (null != mapData && mapData.ElementIds.Count > 0)
            {
                uidoc.Selection.SetElementIds(mapData.ElementIds);                  
            }
        }

        /// <summary>
        /// Runs one request. It returns early without action for a missing application, row, active
        /// document or mapping data.
        /// </summary>
        public void Execute(UIApplication app)
        {
            if (null == app || null == PartViewModel)
                return;

            UIDocument uidoc = app.ActiveUIDocument;

            if (null == uidoc)
                return;

            // Must be set before placePipe runs, because placePipe reads the row's line info
            // through s_eHandler rather than through this.
            s_eHandler = this;

            Autodesk.Revit.UI.BrowserUtility.StartArrowEditor(uidoc);

            List<ElementId> selIds = new List<ElementId>();
            // Assigning an empty list clears the current selection before any show/select or
            // placement step.
            uidoc.Selection.SetElementIds(selIds);

            Document doc = uidoc.Document;
            DocumentInstancemappingData docmappingData = new DocumentInstancemappingData(doc);
            if (null == doc || null == docmappingData.getData())
            {
                return;
            }

            // Mapping mode records the map-to-existing ADP event, lets the helper map the row to a
            // picked element, and then drops the row so this handler holds no state.
            if (IsPlacingPart == false)
            {
                Dictionary<string, string> adpData = new Dictionary<string, string>();
                adpData.Add(PnIDWaypoint.att_mapToExistingCommand,
                      PartViewModel.PartTag + "," + PnIDWaypoint.Instance.getPartCategory(PartViewModel));

                PnIDWaypoint.Instance.collectADPData(adpData);

                PnIdManualMappingHelper manualMappingHelper = new PnIdManualMappingHelper(PartViewModel);
                manualMappingHelper.mapPartByPick(app, docmappingData);
                PartViewModel = null;
                return;
            }

            PartRowType rtype = PartViewModel.RowType;
            PnIdMappingHelper mapHelper = new PnIdMappingHelper(doc, docmappingData);
            if (rtype != PartRowType.Pipe)
            {
                if (mapHelper.isMapped(PartViewModel))
                {
                    showPart(uidoc, PartViewModel);
                    selectPart(uidoc, PartViewModel);
                    if (null != s_eHandler)
                        s_eHandler.PartViewModel = null;
                    return;
                }
            }
            else
            {
                List<ElementId> relatedIds = new List<ElementId>();
                // For pipe rows, related elements found by the connection check are shown and
                // selected instead of placing anything.
                if (mapHelper.isPartConnected(PartViewModel, Index, out relatedIds, true, 0, false) == true)
                {
                    uidoc.ShowElements(relatedIds);
                    uidoc.Selection.SetElementIds(relatedIds);
                    PartViewModel = null;
                    return;
                }

                // A mapped pipe with no open connector is fully placed, so it is just shown and
                // selected. A mapped pipe that still has an open connector is shown and then falls
                // through, so another segment can be placed.
                if (mapHelper.isMapped(PartViewModel))
                {
                    if (mapHelper.doesPartContainOpenConnector(PartViewModel, Index) == false)
                    {
                        showPart(uidoc, PartViewModel);
                        selectPart(uidoc, PartViewModel);
                        PartViewModel = null;
                        return;
                    }
                    showPart(uidoc, PartViewModel);
                }
            }

            try
            {
                // In a workshared model the row's instance mapping data storage must exist. It is
                // keyed by line id for a row at the Start end and by part id otherwise. A missing
                // storage throws, and the catch below then pushes the clear command.
                if (doc.IsWorkshared)
                {
                    IDictionary<PnIDKey, ElementId> instanceMappingStorages = PnIDDataStorageUtils.getAllIntanceMappingDataStorages(doc);

                    PnIDKey pnidKey = PnIDKey.NewLineIdKey(PartViewModel.LineId);
                    if (PartViewModel.EndType != PartInfoViewModel.PartEndType.Start)
                    {
                        pnidKey = PnIDKey.NewPartIdKey(PartViewModel.PartId);
                    }

                    if (false == instanceMappingStorages.ContainsKey(pnidKey))
                    {
                        throw new MissingInstanceMappingStorage();
                    }

                    Element dataStorage = doc.GetElement(instanceMappingStorages[pnidKey]);
                    if (dataStorage != null)
                    {
                        ModelUpdatesStatus status;
                        status = WorksharingUtils.GetModelUpdatesStatus(doc, dataStorage.Id);
                        ICollection<ElementId> ids = new List<ElementId>();
                        ids.Add(dataStorage.Id);
                        var oout = WorksharingUtils.CheckoutElements(doc, ids);
                        // When checkout returns no ids or the element is not current with central,
                        // the code writes a new GUID to the storage's simple string entity in a
                        // transaction, or attaches a new entity if none is valid. This forces an
                        // edit of the element, so that placement only goes on if that edit
                        // commits.
                        if (oout.Count == 0 || status != ModelUpdatesStatus.CurrentWithCentral)
                        {
                            using (Transaction t = new Transaction(doc, "Temporary"))
                            {
                                t.Start();
                                Autodesk.Revit.DB.ExtensibleStorage.Entity entity = dataStorage.GetEntity(PnIDDataStorageUtils.GetSimpleStringSchema());
                                if (null == entity || !entity.IsValid())
                                {
                                    dataStorage.SetEntity(new Autodesk.Revit.DB.ExtensibleStorage.Entity(PnIDDataStorageUtils.GetSimpleStringSchema()));
                                }
                                else
                                {
                                    entity.Set("PnIdRevitSimpleStringFeild", Guid.NewGuid().ToString());
                                    dataStorage.SetEntity(entity);
                                }

                                // A failed commit ends the request here. The row is cleared
                                // directly, and no ClearPartRowDataCommand is pushed on this exit.
                                if (t.Commit() != TransactionStatus.Committed)
                                {
                                    if (null != s_eHandler)
                                        s_eHandler.PartViewModel = null;

                                    return;
                                }
                            }
                        }
                    }
                }

                // The place-part ADP event carries the row's tag and its category joined by a
                // comma.
                Dictionary<string, string> adpData = new Dictionary<string, string>();
                adpData.Add(PnIDWaypoint.att_placePartCommand,
                    PartViewModel.PartTag + "," + PnIDWaypoint.Instance.getPartCategory(PartViewModel));

                PnIDWaypoint.Instance.collectADPData(adpData);

                // Pipe rows go to placePipe. Line rows are never placed, but they still get the
                // clear command below.
                if (rtype == PartRowType.Pipe)
                {
                    placePipe(app);
                }
                else if (rtype != PartRowType.Line)
                {
                    placeComponent(app);
                }

                // The clear command is pushed after a normal finish and also from the catch, so
                // the row data is reset whether placement was posted or an exception occurred.
                RevitModelingHost.RevitHelpers.BrowserCommandRouter.push(new ClearPartRowDataCommand(this));
            }
            catch (Exception)
            {
                RevitModelingHost.RevitHelpers.BrowserCommandRouter.push(new ClearPartRowDataCommand(this));
            }
        }

        /// <summary>
        /// Fixed identifier for this event worker.
        /// </summary>
        public string GetName()
        {
            return "PnIdPlacingEventHandler";
        }

        /// <summary>
        /// Starts pipe placement. This requires a Size property that parses in the document's units
        /// as a pipe size. If the size is missing or does not parse, nothing happens.
        /// </summary>
        private void placePipe(UIApplication app)
        {
            if (null == app)
                return;
            UIDocument uidoc = app.ActiveUIDocument;

            if (null == uidoc)
                return;

            Document doc = uidoc.Document;
            if (null == doc)
                return;

            var partRow = PartViewModel.PartRow;
            string sizeString = "";
            // The size is read from the row's dynamic property bag. A non-string value becomes
            // null through the as cast and is skipped by the check below.
            if (((IDictionary<string, object>)partRow.Properties).ContainsKey("Size") && ((IDictionary<string, object>)partRow.Properties)["Size"] != null)
            {
                sizeString = ((IDictionary<string, object>)partRow.Properties)["Size"] as string;
            }

            double pipeSize = 0.0;
            if (sizeString != null && sizeString.Length > 0 && UnitFormatUtils.TryParse(doc.GetUnits(), SpecTypeId.PipeSize, sizeString, out pipeSize))
            {
                FilteredElementCollector fec = new FilteredElementCollector(doc);
                fec = fec.OfClass(typeof(Autodesk.Revit.DB.Plumbing.PipeType));
                if (fec != null)
                {
                    PartRowType rowType = PartViewModel.RowType;
                    List<FilterRule> rule = MakeFilterListFromObjectMapping(doc);
                    // With no usable mapping rules, the user is warned. CommandLink1 opens the
                    // PnID settings dialog. Any other answer posts the fallback command for the
                    // row type, except during journal replay.
                    if (rule == null || rule.Count < 1)
                    {
                        string title = ResourceMain.InstanceMappingWarningTitle;
                        string instruction = ResourceMain.InstanceMappingInstruction;
                        string content = ResourceMain.InstanceMappingMain1;
                        string expander = ResourceMain.InstanceMappingSupporting1;
                        string footer = ResourceMain.InstanceMappingMain2;
                        string footerLinkText = ResourceMain.InstanceMappingSupporting2;
                        TaskDialogResult diaRes = PnIdMappingHelper.invokeCustomizedWarningTaskDialog(title, instruction, content, expander, footer, footerLinkText, true);
                        if (diaRes == TaskDialogResult.CommandLink1)
                        {
                            PnIDInteropSettings.invokePnIdSettingsDialog(app.ActiveUIDocument.Document);
                            return;
                        }
                        else
                        {
                            PostableCommand forceIntoCmd = (PostableCommand)37105;
                            PnIdPlacingEventHandler.tryGetPlacingCommand(rowType, out forceIntoCmd);
                            if (!BrowserUtility.IsJournalReplaying())
                            {
                                app.ActiveUIDocument.Application.PostCommand(RevitCommandId.LookupPostableCommandId(forceIntoCmd));
                            }
                        }
                        return;
                    }

                    IList<Element> filteredTypes = new List<Element>();
                    bool first = true;
                    // Narrows the pipe type collector one rule at a time, because WherePasses
                    // filters the collector in place. More than one match keeps the candidates and
                    // applies the next rule. Exactly one match stops with that type. For example,
                    // 3 types passing the name rule and then 1 passing the next rule selects that
                    // one type.
                    foreach (FilterRule oneRule in rule)
                    {
                        ElementParameterFilter filter = new ElementParameterFilter(oneRule);
                        if (first == false)
                            filteredTypes = fec.ToElements();
                        fec.WherePasses(filter);
                        if (fec != null && fec.ToElementIds().Count > 1)
                        {
                            filteredTypes = fec.ToElements();
                        }
                        else if (fec != null && fec.ToElementIds().Count == 1)
                        {
                            filteredTypes = fec.ToElements();
                            break;
                        }
                        else if (fec.ToElements().Count == 0 && filteredTypes.Count > 0)
                        {
                            string title = ResourceMain.InstanceMappingWarningTitle;
                            string instruction = ResourceMain.InstanceMappingInstruction;
                            string content = ResourceMain.InstanceMappingMain1;
                            string expander = ResourceMain.InstanceMappingSupporting1;
                            string footer = ResourceMain.InstanceMappingMain2;
                            string footerLinkText = ResourceMain.InstanceMappingSupporting2;
                            TaskDialogResult diaRes = PnIdMappingHelper.invokeCustomizedWarningTaskDialog(title, instruction, content, expander, footer, footerLinkText, true);
                            if (diaRes == TaskDialogResult.CommandLink1)
                            {
                                PnIDInteropSettings.invokePnIdSettingsDialog(app.ActiveUIDocument.Document);
                                return;
                            }
                            else
                                break;
                        }
                        else
                            break;
                        first = false;
                    }

                    // Only the first remaining candidate is used, and only if it is a PipeType.
                    if (null != filteredTypes && 0 < filteredTypes.Count)
                    {
                        Autodesk.Revit.DB.Plumbing.PipeType elementType = filteredTypes[0] as Autodesk.Revit.DB.Plumbing.PipeType;
                        if (elementType != null)
                        {
                            // The system type stays invalid unless the row's line service name
                            // matches a PnID service name in the system mapping. The first
                            // matching mapping supplies the Revit system type.
                            ElementId systemType = ElementId.InvalidElementId;
                            PnIDModeler.Models.PnIdModelerContext pnidContext = PnIDModeler.Models.PnIdModelerContext.getPnIdModelerContext();
                            if (pnidContext != null)
                            {
                                PnIDModeler.ViewModels.LineInfoViewModel lineMapping = pnidContext.getLineInfo(s_eHandler.PartViewModel);
                                if (lineMapping != null)
                                {
                                    string serviceName = lineMapping.Service;
                                    ObservableCollection<SystemMapping> systemData = SettingsDialogViewModel.getSystemMappingData(doc);
                                    if (null != systemData)
                                    {
                                        foreach (SystemMapping eachMapping in systemData)
                                        {
                                            if (eachMapping.PnIDServiceName == serviceName)
                                            {
                                                systemType = eachMapping.RevitSystemTypeID;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            // The pipe editor is primed with the chosen type, system type and
                            // parsed size, and then placement of the type is requested.
                            if (uidoc.CanPlaceElementType(elementType))
                            {
                                UIPlumbingUtils.PrepareDataForPipeEditor(doc, elementType.Id, systemType, pipeSize);
                                uidoc.PostRequestForElementTypePlacement(elementType);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts placement of a family-based component for the row. Any exception is swallowed, so
        /// a failure here only ends the attempt.
        /// </summary>
        private void placeComponent(UIApplication app)
        {
            if (app == null)
                return;
            try
            {
                UIDocument uidoc = app.ActiveUIDocument;

                if (uidoc == null)
                    return;

                Document doc = uidoc.Document;
                if (doc == null)
                    return;

                PartRowType rowType = PartViewModel.RowType;
                List<FilterRule> rule = MakeFilterListFromObjectMapping(doc);
                // Same fallback as in placePipe when no mapping rules exist: either open the
                // settings dialog, or post the row type's placement command outside journal
                // replay.
                if (rule == null || rule.Count < 1)
                {
                    string title = ResourceMain.InstanceMappingWarningTitle;
                    string instruction = ResourceMain.InstanceMappingInstruction;
                    string content = ResourceMain.InstanceMappingMain1;
                    string expander = ResourceMain.InstanceMappingSupporting1;
                    string footer = ResourceMain.InstanceMappingMain2;
                    string footerLinkText = ResourceMain.InstanceMappingSupporting2;
                    TaskDialogResult diaRes = PnIdMappingHelper.invokeCustomizedWarningTaskDialog(title, instruction, content, expander, footer, footerLinkText, true);
                    if (diaRes == TaskDialogResult.CommandLink1)
                    {
                        PnIDInteropSettings.invokePnIdSettingsDialog(app.ActiveUIDocument.Document);
                    }
                    else
                    {
                        PostableCommand forceIntoCmd = (PostableCommand)37105;
                        PnIdPlacingEventHandler.tryGetPlacingCommand(rowType, out forceIntoCmd);
                        if (!BrowserUtility.IsJournalReplaying())
                        {
                            app.ActiveUIDocument.Application.PostCommand(RevitCommandId.LookupPostableCommandId(forceIntoCmd));
                        }
                    }
                    return;
                }

                FilteredElementCollector fec = new FilteredElementCollector(doc);
                fec.OfClass(typeof(FamilySymbol));
                IList<Element> filteredTypes = new List<Element>();
                bool first = true;
                // Same rule-by-rule narrowing as in placePipe, over family symbols. A rule that
                // leaves zero matches stops the loop without a warning, and the candidates from
                // the earlier rules are kept.
                foreach (var oneRule in rule)
                {
                    ElementParameterFilter filter = new ElementParameterFilter(oneRule);
                    if (first == false)
                        filteredTypes = fec.ToElements();
                    fec.WherePasses(filter);
                    if (fec != null && fec.ToElementIds().Count > 1)
                    {
                        filteredTypes = fec.ToElements();
                    }
                    else if (fec != null && fec.ToElementIds().Count == 1)
                    {
                        filteredTypes = fec.ToElements();
                        break;
                    }
                    else
                        break;

                    first = false;
                }

                // Clash rows ignore the mapping result. They instead take pipe fitting family
                // symbols whose built-in parameter, given by its numeric id, equals the Tee part
                // type.
                if (rowType == PartRowType.Clash)
                {
                    FilteredElementCollector collector = new FilteredElementCollector(doc);
                    collector.OfClass(typeof(FamilySymbol)).OfCategoryId(new ElementId(BuiltInCategory.OST_PipeFitting));
                    Autodesk.Revit.DB.PartType type = Autodesk.Revit.DB.PartType.Tee;
                    FilterRule rule2 = ParameterFilterRuleFactory.CreateEqualsRule(new ElementId((BuiltInParameter)(-1115958)), (int)type);
                    var filter2 = new ElementParameterFilter(rule2);
                    collector.WherePasses(filter2);
                    filteredTypes = collector.ToElements();
                    
                }

                bool bplaced = false;
                if (null != filteredTypes && 0 < filteredTypes.Count)
                {
                    FamilySymbol elementType = filteredTypes[0] as FamilySymbol;
                    if (elementType != null)
                    {
                        // A type that cannot go through the element type placement request is
                        // placed with the family instance prompt instead. Either way the row
                        // counts as placed.
                        if (uidoc.CanPlaceElementType(elementType))
                        {
                            uidoc.PostRequestForElementTypePlacement(elementType);
                        }
                        else
                            uidoc.PromptForFamilyInstancePlacement(elementType);

                        bplaced = true;
                    }
                }

                // The warning and fallback run when no candidate was found or the first candidate
                // was not a FamilySymbol.
                if (!bplaced)
                {
                    string title = ResourceMain.InstanceMappingWarningTitle;
                    string instruction = ResourceMain.InstanceMappingInstruction;
                    string content = ResourceMain.InstanceMappingMain1;
                    string expander = ResourceMain.InstanceMappingSupporting1;
                    string footer = ResourceMain.InstanceMappingMain2;
                    string footerLinkText = ResourceMain.InstanceMappingSupporting2;
                    TaskDialogResult diaRes = PnIdMappingHelper.invokeCustomizedWarningTaskDialog(title, instruction, content, expander, footer, footerLinkText, true);
                    if (diaRes == TaskDialogResult.CommandLink1)
                    {
                        PnIDInteropSettings.invokePnIdSettingsDialog(app.ActiveUIDocument.Document);
                        return;
                    }
                    else
                    {
                        PostableCommand forceIntoCmd = (PostableCommand)37105;
                        PnIdPlacingEventHandler.tryGetPlacingCommand(rowType, out forceIntoCmd);
                        if (!BrowserUtility.IsJournalReplaying())
                        {
                            app.ActiveUIDocument.Application.PostCommand(RevitCommandId.LookupPostableCommandId(forceIntoCmd));
                        }
                    }
                }


            }
            catch (Exception) {}
        }

        /// <summary>
        /// Walks the PnID table inheritance chain from the given class upward, collecting table ids
        /// until GetTable returns null. For a table A whose base is B, where B's base table is not
        /// found, the result is [A, B]. With no modeler context, the list is empty.
        /// </summary>
        public static List<string> getAllClassNamesToBase(string pnidClassName)
        {
            List<string> baseClassNames = new List<string>();

            if (null == PnIdModelerContext.getPnIdModelerContext())
                return baseClassNames;
            Autodesk.ProcessPower.P360.Data.Table startTable = PnIdModelerContext.getPnIdModelerContext().GetTable(pnidClassName);
            while (null != startTable)
            {
                baseClassNames.Add(startTable.Id);

                startTable = PnIdModelerContext.getPnIdModelerContext().GetTable(startTable.BaseTable);
            }

            return baseClassNames;
        }

        /// <summary>
        /// Finds the object mappings for a PnID class. It tries the class itself first and then
        /// each base class in turn. For each name it searches pipe, then pipe accessory, then
        /// mechanical mapping data, and it stops at the first category that yields any match. Each
        /// stored value is a JSON list of PnID info entries matched by table id. On a match,
        /// eMappingType names the category that matched.
        /// </summary>
        public static List<ObjectMapping> getObjectMappingByPnIdClassName(Document doc, string pnIdClassName, out TabbedObjectMappingViewModel.MappingType eMappingType)
        {
            List<ObjectMapping> rtnMaps = new List<ObjectMapping>();

            eMappingType = TabbedObjectMappingViewModel.MappingType.eInvalid;
            // A null document or a family document gives null rather than an empty list.
            if (doc == null)
                return null;

            if (doc.IsFamilyDocument)
                return null;

            IDictionary<ElementId, string> pipeTypeMapData = PnIDDataStorageUtils.GetObjectMappingData(doc, TabbedObjectMappingViewModel.MappingType.ePipe); 
            IDictionary<ElementId, string> faitTypeMapData = PnIDDataStorageUtils.GetObjectMappingData(doc, TabbedObjectMappingViewModel.MappingType.ePipeAccessory);
            IDictionary<ElementId, string> mechTypeMapData = PnIDDataStorageUtils.GetObjectMappingData(doc, TabbedObjectMappingViewModel.MappingType.eMechanical);

            List<string> classNames =  getAllClassNamesToBase(pnIdClassName); 
            foreach(var perName in classNames)
            {
                foreach (KeyValuePair<ElementId, string> pair in pipeTypeMapData)
                {
                    if (string.IsNullOrEmpty(pair.Value))
                        continue;

                    eMappingType = TabbedObjectMappingViewModel.MappingType.ePipe;
                    List<ObjectMappingPnIdInfo> mapInfos = JsonConvert.DeserializeObject<List<ObjectMappingPnIdInfo>>(pair.Value);
                    foreach (ObjectMappingPnIdInfo map in mapInfos)
                    {
                        if (map != null &&
                            !string.IsNullOrEmpty(map.PnIDTableId) &&
                            map.PnIDTableId == perName)
                        {
                            ObjectMapping mapping = new ObjectMapping(pair.Key, map, eMappingType);
                            rtnMaps.Add(mapping);
                        }
                    }
                }

                // Stopping here gives pipe mappings priority over accessory and mechanical
                // mappings for the same class name, and it gives a derived class priority over its
                // bases.
                if(rtnMaps.Count > 0)
                {
                    break;
                }

                foreach (KeyValuePair<ElementId, string> pair in faitTypeMapData)
                {
                    if (string.IsNullOrEmpty(pair.Value))
                        continue;

                    eMappingType = TabbedObjectMappingViewModel.MappingType.ePipeAccessory;
                    List<ObjectMappingPnIdInfo> mapInfos = JsonConvert.DeserializeObject<List<ObjectMappingPnIdInfo>>(pair.Value);
                    foreach (ObjectMappingPnIdInfo map in mapInfos)
                    {
                        if (map != null &&
                            !string.IsNullOrEmpty(map.PnIDTableId) &&
                            map.PnIDTableId == perName)
                        {
                            ObjectMapping mapping = new ObjectMapping(pair.Key, map, eMappingType);
                            rtnMaps.Add(mapping);
                        }
                    }
                }

                if (rtnMaps.Count > 0)
                {
                    break;
                }

                foreach (KeyValuePair<ElementId, string> pair in mechTypeMapData)
                {
                    if (string.IsNullOrEmpty(pair.Value))
                        continue;

                    eMappingType = TabbedObjectMappingViewModel.MappingType.eMechanical;
                    List<ObjectMappingPnIdInfo> mapInfos = JsonConvert.DeserializeObject<List<ObjectMappingPnIdInfo>>(pair.Value);
                    foreach (ObjectMappingPnIdInfo map in mapInfos)
                    {
                        if (map != null &&
                            !string.IsNullOrEmpty(map.PnIDTableId) &&
                            map.PnIDTableId == perName)
                        {
                            ObjectMapping mapping = new ObjectMapping(pair.Key, map, eMappingType);
                            rtnMaps.Add(mapping);
                        }
                    }
                }

                if (rtnMaps.Count > 0)
                {
                    break;
                }
            }

            return rtnMaps;
        }

        /// <summary>
        /// Builds the type filter rules from the row's PnPClassName property. The first rule
        /// requires the type name to equal the first mapping's Revit family name. For pipe
        /// accessories, a second rule requires the type name to begin with the row's size string.
        /// It returns null when the class name is not a string or no mapping matches.
        /// </summary>
        private List<FilterRule> MakeFilterListFromObjectMapping(Document doc)
        {
            string pnidClassName = "";
            if (((IDictionary<string, object>)PartViewModel.PartRow.Properties).ContainsKey("PnPClassName") && ((IDictionary<string, object>)PartViewModel.PartRow.Properties)["PnPClassName"] != null)
            {
                pnidClassName = ((IDictionary<string, object>)PartViewModel.PartRow.Properties)["PnPClassName"] as string;
            }

            if (pnidClassName == null)
                return null;

            TabbedObjectMappingViewModel.MappingType eMapType = TabbedObjectMappingViewModel.MappingType.eInvalid;
            List<ObjectMapping> mappings = getObjectMappingByPnIdClassName(doc, pnidClassName, out eMapType);
            if (mappings.Count < 1)
                return null;

            string instanceName = mappings[0].RevitFamilyName;

            List<FilterRule> filterList = new List<FilterRule>();
            ElementId ruleId = null;
            // Pipe mappings compare against the symbol name parameter, and the other categories
            // compare against the model type name parameter.
            if (eMapType == TabbedObjectMappingViewModel.MappingType.ePipe)
            {
                ruleId = new ElementId(BuiltInParameter.SYMBOL_NAME_PARAM);
            }
            else
            {
                ruleId = new ElementId(BuiltInParameter.ALL_MODEL_TYPE_NAME);
            }

            ParameterValueProvider provider = new ParameterValueProvider(ruleId);
            FilterStringRuleEvaluator evaluator = new FilterStringEquals();
            FilterRule rule = new FilterStringRule(provider, evaluator, instanceName);
            filterList.Add(rule);

            // The size rule is added only when Size is a string, including the empty string. The
            // placement loops apply it after the name rule.
            if (eMapType == TabbedObjectMappingViewModel.MappingType.ePipeAccessory)
            {
                string sizeString = "";
                if (((IDictionary<string, object>)PartViewModel.PartRow.Properties).ContainsKey("Size") && ((IDictionary<string, object>)PartViewModel.PartRow.Properties)["Size"] != null)
                {
                    sizeString = ((IDictionary<string, object>)PartViewModel.PartRow.Properties)["Size"] as string;
                }

                if (sizeString != null)
                {
                    ParameterValueProvider provider3 = new ParameterValueProvider(new ElementId(BuiltInParameter.SYMBOL_NAME_PARAM));
                    FilterStringRuleEvaluator evaluator3 = new FilterStringBeginsWith();
                    FilterRule rule3 = new FilterStringRule(provider3, evaluator3, sizeString);
                    filterList.Add(rule3);
                }
            }

            return filterList;
        }
    }
}
