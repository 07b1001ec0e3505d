/*
 * Lists the component kinds passed to IRobotComponentFactory.Create, each with an explicit number
 * that crosses COM as an int.
 */
namespace KernelOM
{
    public enum IRobotComponentType
    {
        /// <summary>
        /// Numbering starts at 1 and 0 has no name, so default(IRobotComponentType) matches no
        /// member.
        /// </summary>
        I_CT_VALUES_ARRAY = 1,
        I_CT_NUMBERS_ARRAY = 2,
        I_CT_NAMES_ARRAY = 3,
        I_CT_OBJECTS_ARRAY = 4,
        I_CT_GEO_POINT_2D = 5,
        I_CT_GEO_POINT_3D = 6,
        I_CT_GEO_CURVE_DIV = 7,
        I_CT_GEO_SEGMENT = 8,
        I_CT_GEO_SEGMENT_LINE = 9,
        I_CT_GEO_SEGMENT_ARC = 10,
        I_CT_GEO_OBJECT = 11,
        I_CT_GEO_POLYLINE = 12,
        I_CT_GEO_CONTOUR = 13,
        I_CT_GEO_ARC = 14,
        I_CT_GEO_CIRCLE = 15,
        I_CT_GEO_SEGMENT_COLLECTION = 16,
        I_CT_GEO_POINT_3D_COLLECTION = 17,
        I_CT_GEO_LAYER = 18,
        I_CT_EMITTER = 19,
        /// <summary>
        /// Values jump from 19 to 201 for this joint group and resume at 29 further down. Nothing
        /// is named 20 to 28, so Enum.IsDefined returns false for those numbers.
        /// </summary>
        I_CT_JOINT_LOAD = 201,
        I_CT_JOINT_KNEE_LOAD = 202,
        I_CT_JOINT_ANGLE_LOAD = 203,
        I_CT_JOINT_TUBE_LOAD = 204,
        I_CT_JOINT_PINNED_LOAD = 205,
        I_CT_JOINT_FIXED_LOAD = 206,
        I_CT_JOINT_GUSSET_SIMPLE_LOAD = 207,
        I_CT_JOINT_GUSSET_CROSS_LOAD = 208,
        I_CT_JOINT_GUSSET_FLANGE_LOAD = 209,
        I_CT_JOINT_BEAM_GIRDER_LOAD = 210,
        I_CT_JOINT_CONCRETED_LOAD = 211,
        I_CT_JOINT_SPLICE_LOAD = 212,
        I_CT_JOINT_TIE_LOAD = 213,
        /// <summary>
        /// This member is 29 but comes after 213. Declaration order only matters to code that
        /// iterates Enum.GetValues, which sorts by value, not by the order written.
        /// </summary>
        I_CT_MODIF_EXTRUSION = 29,
        I_CT_MODIF_LATHE = 30,
        I_CT_MODIF_PYRAMID = 31,
        I_CT_OPER_TRANSLATION = 32,
        I_CT_OPER_SCALING = 33,
        I_CT_OPER_ROTATION = 34,
        I_CT_OPER_MESHING = 35,
        I_CT_SPECTRAL_ANALYSIS_POINTS_COLLECTION = 36,
        I_CT_SPECTRAL_ANALYSIS_SPECTRUM = 37,
        I_CT_CASE_ANALYSIS_MODES_FILTER = 38,
        I_CT_FE_RESULT_PARAMS = 39,
        I_CT_RTF_VIEW = 40,
        I_CT_POINTS_ARRAY = 41,
        I_CT_EXTREME_PARAMS = 42,
        I_CT_STRUCTURE_GEO_ANALYSER = 43,
        I_CT_FE_EXTREME_PARAMS = 44,
        I_CT_FE_MULTI_RESULT_TYPE = 45,
        I_CT_SW_STRUCT3D_GEN_PARAMS = 46,
        I_CT_SW_STRUCT3D_PURLIN_GEN_PARAMS = 47,
        I_CT_SW_STRUCT3D = 48,
        I_CT_SW_STRUCT3D_FRAME = 49,
        I_CT_SW_STRUCT3D_ELEMENT = 50,
        I_CT_VIEW_SCREEN_CAPTURE_PARAMS = 51,
        I_CT_HTML_VIEW = 52,
        I_CT_STRUCTURE_MERGE_DATA = 53,
        I_CT_NUMBERS_DICTIONARY = 54,
        I_CT_TABLE_SCREEN_CAPTURE_PARAMS = 55,
        I_CT_PARAM_DEF = 56,
        /// <summary>
        /// 57 is the highest value listed. These numbers cross COM unchanged, so a member added
        /// here has meaning only if the server uses the same number.
        /// </summary>
        I_CT_RESULT_QUERY_PARAMS = 57,
    }
}
