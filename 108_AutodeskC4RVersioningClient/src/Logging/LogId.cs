/*
 * Identifies each client operation for logging. The LoggingId attribute gives the string that
 * LoggerExtensions.LogDebug puts in the EventId name, while every member shares one numeric id.
 */
namespace Autodesk.C4R.Versioning.Client.Logging
{
    public enum LogId
    {
        /// <summary>
        /// Integer values follow declaration order, which differs from the method order of
        /// IVersioningClient. Only the attribute string reaches the log.
        /// </summary>
        [LoggingId("GetAllPublishedModelsStatus")]
        GetAllPublishedModelsStatus,
        [LoggingId("GetModelVersions")]
        GetModelVersions,
        [LoggingId("GetSpecificPublishedModelVersionInfo")]
        GetSpecificPublishedModelVersionInfo,
        [LoggingId("PublishModelLatestVersion")]
        PublishModelLatestVersion,
        [LoggingId("RestoreModelVersion")]
        RestoreModelVersion,
        [LoggingId("GetJobStatus")]
        GetJobStatus,
        [LoggingId("PublishModelLatestVersionWithoutLinks")]
        PublishModelLatestVersionWithoutLinks,
        [LoggingId("PublishModelLatestVersionWithSpecifiedPublishType")]
        PublishModelLatestVersionWithSpecifiedPublishType,
    }
}
