/*
 * Declares three int-backed enums of four members each, numbered 0 to 3 in declaration order, so
 * default(T) of each is its first member.
 */
namespace KernelOM
{
    public enum IRobotSeismicAnalysis_EAK_2000_GroundCategoryType
    {
        /// <summary>
        /// The Greek-letter names map by position: ALPHA is 0, BETA 1, GAMMA 2 and DELTA 3.
        /// </summary>
        I_SAGCT_EAK_2000_ALPHA = 0, // IRobotSeismicAnalysis_EAK_2000_GroundCategoryType
        I_SAGCT_EAK_2000_BETA = 1, // IRobotSeismicAnalysis_EAK_2000_GroundCategoryType
        I_SAGCT_EAK_2000_GAMMA = 2, // IRobotSeismicAnalysis_EAK_2000_GroundCategoryType
        I_SAGCT_EAK_2000_DELTA = 3 // IRobotSeismicAnalysis_EAK_2000_GroundCategoryType
    }

    public enum IRobotSeismicAnalysis_EAK_2000_ImportanceFactorType
    {
        /// <summary>
        /// SIGMA1 is 0, so the digit in each name is one more than its value. For example, SIGMA4
        /// converts to 3.
        /// </summary>
        I_SAIFT_EAK_2000_SIGMA1 = 0, // IRobotSeismicAnalysis_EAK_2000_ImportanceFactorType
        I_SAIFT_EAK_2000_SIGMA2 = 1, // IRobotSeismicAnalysis_EAK_2000_ImportanceFactorType
        I_SAIFT_EAK_2000_SIGMA3 = 2, // IRobotSeismicAnalysis_EAK_2000_ImportanceFactorType
        I_SAIFT_EAK_2000_SIGMA4 = 3 // IRobotSeismicAnalysis_EAK_2000_ImportanceFactorType
    }

    public enum IRobotSeismicAnalysis_EAK_2000_ZoneType
    {
        I_SAZT_EAK_2000_I = 0, // IRobotSeismicAnalysis_EAK_2000_ZoneType
        I_SAZT_EAK_2000_II = 1, // IRobotSeismicAnalysis_EAK_2000_ZoneType
        I_SAZT_EAK_2000_III = 2, // IRobotSeismicAnalysis_EAK_2000_ZoneType
        I_SAZT_EAK_2000_IV = 3 // IRobotSeismicAnalysis_EAK_2000_ZoneType
    }
}
