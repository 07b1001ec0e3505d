using System;
using log4net.Core;
using log4net.Repository;
using log4net;
using autodesk.cloudplatform.core;

namespace ExtractorToolkitInterop
{
    /**
     * Helper classes
     **/

    /**
     * @brief Convenience class for formatted logging.
     *
     * This class uses formatting strings to construct log messages. Its methods allow
     * performing the most frequent logging operations concerning error messages and timing
     * in a single line. While such functionality could be added to the managed Logger class and
     * callers could be able to invoke them via SWIG-generated code, this API was added this way
     * for speed.
     **/
    public class Log
    {
        // Wrapper for a managed Logger object.
        private static Logger logger_;
        public static bool IsValid()
        {
            // Logger not properly initialized, we cannot continue
            return logger_ != null;
        }

        //! Returns the minimum level of event logged in this logger
        public static LogLevel GetLevelEnabled()
        {
            if (!IsValid())
            {
                // Without a logger, error is reported as the level.
                return LogLevel.error;
            }
            return logger_.GetLevelEnabled();
        }

        //! Returns the number of error messages logged in this logger
        public static int GetErrorCount()
        {
            if (!IsValid())
            {
                // Without a logger, no errors are counted and 0 is returned.
                return 0;
            }
            return logger_.GetErrorCount();
        }

        //! Sets the minimum level of event logged in this logger
        public static void SetLevelEnabled(LogLevel lvl)
        {
            if (!IsValid()) return;
            logger_.SetLevelEnabled(lvl);
        }

        public static void WriteMessage(LogLevel level, string message)
        {
            if (!IsValid()) return;
            logger_.WriteMessage(level, message);
        }

        // Logs the message and all its parent logger's messages
        public static void Msg(LogLevel type, string sFunction, string sFormat)
        {
            if (!IsValid()) return;
            logger_.Msg(type, sFunction, sFormat);
        }

        public static void Info(string sFunction, string sFormat, params object[] vaArg)
        {
            if (!IsValid()) return;
            logger_.Info(sFunction, sFormat, vaArg);
        }

        public static void Warn(string sFunction, string sFormat, params object[] vaArg)
        {
            if (!IsValid()) return;
            logger_.Warn(sFunction, sFormat, vaArg);
        }

        public static void Err(string sFunction, string sFormat, params object[] vaArg)
        {
            if (!IsValid()) return;
            logger_.Err(sFunction, sFormat, vaArg);
        }

        public static void Err(string sFunction, System.Exception e)
        {
            if (!IsValid()) return;
            logger_.Err(sFunction, e);
        }

        public static void Fatal(string sFunction, string sFormat, params object[] vaArg)
        {
            if (!IsValid()) return;
            logger_.Fatal(sFunction, sFormat, vaArg);
        }

        public static void SetInfoMsg(string sComment, object value)
        {
            if (!IsValid()) return;
            logger_.SetInfoMsg(sComment, value);
        }

        public static void Result(string sFunction, string sFormat, params object[] vaArg)
        {
            if (!IsValid()) return;
            logger_.Result(sFunction, sFormat, vaArg);
        }

        //! Sets module version string.
        static public void setModuleVersion(string strVersion)
        {
            if (logger_ != null)
                logger_.SetModuleVersion(strVersion);
        }

        public static void Log2(LogLevel lvl, string file, string function, int line, string sFormat, params object[] vaArg)
        {
            if (!IsValid()) return;
            logger_.Log2(lvl, file, function, line, sFormat, vaArg);
        }

        /// <summary>
        /// This is an instance method but it sets the static logger, so any instance replaces the
        /// logger for every caller.
        /// </summary>
        public bool SetupLogger(string _logName)
        {
            // CreateRepository with a fixed name is expected to fail on a second call in log4net,
            // so setup can succeed only once per process.
            ILoggerRepository repository = LogManager.CreateRepository("SomeName");
            logger_ = new Logger(LogManager.GetLogger(repository.Name, _logName));

            return true;
        }
    }
}
