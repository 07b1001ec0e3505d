/*
 * Exception for admin-lock database failures, tagged with an ExType of Unknown, Missing, Corrupted
 * or Contention. It derives directly from Exception and has no fault-mapping attribute.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerAdminLockDBException : Exception
    {
        /// <summary>
        /// Sets ExType but takes no inner exception. Every other constructor leaves ExType at
        /// Unknown, the enum's zero value.
        /// </summary>
        public ServerAdminLockDBException(string errMsg, ExceptionType eType) : base(errMsg)
        {
            ExType = eType;
        }

        public ServerAdminLockDBException()
        {
        }

        public ServerAdminLockDBException(string message)
            : base(message)
        {
        }

        public ServerAdminLockDBException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        protected ServerAdminLockDBException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public enum ExceptionType
        {
            Unknown,
            Missing,
            Corrupted,
            Contention,
        }

        public ExceptionType ExType
        {
            get; set;
        }
    }
}
