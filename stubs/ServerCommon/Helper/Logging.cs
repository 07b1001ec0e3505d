// Stand-in for the central-model server library's logging helpers (Helper.Logging): LogUtils writes
// through the ILogger component that the program registers with the container, if any.
using System;
using Autodesk.Social.Core.InversionOfControl;

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Logging
{
    public interface ILogger
    {
        void LogDebug(string strDebug);
        void LogInfo(string strInfo);
        void LogWarn(string strWarn);
        void LogError(string strError);
        void LogFatal(string strFatal);
    }

    public static class LogUtils
    {
        private static readonly object s_lock = new object();
        private static ILogger s_logger;
        private static bool s_looked;

        private static ILogger Logger
        {
            get
            {
                lock (s_lock)
                {
                    if (!s_looked && CastleClassFactory.Instance.IsRegistered<ILogger>())
                    {
                        s_logger = CastleClassFactory.Instance.Resolve<ILogger>();
                        s_looked = true;
                    }
                    return s_logger;
                }
            }
        }

        public static void logComment(string strMessage)
        {
            ILogger logger = Logger;
            if (logger != null)
                logger.LogInfo(strMessage);
        }

        public static void LogMessage(string strMessage)
        {
            logComment(strMessage);
        }

        public static void logException(Exception e)
        {
            ILogger logger = Logger;
            if (logger != null && e != null)
                logger.LogError(e.ToString());
        }
    }
}
