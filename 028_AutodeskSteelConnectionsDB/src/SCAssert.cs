/*
 * Checks a condition and, on failure, appends any exception and inner-exception text to the
 * message, posts it as a debug warning tagged with the caller's line and file, then posts the
 * stack trace only if error messages are enabled.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;

namespace Autodesk.SteelConnectionsDB
{
    internal class SCAssert
    {
        internal static void Assert(bool condition, string message = "", Exception ex = null, string user = "Steel Connections", string date = "", [System.Runtime.CompilerServices.CallerLineNumber] int line = 0, [System.Runtime.CompilerServices.CallerFilePath] string file = "")
        {
            if (!condition)
            {
                // The newline is added even without an exception, so an empty message still
                // becomes a line break.
                message += "\n";
                if (ex != null)
                {
                    message += "ExceptionMessage:" + ex.Message + "\n";
                    // Only one level of inner exception is reported.
                    if (ex.InnerException != null)
                    {
                        message += "InnerExceptionMessage:" + ex.InnerException.Message + "\n";
                    }
                }

                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(message, user, date, line, file);
                ProcessAssert(message, user, date);
            }
        }

        /// <summary>
        /// Forwards with an empty message, passing on the caller line and file captured at this
        /// overload's call site.
        /// </summary>
        internal static void Assert(bool condition, Exception ex, string user = "Steel Connections", string date = "", [System.Runtime.CompilerServices.CallerLineNumber] int line = 0, [System.Runtime.CompilerServices.CallerFilePath] string file = "")
        {
            Assert(condition, "", ex, user, date, line, file);
        }

        private static void ProcessAssert(string message, string user, string date)
        {
            // The warning has already been posted by this point, so the setting suppresses only
            // the stack trace.
            if (!SteelDwgSettingsManager.Instance.EnableErrorMessages)
                return;
            
            Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgInfo("Cyborg: Assertion stack trace: " + Environment.StackTrace, user, date);
        }
    }
}
