/*
 * Backs one tab of the object-mapping settings, holding rows that link a Revit family to a P&ID
 * class for one mapping type. Rows are turned into and built from a dictionary keyed by family id,
 * in which each value is a JSON list of P&ID class records. Transfer copies each mapped family
 * into another document and returns a new view model whose rows point to the copied ids. Commands
 * add, remove and refresh rows and load family files into the active document. The row collection
 * is created lazily by BrowseAndGetPartFamilies, so the constructor must run it before any method
 * that walks or clears the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Autodesk.Revit.DB;
using System.ComponentModel;
using PnIDModeler.ViewModels;
using System.Windows;
using System.Windows.Input;
using Newtonsoft.Json;
using RevitModelingHost.ViewModels;
using PnIDModeler.Models;
using System.Windows.Forms;

namespace RevitModelingHost.ViewModels
{
    public class TabbedObjectMappingViewModel : SettingsViewModel
    {
        /// <summary>
        /// The numeric values are explicit; NoFilter is the starting value set in the constructor.
        /// </summary>
        public enum FilterType
        {
            NoFilter = -1,
            NotMapped = 0,   // Not yet Mapped to PnID consumable with Revitable family
            Volve = 1,
            FittingReducer=2,
            SpecialItem = 3  // For a given Revit pipe fitting, PnID class has more than 1 mapped item, for example: pipe nozzle certain PSV
        };

        public enum MappingType
        {
            eInvalid = -1,
            ePipe = 0,
            ePipeAccessory = 1,
            eMechanical = 2
        };

        /// <summary>
        /// Assigned in the constructor with RelayCommand wrappers around the private handlers
        /// below.
        /// </summary>
        private ICommand _AddRowCommand = null;
        private ICommand _RemoveRowCommand = null;
        private MappingType _CurrentMappingType;
        private string _CurrentPartFamilyPath;
        /// <summary>
        /// Index of the row the view should scroll to; set after a row is added, found or
        /// refreshed.
        /// </summary>
        private int _BrowseToIndex = 0;
        
        private ObservableCollection<ObjectMapping> _CurrentObjectMapping = null;

        public ICommand AddRowCommand
        {
            get { return _AddRowCommand; }
            set { _AddRowCommand = value; }
        }
        public ICommand RemoveRowCommand
        {
            get { return _RemoveRowCommand; }
            set { _RemoveRowCommand = value; }
        }
        public ICommand RefreshRowsCommand
        {
            get;
            set;
        }

        public ICommand LoadFamilyCommand
        {
            get;
            set;
        }

        public MappingType CurrentMappingType
        {
            get { return _CurrentMappingType; }
            set
            {
                _CurrentMappingType = value;
                this.RaisePropertyChanged("CurrentMappingType");
            }
        }

        public String CurrentPartFamilyPath
        {
            get { return _CurrentPartFamilyPath; }
            set
            {
                _CurrentPartFamilyPath = value;
                // The notification uses the name "FamilyPath", so bindings must listen for that
                // name rather than the property name.
                this.RaisePropertyChanged("FamilyPath");
            }
        }

        public int BrowseToIndex
        {
            get { return _BrowseToIndex; }
            set
            {
                this._BrowseToIndex = value;
                this.RaisePropertyChanged("BrowseToIndex");
            }
        }

        public ObservableCollection<ObjectMapping> CurrentObjectMapping
        {
            get { return _CurrentObjectMapping; }
            set
            {
                _CurrentObjectMapping = value;
                this.RaisePropertyChanged("CurrentObjectMapping");
            }
        }

        /// <summary>
        /// Only one FilterType value is held at a time, so at most one of the IsFiltering flags
        /// below is true.
        /// </summary>
        public FilterType FiteringType
        {
            get;
            set;
        }

        public bool IsFilteringNotMapped
        {
            get {
                return this.FiteringType == FilterType.NotMapped;
            }
        }

        public bool IsFilteringVolve
        {
            get
            {
                return this.FiteringType == FilterType.Volve;
            }
        }

        public bool IsFilteringFittingReducer
        {
            get
            {
                return this.FiteringType == FilterType.FittingReducer;
            }
        }

        public bool IsFilteringSpecialItem
        {
            get
            {
                return this.FiteringType == FilterType.SpecialItem;
            }
        }
        /// <summary>
        /// Filter controls show only on the pipe accessory tab; WPF's Hidden keeps their layout
        /// space, unlike Collapsed.
        /// </summary>
        public Visibility FiteringVisiblity
        {
            get
            {
                if (this.CurrentMappingType != TabbedObjectMappingViewModel.MappingType.ePipeAccessory)
                {
                    return Visibility.Hidden;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Groups rows by Revit family: for example, two rows for family 101 with classes A and B
        /// give one entry, 101, whose value is a JSON list [A, B]. Rows with an invalid family id
        /// or an empty class name are left out. A class already in the list, as judged by
        /// ObjectMappingPnIdInfo equality, is not added twice.
        /// </summary>
        public IDictionary<ElementId, string> getMappingData()
        {
            IDictionary<ElementId, string> mappingData = new Dictionary<ElementId, string>();
            foreach (ObjectMapping om in _CurrentObjectMapping)
            {
                if (om.RevitFamilyID != ElementId.InvalidElementId &&
                    !string.IsNullOrEmpty(om.PnIDClassName))
                {
                    if (mappingData.ContainsKey(om.RevitFamilyID))
                    {
                        // The growing list is kept as JSON in the dictionary, so it is decoded,
                        // appended to and encoded again for each extra row of the same family.
                        List<ObjectMappingPnIdInfo> dataObject = JsonConvert.DeserializeObject<List<ObjectMappingPnIdInfo>>(mappingData[om.RevitFamilyID]);
                        ObjectMappingPnIdInfo objectMapppingPnIdInfo = new ObjectMappingPnIdInfo(om.PnIDClassName, om.PnIDDisplayName, om.PnIDClassImage);
                        if (!dataObject.Contains(objectMapppingPnIdInfo))
                        {
                            dataObject.Add(objectMapppingPnIdInfo);
                            mappingData[om.RevitFamilyID] = JsonConvert.SerializeObject(dataObject);
                        }
                    }
                    else
                    {
                        List<ObjectMappingPnIdInfo> dataObject = new List<ObjectMappingPnIdInfo>();
                        ObjectMappingPnIdInfo objectMapppingPnIdInfo = new ObjectMappingPnIdInfo(om.PnIDClassName, om.PnIDDisplayName, om.PnIDClassImage);
                        dataObject.Add(objectMapppingPnIdInfo);
                        mappingData[om.RevitFamilyID] = JsonConvert.SerializeObject(dataObject);
                    }
                }
            }
            return mappingData;
        }

        /// <summary>
        /// The reverse of getMappingData: clears the rows, decodes each family's JSON list into one
        /// row per class, and re-adds them sorted by display name. It needs the collection that the
        /// constructor creates. It skips invalid keys, empty values and null list items.
        /// </summary>
        public void InitializeMappingData(IDictionary<ElementId, string> mappingData)
        {
            _CurrentObjectMapping.Clear();

            PnIdModelerContext context = PnIdModelerContext.getPnIdModelerContext();

            ObservableCollection<ObjectMapping> sortableObjectMapping = new ObservableCollection<ObjectMapping>();

            foreach (KeyValuePair<ElementId, string> kvp in mappingData)
            {
                if (kvp.Key != ElementId.InvalidElementId && !string.IsNullOrEmpty(kvp.Value))
                {
                    List<ObjectMappingPnIdInfo> dataObject = JsonConvert.DeserializeObject<List<ObjectMappingPnIdInfo>>(kvp.Value);

                    foreach (ObjectMappingPnIdInfo objectMapppingPnIdInfo in dataObject)
                    {
                        if (objectMapppingPnIdInfo != null)
                        {
                            // When the record carries a table id, the display name is refreshed
                            // from the current context; an empty lookup result keeps the stored
                            // name.
                            if (objectMapppingPnIdInfo.PnIDTableId != null && context != null)
                            {
                                string displayName = context.GetDisplayNameByTableId(objectMapppingPnIdInfo.PnIDTableId);
                                if (!string.IsNullOrEmpty(displayName))
                                    objectMapppingPnIdInfo.PnIDDisplayName = displayName;
                            }

                            ObjectMapping mappingObject = new ObjectMapping(kvp.Key, objectMapppingPnIdInfo, CurrentMappingType, false);

                            sortableObjectMapping.Add(mappingObject);
                        }
                    }
                }
            }

            // Rows are collected in a separate list first so that the bound collection receives
            // them already sorted.
            foreach (ObjectMapping mappingObject in sortableObjectMapping.OrderBy(kk => kk.PnIDDisplayName))
            {
                _CurrentObjectMapping.Add(mappingObject);
            }
        }

        // Transfer Mapping info to a new Doc
        public TabbedObjectMappingViewModel Transfer(Document fromDoc, Document toDoc)
        {
            if (_CurrentMappingType == MappingType.eInvalid)
            {
                return null;
            }

            IList<ElementId> wannaCopyFamilys = new List<ElementId>();
            Dictionary<ElementId, ElementId> mapppedFamilyPairs = new Dictionary<ElementId, ElementId>();
            // The empty path lets the constructor create a fresh, empty row collection for the
            // copied rows.
            TabbedObjectMappingViewModel tempVM = new TabbedObjectMappingViewModel(_CurrentMappingType, "");

            foreach (ObjectMapping om in _CurrentObjectMapping)
            {
                if (om.IsAutoFill)
                    continue;

                ICollection<ElementId> copiedFamilys = new List<ElementId>();
                wannaCopyFamilys.Clear();

                // We may have inherited family, so revit need to copy all of them together (parent and its children)
                if (!mapppedFamilyPairs.ContainsKey(om.RevitFamilyID))
                {
                    Family fam = fromDoc.GetElement(om.RevitFamilyID) as Family;
                    if (fam != null)
                    {
                        // The family's types are copied along with the family element itself.
                        ISet<ElementId> famSymbols = fam.GetFamilySymbolIds();
                        if (famSymbols != null && famSymbols.Count() > 0)
                        {
                            foreach (ElementId symId in famSymbols)
                            {
                                if (!wannaCopyFamilys.Contains(symId))
                                {
                                    wannaCopyFamilys.Add(symId);
                                }
                            }
                        }
                    }

                    if (om.RevitFamilyID != ElementId.InvalidElementId && !wannaCopyFamilys.Contains(om.RevitFamilyID))
                    {
                        wannaCopyFamilys.Add(om.RevitFamilyID);
                    }

                    CopyPasteOptions copyOptions = new CopyPasteOptions();
                    copyOptions.SetDuplicateTypeNamesHandler(new DTHandler(DuplicateTypeAction.UseDestinationTypes));

                    try
                    {
                        if (wannaCopyFamilys.Count() > 0)
                        {
                            copiedFamilys = ElementTransformUtils.CopyElements(fromDoc, wannaCopyFamilys, toDoc, Transform.Identity, copyOptions);
                        }
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }

                    // Copied elements whose category is set and is not pipe, mechanical equipment
                    // or pipe accessory are skipped when looking for the new family.
                    IList<ElementId> specialFamilyList = new List<ElementId>();
                    specialFamilyList.Add(new ElementId(BuiltInCategory.OST_PipeCurves));
                    specialFamilyList.Add(new ElementId(BuiltInCategory.OST_MechanicalEquipment));
                    specialFamilyList.Add(new ElementId(BuiltInCategory.OST_PipeAccessory));

                    // The first copied element that is not a FamilySymbol is taken as the new
                    // Family. If none qualifies, no row is added and the family is not recorded,
                    // so a later row for the same family copies it again.
                    foreach (ElementId newFamilyId in copiedFamilys)
                    {
                        Element newFam = toDoc.GetElement(newFamilyId);
                        if (newFam != null)
                        {
                            if (newFam.Category != null)
                            {
                                ElementId cateId = newFam.Category.Id;

                                if (!specialFamilyList.Contains(cateId))
                                {
                                    continue;
                                }
                            }

                            FamilySymbol sym = newFam as FamilySymbol;
                            if (sym == null) // We did not transfer family symbol, which is not a real family, it is out type
                            {
                                // Add to our copy paste map
                                mapppedFamilyPairs.Add(om.RevitFamilyID, newFam.Id);

                                ObjectMapping mappingObject = new ObjectMapping(newFam.Id, om.PnIDClassName, om.PnIDDisplayName, om.PnIDClassImage, _CurrentMappingType, false);
                                tempVM.CurrentObjectMapping.Add(mappingObject);

                                // One matching family per source row is enough, so the scan stops
                                // here.
                                break;
                            }
                        }
                    }
                }
                else // Family was transferred, just change its internal value
                {
                    ObjectMapping mappingObject = new ObjectMapping(mapppedFamilyPairs[om.RevitFamilyID], om.PnIDClassName,
                        om.PnIDDisplayName, om.PnIDClassImage, _CurrentMappingType, false);
                    tempVM.CurrentObjectMapping.Add(mappingObject);
                }
            }

            return tempVM;
        }

        /// <summary>
        /// Records the path, then reloads rows only when forced or when no rows exist yet.
        /// </summary>
        public void UpdateMappingsFromDisk(string path, bool forceUpdate)
        {
            CurrentPartFamilyPath = path;
            
            if ( forceUpdate == true
                || CurrentObjectMapping == null
                || CurrentObjectMapping.Count == 0 )
            {
                CurrentObjectMapping = this.BrowseAndGetPartFamilies(path);
            }
        }
        
        public TabbedObjectMappingViewModel(MappingType mappingType, string path)
        {
            // Commands are wired before the path and rows are set, so they exist as soon as the
            // view binds.
            this.AddRowCommand = new RelayCommand(AddNewObjectMapping);
            this.RemoveRowCommand = new RelayCommand(RemoveObjectMapping);
            this.RefreshRowsCommand = new RelayCommand(RefreshObjectMapping);
            this.LoadFamilyCommand = new RelayCommand(LoadFamily);

            this.CurrentPartFamilyPath = path;
            this.CurrentMappingType = mappingType;
            // Creates the row collection on first use; InitializeMappingData and getMappingData
            // rely on it being non-null.
            this.CurrentObjectMapping = this.BrowseAndGetPartFamilies(path);

            this.FiteringType = FilterType.NoFilter;
        }

        /// <summary>
        /// Adds a blank row with an invalid family id and empty P&amp;ID fields. If an equal row
        /// already exists, as judged by ObjectMapping equality, the view scrolls to it and no
        /// second blank row is added.
        /// </summary>
        private void AddNewObjectMapping(Object obj)
        {
            ObjectMapping objMapping = new ObjectMapping(
                ElementId.InvalidElementId,
                string.Empty, string.Empty, string.Empty,
                CurrentMappingType,
                false);

            if ( CurrentObjectMapping.Contains(objMapping) )
            {
                this.BrowseToIndex = CurrentObjectMapping.IndexOf(objMapping);
                return;
            }

            this.CurrentObjectMapping.Add(objMapping);
            RaisePropertyChanged("CurrentObjectMapping");
            this.BrowseToIndex = this.CurrentObjectMapping.Count - 1;
        }
        private void RemoveObjectMapping(Object obj)
        {
            // The command parameter must be a boxed int, since any other type throws
            // InvalidCastException here; an out-of-range index, such as -1 with nothing selected,
            // is ignored.
            Int32 selectedIndex = (int)obj;
            if ( selectedIndex < 0 || selectedIndex >= CurrentObjectMapping.Count )
            {
                return;
            }

            CurrentObjectMapping.RemoveAt((Int32)obj);
            RaisePropertyChanged("CurrentObjectMapping");
        }

        /// <summary>
        /// Merges rows from BrowseAndGetPartFamilies into the current rows, skipping ones already
        /// present, then points the view at the last row.
        /// </summary>
        private void RefreshObjectMapping(Object obj)
        {
            ObservableCollection<ObjectMapping> tmpCollection = this.BrowseAndGetPartFamilies(CurrentPartFamilyPath);
            foreach (ObjectMapping om in tmpCollection)
            {
                if (!this.CurrentObjectMapping.Contains(om))
                {
                    CurrentObjectMapping.Add(om);
                }
            }

            RaisePropertyChanged("CurrentObjectMapping");
            this.BrowseToIndex = this.CurrentObjectMapping.Count - 1;
        }

        /// <summary>
        /// Opens a multi-select dialog on the family template folder and loads every chosen file in
        /// one transaction, so all the files are committed together.
        /// </summary>
        private void LoadFamily(Object obj)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = GlobalInfo.s_UIApplication.Application.FamilyTemplatePath;
            openFileDialog.Filter = Resources.ResourceMain.LoadFamilyFileFilter;
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Multiselect = true;
            openFileDialog.Title = Resources.ResourceMain.LoadFamily;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                using (Transaction trans = new Transaction(GlobalInfo.getActiveDocument(), Resources.ResourceMain.LoadFamily))
                {
                    trans.Start();
                    Family family;
                    string[] strArray = openFileDialog.FileNames;
                    for (int index = 0; index < strArray.Length; ++index)
                    {
                        string str = strArray[index];
                        GlobalInfo.getActiveDocument().LoadFamily(str, out family);
                    }
                    trans.Commit();
                }

                // After loading, the lists for all three mapping types are rebuilt from the active
                // document, not only the current tab's list.
                ObjectMappingViewModel.UpdateObjectMappingList(GlobalInfo.getActiveDocument(), MappingType.ePipe);
                ObjectMappingViewModel.UpdateObjectMappingList(GlobalInfo.getActiveDocument(), MappingType.ePipeAccessory);
                ObjectMappingViewModel.UpdateObjectMappingList(GlobalInfo.getActiveDocument(), MappingType.eMechanical);
            }
        }

        /// <summary>
        /// Returns the existing row collection, creating an empty one only on the first call, so
        /// later calls hand back the same instance.
        /// </summary>
        private ObservableCollection<ObjectMapping> BrowseAndGetPartFamilies(string rootFolder)
        {
            if (_CurrentObjectMapping == null)
            {
                _CurrentObjectMapping = new ObservableCollection<ObjectMapping>();
            }
            return _CurrentObjectMapping;
        }
    }
}
