/*
 * Holds the settings read from and written to the JSON configuration file: the build environment
 * and whether it replaces the caller's, the logging options, and three service base addresses.
 */
using Serilog.Events;

namespace SentimentSDK
{
    public class Config
    {
        public BuildEnvironment BuildEnvironment { get; set; }
           = BuildEnvironment.Production;

        /// <summary>
        /// When true, BuildEnvironment from the file replaces the environment the caller passed in.
        /// </summary>
        public bool EnableEnvironmentOverride { get; set; }

        public LogConfig Logging { get; set; }

        /// <summary>
        /// Base addresses of the survey service, the engagement configuration service and the
        /// survey page.
        /// </summary>
        public string GainsightUrl { get; set; } = "https://esp.aptrinsic.com/rte/v1/";

        public string AutodeskUrl { get; set; } = "https://developer.api.autodesk.com/egmtconf/v1/";

        public string FeedbackUrl { get; set; } = "https://engagement-static.example/";
    }

    public class LogConfig
    {
        public string LogRootDirectory { get; set; } = "";

        /// <summary>
        /// Stored as an int and cast to a Serilog level when the logger is built; the default of
        /// Information is 2.
        /// </summary>
        public int LoggingLevel { get; set; } = (int)LogEventLevel.Information;

        public string LogOutputTemplate { get; set; } = "";
    }
}
