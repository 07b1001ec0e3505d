// The common library's logger (REX.Common), missing from its sources; the engine and loader parts keep
// their own variants with other levels. Entries go to the file "REX.log" in the temporary folder, one
// line each: date, time, level, source, message (and the exception).
using System;
using System.IO;

namespace REX.Common
{
    internal static class REXLogger
    {
        public enum Level { Debug, Alert, Constraint, Warning, Error, Critical }

        private static string Source = "";

        /// <summary>The log file (REX.log in the temporary folder).</summary>
        public static string FilePath
        {
            get { return Path.Combine(Path.GetTempPath(), "REX.log"); }
        }

        /// <summary>Starts entries of no particular source.</summary>
        public static void Set()
        {
            Set("");
        }

        /// <summary>Names the source of the next entries.</summary>
        public static void Set(string Src)
        {
            Source = Src ?? "";
        }

        /// <summary>An error entry with its exception.</summary>
        public static void Log(string Msg, Exception Ex)
        {
            Log(Level.Error, Msg, Ex, false);
        }

        public static void Log(Level L, string Msg)
        {
            Log(L, Msg, null, false);
        }

        public static void Log(Level L, string Msg, Exception Ex)
        {
            Log(L, Msg, Ex, false);
        }

        /// <summary>Writes one entry; a logger failure is swallowed (logging must not break the module).</summary>
        public static void Log(Level L, string Msg, Exception Ex, bool OnlyREX)
        {
            string Line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - " + L + " - " + Source + " - " +
                (Msg ?? "").Replace("\n", " ") + (Ex == null ? "" : ": " + Ex.Message + "; StackTrace: " + Ex.StackTrace);
            try
            {
                File.AppendAllText(FilePath, Line + Environment.NewLine);
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }
    }
}
