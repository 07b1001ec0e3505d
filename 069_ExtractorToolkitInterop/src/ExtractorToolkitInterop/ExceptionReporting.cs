/*
 * Turns an exception into a serialized report string and broadcasts it to subscribers.
 * ExceptionReporter.Report builds the text with ExceptionMessageBuilder.CreateMessage. That method
 * writes optional extra text, the exception message and its stack trace on separate lines, wraps
 * them in a report object and serializes it with JsonSerializer.Stringify. MessageReporter.Report
 * then invokes the handlers on the static MessageReported event. Null exceptions and empty
 * messages are dropped along the way, and with no subscribers a report goes nowhere.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.Versioning;
using System.Text;
using System.Security.Permissions;
using System.Security;
using Autodesk.ExtractorUtility;
using log4net;

namespace ExtractorToolkitInterop
{
    /// <summary>
    /// The default format of the ExceptionReportMessage.ExceptionMsg
    /// </summary>
    public class ExceptionMessageBuilder
    {
        /// <summary>
        /// The class is used only through its static methods.
        /// </summary>
        private ExceptionMessageBuilder()
        {
        }

        /// <summary>
        /// Same text as the two-argument overload, plus stackTraceHashCode as a separate field in
        /// the serialized object. A null exception gives an empty string, which
        /// MessageReporter.Report ignores.
        /// </summary>
        public static string CreateMessage(string extraMessage, Exception exception, int stackTraceHashCode)
        {
            if (exception == null)
            {
                return string.Empty;
            }

            var sb = GetBaseStrings(extraMessage, exception);

            var result = new StackTraceHashCodeExceptionReportMessage()
            {
                ExceptionMsg = sb.ToString(),
                StackTraceHashCode = stackTraceHashCode
            };

            return Autodesk.ExtractorUtility.JsonSerializer.Stringify(result);
        }

        public static string CreateMessage(string extraMessage, Exception exception)
        {
            if (exception == null)
            {
                return string.Empty;
            }

            var sb = GetBaseStrings(extraMessage, exception);

            var result = new ExceptionReportMessage()
            {
                ExceptionMsg = sb.ToString()
            };

            return Autodesk.ExtractorUtility.JsonSerializer.Stringify(result);
        }

        /// <summary>
        /// Produces lines such as "ExtraMsg: reading file", "Exception: Access denied" and
        /// "StackTrace: at ...". The ExtraMsg line is left out for null or empty extra text. An
        /// exception that was never thrown has a null StackTrace, so its last line is just
        /// "StackTrace: ".
        /// </summary>
        private static System.Text.StringBuilder GetBaseStrings(string extraMessage, Exception exception)
        {
            var sb = new System.Text.StringBuilder();
            if (!String.IsNullOrEmpty(extraMessage))
            {
                sb.AppendLine(@"ExtraMsg: " + extraMessage);
            }
            sb.AppendLine(@"Exception: " + exception.Message);
            var stack = exception.StackTrace;
            sb.AppendLine(@"StackTrace: " + stack);
            return sb;
        }
    }

    public class ExceptionReportMessage
    {
        public string ExceptionMsg { get; set; }
    }

    public class StackTraceHashCodeExceptionReportMessage : ExceptionReportMessage
    {
        public int StackTraceHashCode { get; set; }
    }

    public class ExceptionReporter
    {
        /// <summary>
        /// Both constructors are private, so no instance can be created; Report is static.
        /// </summary>
        private ExceptionReporter(ExceptionReporter other) { }

        private ExceptionReporter() { }

        /// <summary>
        /// A null exception sends nothing. A null or empty message only drops the ExtraMsg line.
        /// </summary>
        public static void Report(string message, Exception exception)
        {
            if (exception != null)
            {
                MessageReporter.Report(ExceptionMessageBuilder.CreateMessage(message, exception));
            }
        }
    }

    public class MessageReporter
    {
        public static event MessageReporterDelegate MessageReported;

        protected static void raise_MessageReported(string message)
        {
            // Copying the delegate to a local before the null check means a handler removed on
            // another thread between the check and the call cannot cause a null invocation.
            MessageReporterDelegate handler = MessageReported;
            if (handler != null)
            {
                handler(message);
            }
        }

        private static readonly log4net.ILog msLog = log4net.LogManager.GetLogger(typeof(MessageReporter));

        private MessageReporter(MessageReporter other) { }

        private MessageReporter() { }

        /// <summary>
        /// Null or empty messages are not forwarded. Handlers run synchronously on the caller's
        /// thread in subscription order, and an exception thrown by one handler stops the ones
        /// after it.
        /// </summary>
        public static void Report(string message)
        {
            if (!String.IsNullOrEmpty(message))
            {
                // Same local-copy pattern as raise_MessageReported.
                MessageReporterDelegate delegateInstance = MessageReported;
                if (delegateInstance != null)
                {
                    delegateInstance(message);
                }
            }
        }
    }
}
