using Autodesk.Extensions;
using Microsoft.Extensions.Logging;
using System;

namespace Autodesk.C4R.Versioning.Client.Logging
{
    /// <summary>
    /// Debug logging that tags every message with the shared Versioning event id.
    /// </summary>
    public static class LoggerExtensions
    {
        /// <summary>
        /// Recommended event id for all Versioning Consumer log messages. 
        /// To avoid a suggestion under Core Services informing the user to  
        /// collect logs with an id of 0.
        /// </summary>
        public static readonly int VersioningId = 336496501;

        /// <summary>
        /// The event name is the LoggingId string of the operation, while the numeric id stays the
        /// same for all.
        /// </summary>
        public static void LogDebug(this ILogger logger, LogId id, string message, params object[] args)
        {
            Check.IsNotNull(logger, nameof(logger));
            // Throws if the LogId value carries no LoggingId attribute, so every new LogId member
            // needs one.
            logger.LogDebug(new EventId(VersioningId, Enum<LogId>.ToString<LoggingIdAttribute>(id)), message, args);
        }
    }
}
