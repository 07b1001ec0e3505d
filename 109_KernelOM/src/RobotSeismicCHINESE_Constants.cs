/*
 * Declares five int-backed enums, each numbered one by one from 0. default(T) of any of them is
 * its first member. Casting an int beyond a type's last value gives an unnamed value, not an
 * error.
 */
namespace KernelOM
{
    public enum IRobotSeismicAnalysis_CHINESE_DesignType
    {
        I_SADT_CHINESE_A = 0, // IRobotSeismicAnalysis_CHINESE_DesignType
        I_SADT_CHINESE_B = 1 // IRobotSeismicAnalysis_CHINESE_DesignType
    }

    public enum IRobotSeismicAnalysis_CHINESE_EarthquakeType
    {
        I_SAET_CHINESE_NEAR = 0, // IRobotSeismicAnalysis_CHINESE_EarthquakeType
        I_SAET_CHINESE_FAR = 1 // IRobotSeismicAnalysis_CHINESE_EarthquakeType
    }

    public enum IRobotSeismicAnalysis_CHINESE_IntensityType
    {
        /// <summary>
        /// The value is the member's position, not the intensity in its name. (int)I_SAIT_CHINESE_8
        /// is 2, and (IRobotSeismicAnalysis_CHINESE_IntensityType)3 is I_SAIT_CHINESE_9.
        /// </summary>
        I_SAIT_CHINESE_6 = 0, // IRobotSeismicAnalysis_CHINESE_IntensityType
        I_SAIT_CHINESE_7 = 1, // IRobotSeismicAnalysis_CHINESE_IntensityType
        I_SAIT_CHINESE_8 = 2, // IRobotSeismicAnalysis_CHINESE_IntensityType
        I_SAIT_CHINESE_9 = 3 // IRobotSeismicAnalysis_CHINESE_IntensityType
    }

    public enum IRobotSeismicAnalysis_CHINESE_SiteType
    {
        I_SAST_CHINESE_I = 0, // IRobotSeismicAnalysis_CHINESE_SiteType
        I_SAST_CHINESE_II = 1, // IRobotSeismicAnalysis_CHINESE_SiteType
        I_SAST_CHINESE_III = 2, // IRobotSeismicAnalysis_CHINESE_SiteType
        I_SAST_CHINESE_IV = 3 // IRobotSeismicAnalysis_CHINESE_SiteType
    }

    public enum IRobotSeismicAnalysis_CHINESE_StructureType
    {
        /// <summary>
        /// SPECIAL holds 0, so an unset field of this type reads as SPECIAL.
        /// </summary>
        I_SAST_CHINESE_SPECIAL = 0, // IRobotSeismicAnalysis_CHINESE_StructureType
        I_SAST_CHINESE_BUILDINGS = 1, // IRobotSeismicAnalysis_CHINESE_StructureType
        I_SAST_CHINESE_BRIDGES = 2, // IRobotSeismicAnalysis_CHINESE_StructureType
        I_SAST_CHINESE_HARBOR_BUILDINGS = 3 // IRobotSeismicAnalysis_CHINESE_StructureType
    }
}
