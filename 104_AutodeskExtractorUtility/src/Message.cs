/*
 * Message types exchanged as JSON between the extractor and its server, each serialized by
 * MessageFactory under its class name. Submit and request messages carry job input.
 * StatusReportMsg and its subclasses carry status codes, error details and per-file properties;
 * TranslationWorkerLogger writes their JSON text to the console prefixed with BDPMessageType.
 * Collections created in constructors start empty, so fresh instances need no null checks on them,
 * but FileProps and ComplexFieldProps start null.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// ClientType stays null until it is set here or by MessageFactory.ToJson, which fills it from
    /// the factory-wide default only when it has no value.
    /// </summary>
    public class Message
    {
        public Message()
        {
        }

        // Default value is null.
        public int? ClientType { get; set; }
    }

    //Job information described by JSON
    public class SubmitJobMsg : Message
    {
        public SubmitJobMsg()
            : base()
        {
            Parameters = new Dictionary<string, object>();
            Inputs = new List<InputFile>();
        }

        public Dictionary<string, object> Parameters { set; get; }

        public List<InputFile> Inputs { set; get; }

        public string Output { set; get; }

        public string OutputRoot { get; set; }

        public string IndexJsonFile { get; set; }

        public string RCEPath { get; set; }

        public string LogPath { get; set; }
    }

    public class ViewableIdMsg : Message
    {
        /// <summary>
        /// Starts as an empty map and the setter rejects null, so the getter never returns null.
        /// </summary>
        private Dictionary<string, List<string>> viewUniqueIdElemUniqueIdsMap = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> ViewUniqueIdElemUniqueIdsMap
        {
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                viewUniqueIdElemUniqueIdsMap = value;
            }
            get
            {
                return viewUniqueIdElemUniqueIdsMap;
            }
        }

    }

    /// <summary>
    /// Carries no data: the class name, which MessageFactory.ToJson uses as the JSON key, is the
    /// whole signal; Export2DFailedNotification works the same way.
    /// </summary>
    public class Export2DTimeoutNotification : Message
    {
        public Export2DTimeoutNotification()
        {
        }
    }

    public class Export2DFailedNotification : Message
    {
        public Export2DFailedNotification()
        {
        }
    }

    public class DBTaskObjectIDsMsg : Message
    {
        public DBTaskObjectIDsMsg()
        {
            ready = false;
        }

        public DBTaskObjectIDsMsg(bool ready)
        {
            this.ready = ready;
        }

        public bool ready { get; set; }

    }

    //Request the extraction status
    public class StatusRequestMsg : Message
    {
        public StatusRequestMsg()
            : base()
        {
        }

    }

    //Report current extraction status back to server
    public class StatusReportMsg : Message
    {
        public StatusReportMsg()
        {
            // Progress -1 is also the value every MessageFactory report uses. FileProps is left
            // null here, so the indexer below must not be used until FileProps is set.
            Progress = -1;
            ErrorCode = ErrorCodes.OK;
            IsCollecToBDP = false;
            BDPMessageType = string.Empty;
        }

        public string Code { set; get; }

        public ErrorCodes ErrorCode { set; get; }

        public string Message { set; get; }

        public string StackTrace { set; get; }

        public int Progress { set; get; }

        public string FilePath { set; get; }

        public Dictionary<string, string> FileProps { set; get; }

        /// <summary>
        /// Read-only lookup that returns null for a missing key instead of throwing; it
        /// dereferences FileProps directly, so FileProps must be non-null.
        /// </summary>
        public string this[string property]
        {
            get
            {
                if (FileProps.ContainsKey(property))
                    return FileProps[property];
                return null;
            }
        }

        public bool IsCollecToBDP { get; set; }

        public string BDPMessageType { get; set; }

        /// <summary>
        /// A null FileProps gives an empty string, while an empty dictionary gives "{}", as in the
        /// reports built by MessageFactory.Error.
        /// </summary>
        public string GetFieldsMessage()
        {
            if (FileProps != null)
            {
                var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                // to work around default JSON serialization size constraint
                serializer.MaxJsonLength = int.MaxValue;

                // Serializing directly for better performance.
                return serializer.Serialize(FileProps);
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// StackTraceHashCode keeps -1 until set; MessageFactory.ErrorWithStackTraceHashCode fills it
    /// from the exception.
    /// </summary>
    public class StackTraceHashCodeStatusReportMsg : StatusReportMsg
    {
        // In .net core the hash code of a string often differs across executions, so we need to record the hash code.
        public int StackTraceHashCode { set; get; } = -1;

        public StackTraceHashCodeStatusReportMsg()
        {
        }
    }

    public class ComplexFieldsStatusReportMsg : StatusReportMsg
    {
        /// <summary>
        /// TranslationWorkerLogger writes this instead of FileProps for this type, so values here
        /// may be nested objects rather than strings.
        /// </summary>
        public Dictionary<string, object> ComplexFieldProps { get; set; }

        public string GetComplexFieldsMessage()
        {
            if (ComplexFieldProps != null)
            {
                var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                // to work around default JSON serialization size constraint
                serializer.MaxJsonLength = int.MaxValue;

                // Serializing directly for better performance.
                return serializer.Serialize(ComplexFieldProps);
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// Adds nothing to StatusReportMsg, and MessageFactory.Command has no property of this type, so
    /// FromJson never returns one.
    /// </summary>
    public class AimStatusReportMsg : StatusReportMsg
    {
        public AimStatusReportMsg() : base()
        {
        }
    }
}
