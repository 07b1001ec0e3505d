/*
 * Declares two groups of int-backed enums, one with the EC_8 prefix and one with EC8, each
 * numbered from 0. The groups are separate types, so a value of one becomes the other only through
 * an explicit cast.
 */
namespace KernelOM
{
    public enum IRobotSeismicAnalysis_EC_8_SoilType
    {
        I_SAST_EC_8_SOIL_A = 0, // IRobotSeismicAnalysis_EC_8_SoilType
        I_SAST_EC_8_SOIL_B = 1, // IRobotSeismicAnalysis_EC_8_SoilType
        I_SAST_EC_8_SOIL_C = 2 // IRobotSeismicAnalysis_EC_8_SoilType
    }

    public enum IRobotSeismicAnalysis_EC_8_StructureType
    {
        /// <summary>
        /// The letters start at B, yet B holds 0, so I_SAST_EC_8_D converts to 2.
        /// </summary>
        I_SAST_EC_8_B = 0, // IRobotSeismicAnalysis_EC_8_StructureType
        I_SAST_EC_8_C = 1, // IRobotSeismicAnalysis_EC_8_StructureType
        I_SAST_EC_8_D = 2 // IRobotSeismicAnalysis_EC_8_StructureType
    }

    public enum IRobotSeismicAnalysis_EC_8_ZoneType
    {
        I_SAZT_EC_8_IA = 0, // IRobotSeismicAnalysis_EC_8_ZoneType
        I_SAZT_EC_8_IB = 1, // IRobotSeismicAnalysis_EC_8_ZoneType
        I_SAZT_EC_8_II = 2, // IRobotSeismicAnalysis_EC_8_ZoneType
        I_SAZT_EC_8_III = 3 // IRobotSeismicAnalysis_EC_8_ZoneType
    }

    public enum IRobotSeismicAnalysis_EC8_GroundType
    {
        /// <summary>
        /// This enum has five members, 0 to 4, while the soil enum above has three. Casting 3 or 4
        /// to IRobotSeismicAnalysis_EC_8_SoilType therefore gives an unnamed value.
        /// </summary>
        I_EC8_SAGT_A = 0, // IRobotSeismicAnalysis_EC8_GroundType
        I_EC8_SAGT_B = 1, // IRobotSeismicAnalysis_EC8_GroundType
        I_EC8_SAGT_C = 2, // IRobotSeismicAnalysis_EC8_GroundType
        I_EC8_SAGT_D = 3, // IRobotSeismicAnalysis_EC8_GroundType
        I_EC8_SAGT_E = 4 // IRobotSeismicAnalysis_EC8_GroundType
    }

    public enum IRobotSeismicAnalysis_EC8_SpectrumType
    {
        I_EC8_SAST_TYPE_1 = 0, // IRobotSeismicAnalysis_EC8_SpectrumType
        I_EC8_SAST_TYPE_2 = 1 // IRobotSeismicAnalysis_EC8_SpectrumType
    }
}
