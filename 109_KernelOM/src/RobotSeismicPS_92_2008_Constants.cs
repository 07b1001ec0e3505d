/*
 * Declares site, structure and zone enums. The site type is the argument that SetActive and
 * IsActive take on IRobotSeismicAnalysis_PS_92_2008_SiteEnvelope.
 */
using System.Runtime.CompilerServices;

namespace KernelOM
{
    /// <summary>
    /// Site type
    /// </summary>
    public enum IRobotSeismicAnalysis_PS_92_2008_SiteType
    {
        I_SAST_PS_92_2008_S0 = 0, // IRobotSeismicAnalysis_PS_92_2008_SiteType
        I_SAST_PS_92_2008_S1 = 1, // IRobotSeismicAnalysis_PS_92_2008_SiteType
        I_SAST_PS_92_2008_S2 = 2, // IRobotSeismicAnalysis_PS_92_2008_SiteType
        I_SAST_PS_92_2008_S3 = 3, // IRobotSeismicAnalysis_PS_92_2008_SiteType
        /// <summary>
        /// ENVELOPE takes 4, after S0 through S3 at 0 through 3.
        /// </summary>
        I_SAST_PS_92_2008_ENVELOPE = 4  // IRobotSeismicAnalysis_PS_92_2008_SiteType
    }

    public enum IRobotSeismicAnalysis_PS_92_2008_StructureType
    {
        I_SAST_PS_92_2008_B = 0, // IRobotSeismicAnalysis_PS_92_2008_StructureType
        I_SAST_PS_92_2008_C = 1, // IRobotSeismicAnalysis_PS_92_2008_StructureType
        I_SAST_PS_92_2008_D = 2  // IRobotSeismicAnalysis_PS_92_2008_StructureType
    }

    public enum IRobotSeismicAnalysis_PS_92_2008_ZoneType
    {
        I_SAZT_PS_92_2008_2 = 0, // IRobotSeismicAnalysis_PS_92_2008_ZoneType
        I_SAZT_PS_92_2008_3 = 1, // IRobotSeismicAnalysis_PS_92_2008_ZoneType
        I_SAZT_PS_92_2008_4 = 2, // IRobotSeismicAnalysis_PS_92_2008_ZoneType
        /// <summary>
        /// The zone values are 0, 1, 2 and 4, and 3 has no name, so this member's value can't be
        /// read from its position. (int)I_SAZT_PS_92_2008_5 is 4, and casting 3 to this type gives
        /// a value with no name.
        /// </summary>
        I_SAZT_PS_92_2008_5 = 4  // IRobotSeismicAnalysis_PS_92_2008_ZoneType
    }
}
