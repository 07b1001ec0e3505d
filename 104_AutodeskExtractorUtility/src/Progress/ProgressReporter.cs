using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.ExtractorUtility.Progress
{
    /// <summary>
    /// ProgressReporter provides delegates for user to listen to the progress of a process.
    /// </summary>
    public static class ProgressReporter
    {
        /// <summary>
        /// the delegate of event ProcessReported
        /// </summary>
        public delegate void ProcessReportedDelegate(string statusMessage);

        /// <summary>
        /// Time to fire the delegate
        /// </summary>
        public static event ProcessReportedDelegate ProgressReported;

        /// <summary>
        /// This function is call when we need to fire delegate to report a message.
        /// </summary>
        public static void ReportMessage(IProgressMessage progressMessage)
        {
            // Throws before any subscriber is called.
            if (progressMessage == null)
            {
                throw new ArgumentNullException("progressMessage");
            }

            string message = progressMessage.GetMessage();
            string title = progressMessage.GetTitle();

            // Titles from IProgressMessage already carry the [[...]]: form, so they are not
            // formatted again.
            ReportMessage(title, message, false);
        }

        /// <summary>
        /// Reports a JSON message under the given title; a single value is wrapped in an array.
        /// </summary>
        public static void ReportMessage(string title, JToken message)
        {
            // A scalar is wrapped, so 5 is sent as [5]. Objects and arrays pass unchanged.
            if (message is JValue value)
            {
                message = new JArray { value };
            }

            // Compact single-line JSON. A title of "progress" becomes "[[progress]]:".
            ReportMessage(title, message.ToString(Formatting.None), true);
        }
        
        private static void ReportMessage(string title, string message, bool formatTitle)
        {
            ProgressReportMessage pmsg = new ProgressReportMessage()
            {
                Title = formatTitle ? FormatTitle(title) : title,
                Message = message
            };
            // The whole report is serialized again, so Message ends up as JSON text inside a JSON
            // string.
            string obj = JsonSerializer.Stringify(pmsg);
            //notify a process report
            if (ProgressReported != null)
            {
                // With no subscribers the report is dropped silently.
                ProgressReported(obj);
            }
        }

        private static string FormatTitle(string title)
        {
            return "[[" + title + "]]:";
        }
    }

    public class ProgressReportMessage
    {
        public string Message { get; set; }
        public string Title { get; set; }
    }
}
