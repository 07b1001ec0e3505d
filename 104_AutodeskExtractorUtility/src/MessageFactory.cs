/*
 * Converts messages to and from a JSON envelope holding one key, the message's class name, mapped
 * to the message body, and builds ready-made status reports. ToJson writes the envelope from the
 * runtime type. FromJson parses it into Command, whose property names match those class names, and
 * returns the first message it finds. A static ClientType is stamped onto outgoing messages that
 * have none of their own.
 */
using System;
using System.Collections.Generic;
using Autodesk.ExtractorUtility;


namespace Autodesk.ExtractorUtility
{
    public static class MessageFactory
    {
        /// <summary>
        /// Deserialization target: each property name equals a message class name, so a JSON key
        /// such as "StatusReportMsg" fills the matching property and the rest stay null.
        /// </summary>
        internal class Command
        {
            public Autodesk.ExtractorUtility.SubmitJobMsg SubmitJobMsg { set; get; }
            public Autodesk.ExtractorUtility.StatusRequestMsg StatusRequestMsg { set; get; }
            public Autodesk.ExtractorUtility.StatusReportMsg StatusReportMsg { set; get; }
            public Autodesk.ExtractorUtility.StackTraceHashCodeStatusReportMsg StackTraceHashCodeStatusReportMsg { set; get; }
            public Autodesk.ExtractorUtility.ViewableIdMsg ViewableIdMsg { set; get; }
            public Autodesk.ExtractorUtility.Export2DTimeoutNotification Export2DTimeoutNotification { set; get; }
            public Autodesk.ExtractorUtility.Export2DFailedNotification Export2DFailedNotification { set; get; }
            public Autodesk.ExtractorUtility.ComplexFieldsStatusReportMsg ComplexFieldsStatusReportMsg { set; get; }
            public Autodesk.ExtractorUtility.DBTaskObjectIDsMsg DBTaskObjectIDsMsg { set; get; }
        }

        public static int? ClientType { get; set; }

        public static Message FromJson(string json)
        {
            var cmd = JsonSerializer.Parse<Command>(json);
            // Checks run in a fixed order and the first non-null wins, so an envelope with two
            // keys returns only the earlier type; if no property was filled, the result is null.
            if (cmd.SubmitJobMsg != null)
            {
                return cmd.SubmitJobMsg;
            }

            if (cmd.StatusRequestMsg != null)
            {
                return cmd.StatusRequestMsg;
            }

            if (cmd.StatusReportMsg != null)
            {
                return cmd.StatusReportMsg;
            }

            if (cmd.StackTraceHashCodeStatusReportMsg != null)
            {
                return cmd.StackTraceHashCodeStatusReportMsg;
            }

            if (cmd.ViewableIdMsg != null)
            {
                return cmd.ViewableIdMsg;
            }

            if (cmd.Export2DTimeoutNotification != null)
            {
                return cmd.Export2DTimeoutNotification;
            }

            if (cmd.Export2DFailedNotification != null)
            {
                return cmd.Export2DFailedNotification;
            }

            if (cmd.DBTaskObjectIDsMsg != null)
            {
                return cmd.DBTaskObjectIDsMsg;
            }

            if (cmd.ComplexFieldsStatusReportMsg != null)
            {
                return cmd.ComplexFieldsStatusReportMsg;
            }

            return null;
        }

        public static string ToJson(Message msg)
        {
            // Only an unset ClientType is replaced, so a per-message value takes priority; the
            // assignment changes the caller's own object.
            if (!msg.ClientType.HasValue)
            {
                msg.ClientType = ClientType;
            }

            // GetType gives the runtime class, so a StackTraceHashCodeStatusReportMsg passed as
            // Message is keyed by its own name, e.g. {"StackTraceHashCodeStatusReportMsg": {...}},
            // which FromJson maps back to that type.
            var obj = new Dictionary<string, Message> { { msg.GetType().Name, msg } };
            return JsonSerializer.Stringify(obj);
        }

        /// <summary>
        /// FileProps gets an empty dictionary rather than null, so the report's indexer works and
        /// GetFieldsMessage yields "{}".
        /// </summary>
        public static StatusReportMsg Error(string message, ErrorCodes errorCodes)
        {
            var errorProprs = new Dictionary<string, string>();
            var errMsg = new StatusReportMsg { ErrorCode = errorCodes, Code = ConvertorStatus.ERROR, Message = message, Progress = -1, FileProps = errorProprs };
            return errMsg;
        }
        /// <summary>
        /// Same shape as the string overload, with Message and StackTrace taken from the exception;
        /// StackTrace is null for an exception that was never thrown.
        /// </summary>
        public static StatusReportMsg Error(Exception exception, ErrorCodes errorCodes)
        {
            return new StatusReportMsg
            {
                ErrorCode = errorCodes,
                Code = ConvertorStatus.ERROR,
                Message = exception.Message,
                Progress = -1,
                FileProps = new Dictionary<string, string>(),
                StackTrace = exception.StackTrace
            };
        }
        /// <summary>
        /// Like Error(Exception, ...), but also stores exception.GetStackTraceHashCode() in place
        /// of the -1 default.
        /// </summary>
        public static StackTraceHashCodeStatusReportMsg ErrorWithStackTraceHashCode(Exception exception, ErrorCodes errorCodes)
        {
            return new StackTraceHashCodeStatusReportMsg
            {
                ErrorCode = errorCodes,
                Code = ConvertorStatus.ERROR,
                Message = exception.Message,
                Progress = -1,
                FileProps = new Dictionary<string, string>(),
                StackTrace = exception.StackTrace,
                StackTraceHashCode = exception.GetStackTraceHashCode()
            };
        }
        /// <summary>
        /// Code and Message are both PART_COMPLETE; FilePath and FileProps describe the finished
        /// part, and the caller's dictionary is stored as given.
        /// </summary>
        public static StatusReportMsg PartComplete(string fileName, Dictionary<string, string> fileProperties)
        {
            return new StatusReportMsg { Code = ConvertorStatus.PART_COMPLETE, Message = ConvertorStatus.PART_COMPLETE, Progress = -1, FilePath = fileName, FileProps = fileProperties };
        }
        /// <summary>
        /// Completed and ClosingModel leave FileProps null, so their GetFieldsMessage returns an
        /// empty string and their indexer must not be used.
        /// </summary>
        public static StatusReportMsg Completed()
        {
            return new StatusReportMsg { Code = ConvertorStatus.COMPLETED, Message = ConvertorStatus.COMPLETED, Progress = -1 };
        }
        public static StatusReportMsg ClosingModel()
        {
            var closingModelReport = new StatusReportMsg()
            {
                Code = ConvertorStatus.CLOSING_RVT,
                Message = ConvertorStatus.CLOSING_RVT,
                Progress = -1
            };
            
            return closingModelReport;
        }
    }
}
