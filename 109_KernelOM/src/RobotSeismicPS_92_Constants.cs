/*
 * Declares site, structure and zone enums, each numbered from 0. The site type is the argument
 * that SetActive and IsActive take on IRobotSeismicAnalysis_PS_92_SiteEnvelope.
 */
using System;
using System.Runtime.CompilerServices;

namespace KernelOM
{
    /// <summary>
    /// Site Type
    /// </summary>
    public enum IRobotSeismicAnalysis_PS_92_SiteType
    {
        I_SAST_PS_92_S0 = 0, // IRobotSeismicAnalysis_PS_92_SiteType
        I_SAST_PS_92_S1 = 1, // IRobotSeismicAnalysis_PS_92_SiteType
        I_SAST_PS_92_S2 = 2, // IRobotSeismicAnalysis_PS_92_SiteType
        I_SAST_PS_92_S3 = 3, // IRobotSeismicAnalysis_PS_92_SiteType
        /// <summary>
        /// ENVELOPE is 4, one past S3; from 0 to 3, each value equals the S digit in its name.
        /// </summary>
        I_SAST_PS_92_ENVELOPE = 4  // IRobotSeismicAnalysis_PS_92_SiteType
    }

    public enum IRobotSeismicAnalysis_PS_92_StructureType
    {
        I_SAST_PS_92_B = 0, // IRobotSeismicAnalysis_PS_92_StructureType
        I_SAST_PS_92_C = 1, // IRobotSeismicAnalysis_PS_92_StructureType
        I_SAST_PS_92_D = 2  // IRobotSeismicAnalysis_PS_92_StructureType
    }

    public enum IRobotSeismicAnalysis_PS_92_ZoneType
    {
        /// <summary>
        /// Unlike the 2008 zone enum, these values are contiguous, from IA at 0 through III at 3.
        /// </summary>
        I_SAZT_PS_92_IA = 0, // IRobotSeismicAnalysis_PS_92_ZoneType
        I_SAZT_PS_92_IB = 1, // IRobotSeismicAnalysis_PS_92_ZoneType
        I_SAZT_PS_92_II = 2, // IRobotSeismicAnalysis_PS_92_ZoneType
        I_SAZT_PS_92_III = 3  // IRobotSeismicAnalysis_PS_92_ZoneType
    }

}
