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
        ALL_MODEL_TYPE_NAME = -1002002,
        PHASE_CREATED = -1012100,
        PHASE_DEMOLISHED = -1012101,
        DATUM_TEXT = -1002500,
        ELEM_TYPE_PARAM = -1008,
        VIEW_PHASE = -1012000,
        VIEW_ASSOCIATED_LEVEL = -1012001,
        VIEW_PHASE_FILTER = -1012003,
        // alignments (058): the alignment's own values and its station labels' and label types' values
        ALIGNMENT_DISPLAYED_END_STATION = -1155211,
        ALIGNMENT_DISPLAYED_START_STATION = -1155212,
        ALIGNMENT_DESCRIPTION = -1155213,
        ALIGNMENT_NAME = -1155214,
        ALIGNMENT_START_STATION_PARAM = -1155215,
        ALIGNMENT_END_STATION_PARAM = -1155216,
        ALIGNMENT_LABEL_DISTANCE = -1155217,
        STATION_VALUE = -1155218,
        TICK_MARK = -1155219,
        ALIGNMENT_STATION_SYMBOL_USE_HEAVY_END = -1155220,
        HEAVY_END_PEN = -1155221,
        BUI_OVERALL_SYMBOL_HEIGHT = -1155222,
        REFERENCE_VISIBILITY_MODIFIER = -1155223,
        ALIGNMENT_STATION_LABEL_WITHPREFIX = -1155224,
        ALIGNMENT_STATION_LABEL_SHOWFULLLABEL = -1155225,
        ALIGNMENT_STATION_LABEL_PLACEMENT_METHOD = -1155226,
        ALIGNMENT_STATION_LABEL_LABEL_VISIBILITY = -1155227,
        ALIGNMENT_STATION_LABEL_PREFIX_SUFFIX = -1155228,
        ALIGNMENT_STATION_LABEL_SPACE_BEFORE = -1155229,
        ALIGNMENT_STATION_LABEL_SPACE_AFTER = -1155230,
        ALIGNMENT_STATION_LABEL_LABEL_FORMAT = -1155231,
        ALIGNMENT_STATION_LABEL_TICKS = -1155232,
        ALIGNMENT_STATION_LABEL_TICK_FONT = -1155233,
        ALIGNMENT_STATION_LABEL_INNER_SYMBOL = -1155234,
        ALIGNMENT_STATION_LABEL_INNER_FONT = -1155235,
        ALIGNMENT_STATION_LABEL_OUTER_SYMBOL_OR_SPLIT = -1155236,
        ALIGNMENT_STATION_LABEL_READYTAB = -1155237,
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
        INSTANCE_BEAM_START_EXTENSION_PARAM = -101009,
        INSTANCE_BEAM_END_EXTENSION_PARAM = -101010,
        CURVE_ELEM_ARC_RADIUS = -101011,
        ANALYTICAL_RESULTS_START = -101016,
        ANALYTICAL_RESULTS_END = -101017,
        NORTH_BEAM_FZ = -101018,
        SOUTH_BEAM_FZ = -101019,
        EAST_BEAM_FZ = -101020,
        WEST_BEAM_FZ = -101021,
        ABOVE_BEAM_FZ = -101022,
        BELOW_BEAM_FZ = -101023,
        NORTH_BEAM_MX = -101024,
        SOUTH_BEAM_MX = -101025,
        EAST_BEAM_MX = -101026,
        WEST_BEAM_MX = -101027,
        ABOVE_BEAM_MX = -101028,
        BELOW_BEAM_MX = -101029,
        STRUCTURAL_BEAM_END0_FORCE_X = -101030,
        STRUCTURAL_BEAM_END0_FORCE_Y = -101031,
        STRUCTURAL_BEAM_END0_FORCE_Z = -101032,
        STRUCTURAL_BEAM_END1_FORCE_X = -101033,
        STRUCTURAL_BEAM_END1_FORCE_Y = -101034,
        STRUCTURAL_BEAM_END1_FORCE_Z = -101035,
        STRUCTURAL_BEAM_END0_MOMENT_XX = -101036,
        STRUCTURAL_BEAM_END0_MOMENT_YY = -101037,
        STRUCTURAL_BEAM_END0_MOMENT_ZZ = -101038,
        STRUCTURAL_BEAM_END1_MOMENT_XX = -101039,
        STRUCTURAL_BEAM_END1_MOMENT_YY = -101040,
        STRUCTURAL_BEAM_END1_MOMENT_ZZ = -101041,
        POINT_STEEL_ELEMENT_SELECTED_HOLE_TYPE = -101042,
        STEEL_ELEMENT_PROPERTIES_PARAM_MATERIAL = -101043,
        STEEL_ELEMENT_PROPERTIES_PARAM_AUTONAME = -101044,
        STEEL_ELEMENT_PROPERTIES_PARAM_RID = -101045,
        STRUCTURAL_SECTION_COMMON_WIDTH = -101046,
        STRUCTURAL_SECTION_COMMON_HEIGHT = -101047,
        STRUCTURAL_SECTION_ISHAPE_FLANGETHICKNESS = -101048,
        STRUCTURAL_SECTION_ISHAPE_WEBTHICKNESS = -101049,
        STRUCTURAL_SECTION_COMMON_NOMINAL_WEIGHT = -101050,
        STRUCTURAL_SECTION_PIPESTANDARD_WALLNOMINALTHICKNESS = -101051,
        STRUCTURAL_SECTION_COMMON_DIAMETER = -101052,
        POINT_STEEL_ELEMENT_SELECTED_WELD_TYPE = -101054,
        POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_01 = -101055,
        POINT_STEEL_ELEMENT_SELECTED_SIZE_01 = -101056,
        POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_02 = -101057,
        POINT_STEEL_ELEMENT_SELECTED_SIZE_02 = -101058,
        POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_03 = -101059,
        POINT_STEEL_ELEMENT_SELECTED_SIZE_03 = -101060,
        POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_04 = -101061,
        POINT_STEEL_ELEMENT_SELECTED_SIZE_04 = -101062,
        POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_05 = -101063,
        POINT_STEEL_ELEMENT_SELECTED_SIZE_05 = -101064,
        POINT_STEEL_ELEMENT_SELECTED_SHAPE_PASS_06 = -101065,
        POINT_STEEL_ELEMENT_SELECTED_SIZE_06 = -101066,
        POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_01 = -101067,
        POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_01 = -101068,
        POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_02 = -101069,
        POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_02 = -101070,
        POINT_STEEL_ELEMENT_SELECTED_DETAIL_SHAPE_PASS_03 = -101071,
        POINT_STEEL_ELEMENT_SELECTED_DETAIL_SIZE_03 = -101072,
        POINT_STEEL_ELEMENT_SELECTED_DETAIL = -101073,
        POINT_STEEL_ELEMENT_SELECTED_NOOFBTROWS = -101074,
        POINT_STEEL_ELEMENT_SELECTED_NOOFBTCOLUMNS = -101075,
        POINT_STEEL_ELEMENT_SELECTED_ORIENTEDNOOFBTROWS = -101076,
        POINT_STEEL_ELEMENT_SELECTED_ORIENTEDNOOFBTCOLUMNS = -101077,
        POINT_STEEL_ELEMENT_SELECTED_ZCLIP = -101078,
        POINT_STEEL_ELEMENT_SELECTED_HEIGHT = -101079,
        POINT_STEEL_ELEMENT_SELECTED_LENGTH = -101080,
        POINT_STEEL_ELEMENT_SELECTED_RADIUS_ALL = -101081,
        POINT_STEEL_ELEMENT_SELECTED_RADIUS = -101082,
        STRUCTURAL_FOUNDATION_WIDTH = -101083,
        STRUCTURAL_FOUNDATION_LENGTH = -101084,
        STRUCTURAL_FOUNDATION_VOLUME = -101085,
        FLOOR_ATTR_THICKNESS_PARAM = -101086,
        WALL_ATTR_WIDTH_PARAM = -101087,
        STRUCTURAL_SECTION_SHAPE = -101088,
        STRUCTURAL_ANALYTICAL_MODEL = -101089,
        STRUC_SECTION_COMMON_WIDTH = -101090,
        STRUC_SECTION_COMMON_HEIGHT = -101091,
        STRUC_SECTION_I_SHAPE_FLANGE_THICKNESS = -101092,
        STRUC_SECTION_I_SHAPE_WEB_THICKNESS = -101093,
        STRUC_SECTION_I_SHAPE_WEB_FILLET = -101094,
        STRUC_SECTION_I_SHAPE_FLANGE_FILLET = -101095,
        STRUC_SECTION_BOLT_SPACING = -101096,
        STRUC_SECTION_BOLT_SPACING_BETWEEN_ROWS = -101097,
        STRUC_SECTION_BOLT_EDGE_DISTANCE = -101098,
        STRUC_SECTION_SLOPED_FLANGE_ANGLE = -101099,
        STRUC_SECTION_I_SHAPE_BOT_FLANGE_WIDTH = -101100,
        STRUC_SECTION_I_SHAPE_TOP_FLANGE_WIDTH = -101101,
        STRUC_SECTION_I_SHAPE_BOT_FLANGE_THICKNESS = -101102,
        STRUC_SECTION_I_SHAPE_TOP_FLANGE_THICKNESS = -101103,
        STRUC_SECTION_COMMON_CENTROID_VERTICAL = -101104,
        STRUC_SECTION_COMMON_CENTROID_HORIZ = -101105,
        STRUC_SECTION_I_SHAPE_FLANGE_THICKNESS_LOCATION = -101106,
        STRUC_SECTION_COMMON_WALL_NOMINAL_THICKNESS = -101107,
        STRUC_SECTION_LIP_LENGTH = -101108,
        STRUC_SECTION_HSS_INNERFILLET = -101109,
        POINT_STEEL_ELEMENT_SELECTED_THICKNESS = -101110,
        POINT_STEEL_ELEMENT_SELECTED_PIPE_WALL_THICKNESS = -101111,
        POINT_STEEL_ELEMENT_SELECTED_BTROWDIST = -101112,
        POINT_STEEL_ELEMENT_SELECTED_BTCOLUMNDIST = -101113,
        POINT_STEEL_ELEMENT_SELECTED_ORIENTEDBTROWPITCH = -101114,
        POINT_STEEL_ELEMENT_SELECTED_ORIENTEDBTCOLUMNPITCH = -101115,
        POINT_STEEL_ELEMENT_SELECTED_BTROWPITCH = -101116,
        POINT_STEEL_ELEMENT_SELECTED_BTCOLUMNPITCH = -101117,
        POINT_STEEL_ELEMENT_SELECTED_TOPCLH = -101118,
        POINT_STEEL_ELEMENT_SELECTED_TOPDIST = -101119,
        POINT_STEEL_ELEMENT_SELECTED_BOTTOMCLH = -101120,
        POINT_STEEL_ELEMENT_SELECTED_BOTTOMDIST = -101121,
        POINT_STEEL_ELEMENT_SELECTED_LEFTCLH = -101122,
        POINT_STEEL_ELEMENT_SELECTED_LEFTDIST = -101123,
        POINT_STEEL_ELEMENT_SELECTED_RIGHTCLH = -101124,
        POINT_STEEL_ELEMENT_SELECTED_RIGHTDIST = -101125,
        POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_TOPDIST = -101126,
        POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_BOTTOMDIST = -101127,
        POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_LEFTDIST = -101128,
        POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_NOOFROWS = -101129,
        POINT_STEEL_ELEMENT_SELECTED_ANCHOR_LENGTH = -101130,
        POINT_STEEL_ELEMENT_SELECTED_SIZE = -101131,
        POINT_STEEL_ELEMENT_SELECTED_PENETRATION = -101132,
        POINT_STEEL_ELEMENT_SELECTED_BREAK_ANGLE = -101133,
        POINT_STEEL_ELEMENT_SELECTED_BLOCK_WIDTH = -101134,
        POINT_STEEL_ELEMENT_SELECTED_HOLE_DIAMETER = -101135,
        POINT_STEEL_ELEMENT_SELECTED_SLOT_LENGTH = -101136,
        POINT_STEEL_ELEMENT_SELECTED_SLOT_DIRECTION = -101137,
        POINT_STEEL_ELEMENT_SELECTED_HEAD_DIAMETER = -101138,
        POINT_STEEL_ELEMENT_SELECTED_HOLE_DEPTH = -101139,
        POINT_STEEL_ELEMENT_SELECTED_ANGLE_ROW = -101140,
        POINT_STEEL_ELEMENT_SELECTED_ANGLE_COLUMN = -101141,
        POINT_STEEL_ELEMENT_SELECTED_ANGLE_HOLE = -101142,
        POINT_STEEL_ELEMENT_SELECTED_THREAD_DEPTH = -101143,
        POINT_STEEL_ELEMENT_SELECTED_HEAD_DEPTH = -101144,
        POINT_STEEL_ELEMENT_SELECTED_THREAD_TYPE = -101145,
        POINT_STEEL_ELEMENT_SELECTED_VERTICALFILLETTYPE = -101146,
        POINT_STEEL_ELEMENT_SELECTED_VERTILEFILLETWIDTH = -101147,
        POINT_STEEL_ELEMENT_SELECTED_VERTILEFILLETHEIGHT = -101148,
        POINT_STEEL_ELEMENT_SELECTED_REVWIDTH = -101149,
        POINT_STEEL_ELEMENT_SELECTED_REVANGLE = -101150,
        POINT_STEEL_ELEMENT_SELECTED_WIDTH2 = -101151,
        POINT_STEEL_ELEMENT_SELECTED_ANGLE_1 = -101152,
        POINT_STEEL_ELEMENT_SELECTED_ANGLE_2 = -101153,
        POINT_STEEL_ELEMENT_SELECTED_HEIGHT_ALL = -101154,
        POINT_STEEL_ELEMENT_SELECTED_LOADING = -101155,
        POINT_STEEL_ELEMENT_SELECTED_TYPE_BOLTS = -101156,
        POINT_STEEL_ELEMENT_SELECTED_LENGTH_BOLTS = -101157,
        POINT_STEEL_ELEMENT_SELECTED_DIAMETER = -101158,
        POINT_STEEL_ELEMENT_SELECTED_DESIGN_METHOD = -101159,
        POINT_STEEL_ELEMENT_SELECTED_WIDTH = -101160,
        STRUC_SECTION_LIP_WIDTH = -101161,
        STRUC_SECTION_HSS_OUTERFILLET = -101162,
        YZ_JUSTIFICATION = -101164,
        Y_JUSTIFICATION = -101165,
        Z_JUSTIFICATION = -101166,
        Y_OFFSET_VALUE = -101167,
        Z_OFFSET_VALUE = -101168,
        INSTANCE_REFERENCE_LEVEL_PARAM = -101169,
        STRUCTURAL_BEAM_END0_ELEVATION = -101170,
        STRUCTURAL_BEAM_END1_ELEVATION = -101171,
        STRUC_SECTION_TOP_WEB_FILLET = -101172,
        STRUC_SECTION_BOLT_SPACING_WEB = -101173,
        STRUC_SECTION_BOLT_SPACING_BETWEEN_ROWS_WEB = -101174,
        STRUC_SECTION_BOLT_EDGE_DISTANCE_WEB = -101175,
        STRUC_SECTION_Z_SHAPE_BOT_FLANGE_WIDTH = -101176,
        POINT_STEEL_ELEMENT_SELECTED_LENGTH_ALL = -101177,
        POINT_STEEL_ELEMENT_SELECTED_WIDTH_ALL = -101178,
        POINT_STEEL_ELEMENT_SELECTED_THICKNESS_ALL = -101179,
        POINT_STEEL_ELEMENT_SELECTED_MATERIAL_ALL = -101180,
        POINT_STEEL_ELEMENT_SELECTED_REFERENCETOPLATE_ALLSWITCHER = -101181,
        POINT_STEEL_ELEMENT_SELECTED_PWELD_FILLET_ALLSWITCHER = -101182,
        POINT_STEEL_ELEMENT_SELECTED_ALLSWITCHER = -101183,
        POINT_STEEL_ELEMENT_SELECTED_ANCHOR_ALLSWITCHER = -101184,
        POINT_STEEL_ELEMENT_SELECTED_CONNECTOR_ALLSWITCHER = -101185,
        STRUC_SECTION_COMMON_DIAMETER = -101186,
        STRUC_SECTION_AREA = -101187,
        STRUC_SECTION_COMMON_MOMENT_OF_INERTIA_STRONG_AXIS = -101188,
        STRUC_SECTION_COMMON_MOMENT_OF_INERTIA_WEAK_AXIS = -101189,
        STRUC_SECTION_COMMON_SHEAR_AREA_STRONG_AXIS = -101190,
        STRUC_SECTION_COMMON_SHEAR_AREA_WEAK_AXIS = -101191,
        STRUC_SECTION_COMMON_ELASTIC_MODULUS_STRONG_AXIS = -101192,
        STRUC_SECTION_COMMON_ELASTIC_MODULUS_WEAK_AXIS = -101193,
        STRUC_SECTION_COMMON_PLASTIC_MODULUS_STRONG_AXIS = -101194,
        STRUC_SECTION_COMMON_PLASTIC_MODULUS_WEAK_AXIS = -101195,
        STRUC_SECTION_COMMON_NOMINAL_WEIGHT = -101196,
        STRUC_SECTION_COMMON_PERIMETER = -101197,
        POINT_STEEL_ELEMENT_SELECTED_PWELD_FILLET_HEIGHT = -101198,
        POINT_STEEL_ELEMENT_SELECTED_PWELD_FILLET_LENGTH = -101199,
        POINT_STEEL_ELEMENT_SELECTED_BOLT_STANDARD = -101200,
        POINT_STEEL_ELEMENT_SELECTED_BOLT_GRADE = -101201,
        POINT_STEEL_ELEMENT_SELECTED_START_EXTENSION = -101202,
        POINT_STEEL_ELEMENT_SELECTED_END_EXTENSION = -101203,
        POINT_STEEL_ELEMENT_SELECTED_POINT = -101204,
        POINT_STEEL_ELEMENT_SELECTED_OFFSET = -101205,
        POINT_STEEL_ELEMENT_SELECTED_TYPE = -101206,
        POINT_STEEL_ELEMENT_SELECTED_PIPE_CIRCLE_DIAMETER = -101207,
        POINT_STEEL_ELEMENT_SELECTED_PIPE_DIAMETER = -101208,
        POINT_STEEL_ELEMENT_SELECTED_REVANGLE1 = -101209,
        POINT_STEEL_ELEMENT_SELECTED_REVANGLE2 = -101210,
        POINT_STEEL_ELEMENT_SELECTED_REVHEIGHT = -101211,
        POINT_STEEL_ELEMENT_SELECTED_SHAPE01 = -101212,
        POINT_STEEL_ELEMENT_SELECTED_ELEMENTONESIDEWELDGROUPID = -101213,
        POINT_STEEL_ELEMENT_SELECTED_LENGTH2 = -101214,
        CODEMIX_CUST_CONNECTION_SPARK = -101215,
        SLANTED_COLUMN_TYPE_PARAM = -101216,
        RBS_PIPE_DIAMETER_PARAM = -1140236,
        SYMBOL_NAME_PARAM = -1002001,
        SYMBOL_FAMILY_NAME_PARAM = -1102002,
        ALL_MODEL_FAMILY_NAME = -1002003,
        ROOM_PHASE = -1017,  // 106
        ELEM_FAMILY_PARAM = -1018,  // 106
        ELEM_CATEGORY_PARAM = -1019,  // 106
        RBS_DUCT_FITTING_LOSS_METHOD_SERVER_PARAM = -1114146,  // 106
        RBS_PIPE_FITTING_LOSS_METHOD_SERVER_PARAM = -1114147,  // 106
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
            { BuiltInParameter.VIEW_PHASE_FILTER, "Phase Filter" },
            { BuiltInParameter.RBS_PIPE_DIAMETER_PARAM, "Diameter" },
            { BuiltInParameter.SYMBOL_NAME_PARAM, "Type Name" },
            { BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM, "Family Name" },
            { BuiltInParameter.ALL_MODEL_FAMILY_NAME, "Family Name" },
            { BuiltInParameter.ALL_MODEL_TYPE_NAME, "Type Name" },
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
            // An id with no entry in BuiltInNames takes its enum name as the definition name.
            // Revit gives the parameter's display name instead.
            return new Parameter(element, new InternalDefinition(name ?? builtIn.ToString(), builtIn), get, null);
        }

        public Element Element { get; }
        public Definition Definition { get; }
        public bool IsReadOnly => m_set == null;
        public bool HasValue => m_get() != null;
        /// <summary>
        /// Every parameter here reports String storage and keeps its value as text. Revit reports
        /// the parameter's actual storage type, such as Double, Integer or ElementId.
        /// </summary>
        public StorageType StorageType => StorageType.String;

        public string AsString() => m_get();

        public double AsDouble()
        {
            // This stub parses the stored text as an invariant-culture number and gives 0 when the
            // text does not parse. Revit reads a double value that it stores directly.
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
                // Here any element gets a stored parameter for every built-in id that has a name,
                // even when it holds no value under that name. Revit's get_Parameter returns null
                // for a parameter the element does not have.
                return Parameter.Stored(this, name, parameterId);
            }
            return null;
        }
    }
}
