/*
 * Implements ILogger on top of log4net. The constructor first stores a sanitized form of the
 * executable's folder in the thread context property ProcessLocation. It then configures log4net
 * from log4net.config and fetches the named logger. The property is set before Configure, so it
 * already exists when the configuration is read. Each Log method forwards to the matching log4net
 * level and does nothing if m_Logger is null.
 */
using System;
using System.Diagnostics;
using System.IO;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Logging;
using Autodesk.Social.Core.InversionOfControl;
using log4net;
using log4net.Config;
using log4net.Util;

namespace Autodesk.RevitServer.Enterprise.ToolCommand
{
   internal class RevitServerToolLogger : ILogger
    {

        private const string sLoggerName = "RevitServerToolLogger";
        private static string sLog4NetConfigFileName = "log4net.config";
        private ILog m_Logger;

        public RevitServerToolLogger()
        {
            SetProcessLocationProperty();

            // load config file settings
            FileInfo fi = new FileInfo(sLog4NetConfigFileName);
            XmlConfigurator.Configure(fi);
            m_Logger = LogManager.GetLogger(sLoggerName);
        }

        #region ILogger Members

        public void LogDebug(string strDebug)
        {
            if (m_Logger != null)
            {
                m_Logger.Debug(strDebug);
            }
        }

        public void LogInfo(string strInfo)
        {
            if (m_Logger != null)
            {
                m_Logger.Info(strInfo);
            }
        }

        public void LogWarn(string strWarn)
        {
            if (m_Logger != null)
            {
                m_Logger.Warn(strWarn);
            }
        }

        public void LogError(string strError)
        {
            if (m_Logger != null)
            {
                m_Logger.Error(strError);
            }
        }

        public void LogFatal(string strFatal)
        {
            if (m_Logger != null)
            {
                m_Logger.Fatal(strFatal);
            }
        }

        #endregion

        private void SetProcessLocationProperty()
        {
            string revitServerToolPath = Process.GetCurrentProcess().MainModule.FileName;
            string revitServerToolDirectory = Path.GetDirectoryName(revitServerToolPath);
            // Turns the path into a single name segment by replacing slashes, backslashes and
            // colons with underscores; for example, C:\Tools\Rst becomes C__Tools_Rst.
            string revitServerToolDirectorySanitized = revitServerToolDirectory.Replace('/', '_').Replace('\\', '_').Replace(':', '_');

            // keep the log file name within the allowed length
            string logFileNameDecoration = "RevitServerTool[]";
            // The decoration is 17 characters; when the total exceeds 242, only the last
            // characters are kept, so the total becomes exactly 242. For example, a 250-character
            // name gives 267, and Substring(25) leaves 225.
            int totalLength = revitServerToolDirectorySanitized.Length + logFileNameDecoration.Length;
            int maxLength = 242;
            if (totalLength > maxLength)
            {
                revitServerToolDirectorySanitized = revitServerToolDirectorySanitized.Substring(totalLength - maxLength);
            }

            // ThreadContext properties belong to the calling thread, so the value is set only for
            // the thread that builds the logger.
            ThreadContext.Properties["ProcessLocation"] = revitServerToolDirectorySanitized;
        }
    }
}
