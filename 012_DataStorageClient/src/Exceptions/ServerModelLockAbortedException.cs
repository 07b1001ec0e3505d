/*
 * Specialises ServerModelException for an aborted model lock, so callers can catch it alone or,
 * through the base type, together with the other server model failures.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerModelLockAbortedException : ServerModelException
    {
        /// <summary>
        /// Keeps the cause as InnerException.
        /// </summary>
        public ServerModelLockAbortedException(string errMsg, Exception innerException) : base(errMsg, innerException) { }

        public ServerModelLockAbortedException()
        {
        }

        public ServerModelLockAbortedException(string message)
            : base(message)
        {
        }

        protected ServerModelLockAbortedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
