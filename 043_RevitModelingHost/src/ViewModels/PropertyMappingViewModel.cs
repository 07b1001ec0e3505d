#region Namespaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Autodesk.Revit;
using PnIDModeler.ViewModels;
using System.ComponentModel;
using System.Data;
using Autodesk.Revit.UI;
using System.Windows.Data;
using Autodesk.Revit.DB;
using RevitModelingHost.Resources;
using Newtonsoft.Json;
#endregion // Namespaces

namespace RevitModelingHost.ViewModels
{
    /// <summary>
    /// This is the serialized form of a single mapping: the shared parameter GUID and the P&amp;ID
    /// property name.
    /// </summary>
    class PropertyMappingForJson
    {
        public Guid SharedParamGUID { get; set; }
        public string PnIDPropertyName { get; set; }
        public PropertyMappingForJson()
        {
            SharedParamGUID = System.Guid.Empty;
            PnIDPropertyName = null;
        }
        public PropertyMappingForJson(Guid guid, string name)
        {
            SharedParamGUID = guid;
            PnIDPropertyName = name;
        }
    }

    public class PropertyMappingViewModel : SettingsViewModel
    {
 
        #region Public Constructor

        public PropertyMappingViewModel()
        {
            // Setup the relay commands
            this.AddRowCommand = new RelayCommand(new Action<object>(this.AddNewPropertyMapping));
            this.RemoveRowCommand = new RelayCommand(new Action<object>(this.RemovePropertyMapping));

            // Populate the property mapping collection with one instance of the Tag
            // You can't add or remove the single tag entry.
            if (null == this.CurrentPropertyMapping)
            {
                this.CurrentPropertyMapping = new ObservableCollection<PropertyMapping>();
                // Two seed rows are always created, one Tag row for Mechanical and one for Pipe
                // Accessory. Both have an empty GUID until they are assigned.
                this.CurrentPropertyMapping.Add(new PropertyMapping(TabbedObjectMappingViewModel.MappingType.eMechanical, Resources.ResourceMain.Tag, System.Guid.Empty));
                this.CurrentPropertyMapping.Add(new PropertyMapping(TabbedObjectMappingViewModel.MappingType.ePipeAccessory, Resources.ResourceMain.Tag, System.Guid.Empty));
            }

            // Setup the CollectionView for the PropertyMapping collection to 
            // allow for grouping based on the MappingType property
            GroupedPropertyMapping = new ListCollectionView(CurrentPropertyMapping);
            // Grouping is on the MappingType property name. Renaming that property would silently
            // break the grouping.
            GroupedPropertyMapping.GroupDescriptions.Add(new PropertyGroupDescription("MappingType"));
        }
        #endregion // Public Constructor
        #region Public Properties

        public ICollectionView GroupedPropertyMapping { get; private set; }

        public ObservableCollection<PropertyMapping> CurrentPropertyMapping
        {
            get
            {
                return _CurrentPropertyMapping;
            }
            set
            {
                _CurrentPropertyMapping = value;
                RaisePropertyChanged("CurrentPropertyMapping");
            }
        }
        #endregion  // Public Properties

        #region Data

        #endregion

        #region Commands
        /// Defines a Command type ICommand property for AddRow button
        /// This button is used to add new mapping between aleady selected paramters
        public ICommand AddRowCommand { get; set; }

        /// Defines a Command type ICommand property for RemoveRow button
        /// This button is used to remove a previously assigned mapping
        public ICommand RemoveRowCommand { get; set; }
        #endregion // Commands


        #region Property Mapping Tab


        #region Members

        private ObservableCollection<PropertyMapping> _CurrentPropertyMapping;

        private int _BrowseToIndex;
        public static string s_InvalidPropertyValue = "?";

        #endregion

        #region Public Properties

        /// List of available parameter ids which is used by the ComboBox to
        /// display parameter descriptions to user for selection.
        public static ObservableCollection<BuiltInParameter> AvailableRevitPropertyIDs { get; private set; }

        /// It is used to bring a particular row into view so the user can
        /// enter input there.
        public int BrowseToIndex
        {
            get { return _BrowseToIndex; }
            set
            {
                _BrowseToIndex = value;
                RaisePropertyChanged("BrowseToIndex");
            }
        }
        #endregion


        #region RemovePropertyMapping
        /// <summary>
        /// If the remove row button is clicked on a specific row, this method will run
        /// to remove that row from the property mapping collection.
        /// </summary>
        /// <param name="obj">the row that the button is being clicked for</param>
        private void RemovePropertyMapping(object obj)
        {
            // The parameter is the grid's SelectedIndex, which is -1 when no row is selected. The
            // range check turns that into a no-op.
            int index = (int)obj;

            // Confirm that the user tendered a valid index
            if (index < 0 || index >= this.CurrentPropertyMapping.Count)
            {
                return;
            }
            // Remove the item from the collection
            this.CurrentPropertyMapping.RemoveAt(index);

            RaisePropertyChanged("CurrentPropertyMapping");
        }
        #endregion


        #region AddNewPropertyMapping

        /// <summary>
        /// If the add row button is clicked, this method will insert a new mapping entry.
        /// It includes use of a dummy element to force the UI to scroll down to make it 
        /// easier for the user to set up their mapping.
        /// </summary>
        /// <param name="obj"></param>
        private void AddNewPropertyMapping(object obj)
        {
            // The new row is appended at the end and BrowseToIndex points the UI to it.
            PropertyMapping item = new PropertyMapping(TabbedObjectMappingViewModel.MappingType.eInvalid, string.Empty, Guid.Empty);

            // Contains is used so that repeated Add clicks reuse an existing blank entry instead
            // of stacking duplicates, provided PropertyMapping equality treats blank entries as
            // equal.
            if (this._CurrentPropertyMapping.Contains(item))
            {
                this.BrowseToIndex = this._CurrentPropertyMapping.IndexOf(item);
            }
            else
            {
                this._CurrentPropertyMapping.Add(item);
                // Be sure to update the collection to reflect the new mapping
                RaisePropertyChanged("CurrentPropertyMapping");

                // BrowseToIndex is set after the add so that the view scrolls to the new last row.
                // For example, with 2 existing rows the new index is 2.
                this.BrowseToIndex = _CurrentPropertyMapping.Count - 1;

            }
        }
        #endregion
 
        /// Transfer Property Mapping from one document to another.
        public void Transfer(Autodesk.Revit.DB.Document fromDoc, Autodesk.Revit.DB.Document toDoc, ref SettingsDialogViewModel toSettingsVM)
        {
            if ((fromDoc == null) || (toDoc == null))
            {
                return;
            }

            // clear the data in toSettingsVM.PropertyMappingVM.CurrentPropertyMapping
            toSettingsVM.PropertyMappingVM.CurrentPropertyMapping.Clear();

            foreach (PropertyMapping ppm in CurrentPropertyMapping)
            {
                //first check whe whether the element existis in target doc,if yes,just add the element in toSettingsVM.PropertyMappingVM.CurrentPropertyMapping,else, copy it from source doc.
                Autodesk.Revit.DB.SharedParameterElement sharedParamElement = Autodesk.Revit.DB.SharedParameterElement.Lookup(toDoc, ppm.RevitPropertyID);
                // The target document already defines this parameter, so the mapping is reused
                // unchanged.
                if (sharedParamElement != null)//exist in target doc
                {                  
                    toSettingsVM.PropertyMappingVM.CurrentPropertyMapping.Add(ppm);
                    continue;
                }

                sharedParamElement = Autodesk.Revit.DB.SharedParameterElement.Lookup(fromDoc, ppm.RevitPropertyID);
                if (sharedParamElement != null)
                {
                    // if the element need to be copied isn't in target doc, copy it
                    IList<ElementId> sharedParamElementIds = new List<ElementId>();
                    ICollection<ElementId> copiedElementIds = new List<ElementId>();
                    sharedParamElementIds.Clear();
                    if (sharedParamElement.Id != ElementId.InvalidElementId && !sharedParamElementIds.Contains(sharedParamElement.Id))
                        sharedParamElementIds.Add(sharedParamElement.Id);

                    if (sharedParamElementIds.Count > 0)
                    {
                        // target document is empty that maybe have pipe and equipment, so need handle the duplicate the pipe types. 
                        CopyPasteOptions cpOptions = new CopyPasteOptions();
                        // Types brought along by the copy use the destination's existing types of
                        // the same name instead of creating renamed duplicates.
                        cpOptions.SetDuplicateTypeNamesHandler(new DTHandler(DuplicateTypeAction.UseDestinationTypes));

                        try
                        {
                            if (sharedParamElementIds.Count() > 0)
                            {
                                copiedElementIds = Autodesk.Revit.DB.ElementTransformUtils.CopyElements(fromDoc, sharedParamElementIds, toDoc,
                                    Transform.Identity, cpOptions);
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                       
                        //update the information in target table.
                        foreach (ElementId elementId in copiedElementIds)
                        {
                            SharedParameterElement sharedPara = toDoc.GetElement(elementId) as SharedParameterElement;
                            if (sharedPara != null)
                            {
                                toSettingsVM.PropertyMappingVM.CurrentPropertyMapping.Add(new PropertyMapping(ppm.MappingType, ppm.PnIDPropertyName, sharedPara.GuidValue));
                                break;
                            }
                        }
                    }
               }
                else
                {
                   // Parameter not in from doc, so it must be built-in...unless we are in a seriously weird document.
                    toSettingsVM.PropertyMappingVM.CurrentPropertyMapping.Add(ppm);
                }
            }
        }

        #region Data
        /// <summary>
        /// Mapping types are stored under fixed dictionary keys: 2 for Mechanical and 1 for Pipe
        /// Accessory. InitializeFromPropertyMappingData casts the key back to MappingType, so these
        /// keys must match the enum values.
        /// </summary>
        internal System.Collections.Generic.IDictionary<int, string> getPropertyMappingData()
        {
            System.Collections.Generic.IDictionary<int, string> dirPropertyMappingForJson = new System.Collections.Generic.Dictionary<int, string>();
            string strPropertyDataForJson_Mechanical = "";
            string strPropertyDataForJson_Tag = "";

            System.Collections.Generic.IList<PropertyMappingForJson> listPropertyMapping_Mechanical = new System.Collections.Generic.List<PropertyMappingForJson>();
            System.Collections.Generic.IList<PropertyMappingForJson> listPropertyMapping_Tag = new System.Collections.Generic.List<PropertyMappingForJson>();
            foreach (PropertyMapping pm in CurrentPropertyMapping)
            {
                // skip the empty mapping assignement
                if (pm == null || pm.RevitPropertyID == System.Guid.Empty ||
                     string.IsNullOrEmpty(pm.PnIDPropertyName))
                {
                    continue;
                }

                PropertyMappingForJson propertyMappingJsonItem = new PropertyMappingForJson(pm.RevitPropertyID, pm.PnIDPropertyName);
               
                if (pm.MappingType == TabbedObjectMappingViewModel.MappingType.eMechanical)
                {
                    listPropertyMapping_Mechanical.Add(propertyMappingJsonItem);
                }
                else if (pm.MappingType == TabbedObjectMappingViewModel.MappingType.ePipeAccessory)
                {
                    listPropertyMapping_Tag.Add(propertyMappingJsonItem);
                }
            }
            strPropertyDataForJson_Mechanical = JsonConvert.SerializeObject(listPropertyMapping_Mechanical);
            // SerializeObject gives "[]" for an empty list, so both keys are always added.
            if (!string.IsNullOrEmpty(strPropertyDataForJson_Mechanical))
            {
                dirPropertyMappingForJson.Add(2, strPropertyDataForJson_Mechanical);
            }

            strPropertyDataForJson_Tag = JsonConvert.SerializeObject(listPropertyMapping_Tag);
            if (!string.IsNullOrEmpty(strPropertyDataForJson_Tag))
            {
                dirPropertyMappingForJson.Add(1, strPropertyDataForJson_Tag);
            }
            return dirPropertyMappingForJson;
        }

        /// <summary>
        /// This method is responsible for initalizing the necessary data
        /// within this object. It is only called when settings from a previous
        /// session exist in a particular document.
        /// </summary>
        internal void InitializeFromPropertyMappingData(int nMappingType, string propertyData)
        {
            if (string.IsNullOrEmpty(propertyData))
            {
                return;
            }
            // Stored entries are applied in order to the existing rows of the given type, one
            // entry per row. Entries beyond the existing rows are added as new rows.
            IList<PropertyMappingForJson> listPropertyMapping = JsonConvert.DeserializeObject<List<PropertyMappingForJson>>(propertyData);
            IList<PropertyMapping> listExisting = CurrentPropertyMapping.Where(pm => pm.MappingType == (TabbedObjectMappingViewModel.MappingType)nMappingType).ToList();
            int nIndex = 0;

            foreach (PropertyMappingForJson pe in listPropertyMapping)
            {
                if (nIndex < listExisting.Count)
                {
                    listExisting[nIndex].RevitPropertyID = pe.SharedParamGUID;
                    listExisting[nIndex].PnIDPropertyName = pe.PnIDPropertyName;
                }
                else
                {
                    CurrentPropertyMapping.Add(new PropertyMapping((TabbedObjectMappingViewModel.MappingType)nMappingType, pe.PnIDPropertyName, pe.SharedParamGUID));
                }
                nIndex++;
            }
        }
    #endregion
    #endregion // Property Mapping Tab
    }
}
