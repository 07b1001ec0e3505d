/*
 * Specialises ServerModelException for a busy model lock. It adds no state, so only its type tells
 * it apart from the other model failures.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerModelLockBusyException : ServerModelException
    {
        public ServerModelLockBusyException(string errMsg, Exception innerException) : base(errMsg, innerException) { }

        public ServerModelLockBusyException()
        {
        }

        public ServerModelLockBusyException(string message)
            : base(message)
        {
        }

        protected ServerModelLockBusyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
