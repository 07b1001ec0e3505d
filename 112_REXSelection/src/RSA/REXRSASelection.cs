/*
 * Reads the current selection, or every object, from a Robot application and turns it into REX
 * selection elements. CreateSelection walks each filter category and asks GetSelectedObjects for
 * the matching components on every project level. It keeps those that pass CheckGeometryType and
 * fills each element according to the option flags. Component data is read through reflection, so
 * missing members are caught and treated as absent values. Saving and loading extension data is
 * keyed by the integer from GetElementId and goes through the parameters proxy built in the
 * constructor, which exists only when a RobotApplication was passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.REX.Framework;
using REX.Common;
using REX.Common.Parameters;
using REX.Common.Robot.Parameters;
using RobotOM;

namespace REX.Selection.RSA
{
    internal class REXRSASelection : IREXSelection
    {
        /// <summary>
        /// Null when the constructor argument is not a RobotApplication.
        /// </summary>
        private RobotApplication application;
        private REXParametersProxy parameters;

        #region Constructors

        
        public REXRSASelection(object application)
        {
            // The as cast leaves the field null for any other object, and then no parameters proxy
            // is created.
            this.application = application as RobotApplication;
            if (this.application != null && parameters == null)
            {
                parameters = new REXParametersProxy();
                parameters.Parameters.Setup(this.application, context =>
                {
                   return "";
                });
            }
        }

        #endregion


        #region Interface implementation


        /// <summary>
        /// Get works on components whose IsSelected property is true; GetAll below passes true to
        /// take every component of the filtered categories.
        /// </summary>
        public REXSelectionElements Get(REXSelectionOptions options, REXSelectionFilter filter)
        {
            return CreateSelection(options, filter, false);
        }

        public REXSelectionElements Get(REXSelectionOptions options, string context)
        {
            return null;
        }

        public REXSelectionElements GetAll(REXSelectionOptions options, REXSelectionFilter filter)
        {
            return CreateSelection(options, filter, true);
        }

        public REXSelectionElements GetAll(REXSelectionOptions options, string context)
        {
            return null;
        }

        /// <summary>
        /// The element may be a raw id or a component; GetElementId turns either into the integer
        /// key, which is -1 when no id can be read.
        /// </summary>
        public bool SaveData(object element, string name, object data)
        {
            return parameters.Parameters.SaveToHost(GetElementId(element), name, data);
        }

        public object LoadData(object element, string name)
        {
            return parameters.Parameters.LoadFromHost(GetElementId(element), name);
        }

        public bool SaveAdditionalData(object element, REXSelectionElement selectedElement)
        {
            // An empty id list writes nothing and still reports success; LoadAdditionalData reads
            // the same key back.
            if (selectedElement.ListRevitElementID.Count > 0)
                return SaveData(element, "REX.Selection.Revit.Ids", selectedElement.ListRevitElementID);
            return true;
        }

        public bool LoadAdditionalData(object element, REXSelectionElement selectedElement)
        {            
            // The as cast yields null when nothing is stored under the key or the stored value is
            // not a List<long>; the method reports true either way.
            selectedElement.ListRevitElementID = LoadData(element, "REX.Selection.Revit.Ids") as List<long>;
            return true;
        }

        #endregion
        /// <summary>
        /// An int passes straight through; anything else is treated as a project component and its
        /// data object's UniqueId property is fetched by reflection.
        /// </summary>
        private int GetElementId(object element)
        {
            if (element is int)
                return (int)element;

            try
            {
                IRobotProjectComponent component = element as IRobotProjectComponent;
                return (int)(component.Data.GetType().InvokeMember("UniqueId", System.Reflection.BindingFlags.GetProperty, null, component.Data, null));
            }
            catch
            {
                // Covers a null or non-component argument, a data object without UniqueId, or a
                // value that is not an int; callers treat -1 as no id.
                return -1;
            }
        }

        /// <summary>
        /// A null or empty geometry type accepts every component. Otherwise the text after the last
        /// dot is an enum member name and the text before it an optional enum type name; for
        /// example "A.B.C" splits into type "A.B" and value "C", while "C" alone gives an empty
        /// type.
        /// </summary>
        private bool CheckGeometryType(IRobotProjectComponent obj, string geometryType)
        {
            if (String.IsNullOrEmpty(geometryType))
                return true;

            string typeName, valueName;
            if (geometryType.Contains('.'))
            {
                int index = geometryType.LastIndexOf('.');
                typeName = geometryType.Substring(0, index);
                valueName = geometryType.Substring(index + 1, geometryType.Length - index - 1);
            }
            else
            {
                typeName = "";
                valueName = geometryType;
            }

            try
            {
                object geometry = obj.Data.GetType().InvokeMember("Geometry", System.Reflection.BindingFlags.GetProperty, null, obj.Data, null);
                if (geometry != null)
                {
                    // The Geometry.Type value is compared in one of two ways: if it is already an
                    // enum, valueName is parsed into that enum and compared; if it is an int, the
                    // named type is looked up in the Robot assembly and the numeric value of
                    // valueName is compared.
                    object type = geometry.GetType().InvokeMember("Type", System.Reflection.BindingFlags.GetProperty, null, geometry, null);
                    if(type.GetType().IsEnum)
                    {
                        if(Enum.Parse(type.GetType(), valueName).Equals(type))
                            return true;
                    }
                    else if (type is int && !String.IsNullOrEmpty(typeName))
                    {
                        Type t = typeof(RobotApplication).Assembly.GetType(typeName, false, false);
                        if (t.IsEnum && (int)Enum.Parse(t, valueName) == (int)type)
                            return true;
                    }
                }
            }
            catch
            {
            }
            // An unknown type or member name, or a missing Geometry or Type property, ends in the
            // catch above and gives false.
            return false;
        }

        /// <summary>
        /// Builds the result in two passes: first the components of the categories named in the
        /// filter, then a scan of every component type to flag whether anything outside the filter
        /// is present.
        /// </summary>
        private REXSelectionElements CreateSelection(REXSelectionOptions options, REXSelectionFilter filter, bool all)
        {
            var result = new REXSelectionElements();
            result.UnsupportedElementsExist = false;

            foreach (var category in filter.Categories)
            {
                // Enum.Parse here is case-sensitive and not guarded, so a category name that is
                // not an IRobotProjectComponentType member throws out of this method.
                IRobotProjectComponentType componentType = (IRobotProjectComponentType)Enum.Parse(typeof(IRobotProjectComponentType), category.Name);
                foreach (var selectedObject in GetSelectedObjects(options, componentType, all))
                {
                    if (CheckGeometryType(selectedObject.Component, category.GeometryType))
                    {
                        var element = new REXSelectionElement();
                        element.ElementType = category.ElementType;

                        // Reinforcement is reported as a yes or no from the bar count, and the
                        // volume is set to zero.
                        if ((options & REXSelectionOptions.Reinforcement) != 0)
                        {
                            element.ReinforcementExist = IsReinforcement(selectedObject.Component.Data);
                            element.ReinforcementVolume = 0d;
                        }

                        try
                        {
                            // When no id can be read the block below is skipped, so the element is
                            // still added but carries only its type, reinforcement flag and
                            // modules.
                            int id = GetElementId(selectedObject.Component);
                            if (id != -1)
                            {
                                element.ListElementID.Add(id);
                                if ((options & REXSelectionOptions.Elements) != 0)
                                    element.ListElements.Add(selectedObject.Component);

                                if ((options & REXSelectionOptions.REXData) != 0)
                                {
                                    element.REXDataExist = parameters.Parameters.IsExtensionsData(id);
                                    if (element.REXDataExist)
                                    {
                                        List<int> list = new List<int>();
                                        foreach (var extension in parameters.Parameters.GetExtensionsIdFromElement(id, ref list, false))
                                        {
                                           // A module is listed when no REX environment is
                                           // current, or when its standard extension file exists
                                           // on disk.
                                           if (REXEnvironment.Current == null || System.IO.File.Exists(REXAccessibility.GetStandardExtensionFullPath(REXEnvironment.Current, extension)))
                                                element.Modules.Add(new REXSelectionModule(extension, "", false, true));
                                        }

                                        // Additional data is loaded only for components that
                                        // already carry extension data.
                                        if ((options & REXSelectionOptions.AdditionalData) != 0)
                                        {
                                            LoadAdditionalData(selectedObject.Component, element);
                                        }
                                    }
                                }

                                if ((options & REXSelectionOptions.Name) != 0)
                                    element.Name = selectedObject.Component.Name;

                                // The mark is filled from the component name, the same value used
                                // for Name.
                                if ((options & REXSelectionOptions.Mark) != 0)
                                    element.Mark = selectedObject.Component.Name;

                                // The level is the level name string recorded by
                                // GetSelectedObjects.
                                if ((options & REXSelectionOptions.Level) != 0)
                                    element.ListLevels.Add(selectedObject.LevelName);
                            }
                        }
                        catch
                        {
                            // Any exception while filling the element drops it from the result
                            // entirely.
                            continue;
                        }

                        // Module setup and the optional single-type forcing run after the fields
                        // above are filled and before the element is added.
                        REXSelection.SetModules(element, category);
                        if((options & REXSelectionOptions.ForceOneElementType) != 0)
                            REXSelection.ForceOneElementType(element);

                        result.Add(element);
                    }
                }
            }

            // A component type counts as unsupported when no filter category matches its name,
            // compared case-insensitively; the flag is set as soon as one such type has a selected
            // component (or any component, for GetAll), and the scan stops there.
            foreach (var id in Enum.GetValues(typeof(IRobotProjectComponentType)))
            {
                string name = ((IRobotProjectComponentType)id).ToString();
                bool unsupported = true;
                foreach (var category in filter.Categories)
                {
                    if (String.Compare(category.Name, name, true) == 0)
                    {
                        unsupported = false;
                        break;
                    }
                }

                if (unsupported && GetSelectedObjects(options, (IRobotProjectComponentType)id, all).Count > 0)
                {
                    result.UnsupportedElementsExist = true;
                    break;
                }
            }


                return result;
        }

        /// <summary>
        /// Walks every level and every component of the type on it; both Robot collections here are
        /// indexed from 1. Each component whose IsSelected is true, or every component when all is
        /// set, is added once, or NumberOfElements times when CloneGroupedElements is set.
        /// </summary>
        private List<REXRSASelectedObject> GetSelectedObjects(REXSelectionOptions options, IRobotProjectComponentType componentType, bool all)
        {
            var result = new List<REXRSASelectedObject>();
            try
            {
                RobotProjectComponentMngr mng = application.Project.ComponentMngr;
                // Interactive is switched off while the project is read and set back to 1 on both
                // the normal and the failure path.
                application.Interactive = 0;
                for (int i = 1; i <= mng.LevelCount; i++)
                {
                    string levelName = mng.GetLevelName(i);
                    IRobotCollection collection = mng.Get(componentType, levelName);
                    for (int j = 1; j <= collection.Count; j++)
                    {
                        IRobotProjectComponent component = (IRobotProjectComponent)collection.Get(j);
                        try
                        {
                            object isSelected = true;
                            // With all set the IsSelected read is skipped and the value stays
                            // true.
                            if(!all)
                            isSelected = component.Data.GetType().InvokeMember("IsSelected", System.Reflection.BindingFlags.GetProperty, null, component.Data, null);
                            if (isSelected != null && (bool)isSelected)
                            {
                                // Defaults to one copy, and a failed NumberOfElements read keeps
                                // that default. For example a component reporting 3 is added three
                                // times, each entry recording 3, and one reporting 0 is not added
                                // at all.
                                int numberOfElement = 1;
                                try
                                {
                                    if((options & REXSelectionOptions.CloneGroupedElements) != 0)
                                        numberOfElement = (int)(component.Data).GetType().InvokeMember("NumberOfElements", System.Reflection.BindingFlags.GetProperty, null, component.Data, null);
                                }
                                catch
                                {
                                }
                                for(int n = 0; n < numberOfElement; n++)
                                    result.Add(new REXRSASelectedObject(component, levelName, numberOfElement));
                            }
                        }
                        catch { }
                    }
                }
                application.Interactive = 1;
            }
            catch
            {
                // A failure anywhere in the walk returns whatever was collected up to that point.
                application.Interactive = 1;
            }
            return result;
        }

        /// <summary>
        /// Follows Reinforcement.Bars.Count on the component data by reflection; true only for a
        /// non-zero count, false when any step is null, missing or not an int.
        /// </summary>
        private bool IsReinforcement(object obj)
        {
            try
            {
                object reinforcement = obj.GetType().InvokeMember("Reinforcement", System.Reflection.BindingFlags.GetProperty, null, obj, null);
                if (reinforcement != null)
                {
                    object bars = reinforcement.GetType().InvokeMember("Bars", System.Reflection.BindingFlags.GetProperty, null, reinforcement, null);
                    if (bars != null)
                    {
                        object count = bars.GetType().InvokeMember("Count", System.Reflection.BindingFlags.GetProperty, null, bars, null);
                        if(count != null)
                        {
                            return (int)count != 0 ;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }
    }
}
