/*
 * Holds the bindable rows behind a settings dialog that maps PnID classes and PnID service names
 * to Revit family and piping system types, plus default content folders. ObjectMapping pairs a
 * PnID class with a Revit element id for one mapping type and decides its own visibility from the
 * pipe accessory filter. SystemMapping pairs a PnID service name with a Revit piping system type,
 * and PipingSystemsViewModel owns the list of those rows. In that list, UpdateSystemMappingList
 * fills a static list of system type ids that feeds the name lookups.
 * InitializeFromSystemMappingData loads saved pairs and then calls appendListForSystem to add
 * auto-matched rows for unlisted services, while getSystemMappingData turns the rows back into a
 * dictionary and Transfer copies the referenced system types into another document. Most getters
 * read the shared PnIdModelerContext and the active Revit document, and fall back to defaults when
 * no project is selected.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using PnIDModeler.Models;
using PnIDModeler.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace RevitModelingHost.ViewModels
{
    /// <summary>
    /// Couples one PnID class with a Revit element id for a given mapping type; the setters of the
    /// class name, display name and element id clear IsAutoFill, so a row counts as auto-filled
    /// only until one of them is assigned.
    /// </summary>
    public class ObjectMapping : SettingsViewModel, IEquatable<ObjectMapping>
    {
        private string _PnIDClassName;
        private string _PnIDDisplayName;
        private ElementId _RevitFamilyID;
        private string _RevitPartFamilyPath;
        /// <summary>
        /// Fixed at construction; it picks which Revit category getElementByName searches and which
        /// display-name table PnIDDisplayNames returns.
        /// </summary>
        private TabbedObjectMappingViewModel.MappingType _MappingType;

        public static char _ObjectMappingSeprator = '/';

        public enum ObjectMappingStoredInfo
        {
            RevitFamilyID,
            PnIDClassName
        }

        /// <summary>
        /// Row filter: rows stay visible unless a project is selected, the mapping view's active
        /// tab index is 1, a class path table exists and the pipe accessory filter is not NoFilter.
        /// The class path then decides: with FittingReducer, a path containing "Reducers." or
        /// "PipingFittings." stays visible and any other collapses. NotMapped collapses rows that
        /// already hold a valid family id. Class names missing from the path table stay visible.
        /// </summary>
        public Visibility AccessoryMappingObjVisility
        {
            
            get
            {
                PnIdModelerContext ctx = PnIdModelerContext.getPnIdModelerContext();
                if (ctx == null || ctx.SelectedProject == null)
                    return Visibility.Visible;
                if (RevitHostApp.SettingsViewModel != null && RevitHostApp.SettingsViewModel.ObjectMappingVM.ActiveTabItemIndex == 1 && ctx.PnIDClassNamesAndPath != null)
                {
                    // The filter is read again on every get, so a changed filter takes effect the
                    // next time the binding re-reads this property.
                    TabbedObjectMappingViewModel.FilterType ft = RevitHostApp.SettingsViewModel.ObjectMappingVM.PipeAccessoryOMVM.FiteringType;
                    if (ft != TabbedObjectMappingViewModel.FilterType.NoFilter && ctx.PnIDClassNamesAndPath.ContainsKey(PnIDClassName))
                    {
                        string path = ctx.PnIDClassNamesAndPath[PnIDClassName];
                        if (ft == TabbedObjectMappingViewModel.FilterType.FittingReducer && (!path.Contains("Reducers.") && !path.Contains("PipingFittings.") ))
                            return Visibility.Collapsed;
                        if (ft == TabbedObjectMappingViewModel.FilterType.SpecialItem && !path.Contains("PipingSpecialtyItems."))
                            return Visibility.Collapsed;
                        if (ft == TabbedObjectMappingViewModel.FilterType.Volve && !path.Contains("HandValves.") && !path.Contains(".ControlValve"))
                            return Visibility.Collapsed;
                        if (ft == TabbedObjectMappingViewModel.FilterType.NotMapped && RevitFamilyID != null && RevitFamilyID != ElementId.InvalidElementId)
                            return Visibility.Collapsed;
                    }
                }
                return Visibility.Visible;
            }
        }

        public string PnIDClassName
        {
            get
            {
                return _PnIDClassName;
            }
            set
            {
                // Unlike RevitFamilyID, this clears IsAutoFill and notifies even when the value is
                // unchanged.
                _PnIDClassName = value;
                IsAutoFill = false;
                RaisePropertyChanged("PnIDClassName");
            }
        }

        /// <summary>
        /// When no display name was given, the first read looks it up in the context by class name
        /// and caches it in the field without raising a change notification; if the lookup also
        /// gives nothing, the class name is shown instead.
        /// </summary>
        public string PnIDDisplayName
        {
            get
            {
                if (string.IsNullOrEmpty(_PnIDDisplayName))
                {
                    PnIdModelerContext ctx = PnIdModelerContext.getPnIdModelerContext();
                    if (ctx != null)
                        _PnIDDisplayName = ctx.GetDisplayNameByTableId(PnIDClassName);
                }
                if (string.IsNullOrEmpty(_PnIDDisplayName))
                    return PnIDClassName;
                return _PnIDDisplayName;
            }
            set
            {
                _PnIDDisplayName = value;
                IsAutoFill = false;
                RaisePropertyChanged("PnIDDisplayName");
            }
        }

        public string PnIDClassImage
        {
            get; set;
        }

        public bool IsAutoFill
        {
            get; set;
        }

        public ElementId RevitFamilyID
        {
            get
            {
                return _RevitFamilyID;
            }
            set
            {
                // Only a real change clears IsAutoFill and notifies, so assigning the same id
                // keeps the auto-fill flag.
                if (_RevitFamilyID != value)
                {
                    _RevitFamilyID = value;
                    IsAutoFill = false;
                    RaisePropertyChanged("RevitFamilyID");
                }
            }
        }

        /// <summary>
        /// Resolved against whatever document GlobalInfo reports as active at read time; an id that
        /// document does not hold yields an empty string.
        /// </summary>
        public string RevitFamilyName
        {
            get
            {
                Element elem = GlobalInfo.getActiveDocument().GetElement(RevitFamilyID);
                if (elem != null)
                    return elem.Name;
                return string.Empty;
            }
        }

        public string RevitPartFamilyPath
        {
            get
            {
                return _RevitPartFamilyPath;
            }
            set
            {
                _RevitPartFamilyPath = value;
                // DoesRevitPartFamilyExist is computed from this path, so it is notified along
                // with the path.
                RaisePropertyChanged("RevitPartFamilyName");
                RaisePropertyChanged("RevitPartFamilyPath");
                RaisePropertyChanged("DoesRevitPartFamilyExist");
            }
        }

        /// <summary>
        /// Returns the first element in doc whose name equals name exactly, with case counting. For
        /// pipes it compares PipeType.Name and returns the type. For accessories and mechanical
        /// equipment it compares each FamilySymbol's family name and returns that symbol's Family,
        /// not the symbol. Any other mapping type, or no match, returns null.
        /// </summary>
        public Element getElementByName(Document doc, string name)
        {
            switch (_MappingType)
            {
                case TabbedObjectMappingViewModel.MappingType.ePipe:
                    var pipeTypes = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_PipeCurves)
                                                                      .OfClass(typeof(PipeType)).Cast<PipeType>().ToList();
                    foreach (var pipeType in pipeTypes)
                    {
                        if (name == pipeType.Name)
                            return pipeType;
                    }
                    break;   

                case TabbedObjectMappingViewModel.MappingType.ePipeAccessory:
                    var pipeAccTypes = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_PipeAccessory)
                                                                        .OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>().ToList();
                    foreach (var pipeAccType in pipeAccTypes)
                    {
                        if (name == pipeAccType.FamilyName)
                            return pipeAccType.Family;
                    }
                    break;

                case TabbedObjectMappingViewModel.MappingType.eMechanical:
                    var mechanicalTypes = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_MechanicalEquipment)
                                                                        .OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>().ToList();
                    foreach (var mechanicalType in mechanicalTypes)
                    {
                        if (name == mechanicalType.FamilyName)
                            return mechanicalType.Family;
                    }
                    break;
            }

            return null;
        }

        public bool DoesRevitPartFamilyExist
        {
            get
            {
                // File.Exists returns false for a null or empty path, so a row without a path
                // reports false.
                return File.Exists(RevitPartFamilyPath);
            }
        }

        /// <summary>
        /// Rows are equal when mapping type and Revit id match and the class names match ignoring
        /// case, e.g. "Valve" and "VALVE"; display name and image are not compared.
        /// </summary>
        public bool Equals(ObjectMapping om)
        {
            if (om == null)
                return false;
            if (_MappingType == om._MappingType && String.Compare(PnIDClassName, om.PnIDClassName, true) == 0 && RevitFamilyID == om.RevitFamilyID)
                return true;
            return false;
        }

        /// <summary>
        /// Null when no PnID context exists; otherwise one of the static tables on
        /// ObjectMappingViewModel chosen by mapping type, so all rows of one type return the same
        /// dictionary.
        /// </summary>
        public Dictionary<string, string> PnIDDisplayNames
        {
            get
            {
                PnIdModelerContext pnIDInfo = PnIdModelerContext.getPnIdModelerContext();

                if (pnIDInfo == null)
                    return null;

                switch (_MappingType)
                {
                    case TabbedObjectMappingViewModel.MappingType.ePipe:
                        return ObjectMappingViewModel.AvailablePnIDDisplayNames4Pipe;
                    case TabbedObjectMappingViewModel.MappingType.ePipeAccessory:
                        return ObjectMappingViewModel.AvailablePnIDDisplayNames4Accessory;
                    case TabbedObjectMappingViewModel.MappingType.eMechanical:
                        return ObjectMappingViewModel.AvailablePnIDDisplayNames4Equipment;

                }
                return null;
            }
        }

        public Dictionary<ElementId, string> RevitFamNames
        {
            get
            {
                Dictionary<ElementId, string> names = new Dictionary<ElementId, string>();
                names = ObjectMappingViewModel.GetRevitFamNamesByType(_MappingType);
                return names;
            }
        }

        /// <summary>
        /// IsAutoFill is assigned last because the setters above reset it to false; assigning it
        /// earlier would lose the flag.
        /// </summary>
        public ObjectMapping(ElementId revitFamilyID, string pnIdTableId, string pnIDDisplayName, string pnIDClassImage, TabbedObjectMappingViewModel.MappingType mappingType, bool isAutoFill = false)
        {
            RevitFamilyID = revitFamilyID;
            PnIDClassName = pnIdTableId;
            PnIDDisplayName = pnIDDisplayName;
            PnIDClassImage = pnIDClassImage;
            _MappingType = mappingType;
            IsAutoFill = isAutoFill;
        }

        /// <summary>
        /// Same order rule as the other constructor; the values come from objMappingInfo instead of
        /// separate arguments.
        /// </summary>
        public ObjectMapping(ElementId revitFamilyID, ObjectMappingPnIdInfo objMappingInfo, TabbedObjectMappingViewModel.MappingType mappingType, bool isAutoFill = false)
        {
            RevitFamilyID = revitFamilyID;
            PnIDClassName = objMappingInfo.PnIDTableId;
            PnIDDisplayName = objMappingInfo.PnIDDisplayName;
            PnIDClassImage = objMappingInfo.PnIDClassImage;
            _MappingType = mappingType;
            IsAutoFill = isAutoFill;
        }
    }

    /// <summary>
    /// Edits the list of service-to-system-type rows. The id list of available system types is
    /// static, so all instances and every SystemMapping row (through RevitSystemTypeNames) share
    /// it.
    /// </summary>
    public class PipingSystemsViewModel : SettingsViewModel
    {
        private ObservableCollection<SystemMapping> _CurrentSystemMapping;

        private int _BrowseToIndex;

        public ICommand AddRowCommand { get; set; }
        public ICommand RemoveRowCommand { get; set; }

        /// <summary>
        /// Assigned only by UpdateSystemMappingList and null until then; RevitSystemTypeNames
        /// throws while it is null.
        /// </summary>
        public static ObservableCollection<ElementId> AvailableRevitSystemTypeIds { get; private set; }

        public PipingSystemsViewModel()
        {
            AddRowCommand = new RelayCommand(AddNewSystemMapping);
            RemoveRowCommand = new RelayCommand(RemoveSystemMapping);

            if (CurrentSystemMapping == null)
            {
                CurrentSystemMapping = new ObservableCollection<SystemMapping>();
            }
        }

        public ObservableCollection<SystemMapping> CurrentSystemMapping
        {
            get
            {
                return _CurrentSystemMapping;
            }
            set
            {
                _CurrentSystemMapping = value;
                RaisePropertyChanged("CurrentSystemMapping");
            }
        }

        /// <summary>
        /// Rebuilds the id list from the piping system types in doc, ordered by name. The static
        /// property gets a new collection rather than an edited one, so references taken earlier
        /// keep the old ids, and no change notification is raised.
        /// </summary>
        public static void UpdateSystemMappingList(Document doc)
        {
            var pipingSystemTypes = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_PipingSystem)
                                    .OfClass(typeof(PipingSystemType)).Cast<PipingSystemType>().ToList();

            var systemList = new ObservableCollection<ElementId>();

            // Ordering by name before adding keeps the ids in name order; the Contains check skips
            // an id already added.
            foreach (PipingSystemType pipingSystemType in (from x in pipingSystemTypes orderby x.Name select x))
            {
                if (!systemList.Contains(pipingSystemType.Id))
                {
                    systemList.Add(pipingSystemType.Id);
                }
            }

            AvailableRevitSystemTypeIds = systemList;
        }

        /// <summary>
        /// AddNewSystemMapping sets this to the index of the blank row it added or found.
        /// </summary>
        public int BrowseToIndex
        {
            get
            {
                return _BrowseToIndex;
            }

            set
            {
                _BrowseToIndex = value;
                RaisePropertyChanged("BrowseToIndex");
            }
        }

        /// <summary>
        /// The command parameter must be a boxed int, or the cast throws; indexes out of range,
        /// such as -1, are ignored.
        /// </summary>
        private void RemoveSystemMapping(object obj)
        {
            int index = (int)obj;
            if (index < 0 || index >= CurrentSystemMapping.Count)
                return;
            CurrentSystemMapping.RemoveAt(index);
            RaisePropertyChanged("CurrentSystemMapping");
        }

        /// <summary>
        /// Adds at most one blank row. Contains compares through SystemMapping.Equals, so an
        /// existing row with an empty name and an invalid id is found, and BrowseToIndex points at
        /// it instead of a second blank row being added.
        /// </summary>
        private void AddNewSystemMapping(object obj)
        {
            SystemMapping ss = new SystemMapping(string.Empty, ElementId.InvalidElementId);
            if (CurrentSystemMapping.Contains(ss))
            {
                BrowseToIndex = CurrentSystemMapping.IndexOf(ss);
                return;
            }

            CurrentSystemMapping.Add(ss);
            RaisePropertyChanged("CurrentSystemMapping");
            BrowseToIndex = CurrentSystemMapping.Count - 1;
        }

        public void Transfer(Document fromDoc, Document toDoc, ref SettingsDialogViewModel toSettingsVM)
        {
            if (fromDoc == null || toDoc == null)
                return;

            IList<ElementId> systemIdToCopy = new List<ElementId>();
            Dictionary<ElementId, ElementId> ElementIdMapCopied = new Dictionary<ElementId, ElementId>();

            // Cleared up front, so the target ends up holding only rows rebuilt from this list.
            toSettingsVM.PipingSystemsVM.CurrentSystemMapping.Clear();

            foreach(SystemMapping sm in _CurrentSystemMapping)
            {
                ICollection<ElementId> copiedIds = new List<ElementId>();
                systemIdToCopy.Clear();

                if (!ElementIdMapCopied.ContainsKey(sm.RevitSystemTypeID))
                {
                    ElementId sysId = sm.RevitSystemTypeID;
                    if (sysId != ElementId.InvalidElementId && !systemIdToCopy.Contains(sysId))
                        systemIdToCopy.Add(sysId);

                    CopyPasteOptions options = new CopyPasteOptions();
                    // UseDestinationTypes is handed to the handler for type names that already
                    // exist in the destination.
                    options.SetDuplicateTypeNamesHandler(new DTHandler(DuplicateTypeAction.UseDestinationTypes));

                    try
                    {
                        if (systemIdToCopy.Count() > 0)
                            copiedIds = ElementTransformUtils.CopyElements(fromDoc, systemIdToCopy, toDoc, Transform.Identity, options);
                    }
                    catch (Exception excp)
                    {
                        throw excp;
                    }

                    // Only the first PipingSystemType among the copied ids is used. The break also
                    // stops a second Add with the same key, which Dictionary.Add would reject.
                    foreach (ElementId eid in copiedIds)
                    {
                        Element copiedElem = toDoc.GetElement(eid);
                        PipingSystemType copiedSysType = copiedElem as PipingSystemType;
                        if (copiedSysType != null)
                        {
                            toSettingsVM.PipingSystemsVM.CurrentSystemMapping.Add(new SystemMapping(sm.PnIDServiceName, copiedSysType.Id));
                            ElementIdMapCopied.Add(sm.RevitSystemTypeID, copiedSysType.Id);
                            break;
                        }
                    }
                }
                else
                {
                    // The source id was already copied, so this row reuses the id of that copy.
                    toSettingsVM.PipingSystemsVM.CurrentSystemMapping.Add(new SystemMapping(sm.PnIDServiceName, ElementIdMapCopied[sm.RevitSystemTypeID]));
                }
            }
        }

        /// <summary>
        /// Turns rows into an id-to-name dictionary for storage, skipping rows with an invalid id
        /// or an empty service name. If two rows share an id, the later row's name wins because the
        /// indexer overwrites.
        /// </summary>
        internal IDictionary<ElementId, string> getSystemMappingData()
        {
            Dictionary<ElementId, string> systemData = new Dictionary<ElementId, string>();

            foreach (SystemMapping sm in CurrentSystemMapping)
            {
                if (sm.RevitSystemTypeID != ElementId.InvalidElementId && !string.IsNullOrEmpty(sm.PnIDServiceName))
                {
                    systemData[sm.RevitSystemTypeID] = sm.PnIDServiceName;
                }

            }

            return systemData;
        }

        /// <summary>
        /// Replaces the rows with the saved pairs, dropping entries with an invalid id or an empty
        /// name. It sorts them by full display name, then lets appendListForSystem add rows for
        /// services still missing.
        /// </summary>
        internal void InitializeFromSystemMappingData(IDictionary<ElementId, string> systemData)
        {
            CurrentSystemMapping.Clear();
            ObservableCollection<SystemMapping> newMappingList = new ObservableCollection<SystemMapping>();
            foreach (var sData in systemData)
            {
                if(sData.Key!=ElementId.InvalidElementId && !string.IsNullOrEmpty(sData.Value))
                {
                    SystemMapping newMap = new SystemMapping(sData.Value, sData.Key);
                    newMappingList.Add(newMap);
                }
            }

            foreach(SystemMapping item in (from kk in newMappingList orderby kk.PnIDServiceFullName select kk))
            {
                CurrentSystemMapping.Add(item);
            }

            appendListForSystem();
        }

        /// <summary>
        /// Maps each available system type id to its element name in the active document, skipping
        /// ids the document does not hold. The result is filled in ascending name order.
        /// UpdateSystemMappingList must have run first.
        /// </summary>
        public static Dictionary<ElementId, string> RevitSystemTypeNames
        {
            get
            {
                Dictionary<ElementId, string> names = new Dictionary<ElementId, string>();

                foreach (ElementId sId in AvailableRevitSystemTypeIds)
                {
                    Element elem = GlobalInfo.getActiveDocument().GetElement(sId);
                    if (elem != null)
                        names[sId] = elem.Name;
                }

                Dictionary<ElementId, string> result = new Dictionary<ElementId, string>();
                foreach (var nn in (from tt in names orderby tt.Value select tt))
                    result.Add(nn.Key, nn.Value);
                return result;
            }
        }
        
        /// <summary>
        /// Adds a row for each service name in the context that no current or pending row uses,
        /// pre-selecting a Revit system type by name where one matches. Nothing happens without a
        /// selected project or when the context gives no drawing list for it.
        /// </summary>
        public void appendListForSystem()
        {
            PnIdModelerContext ctx = PnIdModelerContext.getPnIdModelerContext();
            if (ctx == null || ctx.SelectedProject == null)
                return;

            PnIDKey guid = PnIDKey.NewProjectIdKey(ctx.SelectedProject.Id);
            ObservableCollection<DrawingInfoViewModel> retValue = ctx.getDrawingInfoList(guid);
            if (retValue == null)
                return;

            ObservableCollection<SystemMapping> newMappings = new ObservableCollection<SystemMapping>();
            Dictionary <ElementId, string> typeNames = RevitSystemTypeNames;

            foreach (var ss in ctx.AvailablePnIDServiceNames)
            {
                bool inTable = false;
                foreach(SystemMapping cs in CurrentSystemMapping.Union(newMappings))
                {
                    if(cs.PnIDServiceName== ss.Key)
                    {
                        inTable = true;
                        break;
                    }
                }

                if(!inTable)
                {
                    ElementId revitFamilyId = ElementId.InvalidElementId;
                    if (typeNames != null && typeNames.Count > 0)
                    {
                        // For a key shorter than two characters the description is matched
                        // instead, if it is longer than one character: key "W" with description
                        // "Water" is matched on "Water", while key "CW" is matched on "CW".
                        if (ss.Key.Length < 2 && !string.IsNullOrEmpty(ss.Value) && ss.Value.Length > 1)
                        {
                            revitFamilyId = PnIdClassMappingAutoFillHelper.FindMatchedRevitFamilyId(ss.Value, typeNames, true);
                        }
                        else
                        {
                            revitFamilyId = PnIdClassMappingAutoFillHelper.FindMatchedRevitFamilyId(ss.Key, typeNames, true);
                        }
                    }

                    // A new row counts as auto-filled only when a matching system type was found.
                    bool bAutoFill = revitFamilyId == ElementId.InvalidElementId ? false : true;
                    SystemMapping newStru = new SystemMapping(ss.Key, revitFamilyId, bAutoFill);
                    newMappings.Add(newStru);
                }
            }

            // Each new row goes before the first existing unmapped row whose service name sorts
            // after it by culture-sensitive CompareTo, or at the end if there is none. Rows
            // inserted earlier in this loop take part in later comparisons.
            foreach (SystemMapping nm in newMappings)
            {
                if(CurrentSystemMapping.Count==0)
                {
                    CurrentSystemMapping.Add(nm);
                    continue;
                }

                bool inserted = false;

                foreach(SystemMapping cm in CurrentSystemMapping)
                {
                    if(cm.RevitSystemTypeID== ElementId.InvalidElementId && nm.PnIDServiceName.CompareTo(cm.PnIDServiceName)<0)
                    {
                        // Break runs right after the insert, so the modified collection is not
                        // enumerated again, which its enumerator would reject.
                        CurrentSystemMapping.Insert(CurrentSystemMapping.IndexOf(cm), nm);
                        inserted = true;
                        break;
                    }
                }

                if(!inserted)
                {
                    CurrentSystemMapping.Add(nm);
                }
            }

        }
    }

    /// <summary>
    /// One service-to-system-type row. Equality uses the exact service name and the system type id;
    /// AddNewSystemMapping relies on it to find the blank row.
    /// </summary>
    public class SystemMapping : SettingsViewModel, IEquatable<SystemMapping>
    {
        private string _PnIDServiceName;
        private ElementId _RevitSystemTypeID;

        /// <summary>
        /// IsAutoFill is set last because the RevitSystemTypeID setter clears it.
        /// </summary>
        public SystemMapping(string pnIDServiceName, ElementId revitSystemTypeID, bool bAutoFill = false)
        {
            PnIDServiceName = pnIDServiceName;
            RevitSystemTypeID = revitSystemTypeID;
            IsAutoFill = bAutoFill;
        }

        /// <summary>
        /// Unlike the PnIDServiceFullName setter, this one neither notifies nor clears IsAutoFill.
        /// </summary>
        public string PnIDServiceName
        {
            get
            {
                return _PnIDServiceName;
            }

            set
            {
                _PnIDServiceName = value;
            }
        }

        public bool IsAutoFill
        {
            get; set;
        }
        /// <summary>
        /// Shows "key (description)" when the context knows the key, e.g. "CW (Cold Water)". It
        /// shows the bare key otherwise, and an empty string without a selected project. The setter
        /// reverses this: a known key is stored as is, otherwise the trimmed text before the first
        /// " (" is stored, so "CW (Cold Water)" becomes "CW"; text without " (", or starting with
        /// it, is stored whole.
        /// </summary>
        public string PnIDServiceFullName
        {
            get
            {
                PnIdModelerContext ctx = PnIdModelerContext.getPnIdModelerContext();

                if (ctx == null || ctx.SelectedProject == null)
                    return string.Empty;

                if (ctx.AvailablePnIDServiceNames.ContainsKey(PnIDServiceName))
                    return PnIDServiceName + " (" + ctx.AvailablePnIDServiceNames[PnIDServiceName] + ")";
                return PnIDServiceName;
            }
            set
            {
                PnIdModelerContext ctx = PnIdModelerContext.getPnIdModelerContext();
                if (ctx != null && ctx.SelectedProject != null)
                {
                    if (ctx.AvailablePnIDServiceNames.ContainsKey(value))
                    {
                        _PnIDServiceName = value;
                    }
                    else
                    {
                        int locBar = value.IndexOf(" (");
                        if (locBar > 0)
                            _PnIDServiceName = value.Substring(0, locBar).Trim();
                        else
                            _PnIDServiceName = value;
                    }
                }
                else
                {
                    _PnIDServiceName = value;
                }
                IsAutoFill = false;
                RaisePropertyChanged("PnIDServiceFullName");
            }
        }


        public ElementId RevitSystemTypeID
        {
            get
            {
                return _RevitSystemTypeID;
            }
            set
            {
                // As with RevitFamilyID, only a real change clears IsAutoFill and notifies.
                if (_RevitSystemTypeID != value)
                {
                    _RevitSystemTypeID = value;
                    IsAutoFill = false;
                    RaisePropertyChanged("RevitSystemTypeID");
                }
            }
        }

        public string RevitSystemTypeName
        {
            get
            {
                // Same active-document lookup as ObjectMapping.RevitFamilyName; an unknown id
                // gives an empty string.
                Element elem = GlobalInfo.getActiveDocument().GetElement(RevitSystemTypeID);
                if (elem != null)
                    return elem.Name;
                return string.Empty;
            }
        }

        public bool Equals(SystemMapping om)
        {
            if (om == null)
                return false;
            if (_PnIDServiceName == om._PnIDServiceName && RevitSystemTypeID == om.RevitSystemTypeID)
                return true;
            return false;
        }

        /// <summary>
        /// Builds the choice list of full names sorted by key, leaving off the parentheses when a
        /// description is empty; the list is empty without a selected project.
        /// </summary>
        public ObservableCollection<string> PnIDServiceFullNames
        {
            get
            {
                ObservableCollection<string> names = new ObservableCollection<string>();
                PnIdModelerContext ctx = PnIdModelerContext.getPnIdModelerContext();
                if (ctx == null || ctx.SelectedProject == null)
                    return names;

                var newSets = from x in ctx.AvailablePnIDServiceNames orderby x.Key select x;
                foreach (var ss in newSets)
                    names.Add(ss.Key + (string.IsNullOrEmpty(ss.Value)?"":" ("+ss.Value+")"));

                return names;
            }
        }

        public Dictionary<ElementId, string> RevitSystemTypeNames
        {
            get
            {
                return PipingSystemsViewModel.RevitSystemTypeNames;
            }
        }

        /// <summary>
        /// Returns the first piping system type in doc whose name equals name exactly, or null.
        /// </summary>
        public static PipingSystemType getPipeSystemType(Document doc, string name)
        {
            var pipingSystemTypes = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_PipingSystem)
                                                                      .OfClass(typeof(PipingSystemType)).Cast<PipingSystemType>().ToList();
            foreach ( PipingSystemType sysType in pipingSystemTypes )
            {
                if (name == sysType.Name)
                    return sysType;
            }

            return null;
        }
    }

    /// <summary>
    /// Holds content folder settings. The constructor presets the accessory and equipment folders
    /// to fixed local library paths; DefaultPipingPath starts null and AutomaticallyLoadFamilies
    /// starts false.
    /// </summary>
    public class ContentViewModel : SettingsViewModel
    {
        private string _DefaultPipingPath;
        private string _DefaultPipeAccessoryPath;
        private string _DefaultEquipmentPath;
        private bool _AutomaticallyLoadFamilies;

        public ContentViewModel()
        {
            this.DefaultPipeAccessoryPath = "C:\\ProgramData\\Autodesk\\RME 2017\\Libraries\\US Metric\\Pipe";
            this.DefaultEquipmentPath = "C:\\ProgramData\\Autodesk\\RME 2017\\Libraries\\US Metric\\Plumbing\\MEP\\Equipment";
        }

        public string DefaultPipingPath
        {
            get
            {
                return _DefaultPipingPath;
            }
            set
            {
                _DefaultPipingPath = value;
                RaisePropertyChanged("DefaultPipingPath");
            }
        }

        public string DefaultPipeAccessoryPath
        {
            get
            {
                return _DefaultPipeAccessoryPath;
            }
            set
            {
                _DefaultPipeAccessoryPath = value;
                RaisePropertyChanged("DefaultPipeAccessoryPath");
            }
        }

        public string DefaultEquipmentPath
        {
            get
            {
                return _DefaultEquipmentPath;
            }
            set
            {
                _DefaultEquipmentPath = value;
                RaisePropertyChanged("DefaultEquipmentPath");
            }
        }

        public bool AutomaticallyLoadFamilies
        {
            get
            {
                return _AutomaticallyLoadFamilies;
            }
            set
            {
                _AutomaticallyLoadFamilies = value;
                RaisePropertyChanged("AutomaticallyLoadFamilies");
            }

        }
    }
}
