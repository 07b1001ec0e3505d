using System.Collections.Generic;
using Autodesk.Revit.DB;
using RVT2LMV;

namespace Autodesk.RevitExtractor.Data
{
    public partial class PropertyProvider
    {
        /// <summary>
        /// The definition a parameter's property is stored under: its English name, group and
        /// localized name from the definition manager, its data type, and the read-only and hidden
        /// flags. Null when the map holds no such parameter.
        /// </summary>
        private PropertyDefinition GetPropertyDefinition(IDictionary<ElementId, Parameter> parametersMap, ElementId parameterId)
        {
            if (!parametersMap.TryGetValue(parameterId, out Parameter param) || param == null)
            {
                return null;
            }

            DefinitionProxy defProxy = _paramDefManager.GetParamDef(param);
            string name = _paramDefManager.GetEnglishName(parameterId, defProxy) ?? param.Definition?.Name ?? string.Empty;
            string category = _paramDefManager.GetGroupName(parameterId, defProxy) ?? string.Empty;
            string displayName = _paramDefManager.GetLocalizedName(parameterId, defProxy) ?? name;
            int flags = 0;
            if (param.IsReadOnly) flags |= afReadOnly;
            if (defProxy is InternalDefinitionProxy internalDef && !internalDef.Visible) flags |= afHidden;
            return new PropertyDefinition(name, category, displayName, defProxy?.GetDataType()?.TypeId ?? string.Empty, flags);
        }
    }
}
