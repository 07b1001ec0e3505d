/*
 * Writes log messages through one shared instance, created on first use, to the Windows event log
 * and optionally to a text file. Static Log overloads fold any exception into the message text and
 * forward to LogTo. LogTo filters the message, sends severe levels to the event log, then applies
 * the level threshold before appending a formatted line to the file. Set overloads reinitialize
 * the instance and then apply source name, file path, format and level, so one should be called
 * before logging to change the defaults. Smaller level numbers are more severe.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using System.Diagnostics;

using System.Reflection;

using Autodesk.REX.Framework;

namespace REX.Common
{
   internal class REXLogger
   {
      /// <summary>
      /// Numeric order matters: LogTo sends levels numerically at or below NOTICE to the event log,
      /// and its threshold drops levels numerically above LogLevel.
      /// </summary>
      public enum Level
      {
         OFF = 0,
         CRITICAL = 1,
         ERROR = 2,
         WARNING = 3,
         NOTICE = 4,
         LOG = 5,
         DEBUG = 6
      }

      #region Nested Type Definitions

      public enum LogCategory
      {
         NORMAL = 0,
         CRITICAL = 1
      }

      #endregion // Nested Type Definitions

      #region Public Data Members

      public const string LOG_NAME = "Autodesk REX";
      public const string LOG_REX = "AREX";
      public const string LOG_REVIT = "Revit";
      public const string LOG_ENGINE = "Engine";

      #endregion // Public Data Members

      #region Instances

      /// <summary>
      /// The created flag, not a null check on instance, records that the shared logger exists;
      /// GetInstance sets both once.
      /// </summary>
      static REXLogger instance = null;
      static bool created = false;

      #endregion // Instances

      #region Private Data Members

      private Level lev;
      private string fmt;
      private Dictionary<Level, string> levMap;
      /// <summary>
      /// Empty means no file output; Init does not reset this field, so a path set by one Set
      /// overload survives a later Set call that omits the filename.
      /// </summary>
      private string fileRef = "";
      /// <summary>
      /// Prefixed to every event log message; it stays empty until setSource runs, which LogTo
      /// triggers on first use.
      /// </summary>
      private string srcName = "";

      #endregion // Private Data Members

      #region Getters and Setters

      public Level LogLevel { get { return lev; } set { lev = value; } }
      public string Format { get { return fmt; } set { fmt = value; } }

      #endregion // Getters and Setters

      #region Initialization

      /// <summary>
      /// Runs on every Set call, not only at creation, so it resets the level to ERROR and the
      /// format to the default template each time; fileRef and srcName are left as they are.
      /// </summary>
      public void Init()
      {
         this.LogLevel = REXLogger.Level.ERROR;
         this.levMap = new Dictionary<Level, string>();
         // OFF has no entry, so formatting a file record at that level throws
         // inside LogTo and is caught there.
         this.levMap[Level.CRITICAL] = "[C]";
         this.levMap[Level.DEBUG] = "[D]";
         this.levMap[Level.LOG] = "[L]";
         this.levMap[Level.NOTICE] = "[N]";
         this.levMap[Level.WARNING] = "[W]";
         this.levMap[Level.ERROR] = "[E]";
         // LogTo replaces {date}, {time}, {level} and {message} literally; any other text in the
         // template is written unchanged.
         this.Format = "{date} {time} - {level} - {message}";
      }

      #endregion // Initialization

      #region Static Methods

      /// <summary>
      /// Creates and initializes the instance only on the first call; later calls return the same
      /// object.
      /// </summary>
      public static REXLogger GetInstance()
      {
         if (!created)
         {
            instance = new REXLogger();
            instance.Init();
            created = true;
         }

         return instance;
      }


      #region Static Setters

      /// <summary>
      /// Because Init runs first in every overload, anything not passed returns to its default; for
      /// example, Set(src, filename) after a custom format restores the default template and ERROR
      /// level.
      /// </summary>
      public static void Set(String src)
      {
         REXLogger.GetInstance().Init();
         REXLogger.GetInstance().setSource(src);
      }

      public static void Set(String src, String filename)
      {
         REXLogger.GetInstance().Init();
         REXLogger.GetInstance().fileRef = filename;
         REXLogger.GetInstance().setSource(src);
      }

      public static void Set(String src, String filename, String format)
      {
         REXLogger.GetInstance().Init();
         REXLogger.GetInstance().fileRef = filename;
         REXLogger.GetInstance().Format = format;
         REXLogger.GetInstance().setSource(src);
      }

      public static void Set(String src, String filename, String format, Level level)
      {
         REXLogger.GetInstance().Init();
         REXLogger.GetInstance().fileRef = filename;
         REXLogger.GetInstance().Format = format;
         REXLogger.GetInstance().LogLevel = level;
         REXLogger.GetInstance().setSource(src);
      }

      #endregion //Static Setters

      #region Logging Methods

      /// <summary>
      /// Builds text of the form message; StackTrace: trace, and a null ex throws
      /// NullReferenceException here before anything is logged.
      /// </summary>
      public static String FormatException(Exception ex)
      {
         return ex.Message + "; StackTrace: " + ex.StackTrace;
      }

      /// <summary>
      /// Logs at the current LogLevel, so the message always passes the threshold; at the default
      /// ERROR it goes to the event log as an error entry, and to the file if a path is set.
      /// </summary>
      public static void Log(String msg)
      {
         REXLogger.GetInstance().LogTo(msg);
      }

      public static void Log(String msg, bool onlyREX)
      {
         REXLogger.GetInstance().LogTo(msg, onlyREX);
      }

      public static void Log(String msg, Exception ex)
      {
         REXLogger.GetInstance().LogTo(msg + ": " + FormatException(ex));
      }

      public static void Log(String msg, Exception ex, bool onlyREX)
      {
         REXLogger.GetInstance().LogTo(msg + ": " + FormatException(ex), onlyREX);
      }

      public static void Log(Level l, String msg)
      {
         REXLogger.GetInstance().LogTo(l, msg, LogCategory.NORMAL);
      }

      public static void Log(Level l, String msg, bool onlyREX)
      {
         REXLogger.GetInstance().LogTo(l, msg, LogCategory.NORMAL, onlyREX);
      }

      public static void Log(Level l, String msg, LogCategory cat)
      {
         REXLogger.GetInstance().LogTo(l, msg, cat);
      }

      public static void Log(Level l, String msg, LogCategory cat, bool onlyREX)
      {
         REXLogger.GetInstance().LogTo(l, msg, cat, onlyREX);
      }

      public static void Log(Level l, String msg, Exception ex)
      {
         REXLogger.GetInstance().LogTo(l, msg + ": " + FormatException(ex), LogCategory.NORMAL);
      }

      public static void Log(Level l, String msg, Exception ex, bool onlyREX)
      {
         REXLogger.GetInstance().LogTo(l, msg + ": " + FormatException(ex), LogCategory.NORMAL, onlyREX);
      }

      public static void Log(Level l, String msg, Exception ex, LogCategory cat)
      {
         REXLogger.GetInstance().LogTo(l, msg + ": " + FormatException(ex), cat);
      }

      public static void Log(Level l, String msg, Exception ex, LogCategory cat, bool onlyREX)
      {
         REXLogger.GetInstance().LogTo(l, msg + ": " + FormatException(ex), cat, onlyREX);
      }

      #endregion // Logging Methods

      #endregion // Static Methods

      #region Public Methods

      protected void LogTo(Level l, String msg, LogCategory cat)
      {
         LogTo(l, msg, cat, false);
      }

      /// <summary>
      /// Example with LogLevel ERROR: a WARNING goes to the event log, and since 3 &gt; 2 it
      /// returns before the file; a DEBUG skips the event log and is dropped by the threshold. If
      /// the event log write fails, flag is false and the record reaches the file whatever its
      /// level.
      /// </summary>
      protected void LogTo(Level l, String msg, LogCategory cat, bool onlyREX)
      {
         // With onlyREX, only messages containing the case-sensitive substring REX pass; a null
         // message is not filtered.
         if (onlyREX && msg != null)
         {
            if (msg.Contains("REX") == false)
               return;
         }

         // Ensures a source name even when no Set overload was called, falling back to the
         // executing assembly's name.
         if (this.srcName == "")
            this.setSource("");

         try
         {
            bool flag = true;
            if (l <= Level.NOTICE)
               flag = LogToEventLog(l, msg, cat, onlyREX);

            if ((flag == true) && l > this.LogLevel) return;

            // The file step runs only when a path was set; otherwise the event log is the only
            // output.
            if (this.fileRef != "")
            {
               string record = this.Format;

               // Date and time use the current culture's short formats, so the record layout
               // depends on the machine's locale.
               string date = System.DateTime.Now.ToShortDateString();
               string time = System.DateTime.Now.ToShortTimeString();

               record = record.Replace("{date}", date);
               record = record.Replace("{time}", time);
               // Throws KeyNotFoundException for OFF, which the catch turns into an event log
               // error entry.
               record = record.Replace("{level}", this.levMap[l]);
               record = record.Replace("{message}", msg);

               StreamWriter sw;
               // The file is opened and closed for each record: created on the first write and
               // appended to after that.
               if (!File.Exists(this.fileRef))
                  sw = File.CreateText(this.fileRef);
               else
                  sw = File.AppendText(this.fileRef);
               sw.WriteLine(record);
               sw.Close();
            }
         }
         catch (System.Exception)
         {
            // error writing on log file
            LogToEventLog(Level.ERROR, "Write error to log file", LogCategory.NORMAL);      
         }
      }

      protected bool LogToEventLog(Level l, String message, LogCategory cat)
      {
         return LogToEventLog(l, message, cat, false);
      }

      /// <summary>
      /// Returns true only when the entry was written and any dialog shown; it returns false when
      /// onlyREX rejects the message or any step throws, and LogTo then falls through to the file.
      /// </summary>
      protected bool LogToEventLog(Level l, String message, LogCategory cat, bool onlyREX)
      {
         if (onlyREX && message != null)
         {
            if (message.Contains("REX") == false)
               return false;
         }

         try
         {
            EventLog evLog = new EventLog();

            // Registers the event source only when neither the log named LOG_NAME nor a source
            // named srcName exists.
            if (!EventLog.Exists(REXLogger.LOG_NAME) && !EventLog.Exists(srcName))
            {
               EventSourceCreationData evData = new EventSourceCreationData(this.srcName, REXLogger.LOG_NAME);
               EventLog.CreateEventSource(evData);
               evLog.ModifyOverflowPolicy(OverflowAction.OverwriteOlder, 1);
            }

            // Entries are written under the fixed source LOG_REX in the log LOG_NAME; srcName
            // travels inside the message text instead.
            evLog.Source = REXLogger.LOG_REX;
            evLog.Log = REXLogger.LOG_NAME;
            EventLogEntryType logEntryType = EventLogEntryType.Information;
            LogCategory logCategory = cat;

            // WARNING becomes a warning entry, and ERROR and CRITICAL become error entries, with
            // CRITICAL also forcing the CRITICAL category; every other level keeps Information and
            // the caller's category.
            switch (l)
            {
               case Level.WARNING:
                  logEntryType = EventLogEntryType.Warning;
                  break;
               case Level.NOTICE:
                  logEntryType = EventLogEntryType.Information;
                  break;
               case Level.ERROR:
                  logEntryType = EventLogEntryType.Error;
                  break;
               case Level.CRITICAL:
                  logEntryType = EventLogEntryType.Error;
                  logCategory = LogCategory.CRITICAL;
                  break;
            }

            // The event id is always 0; the category number is the LogCategory value, 0 or 1.
            evLog.WriteEntry(this.srcName + " - " + message, logEntryType, 0, (short)logCategory);

            bool enableDialog = false;
            // A missing MonitorAllExceptions value is written back as 0; a stored int 1 turns the
            // dialog on for every entry, while any other value or type leaves it off.
            if (REXEnvironment.Current != null)
            {
               Object resValue = REXEnvironment.Current.GetRegistryData("MonitorAllExceptions");
               if (resValue == null)
                  REXEnvironment.Current.SetRegistryData("MonitorAllExceptions", 0);
               else
               {
                  if (resValue is int)
                     enableDialog = ((int)resValue == 1);
               }
            }
               
            // CRITICAL entries show the dialog whatever the registry setting.
            if (enableDialog || l == Level.CRITICAL)
               REXEnvironment.ShowLogDialog(message);

            return true;
         }
         catch
         {
            return false;
         }
      }

      /// <summary>
      /// Example: src Engine gives AREX.Engine; an empty src uses the executing assembly's simple
      /// name, and a null src gives just AREX. with the trailing dot.
      /// </summary>
      private void setSource(String src)
      {
         if (src == "")
         {
            Assembly assm = System.Reflection.Assembly.GetExecutingAssembly();
            src = assm.GetName().Name;
         }

         srcName = REXLogger.LOG_REX + "." + src;
      }

      /// <summary>
      /// Both plain-message overloads reuse the current threshold as the message level.
      /// </summary>
      private void LogTo(String msg)
      {
         LogTo(lev, msg, LogCategory.NORMAL);
      }

      private void LogTo(String msg, bool onlyREX)
      {
         LogTo(lev, msg, LogCategory.NORMAL, onlyREX);
      }

      #endregion // Public Methods
   }
}
