using System;
using Autodesk.ExtractorUtility;

namespace Autodesk.ExtractorUtility.Log
{
    /// <summary>
    /// A class that simulates the "using" statement to provide automatic timing capabilities.
    /// </summary>
    public sealed class LogTimer : IDisposable
    {
        private static readonly log4net.ILog Log =
            log4net.LogManager.GetLogger(typeof(LogTimer));

        private readonly string _message;

        private readonly DateTime _start;

        /// <summary>
        /// Store the message and record the current time.
        /// </summary>
        public LogTimer(string message)
        {
            _message = message;
            _start = DateTime.UtcNow;
        }

        /// <summary>
        /// Output how long the function is.
        /// </summary>
        public void Dispose()
        {
            // Logs only when disposed, like ">> Load: 00:00:02.1234567". A timer that is never
            // disposed logs nothing. UtcNow keeps clock changes for daylight saving out of the
            // result.
            Log.Info($">> {_message}: {DateTime.UtcNow - _start}");
        }
    }
}
