/*
 * Holds shared constants: a proxy id, an API path and numeric run-type codes.
 */
namespace EnergyAnalysis
{
    public class Constants
    {
        public Constants()
        {}

        public static readonly string InsightForgeServiceProxyId = "insight-upload";

        public static readonly string InsightApiRunSimUrl = "/api/analysis/run";

        /// <summary>
        /// The values are explicit, so Hvac is 1 and Sizing is 2.
        /// </summary>
        public enum InsightRunType
        {
            Annual = 0,
            Sizing = 2,
            Hvac = 1,
            AllFactors = 3
        }
    }
}
