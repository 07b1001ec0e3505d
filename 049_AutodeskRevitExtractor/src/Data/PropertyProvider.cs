using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using RVT2LMV;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.RevitExtractor.Data
{
    /// <summary>
    /// Provider used to generate property with given parameter definition and element.
    /// </summary>
    public partial class PropertyProvider: IPropertyProvider
    {

        /// <summary>
        /// Indicates the parameter may be hidden in UI for the user.
        /// </summary>
        private const int afHidden = 0x0001;
        /// <summary>
        /// Indicates the parameter may be read-only for the user.
        /// </summary>
        private const int afReadOnly = 0x0008;
        /// <summary>
        /// Up to 339 optional fraction digits, so formatting an accuracy shows every significant
        /// decimal without rounding or trailing zeros.
        /// </summary>
        private static string ACCURACY_STRING_FORMAT_TEMPLATE = "0." + new string('#', 339);

        /// <summary>
        /// Paramter id to externall service id map
        /// </summary>
        private static Dictionary<long, ExternalServiceId> PARAMETER_ID_TO_EXTERNAL_SERVICE_ID_MAP = new Dictionary<long, ExternalServiceId>()
        {
           { -1114146L, ExternalServices.BuiltInExternalServices.DuctFittingAndAccessoryPressureDropService },
           { -1114147L, ExternalServices.BuiltInExternalServices.PipeFittingAndAccessoryPressureDropService},
        };

        /// <summary>
        /// These parameter ids are queried again even when the first query did not return them;
        /// whatever they yield is added as hidden.
        /// </summary>
        private static List<ElementId> FORCED_PARAMETER_IDS = new List<ElementId>()
        {
            new ElementId((BuiltInParameter)(-1002060)),
            new ElementId((BuiltInParameter)(-1002059))
        };

        /// <summary>
        /// Constuctor of the class.
        /// </summary>
        /// <param name="paramDefManager">ParamDefManager object used to provide the definition.</param>
        /// <param name="units">The project unit.</param>
        public PropertyProvider(IParamDefManager paramDefManager, Units units)
        {
            _paramDefManager = paramDefManager;
            _precisionCache = new Dictionary<ForgeTypeId, int>();
            _units = units;
        }

        /// <summary>
        /// Calculate the maximum precision for specified accuracy.
        /// </summary>
        /// <param name="accuracyKey">The specified accuracy.</param>
        /// <returns>The max precision.</returns>
        private int GetPrecision(ForgeTypeId accuracyKey)
        {
            // The precision is cached per spec, because each lookup formats the accuracy value as
            // a string.
            if (!_precisionCache.ContainsKey(accuracyKey))
            {
                var precision = 1;
                var formatOption = _units.GetFormatOptions(accuracyKey);
                if (null != formatOption)
                {
                    var str = formatOption.Accuracy.ToString(ACCURACY_STRING_FORMAT_TEMPLATE, System.Globalization.CultureInfo.InvariantCulture);
                    var position = str.IndexOf('.');
                    if (position != -1)
                    {
                        // Counts the digits after the decimal point, e.g. accuracy 0.01 formats as
                        // "0.01" and gives 2; a whole accuracy such as 1 has no point and keeps 1.
                        precision = str.Length - position - 1; // the length without the ending char is the precision we need
                    }
                }

                if (precision < 0)
                {
                    precision = 1;
                }

                _precisionCache[accuracyKey] = precision;
            }

            return _precisionCache[accuracyKey];
        }

        private PropertyDefinition GetPropertyDefinitionAccordingToStorageType(IDictionary<ElementId, Parameter> parametersMap, ElementId parameterId)
        {
            var storageType = parametersMap[parameterId].StorageType;
            switch (storageType)
            {
                case StorageType.String:
                case StorageType.Integer:
                case StorageType.Double:
                    return GetPropertyDefinition(parametersMap, parameterId);
                default:
                    break;
            }

            // Storage types other than string, integer and double, such as element ids, get the
            // invalid definition.
            return PropertyDefinition.Invalid;
        }

        /// <summary>
        /// Generate properties according to the query returned results.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="parameterValuesMap">The query returned results.</param>
        /// <param name="parametersMap">The parameters map. The key is parameter id and the value is the parameter.</param>
        /// <param name="extraParamIds">The parameter ids of the parameters that queried but get null result.</param>
        /// <returns>The generated properties. The key is parameter id and the value is the property.</returns>        
        private  Dictionary<ElementId, PropertyBase> GenerateProperties(Element element, IReadOnlyDictionary<ElementId, object> parameterValuesMap,
            Dictionary<ElementId, Parameter> parametersMap, ref List<ElementId> extraParamIds)
        {
            var res = new Dictionary<ElementId, PropertyBase>();
            foreach(KeyValuePair<ElementId, object> entry in parameterValuesMap)
            {
                var propertyDefinition = GetPropertyDefinitionAccordingToStorageType(parametersMap , entry.Key);
                // Removing the key from extraParamIds marks a forced parameter as already
                // produced, so it is not queried again.
                if (propertyDefinition != null)
                {
                    if (null != extraParamIds)
                    {
                        extraParamIds.Remove(entry.Key);
                    }
                     
                    var param = parametersMap[entry.Key];
                    var paramDef = _paramDefManager.GetParamDef(param);
                    switch (entry.Value)
                    {
                        case int intVal:
                            // Yes/No parameters are stored as integers; any nonzero value means
                            // true.
                            if (SpecTypeId.Boolean.YesNo == paramDef.GetDataType())
                            {
                                res[entry.Key] = new BooleanProperty(propertyDefinition, intVal != 0);
                                break;
                            }

                            res[entry.Key] = new IntegerProperty(propertyDefinition, intVal);
                            break;
                        case double doubleVal:
                            var units = string.Empty;
                            var precision = 0;
                            // Plain numbers keep internal units, no unit label and precision 0;
                            // all other doubles are converted to their display unit.
                            if(paramDef.GetDataType() != SpecTypeId.Number)
                            {
                                var spec = param.GetUnitTypeId();
                                units = spec.TypeId.ToString();
                                precision = GetPrecision(paramDef.GetDataType());
                                doubleVal = UnitUtils.ConvertFromInternalUnits(doubleVal, spec);
                            }
                            // An "undef" unit id is reported as no unit.
                            if (units.Equals("undef", StringComparison.InvariantCultureIgnoreCase))//this is a bug of api that we have to do some extra special treatment for this situation
                            {
                                units = string.Empty;
                            }
                            res[entry.Key] = new DoubleProperty(propertyDefinition, units, precision, doubleVal);
                            break;
                        case string stringVal:
                            if (PARAMETER_ID_TO_EXTERNAL_SERVICE_ID_MAP.ContainsKey(entry.Key.Value))
                            {
                                // For the two pressure drop parameters the string holds a server
                                // GUID, which is replaced by that server's name when the server
                                // exists.
                                var ps = ExternalServiceRegistry.GetService(PARAMETER_ID_TO_EXTERNAL_SERVICE_ID_MAP[entry.Key.Value]).GetServer(Guid.Parse(stringVal));
                                if (null != ps)
                                {
                                    stringVal = ps.GetName();
                                }
                            }
                            var sp = new StringProperty(propertyDefinition, stringVal);
                            sp.IsHyperLink = paramDef.GetDataType() == SpecTypeId.String.Url;
                            res[entry.Key] = sp;
                            break;
                        case ElementId eidVal:
                            // A category value also sets the type's family parameter to the
                            // category name; the category entry itself stays invalid so it is
                            // filled from value strings later.
                            if (entry.Key.Value == (long)BuiltInParameter.ELEM_CATEGORY_PARAM)
                            {
                                var category = element.Document.GetElement(eidVal);
                                if (null != category)
                                {
                                    var categoryName = category.Name;
                                    var typeId = element.GetTypeId();
                                    var type = element.Document.GetElement(typeId);
                                    if (null != type)
                                    {
                                        var famParam = type.get_Parameter(BuiltInParameter.ELEM_FAMILY_PARAM);
                                        if (null != famParam)
                                        {
                                            var famParamId = famParam.Id;
                                            var dict = new Dictionary<ElementId, Parameter>();
                                            dict[famParamId] = famParam;
                                            res[famParamId] = new StringProperty(GetPropertyDefinition(dict, famParamId), categoryName);
                                        }
                                    }
                                }
                            }

                            res[entry.Key] = InvalidProperty.Property;
                            break;
                        default:
                            res[entry.Key] = InvalidProperty.Property;
                            break;
                    }
                }
            }

            return res;

        }

        /// <summary>
        /// Get all of the properties of the element within specified parameter ids.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="paramIds">The specified parameter ids.</param>
        /// <returns>The gotten properties.</returns>
        public List<PropertyBase> GetProperties(Element element, IEnumerable<ElementId> paramIds)
        {
            if (null == element)
            {
                return null;
            }

            var parameterValuesMap = element.GetAllParameterValues(paramIds);
            if(null == parameterValuesMap)//if it's null, we can do nothing to do.
            {
                return null;
            }

            var allParams = element.Parameters.Cast<Parameter>().ToDictionary(param => param.Id);
            // A copy is used because GenerateProperties removes the ids it produces from this
            // list.
            var extraIds = new List<ElementId>(FORCED_PARAMETER_IDS);
            var allEntries = GenerateProperties(element, parameterValuesMap, allParams, ref extraIds);

            if (extraIds.Any()) // we have generated all of the properties we can get and try to invoke again with cached ids (extraIds).
            {

                parameterValuesMap = element.GetAllParameterValues(extraIds);
                if (parameterValuesMap.Any())
                {
                    // Passing null disables removal tracking on the second pass.
                    extraIds = null;
                    var extraEntries = GenerateProperties(element, parameterValuesMap, allParams, ref extraIds);
                    foreach (var extraEntry in extraEntries)
                    {
                        // Entries from the first pass take priority over those from the retry.
                        if (!allEntries.ContainsKey(extraEntry.Key))
                        {
                            var entry = extraEntry.Value;
                            entry.Definition.Flags |= afHidden;
                            allEntries[extraEntry.Key] = entry;
                        }
                    }
                }
            }
            // now let's invoke GetAllParameterValueStrings() to patch properties with invalid property now
            var invalidEntries = allEntries.Where(entry => (entry.Value == InvalidProperty.Property || (entry.Value is IntegerProperty))).Select(entry => entry.Key).ToList();
            var parameterValueStringsMap = element.GetAllParameterValueStrings(invalidEntries);
            if (null != parameterValueStringsMap)
            {
                foreach (var element_property_pair in parameterValueStringsMap)
                {
                    // only to replace it when the result is valid
                    if (!string.IsNullOrEmpty(element_property_pair.Value))
                    {
                        var propertyDefinition = GetPropertyDefinition(allParams, element_property_pair.Key);
                        if (null != propertyDefinition)
                        {
                            if (allEntries.ContainsKey(element_property_pair.Key))
                            {
                                // The replacement keeps the earlier flags, so hidden forced
                                // parameters stay hidden.
                                propertyDefinition.Flags = allEntries[element_property_pair.Key].Definition.Flags;
                            }
                            allEntries[element_property_pair.Key] = new StringProperty(propertyDefinition, element_property_pair.Value);
                        }
                    }
                }
            }
            // we still remained un-replaced property
            var innerInvalidEntries = allEntries.Where(entry => (entry.Value == InvalidProperty.Property)).Select(entry => entry.Key).ToList();
            // Entries still invalid after the string pass are exported as empty strings rather
            // than dropped.
            foreach (var element_id in innerInvalidEntries)
            {
                var propertyDefinition = GetPropertyDefinition(allParams, element_id);
                allEntries[element_id] = new StringProperty(propertyDefinition, string.Empty);
            }
            // patch None to empty string
            foreach (var property in allEntries.Values.Where(val => (null == val as StringProperty) ? false : (val as StringProperty).Value == "<None>"))
            {
                (property as StringProperty).Value = string.Empty;
            }
            return allEntries.Values.ToList();
        }

        private readonly IParamDefManager _paramDefManager;

        private Dictionary<ForgeTypeId, int> _precisionCache;

        private Units _units;
    }
}
