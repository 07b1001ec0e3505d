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
        INSTANCE_BEAM_START_EXTENSION_PARAM = -1009,
        INSTANCE_BEAM_END_EXTENSION_PARAM = -1010,
        CURVE_ELEM_ARC_RADIUS = -1011,
        FAMILY_BASE_LEVEL_PARAM = -1012,
        FAMILY_TOP_LEVEL_PARAM = -1013,
        FAMILY_BASE_LEVEL_OFFSET_PARAM = -1014,
        FAMILY_TOP_LEVEL_OFFSET_PARAM = -1015,
        ANALYTICAL_RESULTS_START = -1016,
        ANALYTICAL_RESULTS_END = -1017,
        NORTH_BEAM_FZ = -1018,
        SOUTH_BEAM_FZ = -1019,
        EAST_BEAM_FZ = -1020,
        WEST_BEAM_FZ = -1021,
        ABOVE_BEAM_FZ = -1022,
        BELOW_BEAM_FZ = -1023,
        NORTH_BEAM_MX = -1024,
        SOUTH_BEAM_MX = -1025,
        EAST_BEAM_MX = -1026,
        WEST_BEAM_MX = -1027,
        ABOVE_BEAM_MX = -1028,
        BELOW_BEAM_MX = -1029,
        STRUCTURAL_BEAM_END0_FORCE_X = -1030,
        STRUCTURAL_BEAM_END0_FORCE_Y = -1031,
        STRUCTURAL_BEAM_END0_FORCE_Z = -1032,
        STRUCTURAL_BEAM_END1_FORCE_X = -1033,
        STRUCTURAL_BEAM_END1_FORCE_Y = -1034,
        STRUCTURAL_BEAM_END1_FORCE_Z = -1035,
        STRUCTURAL_BEAM_END0_MOMENT_XX = -1036,
        STRUCTURAL_BEAM_END0_MOMENT_YY = -1037,
        STRUCTURAL_BEAM_END0_MOMENT_ZZ = -1038,
        STRUCTURAL_BEAM_END1_MOMENT_XX = -1039,
        STRUCTURAL_BEAM_END1_MOMENT_YY = -1040,
        STRUCTURAL_BEAM_END1_MOMENT_ZZ = -1041,
        POINT_STEEL_ELEMENT_SELECTED_HOLE_TYPE = -1042,
        STEEL_ELEMENT_PROPERTIES_PARAM_MATERIAL = -1043,
        STEEL_ELEMENT_PROPERTIES_PARAM_AUTONAME = -1044,
        STEEL_ELEMENT_PROPERTIES_PARAM_RID = -1045,
        STRUCTURAL_SECTION_COMMON_WIDTH = -1046,
        STRUCTURAL_SECTION_COMMON_HEIGHT = -1047,
        STRUCTURAL_SECTION_ISHAPE_FLANGETHICKNESS = -1048,
        STRUCTURAL_SECTION_ISHAPE_WEBTHICKNESS = -1049,
        STRUCTURAL_SECTION_COMMON_NOMINAL_WEIGHT = -1050,
        STRUCTURAL_SECTION_PIPESTANDARD_WALLNOMINALTHICKNESS = -1051,
        STRUCTURAL_SECTION_COMMON_DIAMETER = -1052,
        STRUCTURAL_MATERIAL_PARAM = -1053,
        POINT_STEEL_ELEMENT_SELECTED_WELD_TYPE = -1054,
        POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_01 = -1055,
        POINT_STEEL_ELEMENT_SELECTED_SIZE_01 = -1056,
        POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_02 = -1057,
        POINT_STEEL_ELEMENT_SELECTED_SIZE_02 = -1058,
        POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_03 = -1059,
        POINT_STEEL_ELEMENT_SELECTED_SIZE_03 = -1060,
        POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_04 = -1061,
        POINT_STEEL_ELEMENT_SELECTED_SIZE_04 = -1062,
        POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_05 = -1063,
        POINT_STEEL_ELEMENT_SELECTED_SIZE_05 = -1064,
        POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_06 = -1065,
        POINT_STEEL_ELEMENT_SELECTED_SIZE_06 = -1066,
        POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_01 = -1067,
        POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_01 = -1068,
        POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_02 = -1069,
        POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_02 = -1070,
        POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_03 = -1071,
        POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_03 = -1072,
        POINT_STEEL_ELEMENT_SELECTED_DETAIL = -1073,
        POINT_STEEL_ELEMENT_SELECTED_NOOFBTROWS = -1074,
        POINT_STEEL_ELEMENT_SELECTED_NOOFBTCOLUMNS = -1075,
        POINT_STEEL_ELEMENT_SELECTED_ORIENTEDNOOFBTROWS = -1076,
        POINT_STEEL_ELEMENT_SELECTED_ORIENTEDNOOFBTCOLUMNS = -1077,
        POINT_STEEL_ELEMENT_SELECTED_ZCLIP = -1078,
        POINT_STEEL_ELEMENT_SELECTED_HEIGHT = -1079,
        POINT_STEEL_ELEMENT_SELECTED_LENGTH = -1080,
        POINT_STEEL_ELEMENT_SELECTED_RADIUS_ALL = -1081,
        POINT_STEEL_ELEMENT_SELECTED_RADIUS = -1082,
        STRUCTURAL_FOUNDATION_WIDTH = -1083,
        STRUCTURAL_FOUNDATION_LENGTH = -1084,
        STRUCTURAL_FOUNDATION_VOLUME = -1085,
        FLOOR_ATTR_THICKNESS_PARAM = -1086,
        WALL_ATTR_WIDTH_PARAM = -1087,
        STRUCTURAL_SECTION_SHAPE = -1088,
        STRUCTURAL_ANALYTICAL_MODEL = -1089,
        STRUC_SECTION_COMMON_WIDTH = -1090,
        STRUC_SECTION_COMMON_HEIGHT = -1091,
        STRUC_SECTION_I_SHAPE_FLANGE_THICKNESS = -1092,
        STRUC_SECTION_I_SHAPE_WEB_THICKNESS = -1093,
        STRUC_SECTION_I_SHAPE_WEB_FILLET = -1094,
        STRUC_SECTION_I_SHAPE_FLANGE_FILLET = -1095,
        STRUC_SECTION_BOLT_SPACING = -1096,
        STRUC_SECTION_BOLT_SPACING_BETWEEN_ROWS = -1097,
        STRUC_SECTION_BOLT_EDGE_DISTANCE = -1098,
        STRUC_SECTION_SLOPED_FLANGE_ANGLE = -1099,
        STRUC_SECTION_I_SHAPE_BOT_FLANGE_WIDTH = -1100,
        STRUC_SECTION_I_SHAPE_TOP_FLANGE_WIDTH = -1101,
        STRUC_SECTION_I_SHAPE_BOT_FLANGE_THICKNESS = -1102,
        STRUC_SECTION_I_SHAPE_TOP_FLANGE_THICKNESS = -1103,
        STRUC_SECTION_COMMON_CENTROID_VERTICAL = -1104,
        STRUC_SECTION_COMMON_CENTROID_HORIZ = -1105,
        STRUC_SECTION_I_SHAPE_FLANGE_THICKNESS_LOCATION = -1106,
        STRUC_SECTION_COMMON_WALL_NOMINAL_THICKNESS = -1107,
        STRUC_SECTION_LIP_LENGTH = -1108,
        STRUC_SECTION_HSS_INNERFILLET = -1109,
        POINT_STEEL_ELEMENT_SELECTED_THICKNESS = -1110,
        POINT_STEEL_ELEMENT_SELECTED_PIPE_WALL_THICKNESS = -1111,
        POINT_STEEL_ELEMENT_SELECTED_BTROWDIST = -1112,
        POINT_STEEL_ELEMENT_SELECTED_BTCOLUMNDIST = -1113,
        POINT_STEEL_ELEMENT_SELECTED_ORIENTEDBTROWPITCH = -1114,
        POINT_STEEL_ELEMENT_SELECTED_ORIENTEDBTCOLUMNPITCH = -1115,
        POINT_STEEL_ELEMENT_SELECTED_BTROWPITCH = -1116,
        POINT_STEEL_ELEMENT_SELECTED_BTCOLUMNPITCH = -1117,
        POINT_STEEL_ELEMENT_SELECTED_TOPCLH = -1118,
        POINT_STEEL_ELEMENT_SELECTED_TOPDIST = -1119,
        POINT_STEEL_ELEMENT_SELECTED_BOTTOMCLH = -1120,
        POINT_STEEL_ELEMENT_SELECTED_BOTTOMDIST = -1121,
        POINT_STEEL_ELEMENT_SELECTED_LEFTCLH = -1122,
        POINT_STEEL_ELEMENT_SELECTED_LEFTDIST = -1123,
        POINT_STEEL_ELEMENT_SELECTED_RIGHTCLH = -1124,
        POINT_STEEL_ELEMENT_SELECTED_RIGHTDIST = -1125,
        POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_TOPDIST = -1126,
        POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_BOTTOMDIST = -1127,
        POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_LEFTDIST = -1128,
        POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_NOOFROWS = -1129,
        POINT_STEEL_ELEMENT_SELECTED_ANCHOR_LENGTH = -1130,
        POINT_STEEL_ELEMENT_SELECTED_SIZE = -1131,
        POINT_STEEL_ELEMENT_SELECTED_PENETRATION = -1132,
        POINT_STEEL_ELEMENT_SELECTED_BREAK_ANGLE = -1133,
        POINT_STEEL_ELEMENT_SELECTED_BLOCK_WIDTH = -1134,
        POINT_STEEL_ELEMENT_SELECTED_HOLE_DIAMETER = -1135,
        POINT_STEEL_ELEMENT_SELECTED_SLOT_LENGTH = -1136,
        POINT_STEEL_ELEMENT_SELECTED_SLOT_DIRECTION = -1137,
        POINT_STEEL_ELEMENT_SELECTED_HEAD_DIAMETER = -1138,
        POINT_STEEL_ELEMENT_SELECTED_HOLE_DEPTH = -1139,
        POINT_STEEL_ELEMENT_SELECTED_ANGLE_ROW = -1140,
        POINT_STEEL_ELEMENT_SELECTED_ANGLE_COLUMN = -1141,
        POINT_STEEL_ELEMENT_SELECTED_ANGLE_HOLE = -1142,
        POINT_STEEL_ELEMENT_SELECTED_THREAD_DEPTH = -1143,
        POINT_STEEL_ELEMENT_SELECTED_HEAD_DEPTH = -1144,
        POINT_STEEL_ELEMENT_SELECTED_THREAD_TYPE = -1145,
        POINT_STEEL_ELEMENT_SELECTED_VERTICALFILLETTYPE = -1146,
        POINT_STEEL_ELEMENT_SELECTED_VERTILEFILLETWIDTH = -1147,
        POINT_STEEL_ELEMENT_SELECTED_VERTILEFILLETHEIGHT = -1148,
        POINT_STEEL_ELEMENT_SELECTED_REVWIDTH = -1149,
        POINT_STEEL_ELEMENT_SELECTED_REVANGLE = -1150,
        POINT_STEEL_ELEMENT_SELECTED_WIDTH2 = -1151,
        POINT_STEEL_ELEMENT_SELECTED_ANGLE_1 = -1152,
        POINT_STEEL_ELEMENT_SELECTED_ANGLE_2 = -1153,
        POINT_STEEL_ELEMENT_SELECTED_HEIGHT_ALL = -1154,
        POINT_STEEL_ELEMENT_SELECTED_LOADING = -1155,
        POINT_STEEL_ELEMENT_SELECTED_TYPE_BOLTS = -1156,
        POINT_STEEL_ELEMENT_SELECTED_LENGTH_BOLTS = -1157,
        POINT_STEEL_ELEMENT_SELECTED_DIAMETER = -1158,
        POINT_STEEL_ELEMENT_SELECTED_DESIGN_METHOD = -1159,
        POINT_STEEL_ELEMENT_SELECTED_WIDTH = -1160,
        STRUC_SECTION_LIP_WIDTH = -1161,
        STRUC_SECTION_HSS_OUTERFILLET = -1162,
        STRUCTURAL_BEND_DIR_ANGLE = -1163,
        YZ_JUSTIFICATION = -1164,
        Y_JUSTIFICATION = -1165,
        Z_JUSTIFICATION = -1166,
        Y_OFFSET_VALUE = -1167,
        Z_OFFSET_VALUE = -1168,
        INSTANCE_REFERENCE_LEVEL_PARAM = -1169,
        STRUCTURAL_BEAM_END0_ELEVATION = -1170,
        STRUCTURAL_BEAM_END1_ELEVATION = -1171,
        STRUC_SECTION_TOP_WEB_FILLET = -1172,
        STRUC_SECTION_BOLT_SPACING_WEB = -1173,
        STRUC_SECTION_BOLT_SPACING_BETWEEN_ROWS_WEB = -1174,
        STRUC_SECTION_BOLT_EDGE_DISTANCE_WEB = -1175,
        STRUC_SECTION_Z_SHAPE_BOT_FLANGE_WIDTH = -1176,
        POINT_STEEL_ELEMENT_SELECTED_LENGTH_ALL = -1177,
        POINT_STEEL_ELEMENT_SELECTED_WIDTH_ALL = -1178,
        POINT_STEEL_ELEMENT_SELECTED_THICKNESS_ALL = -1179,
        POINT_STEEL_ELEMENT_SELECTED_MATERIAL_ALL = -1180,
        POINT_STEEL_ELEMENT_SELECTED_REFERENCETOPLATE_ALLSWITCHER = -1181,
        POINT_STEEL_ELEMENT_SELECTED_PWELD_FILLET_ALLSWITCHER = -1182,
        POINT_STEEL_ELEMENT_SELECTED_ALLSWITCHER = -1183,
        POINT_STEEL_ELEMENT_SELECTED_ANCHOR_ALLSWITCHER = -1184,
        POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_ALLSWITCHER = -1185,
        STRUC_SECTION_COMMON_DIAMETER = -1186,
        STRUC_SECTION_AREA = -1187,
        STRUC_SECTION_COMMON_MOMENT_OF_INERTIA_STRONG_AXIS = -1188,
        STRUC_SECTION_COMMON_MOMENT_OF_INERTIA_WEAK_AXIS = -1189,
        STRUC_SECTION_COMMON_SHEAR_AREA_STRONG_AXIS = -1190,
        STRUC_SECTION_COMMON_SHEAR_AREA_WEAK_AXIS = -1191,
        STRUC_SECTION_COMMON_ELASTIC_MODULUS_STRONG_AXIS = -1192,
        STRUC_SECTION_COMMON_ELASTIC_MODULUS_WEAK_AXIS = -1193,
        STRUC_SECTION_COMMON_PLASTIC_MODULUS_STRONG_AXIS = -1194,
        STRUC_SECTION_COMMON_PLASTIC_MODULUS_WEAK_AXIS = -1195,
        STRUC_SECTION_COMMON_NOMINAL_WEIGHT = -1196,
        STRUC_SECTION_COMMON_PERIMETER = -1197,
        POINT_STEEL_ELEMENT_SELECTED_PWELD_FILLET_HEIGHT = -1198,
        POINT_STEEL_ELEMENT_SELECTED_PWELD_FILLET_LENGTH = -1199,
        POINT_STEEL_ELEMENT_SELECTED_BOLT_STANDARD = -1200,
        POINT_STEEL_ELEMENT_SELECTED_BOLT_GRADE = -1201,
        POINT_STEEL_ELEMENT_SELECTED_START_EXTENSION = -1202,
        POINT_STEEL_ELEMENT_SELECTED_END_EXTENSION = -1203,
        POINT_STEEL_ELEMENT_SELECTED_POINT = -1204,
        POINT_STEEL_ELEMENT_SELECTED_OFFSET = -1205,
        POINT_STEEL_ELEMENT_SELECTED_TYPE = -1206,
        POINT_STEEL_ELEMENT_SELECTED_PIPE_CIRCLE_DIAMETER = -1207,
        POINT_STEEL_ELEMENT_SELECTED_PIPE_DIAMETER = -1208,
        POINT_STEEL_ELEMENT_SELECTED_REVANGLE1 = -1209,
        POINT_STEEL_ELEMENT_SELECTED_REVANGLE2 = -1210,
        POINT_STEEL_ELEMENT_SELECTED_REVHEIGHT = -1211,
        POINT_STEEL_ELEMENT_SELECTED_SHAPE01 = -1212,
        POINT_STEEL_ELEMENT_SELECTED_ELEMENTONESIDEWELDGROUPID = -1213,
        POINT_STEEL_ELEMENT_SELECTED_LENGTH2 = -1214,
        CODEMIX_CUST_CONNECTION_SPARK = -1215,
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
