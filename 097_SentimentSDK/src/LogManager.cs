/*
 * Builds one shared Serilog logger that writes to the console and to a file that rolls daily under
 * [root][product line]. Initialize must run before anything uses Log, which is null until then.
 * The product line is stored first because CreateLogDirectories reads it. The logger's own minimum
 * is Verbose, so only the level given to each sink filters output.
 */
using System;
using System.IO;
using Serilog;
using Serilog.Events;

namespace SentimentSDK
{
    internal static class LogManager
    {
        #region Fields
        private static string LogOutputDirectory = "";
        private static string ProductLine = "";
        internal static Serilog.Core.Logger Log = null;
        /// <summary>
        /// Starts with a slash because the product directory path it is appended to has no trailing
        /// separator.
        /// </summary>
        private const string LogFileName = "/sentiment-log.txt";
        #endregion

        #region Methods
        //Create logging directory and start logging if configured and not yet initialized.
        internal static void Initialize(string productLine, LogConfig logConfig)
        {
            ProductLine = productLine;

            //Create log directories
            CreateLogDirectories(logConfig.LogRootDirectory);

            // Create path to the log file
            var logFilePath = LogOutputDirectory + LogFileName;
            // The configured int is cast directly; for example, 2 becomes Information and 1
            // becomes Debug.
            var logLevel    = (LogEventLevel)logConfig.LoggingLevel;

            Log = new LoggerConfiguration()
                  .MinimumLevel.Verbose()
                  .WriteTo.Console(logLevel, "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}")
                  .WriteTo.File(
                       logFilePath,
                       logLevel,
                       logConfig.LogOutputTemplate,
                       rollingInterval: RollingInterval.Day)
                  .CreateLogger();

            Log.Information("Logger initialized");
        }

        private static void CreateLogDirectories(string logRootDirectory)
        {
            try
            {
                //Path: [ROOT]/[PRODUCT LINE]/
                LogOutputDirectory = logRootDirectory + ProductLine;
                var rootDir        = new DirectoryInfo(logRootDirectory);
                // A newly created root gets its product subdirectory at once; an existing root
                // gets one only when it is missing.
                if (!rootDir.Exists)
                {
                    rootDir.Create();
                    rootDir.CreateSubdirectory(ProductLine);
                }
                else if (!Directory.Exists(LogOutputDirectory))
                {
                    rootDir.CreateSubdirectory(ProductLine);
                }
            }
            catch (Exception e)
            {
                // Directory errors are only printed, and Initialize still goes on to configure the
                // file sink at the computed path.
                Console.WriteLine(e.Message);
            }
        }

        #endregion
    }
}
