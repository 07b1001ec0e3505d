using log4net;

namespace Autodesk.RevitExtractor
{
    internal static partial class Program
    {
        /// <summary>
        /// The log goes where the main process asked (LogPath) with the client's number, as the
        /// logging configuration of the application file reads them.
        /// </summary>
        private static void ConfigureLogger()
        {
            GlobalContext.Properties["logPath"] = options.LogPath ?? Autodesk.ExtractorUtility.ConvertionOptions.DEFAULT_LOG_PATH;
            GlobalContext.Properties["clientType"] = options.ClientType;
            log4net.Config.XmlConfigurator.Configure();
            log = LogManager.GetLogger(typeof(Program));
            log.InfoFormat("RevitExtractor_Client {0} started for {1}", options.ClientType, options.RvtPath);
        }
    }
}
