/*
 * Declares four int-backed enums numbered from 0 in declaration order, so default(T) of each is
 * its first member.
 */
namespace KernelOM
{
    public enum IRobotSeismicAnalysis_ITALY_ORDINANZA_Direction
    {
        /// <summary>
        /// HORIZONTAL is 0 and VERTICAL is 1, the same numbering as
        /// IRobotSeismicAnalysisDirectionType. The types still differ, so passing one where the
        /// other is expected needs a cast.
        /// </summary>
        I_SAD_ITALY_ORDINANZA_HORIZONTAL = 0, // IRobotSeismicAnalysis_ITALY_ORDINANZA_Direction
        I_SAD_ITALY_ORDINANZA_VERTICAL = 1 // IRobotSeismicAnalysis_ITALY_ORDINANZA_Direction
    }

    public enum IRobotSeismicAnalysis_ITALY_ORDINANZA_SoilType
    {
        I_SAST_ITALY_ORDINANZA_A = 0, // IRobotSeismicAnalysis_ITALY_ORDINANZA_SoilType
        I_SAST_ITALY_ORDINANZA_B = 1, // IRobotSeismicAnalysis_ITALY_ORDINANZA_SoilType
        I_SAST_ITALY_ORDINANZA_C = 2, // IRobotSeismicAnalysis_ITALY_ORDINANZA_SoilType
        I_SAST_ITALY_ORDINANZA_D = 3, // IRobotSeismicAnalysis_ITALY_ORDINANZA_SoilType
        I_SAST_ITALY_ORDINANZA_E = 4 // IRobotSeismicAnalysis_ITALY_ORDINANZA_SoilType
    }

    public enum IRobotSeismicAnalysis_ITALY_ORDINANZA_Spectrum
    {
        /// <summary>
        /// DESIGN is 0 and ELASTIC is 1, the same order as the two members of
        /// IRobotSeismicAnalysisSpectrumType.
        /// </summary>
        I_SAS_ITALY_ORDINANZA_DESIGN = 0, // IRobotSeismicAnalysis_ITALY_ORDINANZA_Spectrum
        I_SAS_ITALY_ORDINANZA_ELASTIC = 1 // IRobotSeismicAnalysis_ITALY_ORDINANZA_Spectrum
    }

    public enum IRobotSeismicAnalysis_ITALY_ORDINANZA_ZoneType
    {
        /// <summary>
        /// Each zone digit is one above its value: zone 1 is 0 and zone 4 is 3.
        /// </summary>
        I_SAZT_ITALY_ORDINANZA_1 = 0, // IRobotSeismicAnalysis_ITALY_ORDINANZA_ZoneType
        I_SAZT_ITALY_ORDINANZA_2 = 1, // IRobotSeismicAnalysis_ITALY_ORDINANZA_ZoneType
        I_SAZT_ITALY_ORDINANZA_3 = 2, // IRobotSeismicAnalysis_ITALY_ORDINANZA_ZoneType
        I_SAZT_ITALY_ORDINANZA_4 = 3 // IRobotSeismicAnalysis_ITALY_ORDINANZA_ZoneType
    }
}
