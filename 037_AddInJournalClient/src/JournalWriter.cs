/*
 * Forwards journal output to the writer type named in RevitJournalWriter through
 * Injector.InvokeMethod, passing a method name and its packed arguments. The WriteComment,
 * WriteFYI, WriteError and WriteFatalError helpers format their text with string.Format and share
 * one path that drops any failure. WriteAddInEvent, ReportAdpData and WriteAsyncEvent have no such
 * guard, so their exceptions reach the caller.
 */
using AddInJournalEngine;
using System;
using System.Collections.Generic;

namespace AddInJournalClient
{
    public class JournalWriter
    {
        #region Private Constants

        /// <summary>
        /// Full name of the writer type whose methods are called by name; every call in this class
        /// goes to it.
        /// </summary>
        private static readonly string RevitJournalWriter = "AddInJournaling.AddInJournalWriter";

        #endregion // Private Constants

        #region Public Methods
        /// <summary>
        /// Format errors, such as a placeholder index past the end of args, are dropped along with
        /// invocation failures, so a malformed message is lost without notice.
        /// </summary>
        public static void WriteFormattedJournal(string methodName, string journalFormat, params object[] args)
        {
            try
            {
                string journal = string.Format(journalFormat, args);
                Injector.InvokeMethod(RevitJournalWriter, methodName, journal);
            }
            catch (Exception)
            {
                // swallow all exceptions -- not a critical error
            }
        }

        /// <summary>
        /// Use reflection to call AddInJournalWriter.WriteAddInEvent without forcing the dependency
        /// </summary>
        public static void WriteAddInEvent(string journalFormat, bool reportToAdp, params object[] args)
        {
            // The array is positional: the formatted text goes at 0 and reportToAdp at 1.
            Array parameters = Array.CreateInstance(typeof(object), 2);

            string formattedString = string.Format(journalFormat, args);
            parameters.SetValue(formattedString, 0);
            parameters.SetValue(reportToAdp, 1);

            Injector.InvokeMethod(RevitJournalWriter, "WriteAddInEvent", parameters);
        }

        /// <summary>
        /// Adds the component_name key to the caller's own dictionary before passing it on.
        /// Dictionary.Add throws when the key already exists, so a dictionary reused from an
        /// earlier call makes this throw.
        /// </summary>
        public static void ReportAdpData(string waypointName, Dictionary<String, String> data)
        {
            data.Add("component_name", waypointName);

            Injector.InvokeMethod(RevitJournalWriter, "ReportAdpData", data);
        }

        public static void WriteComment(string journalFormat, params object[] args)
        {
            WriteFormattedJournal("WriteComment", journalFormat, args);
        }

        public static void WriteFYI(string journalFormat, params object[] args)
        {
            WriteFormattedJournal("WriteFYI", journalFormat, args);
        }

        public static void WriteError(string journalFormat, params object[] args)
        {
            WriteFormattedJournal("WriteError", journalFormat, args);
        }

        public static void WriteFatalError(string journalFormat, params object[] args)
        {
            WriteFormattedJournal("WriteFatalError", journalFormat, args);
        }

        internal static void ReportUIAddinEvent(Array data)
        {
            try
            {
                Injector.InvokeMethod(RevitJournalWriter, "ReportUIAddinEvent", data);
            }
            catch (Exception)
            {
                // swallow all exceptions -- not a critical error
            }
        }

        public static void WriteAsyncEvent(String eventName, Action callback, int timeOutMilliseconds = -1)
        {
            // Arguments are passed in the order event name, callback, timeout, and the timeout
            // value is passed on unchanged.
            Array arguments = Array.CreateInstance(typeof(object), 3);
            arguments.SetValue(eventName, 0);
            arguments.SetValue(callback, 1);
            arguments.SetValue(timeOutMilliseconds, 2);

            Injector.InvokeMethod(RevitJournalWriter, "WriteAsyncEvent", arguments);
        }

        #endregion // Public Methods
    }
}
