using Newtonsoft.Json;

namespace SentimentSDK
{
    /// <summary>
    /// Build Environments for the SDK.
    /// </summary>
    public enum BuildEnvironment
    {
        /// <summary>
        /// Values 1 to 4 match the numbers GetBuildEnvironmentString accepts.
        /// </summary>
        Unknown = 0,
        Production = 1,
        Staging = 2,
        Development = 3,
        Integration = 4,
        QA = 5,
        Experimental = 6,
    };
}
