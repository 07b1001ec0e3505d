/*
 * Keeps the object-mapping settings for three kinds of objects: pipes, pipe accessories and
 * mechanical equipment. Each kind has its own TabbedObjectMappingViewModel, held both in a named
 * property and in one observable tab collection, and per-type calls are routed to the matching
 * one. Static lists hold Revit element ids gathered from a document by UpdateObjectMappingList,
 * and GetRevitFamNamesByType turns them into id-to-name tables read from the active document. The
 * append methods take P&ID class names from the PnIdModelerContext and add a row for each one not
 * yet mapped, pre-filled with a matching Revit family when one is found. UpdateObjectMappingList
 * must run for a type before GetRevitFamNamesByType or the append method for that type, because
 * the static lists stay null until it does.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;

using System.Collections.Specialized;

namespace RevitModelingHost.ViewModels
{
    /// <summary>
    /// Settings page model whose three tab models are reached both by position in TabbedViewModels
    /// and through the PipeOMVM, PipeAccessoryOMVM and EquipmentOMVM properties, so replacing a tab
    /// means updating both places.
    /// </summary>
    public class ObjectMappingViewModel : SettingsViewModel
    {

        /// <summary>
        /// Tabs in fixed order: pipe at 0, accessory at 1, equipment at 2;
        /// TransferObjectMappingData replaces tabs by these positions.
        /// </summary>
        private ObservableCollection<TabbedObjectMappingViewModel> _tomVM;
        public ObservableCollection<TabbedObjectMappingViewModel> TabbedViewModels
        {
            get { return _tomVM; }
        }

        /// <summary>
        /// Selected tab position, starting at 0 after construction.
        /// </summary>
        private int _ActiveTabItemIndex;
        public int ActiveTabItemIndex
        {
            get
            { return this._ActiveTabItemIndex; }
            set
            {
                // Assigning the current value again raises no change notification.
                if (_ActiveTabItemIndex != value)
                {
                    _ActiveTabItemIndex = value;
                    RaisePropertyChanged("ActiveTabItemIndex");
                }
            }
        }

        /// <summary>
        /// Selects each newly added tab by looking up the position of the first added item;
        /// removals, moves and resets leave the selection unchanged.
        /// </summary>
        private void _TabItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                ActiveTabItemIndex = _tomVM.IndexOf((TabbedObjectMappingViewModel)(e.NewItems[0]));
            }
        }


        /// <summary>
        /// The setters here only swap the field and do not touch TabbedViewModels, so callers
        /// replacing a tab must update the collection themselves, as TransferObjectMappingData
        /// does.
        /// </summary>
        private TabbedObjectMappingViewModel _PipeOMVM;
        public TabbedObjectMappingViewModel PipeOMVM
        {
            get { return this._PipeOMVM; }
            set { _PipeOMVM = value; }
        }

        private TabbedObjectMappingViewModel _PipeAccessoryOMVM;
        public TabbedObjectMappingViewModel PipeAccessoryOMVM
        {
            get { return this._PipeAccessoryOMVM; }
            set { _PipeAccessoryOMVM = value; }
        }

        private TabbedObjectMappingViewModel _EquipmentOMVM;
        public TabbedObjectMappingViewModel EquipmentOMVM
        {
            get { return this._EquipmentOMVM; }
            set { _EquipmentOMVM = value; }
        }


        /// <summary>
        /// Builds the three tabs with empty paths.
        /// </summary>
        public ObjectMappingViewModel() : this(string.Empty, string.Empty, string.Empty) { }

        /// <summary>
        /// Each path goes to the tab model of its kind; the handler is attached before the three
        /// Adds, so the selection moves to 0, 1 and then 2 while they run.
        /// </summary>
        public ObjectMappingViewModel(String pipingPath, String pipingPartPath, String equipmentPath)
        {
            this._PipeOMVM = new TabbedObjectMappingViewModel(TabbedObjectMappingViewModel.MappingType.ePipe, pipingPath);
            this._PipeAccessoryOMVM = new TabbedObjectMappingViewModel(TabbedObjectMappingViewModel.MappingType.ePipeAccessory, pipingPartPath);
            this._EquipmentOMVM = new TabbedObjectMappingViewModel(TabbedObjectMappingViewModel.MappingType.eMechanical, equipmentPath);


            _tomVM = new ObservableCollection<TabbedObjectMappingViewModel>();
            _tomVM.CollectionChanged += _TabItems_CollectionChanged;


            _tomVM.Add(_PipeOMVM);
            _tomVM.Add(_PipeAccessoryOMVM);
            _tomVM.Add(_EquipmentOMVM);

            // Puts the selection back on the pipe tab after the Adds left it on the equipment tab
            // at 2.
            this.ActiveTabItemIndex = 0;

        }

        /// <summary>
        /// Returns the mapping data of the tab matching the type; for any type not listed it
        /// returns the new empty dictionary made first.
        /// </summary>
        public IDictionary<ElementId, String> getObjectMappingData(TabbedObjectMappingViewModel.MappingType eMappingType)
        {
            IDictionary<ElementId, String> dictdata = new Dictionary<ElementId, String>();

            switch (eMappingType)
            {
                case TabbedObjectMappingViewModel.MappingType.ePipe:
                    dictdata = _PipeOMVM.getMappingData();
                    break;
                case TabbedObjectMappingViewModel.MappingType.ePipeAccessory:
                    dictdata = _PipeAccessoryOMVM.getMappingData();
                    break;
                case TabbedObjectMappingViewModel.MappingType.eMechanical:
                    dictdata = _EquipmentOMVM.getMappingData();
                    break;

            }
            return dictdata;

        }

        /// <summary>
        /// Loads the given data into the matching tab first and only then appends rows, so the
        /// loaded entries count as already mapped and their class names are not added a second
        /// time; other types are ignored.
        /// </summary>
        public void InitializeFromObjectMappingData(TabbedObjectMappingViewModel.MappingType eMappingType, IDictionary<ElementId, string> mappingData)
        {
            switch (eMappingType)
            {
                case TabbedObjectMappingViewModel.MappingType.ePipe:
                    _PipeOMVM.InitializeMappingData(mappingData);
                    appendListForPipe();

                    break;
                case TabbedObjectMappingViewModel.MappingType.ePipeAccessory:
                    _PipeAccessoryOMVM.InitializeMappingData(mappingData);
                    appendListForAccessory();
                    break;
                case TabbedObjectMappingViewModel.MappingType.eMechanical:
                    _EquipmentOMVM.InitializeMappingData(mappingData);
                    appendListForEquipment();
                    break;

            }
        }

        /// <summary>
        /// Builds a new collection on each read holding every P&amp;ID class name that the context
        /// maps to the pipe row type, in the context's enumeration order; it is empty when there is
        /// no context or no selected project.
        /// </summary>
        public ObservableCollection<String> AvailablePnIDClassNames4Pipe
        {
            get
            {
                var idnames = new ObservableCollection<String>();

                PnIDModeler.Models.PnIdModelerContext pic = PnIDModeler.Models.PnIdModelerContext.getPnIdModelerContext();
                if (pic == null || pic.SelectedProject == null)
                {
                    return idnames;
                }



                foreach(var pair in pic.PnIDClassNames2MappingType)
                {
                    if(pair.Value == PnIDModeler.PartRowType.ePipe)
                    {
                        idnames.Add(pair.Key);
                    }
                }


                return idnames;
            }

        }


        /// <summary>
        /// Same as the pipe list, but keeps class names mapped to the accessory row type.
        /// </summary>
        public ObservableCollection<String> AvailablePnIDClassNames4Accessory
        {
            get
            {
                var idnames = new ObservableCollection<String>();

                PnIDModeler.Models.PnIdModelerContext pic = PnIDModeler.Models.PnIdModelerContext.getPnIdModelerContext();
                if (pic == null || pic.SelectedProject == null)
                {
                    return idnames;
                }



                foreach (var pair in pic.PnIDClassNames2MappingType)
                {
                    if (pair.Value == PnIDModeler.PartRowType.eAccessory)
                    {
                        idnames.Add(pair.Key);
                    }
                }


                return idnames;
            }

        }


        /// <summary>
        /// Same as the pipe list, but keeps class names mapped to the mechanical row type.
        /// </summary>
        public ObservableCollection<String> AvailablePnIDClassNames4Equipment
        {
            get
            {
                var idnames = new ObservableCollection<String>();

                PnIDModeler.Models.PnIdModelerContext pic = PnIDModeler.Models.PnIdModelerContext.getPnIdModelerContext();
                if (pic == null || pic.SelectedProject == null)
                {
                    return idnames;
                }



                foreach (var pair in pic.PnIDClassNames2MappingType)
                {
                    if (pair.Value == PnIDModeler.PartRowType.eMechanical)
                    {
                        idnames.Add(pair.Key);
                    }
                }


                return idnames;
            }

        }





        /// <summary>
        /// Maps each pipe class name to its display name, using the class name itself when the
        /// display name is null or empty; for example, class "X" with no display name gives the
        /// entry X→X.
        /// </summary>
        public static Dictionary<String, String> AvailablePnIDDisplayNames4Pipe
        {
            get {
                Dictionary<String, String> idNames = new Dictionary<string, string>();

                PnIDModeler.Models.PnIdModelerContext pic = PnIDModeler.Models.PnIdModelerContext.getPnIdModelerContext();
                if (pic == null || pic.SelectedProject == null)
                {
                    return idNames;
                }



                foreach (var pair in pic.PnIDClassNames2MappingType)
                {
                    if (pair.Value == PnIDModeler.PartRowType.ePipe)
                    {
                        var displayname = pic.GetDisplayNameByTableId(pair.Key);

                        if (!string.IsNullOrEmpty(displayname))
                        {
                            idNames[pair.Key] = displayname;
                        }
                        else
                        {
                            idNames[pair.Key] = pair.Key;
                        }


                    }
                }


                // Copies the entries into a new dictionary in ascending order of display name,
                // e.g. {A:"Valve", B:"Gate"} is re-added as B then A.
                var sortedDict = new Dictionary<string, string>();
                foreach (var item in idNames.OrderBy(tt => tt.Value))
                {
                    sortedDict.Add(item.Key, item.Value);
                }
                return sortedDict;

            }
        }



        /// <summary>
        /// Accessory form of the pipe display-name table: same fallback to the class name and same
        /// re-adding by display name.
        /// </summary>
        public static Dictionary<String, String> AvailablePnIDDisplayNames4Accessory
        {
            get
            {
                Dictionary<String, String> idNames = new Dictionary<string, string>();

                PnIDModeler.Models.PnIdModelerContext pic = PnIDModeler.Models.PnIdModelerContext.getPnIdModelerContext();
                if (pic == null || pic.SelectedProject == null)
                {
                    return idNames;
                }



                foreach (var pair in pic.PnIDClassNames2MappingType)
                {
                    if (pair.Value == PnIDModeler.PartRowType.eAccessory)
                    {
                        var displayname = pic.GetDisplayNameByTableId(pair.Key);

                        if (!string.IsNullOrEmpty(displayname))
                        {
                            idNames[pair.Key] = displayname;
                        }
                        else
                        {
                            idNames[pair.Key] = pair.Key;
                        }


                    }
                }


                var sortedDict = new Dictionary<string, string>();
                foreach (var item in idNames.OrderBy(tt => tt.Value))
                {
                    sortedDict.Add(item.Key, item.Value);
                }
                return sortedDict;

            }
        }


        /// <summary>
        /// Equipment form of the pipe display-name table: same fallback to the class name and same
        /// re-adding by display name.
        /// </summary>
        public static Dictionary<String, String> AvailablePnIDDisplayNames4Equipment
        {
            get
            {
                Dictionary<String, String> idNames = new Dictionary<string, string>();

                PnIDModeler.Models.PnIdModelerContext pic = PnIDModeler.Models.PnIdModelerContext.getPnIdModelerContext();
                if (pic == null || pic.SelectedProject == null)
                {
                    return idNames;
                }



                foreach (var pair in pic.PnIDClassNames2MappingType)
                {
                    if (pair.Value == PnIDModeler.PartRowType.eMechanical)
                    {
                        var displayname = pic.GetDisplayNameByTableId(pair.Key);

                        if (!string.IsNullOrEmpty(displayname))
                        {
                            idNames[pair.Key] = displayname;
                        }
                        else
                        {
                            idNames[pair.Key] = pair.Key;
                        }


                    }
                }

                var sortedDict = new Dictionary<string,string>();
                foreach(var item in idNames.OrderBy(tt => tt.Value))
                {
                    sortedDict.Add(item.Key, item.Value);
                }
                return sortedDict;

            }
        }


        /// <summary>
        /// Adds a pipe mapping row for every pipe class name of the selected project that the pipe
        /// tab does not already hold, and does nothing without a context or selected project.
        /// </summary>
        public void appendListForPipe()
        {

            PnIDModeler.Models.PnIdModelerContext pic = PnIDModeler.Models.PnIdModelerContext.getPnIdModelerContext();
            if (pic == null || pic.SelectedProject == null)
            {
                return;
            }


            // Reads the static pipe type ids, so UpdateObjectMappingList must already have run for
            // pipes.
            var revitFamNames = GetRevitFamNamesByType(TabbedObjectMappingViewModel.MappingType.ePipe);

            var pnidClassNames4Pipe = AvailablePnIDClassNames4Pipe;

            var pnidClassinObjectMapping = PipeOMVM.CurrentObjectMapping;

            var itemsToAdd = new ObservableCollection<ObjectMapping>();

            var pidkey = PnIDModeler.Models.PnIDKey.NewProjectIdKey(pic.SelectedProject.Id, null);

            // Example: context names [P1, P2, P3] with P2 already in the tab gives new rows for P1
            // and P3 only.
            foreach (var name in pnidClassNames4Pipe)
            {
                bool bFound = false;
                // Also searching the rows collected in this call means a class name listed twice
                // produces one row.
                foreach (var item in pnidClassinObjectMapping.Union(itemsToAdd))
                {
                    if (item.PnIDClassName == name)
                    {
                        bFound = true;
                        break;
                    }
                }


                if (!bFound)
                {
                    // Stays InvalidElementId when there are no Revit candidates or the helper
                    // finds no match, and the row is then marked as not automatically mapped.
                    ElementId revitObjId = ElementId.InvalidElementId;
                    if (revitFamNames != null && revitFamNames.Count > 0)
                    {
                         revitObjId = PnIdClassMappingAutoFillHelper.FindMatchedRevitFamilyId(name, revitFamNames, false);
                    }
                    var bAutomaticMap = revitObjId == ElementId.InvalidElementId ? false : true;


                    // The display name comes from the context and the fourth argument is left
                    // empty.
                    var om = new ObjectMapping(revitObjId, name, pic.GetDisplayNameByTableId(name), string.Empty, TabbedObjectMappingViewModel.MappingType.ePipe, bAutomaticMap);

                    itemsToAdd.Add(om);
                }

            }

            // New rows go after the existing ones, ordered by display name among themselves;
            // existing rows keep their order.
            foreach (var item in itemsToAdd.OrderBy(kk => kk.PnIDDisplayName))
            {
                PipeOMVM.CurrentObjectMapping.Add(item);
            }

        }

        /// <summary>
        /// Resolves the cached ids for a type in the active document and returns id→element name,
        /// skipping ids whose element is not found there. Pipe entries are keyed by pipe type id,
        /// while accessory and equipment entries are keyed by family id. A type with no case gives
        /// an empty result.
        /// </summary>
        public static Dictionary<ElementId, string> GetRevitFamNamesByType(TabbedObjectMappingViewModel.MappingType eType)
        {
            var revitFamNames = new Dictionary<ElementId, string>();

            switch (eType)
            {
                case TabbedObjectMappingViewModel.MappingType.ePipe:
                    // Enumerating a list that UpdateObjectMappingList never filled throws, because
                    // the static field is still null.
                    foreach (var typeId in AvailablePipeTypeIds)
                    {
                        // The lookup uses the active document, which may differ from the document
                        // passed to UpdateObjectMappingList; ids not found there are skipped.
                        Element elem = GlobalInfo.getActiveDocument().GetElement(typeId) as Element;
                        if (elem != null)
                        {
                            revitFamNames[typeId] = elem.Name;
                        }
                    }
                    break;
                case TabbedObjectMappingViewModel.MappingType.ePipeAccessory:
                    foreach (var fId in AvailableValveFamIds)
                    {
                        Element elem = GlobalInfo.getActiveDocument().GetElement(fId) as Element;
                        if (elem != null )
                        {
                            revitFamNames[fId] = elem.Name;
                        }
                    }
                    break;
                case TabbedObjectMappingViewModel.MappingType.eMechanical:
                    foreach (var fId in AvailableEquipmentFamIds)
                    {
                        Element elem = GlobalInfo.getActiveDocument().GetElement(fId) as Element;
                        if (elem != null )
                        {
                            revitFamNames[fId] = elem.Name;
                        }
                    }
                    break;
            }

            // Re-adds the entries in ascending name order before returning them.
            var sortedDict = new Dictionary<ElementId, string>();
            foreach (var item in revitFamNames.OrderBy(tt => tt.Value))
            {
                sortedDict.Add(item.Key, item.Value);
            }
            return sortedDict;

        }

        /// <summary>
        /// Accessory form of appendListForPipe: same steps, using the accessory class names, the
        /// cached accessory family ids and the accessory tab.
        /// </summary>
        public void appendListForAccessory()
        {

            PnIDModeler.Models.PnIdModelerContext pic = PnIDModeler.Models.PnIdModelerContext.getPnIdModelerContext();
            if (pic == null || pic.SelectedProject == null)
            {
                return;
            }


            var revitFamNames = GetRevitFamNamesByType(TabbedObjectMappingViewModel.MappingType.ePipeAccessory);

            var pnidClassNames4Accessory = AvailablePnIDClassNames4Accessory;

            var pidkey = PnIDModeler.Models.PnIDKey.NewProjectIdKey(pic.SelectedProject.Id, null);

            var pnidClassinObjectMapping =PipeAccessoryOMVM.CurrentObjectMapping;

            var itemsToAdd = new ObservableCollection<ObjectMapping>();

            // A class name already in the tab or added earlier in this loop is skipped.
            foreach (var name in pnidClassNames4Accessory)
            {
                bool bFound = false;
                foreach(var item in pnidClassinObjectMapping.Union(itemsToAdd))
                {
                    if(item.PnIDClassName == name)
                    {
                        bFound = true;
                        break;
                    }
                }


                if (!bFound)
                {
                    // With no matching family the row keeps InvalidElementId and is marked as not
                    // automatically mapped.
                    ElementId revitObjId = ElementId.InvalidElementId;
                    if (revitFamNames != null && revitFamNames.Count > 0)
                    {
                        revitObjId = PnIdClassMappingAutoFillHelper.FindMatchedRevitFamilyId(name, revitFamNames, false);
                    }
                    var bAutomaticMap = revitObjId == ElementId.InvalidElementId ? false : true;

                    

                    var om = new ObjectMapping(revitObjId, name, pic.GetDisplayNameByTableId(name), string.Empty, TabbedObjectMappingViewModel.MappingType.ePipeAccessory, bAutomaticMap);

                    itemsToAdd.Add(om);
                }

            }


            // New accessory rows go after the existing ones, sorted by display name.
            foreach (var item in itemsToAdd.OrderBy(kk => kk.PnIDDisplayName))
            {
                PipeAccessoryOMVM.CurrentObjectMapping.Add(item);
            }



        }


        /// <summary>
        /// Equipment form of appendListForPipe: same steps, using the mechanical class names, the
        /// cached equipment family ids and the equipment tab.
        /// </summary>
        public void appendListForEquipment()
        {

            PnIDModeler.Models.PnIdModelerContext pic = PnIDModeler.Models.PnIdModelerContext.getPnIdModelerContext();
            if (pic == null || pic.SelectedProject == null)
            {
                return;
            }

            var revitFamNames = GetRevitFamNamesByType(TabbedObjectMappingViewModel.MappingType.eMechanical);

            var pnidClassNames4Equipment = AvailablePnIDClassNames4Equipment;

     
            var pnidClassinObjectMapping = EquipmentOMVM.CurrentObjectMapping;

            var itemsToAdd = new ObservableCollection<ObjectMapping>();

            var pidkey = PnIDModeler.Models.PnIDKey.NewProjectIdKey(pic.SelectedProject.Id, null);

            // A class name already in the tab or added earlier in this loop is skipped.
            foreach (var name in pnidClassNames4Equipment)
            {
                bool bFound = false;
                foreach (var item in pnidClassinObjectMapping.Union(itemsToAdd))
                {
                    if (item.PnIDClassName == name)
                    {
                        bFound = true;
                        break;
                    }
                }


                if (!bFound)
                {
                    // With no matching family the row keeps InvalidElementId and is marked as not
                    // automatically mapped.
                    ElementId revitObjId = ElementId.InvalidElementId;
                    if (revitFamNames != null && revitFamNames.Count > 0)
                    {
                        revitObjId = PnIdClassMappingAutoFillHelper.FindMatchedRevitFamilyId(name, revitFamNames, false);
                    }
                    var bAutomaticMap = revitObjId == ElementId.InvalidElementId ? false : true;


                    var om = new ObjectMapping(revitObjId, name, pic.GetDisplayNameByTableId(name), string.Empty, TabbedObjectMappingViewModel.MappingType.eMechanical, bAutomaticMap);

                    itemsToAdd.Add(om);
                }

            }

            // New equipment rows go after the existing ones, sorted by display name.
            foreach (var item in itemsToAdd.OrderBy(kk => kk.PnIDDisplayName))
            {
                EquipmentOMVM.CurrentObjectMapping.Add(item);
            }

        }

        /// <summary>
        /// For each kind, asks this instance's tab to transfer its mappings between documents. When
        /// a replacement comes back, it takes the place of the target's tab at that kind's position
        /// and in the named property. Returns without changes if either document is null.
        /// </summary>
        public void TransferObjectMappingData(Document fromDoc, Document toDoc, ref SettingsDialogViewModel toSettingsVM)
        {
            if (fromDoc == null || toDoc == null)
            {
                return;
            }

            var fromPipeOm = _PipeOMVM.Transfer(fromDoc, toDoc);
            if (fromPipeOm != null)
            {
                int iIndex = 0;
                // Removing then inserting at 0 raises an Add on the target's collection, so the
                // target's handler selects the replaced tab.
                toSettingsVM.ObjectMappingVM.TabbedViewModels.RemoveAt(iIndex);
                toSettingsVM.ObjectMappingVM.TabbedViewModels.Insert(iIndex, fromPipeOm);

                toSettingsVM.ObjectMappingVM.PipeOMVM = fromPipeOm;
            }


            var fromAccessoryOm = _PipeAccessoryOMVM.Transfer(fromDoc, toDoc);
            if (fromAccessoryOm != null)
            {
                int iIndex = 1;
                // Position 1 holds the accessory tab; the insert again moves the target's
                // selection to it.
                toSettingsVM.ObjectMappingVM.TabbedViewModels.RemoveAt(iIndex);
                toSettingsVM.ObjectMappingVM.TabbedViewModels.Insert(iIndex, fromAccessoryOm);

                toSettingsVM.ObjectMappingVM.PipeAccessoryOMVM = fromAccessoryOm;
            }


            var fromEquipmentSpecOm = _EquipmentOMVM.Transfer(fromDoc, toDoc);
            if (fromEquipmentSpecOm != null)
            {
                int iIndex = 2;
                // Removing position 2 and then adding at the end puts the new tab back at position
                // 2 when the target has exactly three tabs.
                toSettingsVM.ObjectMappingVM.TabbedViewModels.RemoveAt(iIndex);
                toSettingsVM.ObjectMappingVM.TabbedViewModels.Add(fromEquipmentSpecOm );

                toSettingsVM.ObjectMappingVM.EquipmentOMVM = fromEquipmentSpecOm;
            }
        }


        /// <summary>
        /// Shared by every instance; holds pipe type ids and is replaced as a whole by
        /// UpdateObjectMappingList, staying null until then.
        /// </summary>
        private static ObservableCollection<ElementId> _AvailablePipeTypeIds;
        public static ObservableCollection<ElementId> AvailablePipeTypeIds
        {
            get { return _AvailablePipeTypeIds; }
            set { _AvailablePipeTypeIds = value; }
        }

        /// <summary>
        /// Shared equipment family ids, null until UpdateObjectMappingList runs for the mechanical
        /// type.
        /// </summary>
        private static ObservableCollection<ElementId> _AvailableEquipmentFamIds;

        public static ObservableCollection<ElementId> AvailableEquipmentFamIds
        {
            get { return _AvailableEquipmentFamIds; }
            set { _AvailableEquipmentFamIds = value; }
        }


        /// <summary>
        /// Shared accessory family ids, null until UpdateObjectMappingList runs for the accessory
        /// type.
        /// </summary>
        private static ObservableCollection<ElementId> _AvailableValveFamIds;

        public static ObservableCollection<ElementId> AvailableValveFamIds
        {
            get { return _AvailableValveFamIds; }
            set { _AvailableValveFamIds = value; }
        }


        /// <summary>
        /// Scans the given document for the chosen kind and replaces that kind's static id list
        /// with a new collection; other kinds' lists are left alone.
        /// </summary>
        public static void UpdateObjectMappingList(Autodesk.Revit.DB.Document doc, TabbedObjectMappingViewModel.MappingType mappingType)
        {
            switch (mappingType)
            {
                case TabbedObjectMappingViewModel.MappingType.ePipe:
                    // Gathers PipeType elements in the pipe curve category; the stored ids are
                    // type ids.
                    var pipeTypes = new FilteredElementCollector(doc).
                        OfCategory(BuiltInCategory.OST_PipeCurves).
                            OfClass(typeof(PipeType)).Cast<PipeType>().ToList();

                    var idsPipeTypes = new ObservableCollection<ElementId>();
                    foreach (var pt in pipeTypes)
                    {
                        if (!idsPipeTypes.Contains(pt.Id))
                        {
                            idsPipeTypes.Add(pt.Id);
                        }
                    }

                    AvailablePipeTypeIds = idsPipeTypes;
                    break;
                case TabbedObjectMappingViewModel.MappingType.ePipeAccessory:
                    // Gathers accessory family symbols and stores the id of each symbol's family,
                    // not of the symbol.
                    var valveFams = new FilteredElementCollector(doc).
                        OfCategory(BuiltInCategory.OST_PipeAccessory).
                            OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>().ToList();

                    var idsValveFams = new ObservableCollection<ElementId>();
                    foreach (var famSymbol in valveFams)
                    {
                        // Several symbols can share one family, so the check keeps one id per
                        // family: a family with three sizes adds a single id.
                        if (!idsValveFams.Contains(famSymbol.Family.Id))
                        {
                            idsValveFams.Add(famSymbol.Family.Id);
                        }
                    }
                    AvailableValveFamIds = idsValveFams;
                    break;
                case TabbedObjectMappingViewModel.MappingType.eMechanical:
                    // Same as accessories, for family symbols in the mechanical equipment
                    // category, keeping one id per family.
                    var equipmentFams = new FilteredElementCollector(doc).
                        OfCategory(BuiltInCategory.OST_MechanicalEquipment).
                            OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>().ToList();

                    var idsEquipmentFams = new ObservableCollection<ElementId>();
                    foreach (var famSymbol in equipmentFams)
                    {

                        if (!idsEquipmentFams.Contains(famSymbol.Family.Id))
                        {
                            idsEquipmentFams.Add(famSymbol.Family.Id);
                        }
                    }
                    AvailableEquipmentFamIds = idsEquipmentFams;
                    break;
            }
        }


        /// <summary>
        /// Passes the path and forceUpdate flag to the matching tab's UpdateMappingsFromDisk; other
        /// types are ignored.
        /// </summary>
        public void UpdateMappingsFromDisk(string path, TabbedObjectMappingViewModel.MappingType mappingType, bool forceUpdate)
        {
            switch(mappingType)
            {
                case TabbedObjectMappingViewModel.MappingType.ePipe:
                    _PipeOMVM.UpdateMappingsFromDisk(path, forceUpdate);
                    break;
                case TabbedObjectMappingViewModel.MappingType.ePipeAccessory:
                    _PipeAccessoryOMVM.UpdateMappingsFromDisk(path, forceUpdate);
                    break;
                case TabbedObjectMappingViewModel.MappingType.eMechanical:
                    _EquipmentOMVM.UpdateMappingsFromDisk(path, forceUpdate);
                    break;
            }
        }

    }
}
