using System;
using Autodesk.ExtractorUtility.Progress;


namespace Autodesk.ExtractorUtility.Log
{
    /// <summary>
    /// Simple logger for writing technical information to the Unity web worker host.
    /// </summary>
    public static class TranslationWorkerLogger
    {
        /// <summary>
        /// Writes the log to the log stream read by the Unity web worker host.
        /// </summary>
        /// <param name="message">The message to write.</param>
        /// <exception cref="ArgumentNullException">
        /// The message cannot be null, empty or contain only white-space characters
        /// </exception>
        public static void WriteLog(string message)
        {
            // Whitespace-only text is rejected too, with ArgumentNullException rather than
            // ArgumentException.
            if (string.IsNullOrWhiteSpace(message))
            {
                throw new ArgumentNullException(nameof(message),
                    "The message cannot be null, empty or contain only white-space characters");
            }

            Console.WriteLine(message);
        }

        /// <summary>
        /// Writes the log.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <exception cref="ArgumentNullException">The message must be set</exception>
        public static void WriteLog(IProgressMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message), "The message must be set");
            }

            // The title is followed directly by the message, for example "[[progress]]:{...}",
            // with no JSON envelope as ProgressReporter adds.
            Console.WriteLine($"{message.GetTitle()}{message.GetMessage()}");
        }
        
        /// <summary>
        /// Writes the log.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <exception cref="ArgumentNullException">The message must be set</exception>
        public static void WriteLog(StatusReportMsg message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message), "The message must be set");
            }

            string msg;
            // This check must come first because the subclass is also a StatusReportMsg. The other
            // branch would print FileProps instead of ComplexFieldProps.
            if (message is ComplexFieldsStatusReportMsg)
            {
                var cmessage = (ComplexFieldsStatusReportMsg) message;
                msg = $"{cmessage.BDPMessageType}{cmessage.GetComplexFieldsMessage()}";
            }
            else
            {
                // BDPMessageType defaults to "", so normally only the JSON is printed. A null
                // FileProps prints an empty line.
                msg = $"{message.BDPMessageType}{message.GetFieldsMessage()}";
            }

            Console.WriteLine(msg);
        }
    }
}
