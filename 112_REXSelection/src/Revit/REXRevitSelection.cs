/*
 * Reads the elements selected in the active Revit document, or all elements the parameters proxy
 * returns, and converts them into REX selection elements. CreateSelection picks the source and
 * hands each element to ProcessRevitElement. That method replaces the element by its host and
 * drops hosts already in the result. It then matches the host's built-in category against the
 * filter by name and fills one entry per matching filter category according to the option flags.
 * Anything whose category is not in the filter, or that has no category, only sets the result's
 * unsupported flag. Extension data is saved and loaded on the Revit element itself through the
 * parameters proxy built in the constructor.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.REX.Framework;
using REX.Common;
using REX.Common.Parameters;
using REX.Common.Revit.Parameters;
using DB = Autodesk.Revit.DB;
using Element = Autodesk.Revit.DB.Element;

namespace REX.Selection.Revit
{
    internal class REXRevitSelection : IREXSelection
    {
        /// <summary>
        /// Null when the constructor argument is not a Revit application; the parameters proxy is
        /// then never created.
        /// </summary>
        private Autodesk.Revit.ApplicationServices.Application application;
        private REXParametersProxy parameters;

        #region Constructors


        public REXRevitSelection(object application)
        {
            this.application = application as Autodesk.Revit.ApplicationServices.Application;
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
        
        #region IREXSelection implementation

        /// <summary>
        /// Get reads the active document's current selection; GetAll below passes true to use every
        /// element from the parameters proxy.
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
        /// The element must be a Revit Element; the cast throws for anything else.
        /// </summary>
        public bool SaveData(object element, string name, object data)
        {
            return parameters.Parameters.SaveToHost((Element)element, name, data);
        }
        public object LoadData(object element, string name)
        {
            return parameters.Parameters.LoadFromHost((Element)element, name);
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
            // Null is stored in the list when nothing is saved under the key or the saved value is
            // not a List<long>; the result is true either way.
            selectedElement.ListRevitElementID = LoadData(element, "REX.Selection.Revit.Ids") as List<long>;
            return true;
        }

        #endregion IREXSelection


        #region Private helper methods

        /// <summary>
        /// Only a null or empty geometry type passes; any non-empty value rejects the element.
        /// </summary>
        private bool CheckGeometryType(Element element, string geometryType)
        {
            if (String.IsNullOrEmpty(geometryType))
                return true;
            
            return false;
        }

        /// <summary>
        /// Returns the material referenced by the first parameter that is a material reference
        /// stored as an ElementId, or null when the element is null, no such parameter exists or
        /// the id does not resolve to a Material.
        /// </summary>
        private Material GetMaterial(Document document, Element element)
        {
            if (element != null)
            {
                foreach (Parameter param in element.Parameters)
                {
                    if (param.Definition.GetDataType() == SpecTypeId.Reference.Material && param.StorageType == StorageType.ElementId)
                    {
                        ElementId materialId = param.AsElementId();
                        return document.GetElement(materialId) as Autodesk.Revit.DB.Material;
                    }
                }
            }
            return null;
        }

        private REXSelectionElements CreateSelection(REXSelectionOptions options, REXSelectionFilter filter, bool all)
        {
            var result = new REXSelectionElements();
            UIApplication ui_application = new UIApplication(application);
            result.UnsupportedElementsExist = false;

            if (all)
            {
                foreach (Element element in parameters.Parameters.GetElements())
                {
                    ProcessRevitElement(options, filter, result, element);
                }
            }
            else
            {
                // ActiveUIDocument needs an open document; GetElement turns each selected id into
                // its element.
                foreach (var id in ui_application.ActiveUIDocument.Selection.GetElementIds())
                {
                    Element element = ui_application.ActiveUIDocument.Document.GetElement(id);
                    ProcessRevitElement(options, filter, result, element);
                }
            }
            return result;
        }

        private void ProcessRevitElement(REXSelectionOptions options, REXSelectionFilter filter,
            REXSelectionElements elements, Element element)
        {
            // Elements with a host are reported through that host, so a hosted element and its
            // host collapse into one entry.
            Element host = parameters.Parameters.GetHostElement(element);
            if (host == null)
                host = element;

            // Skips a host already added, looked up by its integer id in the result.
            if (elements[host.Id.IntegerValue] != null)
                return;

            if (host.Category != null)
            {
                // The category id is cast to BuiltInCategory and its enum name is matched
                // case-insensitively against filter category names; an id that is not a defined
                // member gives a numeric name that matches nothing.
                BuiltInCategory category = (BuiltInCategory)host.Category.Id.IntegerValue;

                bool isUnsuported = true;
                foreach (var item in filter.Categories)
                {
                    // Each matching filter category adds its own entry, so two filter items with
                    // the same name produce two entries for one host.
                    if (String.Compare(item.Name, category.ToString(), true) == 0 && CheckGeometryType(element, item.GeometryType))
                    {
                        var selectElement = new REXSelectionElement();
                        selectElement.ElementType = item.ElementType;

                        selectElement.ListElementID.Add(((int)host.Id.IntegerValue));
                        if ((options & REXSelectionOptions.Elements) != 0)
                        {
                            selectElement.ListElements.Add(host);
                        }
                        if ((options & REXSelectionOptions.Mark) != 0)
                        {
                            selectElement.Mark = parameters.Parameters.GetValue(host, REXParameter.ParameterType.MARK);
                        }
                        if ((options & REXSelectionOptions.Name) != 0)
                        {
                            selectElement.Name = host.Name;
                        }
                        if ((options & REXSelectionOptions.Material) != 0)
                        {
                            selectElement.Material = GetMaterial(host.Document, host);
                        }
                        if ((options & REXSelectionOptions.Level) != 0)
                        {
                            // LevelId is resolved to the level element; an element without a level
                            // contributes null.
                            selectElement.ListLevels.Add(host.Document.GetElement(host.LevelId));
                        }
                        if ((options & REXSelectionOptions.Reinforcement) != 0)
                        {
                            // The rebar volume is read in Revit internal units; any value above
                            // Double.Epsilon counts as reinforced, and elements without the
                            // parameter keep the defaults.
                            Parameter param = host.get_Parameter(BuiltInParameter.STRUCTURAL_REBAR_VOLUME);
                            if (param != null)
                            {
                                selectElement.ReinforcementExist = param.AsDouble() > Double.Epsilon;
                                selectElement.ReinforcementVolume = param.AsDouble();
                            }
                        }
                        if ((options & REXSelectionOptions.REXData) != 0)
                        {
                            selectElement.REXDataExist = parameters.Parameters.IsExtensionsData(host);
                            if (selectElement.REXDataExist)
                            {
                                List<Element> list = new List<Element>();
                                foreach (var extension in parameters.Parameters.GetExtensionsIdFromElement(host, ref list, false))
                                {
                                    // A module is listed when no REX environment is current, or
                                    // when its standard extension file exists on disk.
                                    if (REXEnvironment.Current == null ||
                                        System.IO.File.Exists(
                                            REXAccessibility.GetStandardExtensionFullPath(REXEnvironment.Current,
                                                extension)))
                                        selectElement.Modules.Add(new REXSelectionModule(extension, "", false, true));
                                }

                                if ((options & REXSelectionOptions.AdditionalData) != 0)
                                {
                                    // Additional data is loaded only for hosts that already carry
                                    // extension data.
                                    LoadAdditionalData(host, selectElement);
                                }
                            }
                        }

                        REXSelection.SetModules(selectElement, item);
                        if ((options & REXSelectionOptions.ForceOneElementType) != 0)
                            REXSelection.ForceOneElementType(selectElement);

                        elements.Add(selectElement);
                        isUnsuported = false;
                    }
                }

                // Hosts with no matching category set the unsupported flag and are not added; the
                // flag is never cleared once set.
                if (isUnsuported && !elements.UnsupportedElementsExist)
                {
                    elements.UnsupportedElementsExist = true;
                    return;
                }
            }
            else if (!elements.UnsupportedElementsExist)
            {
                // Elements whose host has no category are likewise counted only as unsupported.
                elements.UnsupportedElementsExist = true;
            }
        }

        #endregion Private helper methods
    }
}
