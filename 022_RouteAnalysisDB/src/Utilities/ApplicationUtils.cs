using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

namespace RouteAnalysisDB.Utilities
{
    /// <summary>
    /// Utilities related to the application.
    /// </summary>
    public static class ApplicationUtils
    {
        /// <summary>
        /// Null before startup and after shutdown; AddJournalComment tolerates that,
        /// IsJournalPlaying does not.
        /// </summary>
        internal static ControlledApplication ControlledApplication 
        { get; set; }
        #region Journal comment related
        /// <summary>
        /// Print a comment in the journal file.
        /// </summary>
        /// <param name="msg">The message to the printed onto the 
        /// journal file.</param>
        /// <param name="force">Force printing of message regardless
        /// of journal verbosity setting.</param>
        public static void AddJournalComment(string msg, bool force=false)
        {
            // Messages are written only with force or when VerboseJournal debug mode is set.
            if (force || IsVerbose())
            {
                ControlledApplication?.WriteJournalComment(msg, true);
            }
        }

        /// <summary>
        /// Post message in Revit's "Debug Warning" window.
        /// </summary>
        /// <param name="message">Text to be shown in the window.</param>
        /// <param name="user">Alias of user sending the message.</param>
        /// <param name="date">Date when message was created.</param>
        /// <param name="line">Source code line number.</param>
        /// <param name="file">Source code file path.</param>
        public static void DebugWarn(
            String message,
            String user,
            String date,
            [CallerLineNumber] int line = 0,
            [CallerFilePath] String file = "")
        {
            Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(message, user, date, line, file);
        }

        /// <summary>
        /// Test if the journal verbosity is set to Verbose.
        /// </summary>
        /// <returns>True if journal verbosity is Verbose.</returns>
        public static bool IsVerbose()
        {
            return Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet("VerboseJournal");
        }

        /// <summary>
        /// Test if a journal file is rerunning (not recording).
        /// </summary>
        /// <returns>True if journal is rerunning.</returns>
        public static bool IsJournalPlaying()
        {
            // Throws if called while ControlledApplication is null.
            return ControlledApplication.IsJournalPlaying();
        }

        /// <summary>
        /// Test if SPJ (Special PJ) data should be preserved or not (discarded).
        /// SPJ data should not be stored in normal journals containing private
        /// customer information. It should only be stored (preserved) in journals
        /// that are essential for tests, e.g. journals that would be shared with
        /// other developers to be able to reproduce an issue.
        /// </summary>
        /// <returns>True if SPJ data shall be preserved, otherwise 
        /// it shall be discarded.</returns>
        internal static bool PreserveSPJ()
        {
            // Kept either when replaying a journal or when verbose journaling is on.
            return IsJournalPlaying() || IsVerbose();
        }

        /// <summary>
        /// Store message string as a special comment in the PJ. Also log the
        /// exception in the journal and then trow it.
        /// </summary>
        /// <param name="msg">Message that shall be thrown with the exception.</param>
        internal static void ReportException(string msg)
        {
            // The comment is not forced, so it appears only in verbose journals; the exception is
            // thrown regardless.
            AddJournalComment("PoT exception: " + msg, false);
            throw new Exception(msg);
        }
        #endregion
    }
}
