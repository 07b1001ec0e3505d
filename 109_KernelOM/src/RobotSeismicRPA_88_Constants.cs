/*
 * Declares four int-backed enums, each numbered one by one from 0, so default(T) of each is its
 * first member.
 */
namespace KernelOM
{
    public enum IRobotSeismicAnalysis_RPA_88_CategoryType
    {
        /// <summary>
        /// Each category digit is one above its value: I_SACT_RPA_88_1 is 0 and I_SACT_RPA_88_8 is
        /// 7. Every int from 0 to 7 therefore names a category.
        /// </summary>
        I_SACT_RPA_88_1 = 0, // IRobotSeismicAnalysis_RPA_88_CategoryType
        I_SACT_RPA_88_2 = 1, // IRobotSeismicAnalysis_RPA_88_CategoryType
        I_SACT_RPA_88_3 = 2, // IRobotSeismicAnalysis_RPA_88_CategoryType
        I_SACT_RPA_88_4 = 3, // IRobotSeismicAnalysis_RPA_88_CategoryType
        I_SACT_RPA_88_5 = 4, // IRobotSeismicAnalysis_RPA_88_CategoryType
        I_SACT_RPA_88_6 = 5, // IRobotSeismicAnalysis_RPA_88_CategoryType
        I_SACT_RPA_88_7 = 6, // IRobotSeismicAnalysis_RPA_88_CategoryType
        I_SACT_RPA_88_8 = 7  // IRobotSeismicAnalysis_RPA_88_CategoryType
    }

    public enum IRobotSeismicAnalysis_RPA_88_SoilType
    {
        /// <summary>
        /// This enum has only two members: RIGID is 0 and FLEXIBLE is 1.
        /// </summary>
        I_SAST_RPA_88_RIGID = 0, // IRobotSeismicAnalysis_RPA_88_SoilType
        I_SAST_RPA_88_FLEXIBLE = 1 // IRobotSeismicAnalysis_RPA_88_SoilType
    }

    public enum IRobotSeismicAnalysis_RPA_88_UsageType
    {
        /// <summary>
        /// Usage digits 1 to 3 map to values 0 to 2.
        /// </summary>
        I_SAUT_RPA_88_1 = 0, // IRobotSeismicAnalysis_RPA_88_UsageType
        I_SAUT_RPA_88_2 = 1, // IRobotSeismicAnalysis_RPA_88_UsageType
        I_SAUT_RPA_88_3 = 2 // IRobotSeismicAnalysis_RPA_88_UsageType
    }

    public enum IRobotSeismicAnalysis_RPA_88_ZoneType
    {
        /// <summary>
        /// Zone III converts to 2.
        /// </summary>
        I_SAZT_RPA_88_I = 0, // IRobotSeismicAnalysis_RPA_88_ZoneType
        I_SAZT_RPA_88_II = 1, // IRobotSeismicAnalysis_RPA_88_ZoneType
        I_SAZT_RPA_88_III = 2 // IRobotSeismicAnalysis_RPA_88_ZoneType
    }
}
