// Stands in for the host program's add-in journaling module (AddInJournaling.AddInJournalWriter): the
// writer that the add-ins' journal client (AddInJournalClient.JournalWriter) calls by reflection. It
// appends to the host's journal file: comments as "' ..." lines, an add-in's UI action as a
// Jrn.AddInEvent line that a later playback replays, an asynchronous event as a Jrn.AddInAsyncEvent line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AddInJournaling
{
    public static class AddInJournalWriter
    {
        internal const string AddInEventPrefix = "Jrn.AddInEvent \"AddInJournaling\" ";
        internal const string AsyncEventPrefix = "Jrn.AddInAsyncEvent ";
        private static readonly object s_lock = new object();

        /// <summary>The journal file of this host run; null before the host starts journaling.</summary>
        internal static string JournalPath { get; set; }

        public static void WriteComment(string comment) => Write("' " + comment);
        public static void WriteFYI(string comment) => Write("' FYI: " + comment);
        public static void WriteError(string comment) => Write("' Error: " + comment);
        public static void WriteFatalError(string comment) => Write("' Fatal error: " + comment);

        /// <summary>An add-in's UI action; the ADP flag asks for a usage report too (the host sends none).</summary>
        public static void WriteAddInEvent(string journal, bool reportToAdp)
        {
            Write(AddInEventPrefix + Quote(journal));
        }

        /// <summary>Usage data for the host's analytics; the stand-in journals it as a comment.</summary>
        public static void ReportAdpData(Dictionary<string, string> data)
        {
            Write("' ADP: " + string.Join(";", data.Select(p => p.Key + "=" + p.Value)));
        }

        /// <summary>A UI event of an add-in for the host's analytics (kind, window class and id, control class and id, call).</summary>
        public static void ReportUIAddinEvent(string kind, string windowClass, string windowId, string controlClass, string controlId, string call)
        {
            Write("' UI: " + string.Join(" ", kind, windowClass, windowId, controlClass, controlId, call));
        }

        /// <summary>
        /// An asynchronous event of an add-in. Recording journals that it completed; on playback the
        /// host runs the callback when the journal reaches the event.
        /// </summary>
        public static void WriteAsyncEvent(string eventName, Action callback, int timeOutMilliseconds)
        {
            Write(AsyncEventPrefix + Quote(eventName));
            if (HostJournal.IsPlayingBack)
            {
                callback?.Invoke();
            }
        }

        internal static string Quote(string text) => "\"" + text.Replace("\"", "\"\"") + "\"";

        internal static string Unquote(string text)
        {
            text = text.Trim();
            return text.Substring(1, text.Length - 2).Replace("\"\"", "\"");
        }

        private static void Write(string line)
        {
            if (JournalPath == null) return;
            lock (s_lock)
            {
                File.AppendAllText(JournalPath, line.Replace("\n", "\n' ") + Environment.NewLine);
            }
        }
    }
}
