/*
 * Model-lock database failure under ServerModelException, carrying an ExType of Unknown, Missing,
 * Corrupted or Contention. The enum is nested, so it is a distinct type from the same-named enum
 * in ServerAdminLockDBException.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerModelLockDBException : ServerModelException
    {
        /// <summary>
        /// Only this constructor sets ExType. The rest leave it at Unknown, the enum's zero value.
        /// </summary>
        public ServerModelLockDBException(string errMsg, ExceptionType eType) : base(errMsg)
        {
            ExType = eType;
        }

        public ServerModelLockDBException()
        {
        }

        public ServerModelLockDBException(string message)
            : base(message)
        {
        }

        public ServerModelLockDBException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        protected ServerModelLockDBException(SerializationInfo info, StreamingContext context)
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
