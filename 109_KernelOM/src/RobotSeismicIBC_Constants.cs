/*
 * Declares two site-class enums with the same letters and values, A through F as 0 through 5, as
 * separate types.
 */
namespace KernelOM
{
    /// <summary>
    /// The two site-class enums are distinct types, so converting between them needs an explicit
    /// cast. Each letter holds the same value in both, so the cast keeps the letter: D is 3 in
    /// both.
    /// </summary>
    public enum IRobotSeismicAnalysis_IBC_2000_SiteClassType
    {
        I_SASCT_IBC_2000_A = 0, // IRobotSeismicAnalysis_IBC_2000_SiteClassType
        I_SASCT_IBC_2000_B = 1, // IRobotSeismicAnalysis_IBC_2000_SiteClassType
        I_SASCT_IBC_2000_C = 2, // IRobotSeismicAnalysis_IBC_2000_SiteClassType
        I_SASCT_IBC_2000_D = 3, // IRobotSeismicAnalysis_IBC_2000_SiteClassType
        I_SASCT_IBC_2000_E = 4, // IRobotSeismicAnalysis_IBC_2000_SiteClassType
        I_SASCT_IBC_2000_F = 5 // IRobotSeismicAnalysis_IBC_2000_SiteClassType
    }

    public enum IRobotSeismicAnalysis_IBC_2006_SiteClassType
    {
        I_SASCT_IBC_2006_A = 0, // IRobotSeismicAnalysis_IBC_2006_SiteClassType
        I_SASCT_IBC_2006_B = 1, // IRobotSeismicAnalysis_IBC_2006_SiteClassType
        I_SASCT_IBC_2006_C = 2, // IRobotSeismicAnalysis_IBC_2006_SiteClassType
        I_SASCT_IBC_2006_D = 3, // IRobotSeismicAnalysis_IBC_2006_SiteClassType
        I_SASCT_IBC_2006_E = 4, // IRobotSeismicAnalysis_IBC_2006_SiteClassType
        I_SASCT_IBC_2006_F = 5 // IRobotSeismicAnalysis_IBC_2006_SiteClassType
    }
}
