/*
 * Writes the program's diagnostics to the Windows event log and, optionally, to a text file,
 * through one lazily created shared instance. The static Log overloads take error codes, warning
 * codes, plain text, levels, exceptions and an onlyREX flag, and all of them funnel into one
 * LogTo. That LogTo sends messages at NOTICE or more severe to the event log first, then filters
 * by LogLevel before appending a formatted line to the file. The Set overloads configure the
 * shared instance and re-run Init each time, which restores the default level and format. The file
 * path set by an earlier call survives an Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace REX.Common {
    public class REXLogger {

        public const string LOG_NAME = "Autodesk REX";
        public const string LOG_REX = "AREX";
        public const string LOG_REVIT = "Revit";
        public const string LOG_ENGINE = "Engine";
        
        public enum Level {
            OFF = 0, CRITICAL = 1, ERROR = 2, WARNING = 3, NOTICE = 4, LOG = 5, DEBUG = 6
        }

        public enum LogCategory {
            NORMAL = 0, CRITICAL = 1
        }

        /// <summary>
        /// An error code is logged at ERROR level, using the table's text and category. For
        /// example, eENGINE_REG gives category CRITICAL, but the level stays ERROR, so on its own
        /// it does not trigger the dialog that CRITICAL level triggers.
        /// </summary>
        private void LogTo(REXErrors.ErrorCode eCode) {
            this.LogTo(Level.ERROR, REXErrors.GetMessage(eCode), REXErrors.GetCategory(eCode));
        }

        private void LogTo(REXErrors.ErrorCode ecode, LogCategory cat) {
            this.LogTo(Level.ERROR, REXErrors.GetMessage(ecode), cat);
        }

        /// <summary>
        /// The extra text is appended after the table message, separated by " : ".
        /// </summary>
        private void LogTo(REXErrors.ErrorCode eCode, string msg) {
            this.LogTo(Level.ERROR, REXErrors.GetMessage(eCode) + " : " + msg, REXErrors.GetCategory(eCode));
        }

        private void LogTo(REXErrors.ErrorCode eCode, string msg, LogCategory cat) {
            this.LogTo(Level.ERROR, msg, cat);
        }

        public static void Log(REXErrors.ErrorCode err) {
            GetInstance().LogTo(err);
        }
        public static void Log(REXErrors.ErrorCode err, LogCategory cat) {
            GetInstance().LogTo(err, cat);
        }
        /// <summary>
        /// The exception's message and stack trace become the extra text after the code's table
        /// message.
        /// </summary>
        public static void Log(REXErrors.ErrorCode err, Exception ex) {
            GetInstance().LogTo(err, REXLogger.FormatException(ex));
        }
        public static void Log(REXErrors.ErrorCode err, string text, Exception ex) {
            GetInstance().LogTo(err, text + " : " + REXLogger.FormatException(ex));
        }
        public static void Log(REXErrors.ErrorCode err, Exception ex, LogCategory cat) {
            GetInstance().LogTo(err, REXLogger.FormatException(ex), cat);
        }
        public static void Log(REXErrors.ErrorCode err, string msg) {
            GetInstance().LogTo(err, msg);
        }
        public static void Log(REXErrors.ErrorCode err, string msg, LogCategory cat) {
            GetInstance().LogTo(err, msg, cat);
        }

        /// <summary>
        /// An empty fileRef turns file output off. Event-log output does not depend on it.
        /// </summary>
        private string fileRef = "";
        private Level lev;
        private string fmt;
        /// <summary>
        /// srcName holds the full "AREX.&lt;name&gt;" tag. It prefixes each event-log message and
        /// is filled on first use if still empty.
        /// </summary>
        private string srcName = "";

        /// <summary>
        /// Maps each level from CRITICAL to DEBUG to the short tag that replaces {level} in file
        /// lines.
        /// </summary>
        private Dictionary<Level, string> levMap;

        // Define the log level
        public Level LogLevel {
            get { return lev; }
            set { lev = value; }
        }

        public string Format {
            get { return fmt; }
            set { fmt = value; }
        }

        /// <summary>
        /// Resets the level to ERROR, rebuilds the level tags and restores the default line format.
        /// It leaves fileRef and srcName untouched.
        /// </summary>
        public void Init() {
            this.LogLevel = Level.ERROR;
            this.levMap = new Dictionary<Level, string>();
            this.levMap[Level.DEBUG] = "[D]";
            this.levMap[Level.LOG] = "[L]";
            this.levMap[Level.NOTICE] = "[N]";
            this.levMap[Level.WARNING] = "[W]";
            this.levMap[Level.ERROR] = "[E]";
            this.levMap[Level.CRITICAL] = "[C]";
            this.Format = "{date} {time} - {level} - {message}";
        }

        private static REXLogger instance;
        private static bool created = false;

        /// <summary>
        /// Get instance of REXLogger
        /// </summary>
        /// <returns>Returns the instance of REXLogger</returns>
        public static REXLogger GetInstance() {
            // The first call creates and initialises the shared instance. Later calls return that
            // same object.
            if (!created) {
                instance = new REXLogger();
                instance.Init();
                created = true;
            }
            return instance;
        }

        /// <summary>
        /// Setup output source tag
        /// </summary>
        /// <param name="src">Source tag</param>
        public static void Set(string src) {
            // Init runs before the source is set, so any earlier level or format is reset to the
            // defaults.
            GetInstance().Init();
            GetInstance().setSource(src);
        }
        /// <summary>
        /// Setup filename parameter
        /// </summary>
        /// <param name="src">Source tag</param>
        /// <param name="filename">Filename</param>
        public static void Set(string src, string filename) {
            GetInstance().Init();
            GetInstance().fileRef = filename;
            GetInstance().setSource(src);
        }

        /// <summary>
        /// Format may use the placeholders {date}, {time}, {level} and {message}; each is replaced
        /// by plain text substitution.
        /// </summary>
        public static void Set(string src, string filename, string format) {
            GetInstance().Init();
            GetInstance().fileRef = filename;
            GetInstance().Format = format;
            GetInstance().setSource(src);
        }

        /// <summary>
        /// The level is set after Init, so it is not overwritten by Init's ERROR default.
        /// </summary>
        public static void Set(string src, string filename, string format, Level level) {
            GetInstance().Init();
            GetInstance().fileRef = filename;
            GetInstance().Format = format;
            GetInstance().LogLevel = level;
            GetInstance().setSource(src);
        }

        public static string FormatException(Exception ex) {
            return ex.Message + "; StackTrace: " + ex.StackTrace;
        }

        // Functions

        /// <summary>
        /// Log a message
        /// </summary>
        /// <param name="msg">Message to be logged</param>
        public static void Log(string msg) {
            // Plain text is logged at the current LogLevel, so it always passes the level filter
            // in LogTo.
            GetInstance().LogTo(msg);
        }
        public static void Log(string msg, bool onlyREX) {
            GetInstance().LogTo(msg, onlyREX);
        }

        public static void Log(string msg, Exception ex) {
            GetInstance().LogTo(msg + ": " + FormatException(ex));
        }
        public static void Log(string msg, Exception ex, bool onlyREX) {
            GetInstance().LogTo(msg + ": " + FormatException(ex), onlyREX);
        }

        public static void Log(Level l, string msg) {
            GetInstance().LogTo(l, msg, LogCategory.NORMAL);
        }
        public static void Log(Level l, string msg, bool onlyREX) {
            GetInstance().LogTo(l, msg, LogCategory.NORMAL, onlyREX);
        }
        public static void Log(Level l, string msg, LogCategory cat) {
            GetInstance().LogTo(l, msg, cat);
        }
        public static void Log(Level l, string msg, LogCategory cat, bool onlyREX) {
            GetInstance().LogTo(l, msg, cat, onlyREX);
        }

        public static void Log(Level l, string msg, Exception ex) {
            GetInstance().LogTo(l, msg + ": " + FormatException(ex), LogCategory.NORMAL);
        }
        public static void Log(Level l, string msg, Exception ex, bool onlyREX) {
            GetInstance().LogTo(l, msg + ": " + FormatException(ex), LogCategory.NORMAL, onlyREX);
        }

        public static void Log(Level l, string msg, Exception ex, LogCategory cat) {
            GetInstance().LogTo(l, msg + ": " + FormatException(ex), cat);
        }
        public static void Log(Level l, string msg, Exception ex, LogCategory cat, bool onlyREX) {
            GetInstance().LogTo(l, msg + ": " + FormatException(ex), cat, onlyREX);
        }

        protected void LogTo(Level l, string msg, LogCategory cat) {
            this.LogTo(l, msg, cat, false);
        }

        /// <summary>
        /// Routing: levels up to NOTICE are tried on the event log first. When that write succeeds,
        /// LogLevel decides whether the line also goes to the file. When it fails, the file gets
        /// the line regardless of level. Example: with the default ERROR level, a WARNING reaches
        /// the event log, and since 3 &gt; 2 it never reaches the file.
        /// </summary>
        protected void LogTo(Level l, string msg, LogCategory cat, bool onlyREX) {
            // The "REX" match is case-sensitive. When onlyREX is set and the text lacks it,
            // nothing is written anywhere.
            if (onlyREX && msg != null) {
                if (!msg.Contains("REX")) {
                    return;
                }
            }
            // If no Set call has named a source, this uses the executing assembly's name.
            if (this.srcName == "")
                this.setSource("");
            try {
                bool eventLog = true;
                // LOG and DEBUG skip the event log and keep eventLog true, so only LogLevel
                // decides whether they reach the file.
                if (l <= Level.NOTICE) {
                    eventLog = LogToEventLog(l, msg, cat, onlyREX);
                }

                if (eventLog && (l > this.LogLevel))
                    return;

                if (this.fileRef != "") {
                    string formatedMessage = this.Format;

                    // The date and time use the current culture's short formats.
                    string date = DateTime.Now.ToShortDateString();
                    string time = DateTime.Now.ToShortTimeString();

                    formatedMessage = formatedMessage.Replace("{date}", date);
                    formatedMessage = formatedMessage.Replace("{time}", time);
                    formatedMessage = formatedMessage.Replace("{level}", levMap[l]);
                    formatedMessage = formatedMessage.Replace("{message}", msg);

                    System.IO.StreamWriter file;
                    // A new file is created on first write, and later lines are appended. The
                    // writer is opened and closed for every line.
                    if (!System.IO.File.Exists(this.fileRef))
                        file = System.IO.File.CreateText(this.fileRef);
                    else
                        file = System.IO.File.AppendText(this.fileRef);
                    file.WriteLine(formatedMessage);
                    file.Close();
                }
            } catch (Exception) {
                // A failure while writing the file is reported once to the event log at ERROR
                // level. That call's own result is not checked.
                LogToEventLog(Level.ERROR, "Write error to log file", LogCategory.NORMAL);
            }
        }

        protected bool LogToEventLog(Level l, String message, LogCategory cat) {
            return LogToEventLog(l, message, cat, false);
        }

        /// <summary>
        /// Returns true only when the entry was written. Any exception, including one from creating
        /// the source or reading the registry, gives false.
        /// </summary>
        protected bool LogToEventLog(Level l, String message, LogCategory cat, bool onlyREX) {
            if (onlyREX && message != null) {
                if (!message.Contains("REX")) {
                    return false;
                }
            }
            try {
                System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
                // The source is registered under the log LOG_NAME only when neither that log nor a
                // source named srcName exists yet.
                if (!System.Diagnostics.EventLog.Exists(REXLogger.LOG_NAME) && !System.Diagnostics.EventLog.Exists(this.srcName)) {
                    System.Diagnostics.EventLog.CreateEventSource(new System.Diagnostics.EventSourceCreationData(this.srcName, REXLogger.LOG_NAME));
                    eventLog.ModifyOverflowPolicy(System.Diagnostics.OverflowAction.OverwriteOlder, 1);
                }

                // Entries are written under the fixed AREX source. The specific srcName appears
                // only as a prefix inside the message text.
                eventLog.Source = REXLogger.LOG_REX;
                eventLog.Log = REXLogger.LOG_NAME;
                System.Diagnostics.EventLogEntryType type = System.Diagnostics.EventLogEntryType.Information;
                LogCategory logCat = cat;
                // CRITICAL also forces the entry's category to CRITICAL. Other levels keep the
                // category passed in, and OFF falls back to an Information entry.
                switch (l) {
                    case Level.CRITICAL:
                        type = System.Diagnostics.EventLogEntryType.Error;
                        logCat = LogCategory.CRITICAL;
                        break;
                    case Level.ERROR:
                        type = System.Diagnostics.EventLogEntryType.Error;
                        break;
                    case Level.WARNING:
                        type = System.Diagnostics.EventLogEntryType.Warning;
                        break;
                    case Level.NOTICE:
                        type = System.Diagnostics.EventLogEntryType.Information;
                        break;
                    default:
                        break;
                }

                eventLog.WriteEntry(this.srcName + " - " + message, type, 0, (short)logCat);

                bool monitorExceptions = false;
                // If the MonitorAllExceptions registry value is absent, it is created as 0. Only
                // an int value of exactly 1 turns monitoring on.
                if (Autodesk.REX.Framework.REXEnvironment.Current != null) {
                    object obj = Autodesk.REX.Framework.REXEnvironment.Current.GetRegistryData("MonitorAllExceptions");
                    if (obj == null) {
                        Autodesk.REX.Framework.REXEnvironment.Current.SetRegistryData("MonitorAllExceptions", 0);
                    }
                    else if (obj is int) {
                        monitorExceptions = ((int)obj) == 1;
                    }
                }

                // The log dialog appears for every event-log entry when monitoring is on, and
                // always for CRITICAL level.
                if (monitorExceptions || l == Level.CRITICAL) {
                    Autodesk.REX.Framework.REXEnvironment.ShowLogDialog(message);
                }
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// An empty source becomes the executing assembly's name. The result is always prefixed, so
        /// "Manager" becomes "AREX.Manager".
        /// </summary>
        private void setSource(string src) {
            if (src == "") {
                src = Assembly.GetExecutingAssembly().GetName().Name;
            }

            this.srcName = REXLogger.LOG_REX + "." + src;
        }

        private void LogTo(string msg) {
            this.LogTo(lev, msg, LogCategory.NORMAL);
        }
        private void LogTo(string msg, bool onlyREX) {
            this.LogTo(lev, msg, LogCategory.NORMAL, onlyREX);
        }

        /// <summary>
        /// Warnings are logged at WARNING level with NORMAL category. With the default ERROR level
        /// they reach the event log but not the file.
        /// </summary>
        private void LogTo(REXWarnings.WarningCode eCode) {
            this.LogTo(Level.WARNING, REXWarnings.GetMessage(eCode), LogCategory.NORMAL);
        }

        private void LogTo(REXWarnings.WarningCode eCode, string msg) {
            this.LogTo(Level.WARNING, REXWarnings.GetMessage(eCode) + " : " + msg, LogCategory.NORMAL);
        }

        public static void Log(REXWarnings.WarningCode wrn) {
            GetInstance().LogTo(wrn);
        }
        public static void Log(REXWarnings.WarningCode wrn, string msg) {
            GetInstance().LogTo(wrn, msg);
        }
    }
}
