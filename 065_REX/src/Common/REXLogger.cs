using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace REX.Common
{
    /// <summary>
    /// Auxiliar class to manage external logs
    /// </summary>
    public class REXLogger
    {
        /// <summary>
        /// Lower values are more severe; a message passes the level filter only when its level is
        /// not greater than LogLevel, so OFF admits nothing from the level filter.
        /// </summary>
        public enum Level
        {
            OFF = 0,
            CRITICAL = 1,
            ERROR = 2,
            WARNING = 3,   // warning conditions
            NOTICE = 4,    // normal, but significant, condition
            LOG = 5,       // informational message
            DEBUG = 6,     // debug-level messages
        }

        // EventLog predefined categories
        public enum LogCategory
        {
            /// <summary>
            /// Cast to short and passed as the event log category number.
            /// </summary>
            NORMAL = 0,
            CRITICAL = 1,
        }

        /// <summary>
        /// Log names
        /// </summary>
        public const string LOG_NAME = "Autodesk REX";
        /// <summary>
        /// Prefix of every source name and the fixed Source set on each event log write.
        /// </summary>
        public const string LOG_REX = "AREX";
        public const string LOG_REVIT = "Revit";
        public const string LOG_ENGINE = "Engine";

        /// <summary>
        /// Log file and log source
        /// </summary>
        private string fileRef = "";
        /// <summary>
        /// Empty until a Set call or the first write; LogTo then derives it from the executing
        /// assembly name.
        /// </summary>
        private string srcName = "";

        /// <summary>
        /// Sets a specific source.
        /// </summary>
        private void setSource(string src)
        {
            // An empty source falls back to the executing assembly name, giving for example
            // "AREX." plus that name.
            if (src == "")
                src = Assembly.GetExecutingAssembly().GetName().Name;

            srcName = LOG_REX + "." + src;
        }

        /// <summary>
        /// Gets/sets the log level
        /// </summary>
        private Level lev;
        public Level LogLevel { get { return lev; } set { lev = value; } }

        /// <summary>
        /// Gets/sets the log format
        /// </summary>
        private String fmt;
        public String Format { get { return fmt; } set { fmt = value; } }

        /// <summary>
        /// Log message to the log file.
        /// </summary>
        /// <param name="msg">Message.</param>
        private void LogTo(string msg)
        {
            // Uses the current LogLevel as the message level, so with the default ERROR the
            // message is written as an error.
            LogTo(lev, msg, LogCategory.NORMAL);
        }


        private void LogTo(string msg, bool onlyREX)
        {
            LogTo(lev, msg, LogCategory.NORMAL, onlyREX);
        }

        /// <summary>
        /// Log error code of pre-defined messages
        /// </summary>
        private void LogTo(REXErrors.ErrorCode eCode)
        {
            // Error codes always log at ERROR with the category supplied by REXErrors.
            LogTo(Level.ERROR, REXErrors.GetMessage(eCode), REXErrors.GetCategory(eCode));
        }

        /// <summary>
        /// Log error code of pre-defined messages with LogCategory
        /// </summary>
        private void LogTo(REXErrors.ErrorCode ecode, LogCategory cat)
        {
            LogTo(Level.ERROR, REXErrors.GetMessage(ecode), cat);
        }

        /// <summary>
        /// Log error code of pre-defined messages with aditional info
        /// </summary>
        private void LogTo(REXErrors.ErrorCode eCode, string msg)
        {
            LogTo(Level.ERROR, REXErrors.GetMessage(eCode) + " : " + msg, 
                  REXErrors.GetCategory(eCode));
        }

        /// <summary>
        /// Log error code of pre-defined messages with aditional info and LogCategory
        /// </summary>
        private void LogTo(REXErrors.ErrorCode eCode, string msg, LogCategory cat)
        {
            // Only the caller's text is logged here; the predefined message for eCode is not
            // included.
            LogTo(Level.ERROR, msg, cat);
        }

        /// <summary>
        /// Log warning code of pre-defined messages
        /// </summary>
        private void LogTo(REXWarnings.WarningCode eCode)
        {
            LogTo(Level.WARNING, REXWarnings.GetMessage(eCode), LogCategory.NORMAL);
        }

        /// <summary>
        /// Log warning code of pre-defined messages with aditional info
        /// </summary>
        private void LogTo(REXWarnings.WarningCode eCode, string msg)
        {
            LogTo(Level.WARNING, REXWarnings.GetMessage(eCode) + " : " + msg, LogCategory.NORMAL);
        }


        /// <summary>
        /// Log error code of pre-defined messages
        /// </summary>
        public static void Log(REXErrors.ErrorCode err)
        {
            // Every static Log call goes through the single shared instance, created on first use.
            GetInstance().LogTo(err);
        }

        /// <summary>
        /// Log error code of pre-defined messages with LogCategory
        /// </summary>
        public static void Log(REXErrors.ErrorCode err, LogCategory cat)
        {
            GetInstance().LogTo(err, cat);
        }

        /// <summary>
        /// Log error code of pre-defined messages with aditional info
        /// </summary>
        public static void Log(REXErrors.ErrorCode err, Exception ex)
        {
            GetInstance().LogTo(err, FormatException(ex));
        }

        /// <summary>
        /// Log error code of pre-defined messages with aditional info
        /// </summary>
        public static void Log(REXErrors.ErrorCode err, string text, Exception ex)
        {
            GetInstance().LogTo(err, text + " : " + FormatException(ex));
        }

        /// <summary>
        /// Log error code of pre-defined messages with aditional info and LogCategory
        /// </summary>
        public static void Log(REXErrors.ErrorCode err, Exception ex, LogCategory cat)
        {
            GetInstance().LogTo(err, FormatException(ex), cat);
        }

        /// <summary>
        /// Log error code of pre-defined messages with aditional info
        /// </summary>
        public static void Log(REXErrors.ErrorCode err, string msg)
        {
            GetInstance().LogTo(err, msg);
        }

        /// <summary>
        /// Log error code of pre-defined messages with aditional info and LogCategory
        /// </summary>
        public static void Log(REXErrors.ErrorCode err, string msg, LogCategory cat)
        {
            GetInstance().LogTo(err, msg, cat);
        }

        /// <summary>
        /// Log warning code of pre-defined messages
        /// </summary>
        public static void Log(REXWarnings.WarningCode wrn)
        {
            GetInstance().LogTo(wrn);
        }

        /// <summary>
        /// Log warning code of pre-defined messages with aditional info
        /// </summary>
        public static void Log(REXWarnings.WarningCode wrn, string msg)
        {
            GetInstance().LogTo(wrn, msg);
        }


        /// <summary>
        /// Initializes the log.
        /// </summary>
        public void Init()
        {
            // Resets level, level tags and format; every Set overload calls this first, so a Set
            // without a level argument returns the level to ERROR.
            LogLevel = Level.ERROR; // Default Level
            levMap   = new Dictionary<Level, string>();
            // OFF has no tag, so writing a message at level OFF to the file throws in the lookup
            // and ends in the catch below.
            levMap[Level.DEBUG]   = "[D]";
            levMap[Level.LOG]     = "[L]";
            levMap[Level.NOTICE]  = "[N]";
            levMap[Level.WARNING] = "[W]";
            levMap[Level.ERROR]   = "[E]";
            levMap[Level.CRITICAL] = "[C]";
            Format = "{date} {time} - {level} - {message}"; // Default Format        
        }


        /// <summary>
        /// Support for getting an only REXLogger instance.
        /// </summary>
        /// <returns>REXLogger instance.</returns>
        public static REXLogger GetInstance()
        {
            // Not synchronised; two threads calling at the same moment can each create and
            // initialise an instance.
            if (!created)
            {
                instance = new REXLogger();
                instance.Init();
                created = true;
            }
            return instance;
        }


        /// <summary>
        /// Define the log source
        /// </summary>
        public static void Set(string src)
        {
            // Init runs before the specific fields are set, so any value not passed to this
            // overload reverts to its default.
            GetInstance().Init();
            GetInstance().setSource(src);
        }

        /// <summary>
        /// Define the log source and filename
        /// </summary>
        public static void Set(string src, string filename)
        {
            GetInstance().Init();
            GetInstance().fileRef = filename;
            GetInstance().setSource(src);
        }

        /// <summary>
        /// Define the log source, filename and format
        /// </summary>
        public static void Set(string src, string filename, string format)
        {
            GetInstance().Init();
            GetInstance().fileRef = filename;
            GetInstance().Format  = format;
            GetInstance().setSource(src);
        }

        /// <summary>
        /// Define the log source, filename, format and level
        /// </summary>
        public static void Set(string src, string filename, string format, Level level)
        {
            GetInstance().Init();
            GetInstance().fileRef = filename;
            GetInstance().Format = format;
            GetInstance().LogLevel = level;
            GetInstance().setSource(src);
        }


        /// <summary>
        /// Format an exception
        /// </summary>
        public static string FormatException(System.Exception ex)
        {
            // Throws if ex is null.
            return ex.Message + "; StackTrace: " + ex.StackTrace;
        }

        /// <summary>
        /// Log with the current log level and message
        /// </summary>
        public static void Log(string msg)
        {
            GetInstance().LogTo(msg);
        }

        /// <summary>
        /// Log with the current log level and message
        /// </summary>
        public static void Log(string msg, bool onlyREX)
        {
            GetInstance().LogTo(msg, onlyREX);
        }

        /// <summary>
        /// Log with the current log level, message and exception
        /// </summary>
        public static void Log(string msg, Exception ex)
        {
            GetInstance().LogTo(msg + ": " + FormatException(ex));
        }

        /// <summary>
        /// Log with the current log level, message and exception
        /// </summary>
        public static void Log(string msg, Exception ex, bool onlyREX)
        {
            GetInstance().LogTo(msg + ": " + FormatException(ex), onlyREX);
        }

        public static void Log(Level l, string msg)
        {
            GetInstance().LogTo(l, msg, LogCategory.NORMAL);
        }

        public static void Log(Level l, string msg, bool onlyREX)
        {
            GetInstance().LogTo(l, msg, LogCategory.NORMAL, onlyREX);
        }

        public static void Log(Level l, string msg, LogCategory cat)
        {
            GetInstance().LogTo(l, msg, cat);
        }

        public static void Log(Level l, string msg, LogCategory cat, bool onlyREX)
        {
            GetInstance().LogTo(l, msg, cat, onlyREX);
        }

        public static void Log(Level l, string msg, Exception ex)
        {
            GetInstance().LogTo(l, msg + ": " + FormatException(ex), LogCategory.NORMAL);
        }

        public static void Log(Level l, string msg, Exception ex, bool onlyREX)
        {
            GetInstance().LogTo(l, msg + ": " + FormatException(ex), LogCategory.NORMAL, onlyREX);
        }

        public static void Log(Level l, string msg, Exception ex, LogCategory cat)
        {
            GetInstance().LogTo(l, msg + ": " + FormatException(ex), cat);
        }

        public static void Log(Level l, string msg, Exception ex, LogCategory cat, bool onlyREX)
        {
            GetInstance().LogTo(l, msg + ": " + FormatException(ex), cat, onlyREX);
        }

        protected void LogTo(Level l, String msg, LogCategory cat)
        {
            LogTo(l, msg, cat, false);
        }

        protected void LogTo(Level l, String msg, LogCategory cat, bool onlyREX)
        {
            // With onlyREX set, a non-null message lacking "REX" is dropped both here and in the
            // event log.
            if (onlyREX)
                if (msg != null)
                    if (!msg.Contains("REX"))
                        return;

            if (srcName == "")
                setSource("");

            try
            {   
                // Stays true for DEBUG and LOG, so those levels are always filtered against
                // LogLevel.
                bool showDbg = true;

                // Notice, Warning, Error and Critical messages log as EventLog
                if ((int)l <= (int)Level.NOTICE)
                    showDbg = LogToEventLog(l, msg, cat, onlyREX);

                // Skip if the log function level is greater than the current log level
                if (showDbg && (int)l > (int)LogLevel)
                    return;

                // log to file
                if (fileRef != "")
                {
                    // Built from Format with the local short date and time; placeholders missing
                    // from Format are left out.
                    String fmt = Format;
                    string date = DateTime.Now.ToShortDateString();
                    string time = DateTime.Now.ToShortTimeString();
                    fmt = fmt.Replace("{date}", date);
                    fmt = fmt.Replace("{time}", time);
                    fmt = fmt.Replace("{level}", levMap[l]);
                    fmt = fmt.Replace("{message}", msg);
                    StreamWriter log;
                    // The file is opened and closed on every message, so nothing stays buffered
                    // between calls.
                    if (!File.Exists(fileRef))
                    {
                        log = File.CreateText(fileRef);
                    }
                    else
                    {
                        log = File.AppendText(fileRef);
                    }
                    log.WriteLine(fmt);
                    log.Close();
                }

            }
            catch (Exception)
            {
                // Any failure in the file branch is reported once to the event log and otherwise
                // swallowed.
                LogToEventLog(Level.ERROR, "Write error to log file", LogCategory.NORMAL, false);
            }

        }


        protected bool LogToEventLog(Level l, String message, LogCategory cat)
        {
            return LogToEventLog(l, message, cat, false);
        }

        protected bool LogToEventLog(Level l, String message, LogCategory cat, bool onlyREX)
        {
            if (onlyREX)
                if (message != null)
                    if (!message.Contains("REX"))
                        return false;
            try
            {
                EventLog log = new EventLog();


                // Creating an event source needs administrative rights; when it fails, the catch
                // returns false and the message then passes on to the level filter and the file.
                if ((!EventLog.Exists(LOG_NAME)) && (!EventLog.Exists(srcName)))
                {
                    EventLog.CreateEventSource(new EventSourceCreationData(srcName, LOG_NAME));
                    log.ModifyOverflowPolicy(OverflowAction.OverwriteOlder, 1);
                }
                // Entries always use the source "AREX"; the full srcName appears only inside the
                // message text.
                log.Source = LOG_REX;
                log.Log    = LOG_NAME;

                EventLogEntryType type = EventLogEntryType.Information;
                LogCategory cats = cat;

                // Levels that are not listed keep the type Information.
                switch (l)
                {
                    case Level.WARNING:
                        type = EventLogEntryType.Warning;
                        break;
                    case Level.NOTICE:
                        type = EventLogEntryType.Information;
                        break;
                    case Level.ERROR:
                        type = EventLogEntryType.Error;
                        break;
                    case Level.CRITICAL:
                        type = EventLogEntryType.Error;
                        cats = LogCategory.CRITICAL;
                        break;
                }
                log.WriteEntry(srcName + " - " + message, type, 0, (short)cats);

                // Logic to show an exception to the user.

                bool monitorExceptions = false;

                // A missing registry value is seeded with 0, so exceptions are shown only when it
                // is later set to the integer 1.
                if(Autodesk.REX.Framework.REXEnvironment.Current != null)
                {
                    var objMonitor = Autodesk.REX.Framework.REXEnvironment.Current.GetRegistryData("MonitorAllExceptions");
                    
                    if(objMonitor == null) Autodesk.REX.Framework.REXEnvironment.Current.SetRegistryData("MonitorAllExceptions", 0);
                    else
                        if(objMonitor is int)
                            monitorExceptions = ((int) objMonitor == 1);
                }


                // CRITICAL messages always open the log dialog, whatever the registry value.
                if ( monitorExceptions || l == Level.CRITICAL )
                    Autodesk.REX.Framework.REXEnvironment.ShowLogDialog(message);


                return true;
            }
            catch
            {
                // A false result lets the caller go on to the level filter and the file.
                return false;
            }
            
        }


        private Dictionary<Level, string> levMap;

        private static REXLogger instance;

        private static bool created;


        public REXLogger()
        {
        }
    }
}
