/*
 * Defines four exception types for server model failures: a lock database failure with a category,
 * a missing model, a busy lock, and an unauthorized resource. Each has the usual Exception
 * constructor set, including a protected serialization constructor that hands its state to the
 * base class. Only the lock database exception carries extra data, its ExType category, which can
 * also be set after construction.
 */
using System;
using System.Runtime.Serialization;

namespace Autodesk.RevitServer.Enterprise.CommandServiceClient.Exceptions
{
    public class ServerModelLockDBException : Exception
    {   
        /// <summary>
        /// Unknown is the first member, so it has the value zero and is the default for ExType.
        /// </summary>
        public enum ExceptionType
        {
            Unknown,
            Missing,
            Corrupted,
            Contention
        }

        /// <summary>
        /// This is the only constructor that sets ExType; the others leave it at Unknown unless the
        /// property is assigned later.
        /// </summary>
        public ServerModelLockDBException(string errMsg, ExceptionType eType) : base(errMsg)
        {
            ExType = eType;
        }

        public ServerModelLockDBException()
        {
        }

        public ServerModelLockDBException(string message) : base(message)
        {
        }

        public ServerModelLockDBException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Only the base Exception data is restored here; ExType is not read from info, so it is
        /// Unknown after deserialization.
        /// </summary>
        protected ServerModelLockDBException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ExceptionType ExType { get; set; }
    }
    public class ServerModelMissingException : Exception
    {
        public ServerModelMissingException(string errMsg, Exception innerException) : base(errMsg, innerException)
        {
        }

        public ServerModelMissingException()
        {
        }

        public ServerModelMissingException(string message) : base(message)
        {
        }

        protected ServerModelMissingException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    public class ServerModelLockBusyException : Exception
    {
        public ServerModelLockBusyException(string errMsg, Exception innerException) : base(errMsg, innerException)
        {
        }

        public ServerModelLockBusyException()
        {
        }

        public ServerModelLockBusyException(string message) : base(message)
        {
        }

        protected ServerModelLockBusyException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    public class UnauthorizedResourceException : Exception
    {
        public UnauthorizedResourceException(string errMsg, Exception innerException) : base(errMsg, innerException)
        {
        }

        public UnauthorizedResourceException()
        {
        }

        public UnauthorizedResourceException(string message) : base(message)
        {
        }

        protected UnauthorizedResourceException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
