// Stand-in for the host API's parameters (Autodesk.Revit.DB.Parameter, Definition, BuiltInParameter,
// StorageType): values of an element read and written by name or built-in id.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    /// <summary>Built-in parameter ids the stand-in knows; each maps to a parameter name below.</summary>
    public enum BuiltInParameter
    {
        INVALID = -1,
        ROOM_NAME = -1001,
        ROOM_NUMBER = -1002,
        SPACE_ASSOC_ROOM_NAME = -1003,
        SPACE_ASSOC_ROOM_NUMBER = -1004,
        LEVEL_ELEV = -1005,
        ALL_MODEL_INSTANCE_COMMENTS = -1006,
        ALL_MODEL_MARK = -1007,
        ELEM_TYPE_PARAM = -1008,
        VIEW_PHASE = -1012000,
        VIEW_ASSOCIATED_LEVEL = -1012001,
        INVALID_PROGRESS_PARAM = -1074,
        PLAN_VIEW_LEVEL = -1012002,  // 024
        START_EXTENSION = -1009,
        END_EXTENSION = -1010,
        START_JOIN_CUTBACK = -1011,
        END_JOIN_CUTBACK = -1012,
        FAMILY_BASE_LEVEL_PARAM = -1013,
        FAMILY_TOP_LEVEL_PARAM = -1014,
        FAMILY_BASE_LEVEL_OFFSET_PARAM = -1015,
        FAMILY_TOP_LEVEL_OFFSET_PARAM = -1016,
        STRUCTURAL_MATERIAL_PARAM = -1001316,
        STRUCTURAL_BEND_DIR_ANGLE = -1013451,
        ROOM_PHASE = -1017,  // 106
        ELEM_FAMILY_PARAM = -1018,  // 106
        ELEM_CATEGORY_PARAM = -1019,  // 106
        RBS_DUCT_FITTING_LOSS_METHOD_SERVER_PARAM = -1114146,  // 106
        RBS_PIPE_FITTING_LOSS_METHOD_SERVER_PARAM = -1114147,  // 106
        VIEW_PHASE_FILTER = -1012004,  // 049
        BASEPOINT_ELEVATION_PARAM = -1001368,  // 049
    }

    public enum StorageType { None, Integer, Double, String, ElementId }

    public partial class Definition
    {
        internal Definition(string name) { Name = name; }
        public string Name { get; }
    }

    public partial class InternalDefinition : Definition
    {
        internal InternalDefinition(string name, BuiltInParameter builtIn) : base(name) { BuiltInParameter = builtIn; }
        public BuiltInParameter BuiltInParameter { get; }
    }

    public partial class Parameter
    {
        /// <summary>Names of the built-in parameters (the names the model file uses). ROOM_NAME is the element's name.</summary>
        internal static readonly Dictionary<BuiltInParameter, string> BuiltInNames = new Dictionary<BuiltInParameter, string>
        {
            { BuiltInParameter.ROOM_NAME, "Name" },
            { BuiltInParameter.ROOM_NUMBER, "Number" },
            { BuiltInParameter.SPACE_ASSOC_ROOM_NAME, "Room Name" },
            { BuiltInParameter.SPACE_ASSOC_ROOM_NUMBER, "Room Number" },
            { BuiltInParameter.LEVEL_ELEV, "Elevation" },
            { BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, "Comments" },
            { BuiltInParameter.ALL_MODEL_MARK, "Mark" },
            { BuiltInParameter.INVALID_PROGRESS_PARAM, "Path" },
            { BuiltInParameter.ELEM_TYPE_PARAM, "Type" },
            { BuiltInParameter.START_EXTENSION, "Start Extension" },
            { BuiltInParameter.END_EXTENSION, "End Extension" },
            { BuiltInParameter.START_JOIN_CUTBACK, "Start Join Cutback" },
            { BuiltInParameter.END_JOIN_CUTBACK, "End Join Cutback" },
            { BuiltInParameter.FAMILY_BASE_LEVEL_PARAM, "Base Level" },
            { BuiltInParameter.FAMILY_TOP_LEVEL_PARAM, "Top Level" },
            { BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM, "Base Offset" },
            { BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM, "Top Offset" },
            { BuiltInParameter.STRUCTURAL_MATERIAL_PARAM, "Material" },
            { BuiltInParameter.STRUCTURAL_BEND_DIR_ANGLE, "Cross-Section Rotation" },
        };

        private readonly Func<string> m_get;
        private readonly Action<string> m_set;

        private Parameter(Element element, InternalDefinition definition, Func<string> get, Action<string> set)
        {
            Element = element;
            Definition = definition;
            m_get = get;
            m_set = set;
        }

        /// <summary>A parameter stored in the element's values under its name.</summary>
        internal static Parameter Stored(Element element, string name, BuiltInParameter builtIn = BuiltInParameter.INVALID)
        {
            if (name == "Name")
                return new Parameter(element, new InternalDefinition(name, builtIn), () => element.Name, v => element.Name = v);
            return new Parameter(element, new InternalDefinition(name, builtIn), () => element.GetValue(name), v => element.SetValue(name, v));
        }

        /// <summary>A read-only parameter whose value the host computes.</summary>
        internal static Parameter Computed(Element element, BuiltInParameter builtIn, Func<string> get)
        {
            BuiltInNames.TryGetValue(builtIn, out string name);
            return new Parameter(element, new InternalDefinition(name ?? builtIn.ToString(), builtIn), get, null);
        }

        public Element Element { get; }
        public Definition Definition { get; }
        public bool IsReadOnly => m_set == null;
        public bool HasValue => m_get() != null;
        public StorageType StorageType => StorageType.String;

        public string AsString() => m_get();

        public double AsDouble()
        {
            double.TryParse(m_get(), NumberStyles.Float, CultureInfo.InvariantCulture, out double d);
            return d;
        }

        public int AsInteger()
        {
            int.TryParse(m_get(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int i);
            return i;
        }

        /// <summary>Writing needs an open transaction; a read-only parameter refuses.</summary>
        public bool Set(string value)
        {
            if (IsReadOnly) throw new Exceptions.InvalidOperationException("The parameter is read-only.");
            m_set(value);
            return true;
        }

        public bool Set(double value) => Set(value.ToString("R", CultureInfo.InvariantCulture));
    }

    public partial class Element
    {
        /// <summary>The built-in parameter of this element; null when the stand-in has no name for it.</summary>
        public Parameter get_Parameter(BuiltInParameter parameterId) => GetBuiltInParameter(parameterId);

        /// <summary>The first parameter with this name, null when the element has none.</summary>
        public Parameter LookupParameter(string name)
        {
            foreach (KeyValuePair<BuiltInParameter, string> pair in Parameter.BuiltInNames)
            {
                if (pair.Value == name)
                {
                    Parameter p = GetBuiltInParameter(pair.Key);
                    if (p != null && (p.IsReadOnly || name == "Name" || Values.ContainsKey(name))) return p;
                }
            }
            return Values.ContainsKey(name) ? Parameter.Stored(this, name) : null;
        }

        internal virtual Parameter GetBuiltInParameter(BuiltInParameter parameterId)
        {
            if (Parameter.BuiltInNames.TryGetValue(parameterId, out string name))
            {
                if (parameterId == BuiltInParameter.SPACE_ASSOC_ROOM_NAME || parameterId == BuiltInParameter.SPACE_ASSOC_ROOM_NUMBER)
                    return null;
                return Parameter.Stored(this, name, parameterId);
            }
            return null;
        }
    }
}
