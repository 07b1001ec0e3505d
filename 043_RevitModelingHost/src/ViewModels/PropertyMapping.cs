/*
 * Holds one link between a P&ID property name and a Revit shared parameter, identified by the
 * parameter's GUID, for a given mapping tab. It reads and writes that link as a "GUID, separator,
 * name" pair string, and lists the names on both sides for the UI to choose from. The Revit side
 * is always read live from the active document: shared parameters that are bound as instance
 * parameters to the tab's category and hold text. Equality compares the mapping type, the P&ID
 * name and the GUID, so two rows that map the same pair count as equal.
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
    public class PropertyMapping : SettingsViewModel, IEquatable<PropertyMapping>
    {
        /// <summary>
        /// Null until it is set by the pair-string constructor, the three-argument constructor or
        /// the property setter.
        /// </summary>
        private String _PnIDPropertyName;
        /// <summary>
        /// Guid.Empty means no parameter is chosen yet; AsString then yields an empty string.
        /// </summary>
        private Guid _RevitPropertyID; // Revit SharedParameter GUID
        /// <summary>
        /// Set only in the constructors, so the category used to list Revit parameters is fixed for
        /// the object's lifetime.
        /// </summary>
        private TabbedObjectMappingViewModel.MappingType _MappingType;

        public String PnIDPropertyName
        {
            get { return _PnIDPropertyName; }
            // Raises PropertyChanged on every assignment, even when the value is the same.
            set
            {
                this._PnIDPropertyName = value;
                this.RaisePropertyChanged("PnIDPropertyName");
            }
        }

        public Guid RevitPropertyID
        {
            get { return _RevitPropertyID; }
            // Notifies only on a real change, so binding the same GUID again does not trigger a
            // refresh.
            set
            {
                if (_RevitPropertyID != value)
                {
                    _RevitPropertyID = value;
                    this.RaisePropertyChanged("RevitPropertyID");
                }
            }
        }

        public String RevitPropertyName
        {
            // Looks the GUID up in the active document on every read, so the name follows a rename
            // in Revit and is null once the parameter is gone or when the GUID is empty.
            get
            {
                SharedParameterElement sharedParam = SharedParameterElement.Lookup(GlobalInfo.getActiveDocument(), _RevitPropertyID);
                return sharedParam == null ? null : sharedParam.Name; // Use Name vs GetDefinition().Name
            }
        }

        /// <summary>
        /// Compares backing fields directly and ignores the resolved Revit name, so equality is
        /// stable even if the parameter is missing from the document.
        /// </summary>
        public Boolean Equals(PropertyMapping om)
        {
            if (om == null)
            {
                return false;
            }

            if (this._MappingType == om._MappingType &&
                this._PnIDPropertyName == om._PnIDPropertyName &&
                this._RevitPropertyID == om._RevitPropertyID)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the inverse of the pair-string constructor, for example a GUID and "Tag" become
        /// "&lt;guid&gt;&lt;separator&gt;Tag"; an unset side yields "", so incomplete rows
        /// serialise to nothing.
        /// </summary>
        internal string AsString()
        {
            string objectMappingStr = "";

            if (RevitPropertyID != Guid.Empty &&
                !string.IsNullOrEmpty(PnIDPropertyName))
            {
                objectMappingStr = RevitPropertyID.ToString() +
                    ObjectMapping._ObjectMappingSeprator + PnIDPropertyName;
            }
            return objectMappingStr;
        }

        public ObservableCollection<string> PnIDPropertyNames
        {
            // Comes from the shared modeler context; null when no context exists, which leaves the
            // bound list empty.
            get
            {
                PnIdModelerContext context = PnIdModelerContext.getPnIdModelerContext();
                if (context != null)
                {
                    return context.AvailablePnIDPropertyNames;
                }
                else
                {
                    return null;
                }
            }
        }

        public TabbedObjectMappingViewModel.MappingType MappingType
        {
            get { return _MappingType; }
        }

        public Dictionary<Guid, string> RevitPropertyNames
        {
            // Only the pipe accessory and mechanical equipment tabs have a category to search;
            // ePipe and eInvalid fall through to null.
            get
            {
                switch (_MappingType)
                {
                    case TabbedObjectMappingViewModel.MappingType.ePipeAccessory:
                        return getSharedParamByCategory(BuiltInCategory.OST_PipeAccessory);
                    case TabbedObjectMappingViewModel.MappingType.eMechanical:
                        return getSharedParamByCategory(BuiltInCategory.OST_MechanicalEquipment);
                }

                return null;
            }
        }

        /// <summary>
        /// Scans every shared parameter element in the active document and keeps the ones whose
        /// binding is an InstanceBinding that includes categoryId and whose data type is text; type
        /// bindings fail the cast and are skipped.
        /// </summary>
        public Dictionary<Guid, string> getSharedParamByCategory(BuiltInCategory categoryId)
        {
            FilteredElementCollector sharedParamCollector = new FilteredElementCollector(GlobalInfo.getActiveDocument());
            sharedParamCollector.OfClass(typeof(SharedParameterElement));

            IEnumerable<SharedParameterElement> allSharedParameterElements = sharedParamCollector.Cast<SharedParameterElement>();

            Dictionary<Guid, string> paramByCategory = new Dictionary<Guid, string>();

            // Loop shared params where holding parameter is string type && of current category
            foreach (SharedParameterElement sharedParamElement in allSharedParameterElements)
            {
                ParameterSet paramSetGotFromSharedPramElem = sharedParamElement.Parameters;
                InternalDefinition paramInternalDefinitionGotFromSharedParamElem = sharedParamElement.GetDefinition();
                // ParameterBindings is keyed by definition, so this finds how the shared parameter
                // is attached to categories, if it is attached at all.
                InstanceBinding foundBinding = GlobalInfo.getActiveDocument().ParameterBindings.get_Item(paramInternalDefinitionGotFromSharedParamElem) as InstanceBinding;

                if (foundBinding != null)
                {
                    Category matchedCategory = GlobalInfo.getActiveDocument().Settings.Categories[categoryId];

                    if (foundBinding.Categories.Contains(matchedCategory) &&
                        paramInternalDefinitionGotFromSharedParamElem.GetDataType() == SpecTypeId.String.Text)
                    {
                        // Keyed by GUID, so a parameter met twice is stored once.
                        paramByCategory[sharedParamElement.GuidValue] = sharedParamElement.Name;
                    }
                }
            }

            // The entries are copied into a new dictionary in ascending name order, so a binding
            // that enumerates it lists names alphabetically.
            Dictionary<Guid, string> paramByCategorySortedByName = new Dictionary<Guid, string>();

            foreach (KeyValuePair<Guid, string> item in paramByCategory.OrderBy(tt => tt.Value))
            {
                paramByCategorySortedByName.Add(item.Key, item.Value);
            }

            return paramByCategorySortedByName;
        }

        public PropertyMapping(TabbedObjectMappingViewModel.MappingType mappingType, string pairStr)
        {
            _MappingType = mappingType;

            // An empty or null pair leaves only the mapping type set: Guid.Empty and a null name,
            // which AsString turns back into "".
            if (pairStr == null || String.IsNullOrEmpty(pairStr))
            {
                return;
            }

            string[] pairSegment = pairStr.Split(ObjectMapping._ObjectMappingSeprator);
            // A string without the separator gives fewer than two segments and is treated like an
            // empty pair; any segments after the second are ignored.
            if (pairSegment == null || pairSegment.Count() < 2)
            {
                return;
            }

            // Guid.Parse throws FormatException when the first segment is not a GUID, so malformed
            // stored pairs fail the construction.
            this.RevitPropertyID = Guid.Parse(pairSegment[0]);
            this.PnIDPropertyName = pairSegment[1];
        }

        public PropertyMapping(TabbedObjectMappingViewModel.MappingType mappingType, string pnIDPropertyName, Guid revitPropertyID)
        {
            _MappingType = mappingType;
            this.PnIDPropertyName = pnIDPropertyName;
            this.RevitPropertyID = revitPropertyID;
        }
    }
}
