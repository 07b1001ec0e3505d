using System;
using System.Linq;


namespace Autodesk.RevitServer.Enterprise.CommandServiceClient.Exceptions
{
    /// <summary>
    /// This exception is meant to warn the program caller, that an attempt was made
    /// to write to a namespace or in a database, before the specification of a
    /// server instance, so warn the callers.
    /// </summary>
    public class ServerNotSpecifiedException : Exception
    {
        /// <summary>
        /// Constructor which should be invoked with a custom error message and
        /// another system exception which acts as a root cause to this custom exception
        /// being thrown. 
        /// </summary>
        /// <param name="errMsg">
        /// An error message meant for displaying as an alert to the caller of a service.
        /// </param>
        /// <param name="innerException">
        /// The root cause that led to this exception being thrown.
        /// </param>
        public ServerNotSpecifiedException(string errMsg, Exception innerException)
            : base(errMsg, innerException)
        {
        }
        /// <summary>
        /// The parameterless, message-only and serialization constructors follow the standard
        /// Exception pattern, so the type can be created generically and passed across
        /// serialization boundaries.
        /// </summary>
        public ServerNotSpecifiedException()
            : base()
        {

        }
       // Provide the required construstor when inheriting
       // from Exception.
       public ServerNotSpecifiedException(String message)
           :base(message)
       {
       }
        /// <summary>
        /// This is needed so the exception can be rebuilt when it is deserialized. No extra state
        /// is added, so the base constructor restores everything.
        /// </summary>
        protected ServerNotSpecifiedException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) 
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Indicates that the nodes WG Seat has a scope on the namespace, available
    /// so the code should not create one on the node again. 
    /// This exception should be caught when copy namespace is invoked
    /// </summary>
    public class DestinationPathExistsException : Exception
    {

        public DestinationPathExistsException(string errMsg, Exception innerException)
            : base(errMsg, innerException)
        {

        }
        public DestinationPathExistsException()
            : base()
        {

        }
        // Provide the required construstor when inheriting
        // from Exception.
        public DestinationPathExistsException(String message)
            : base(message)
        {
        }
        protected DestinationPathExistsException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
    /// <summary>
    /// Indicates that the server has grabbed a lock on the dat file
    /// as part of an admin command. The user may want to retry later.
    /// </summary>
    public class ServerAdminLockBusyException : Exception
    {
        /// <summary>
        /// AnyBusy and BusyOnModel tell a caller whether the busy condition is general or specific
        /// to one model.
        /// </summary>
        public enum ExceptionType
        {
            AnyBusy,
            BusyOnModel
        }
        /// <summary>
        /// Only this constructor sets ExType. All the others leave it at its default, AnyBusy.
        /// </summary>
        public ServerAdminLockBusyException(string errMsg, ExceptionType eType)
            : base(errMsg)
        {
            ExType = eType;
        }

        public ServerAdminLockBusyException()
            : base()
        {

        }

        // Provide the required construstor when inheriting
        // from Exception.
        public ServerAdminLockBusyException(String message)
            :base(message)
        {
        }
        // Provide the required construstor when inheriting
        // from Exception.
        public ServerAdminLockBusyException(String message, Exception innerException)
            :base(message, innerException)
        {
        }
        /// <summary>
        /// ExType is not written to SerializationInfo, so after deserialization it goes back to
        /// AnyBusy.
        /// </summary>
        protected ServerAdminLockBusyException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
        /// <summary>
        /// This is publicly settable, so a catcher can reclassify the exception before rethrowing
        /// it.
        /// </summary>
        public ExceptionType ExType { get; set; }
    }

    /// <summary>
    /// Indicates that the dat file is either missing or corrupted.
    /// The user may have to take action.
    /// </summary>
    public class ServerAdminLockDBException : Exception
    {
        /// <summary>
        /// Unknown is the default, so any constructor without a type reports Unknown.
        /// </summary>
        public enum ExceptionType
        {
            Unknown,
            Missing,
            Corrupted,
            /// <summary>
            /// Contention is different from Missing or Corrupted. The dat file is not damaged; it
            /// is only in use by another client.
            /// </summary>
            Contention     // Unlocked db exception indicates genuine contention with Revit client..
        }
       
        public ServerAdminLockDBException(string errMsg, ExceptionType eType)
            : base(errMsg)
        {
            ExType = eType;
        }


        public ServerAdminLockDBException()
            : base()
        {

        }

        // Provide the required construstor when inheriting
        // from Exception.
        public ServerAdminLockDBException(String message)
            :base(message)
        {
        }
        // Provide the required construstor when inheriting
        // from Exception.
        public ServerAdminLockDBException(String message, Exception innerException)
            :base(message, innerException)
        {
        }
        /// <summary>
        /// ExType is not serialized, so a deserialized instance reports Unknown.
        /// </summary>
        protected ServerAdminLockDBException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public ExceptionType ExType { get; set; }
    }


    /// <summary>
    /// Indicates that the command has been skipped. This may be due to retry exhaustion or because
    /// the service has declared failure and context has killed itself. Please be sure
    /// to perform the latter operation if this exception is encountered.
    /// </summary>
    public class ServerCommandSkippedException : Exception
    {
        /// <summary>
        /// There is no ExType here; callers tell this case apart by the exception type alone.
        /// </summary>
        public ServerCommandSkippedException()
            : base()
        {

        }

        // Provide the required construstor when inheriting
        // from Exception.
        public ServerCommandSkippedException(String message)
            : base(message)
        {
        }
        // Provide the required construstor when inheriting
        // from Exception.
        public ServerCommandSkippedException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
        protected ServerCommandSkippedException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Indicates that a nonspecific server communication issue was encountered.Retrying is likely to succeed
    /// </summary>
    public class ServerCommunicationException : Exception
    {
        

        /// <summary>
        /// The caller is expected to treat this as retryable, unlike ServerDataException.
        /// </summary>
        public ServerCommunicationException(string errMsg, Exception innerException)
            : base(errMsg, innerException)
        {
        }


        public ServerCommunicationException()
            : base()
        {

        }

        // Provide the required construstor when inheriting
        // from Exception.
        public ServerCommunicationException(String message)
            :base(message)
        {
        }
        protected ServerCommunicationException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }


    /// <summary>
    /// Indicates that an issue with server data was encountered.
    /// </summary>
    public class ServerDataException : Exception
    {
        /// <summary>
        /// This covers data problems rather than transport problems, so it is not marked as likely
        /// to succeed on retry.
        /// </summary>
        public ServerDataException(string errMsg, Exception innerException)
            : base(errMsg, innerException)
        {
        }


        public ServerDataException()
            : base()
        {

        }

        // Provide the required construstor when inheriting
        // from Exception.
        public ServerDataException(String message)
            : base(message)
        {
        }
        protected ServerDataException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

}
