/*
 * Specialises ServerModelException for a corrupted server model, so handlers catching the base
 * type receive it too. It adds no state of its own.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerModelCorruptedException : ServerModelException
    {
        /// <summary>
        /// Keeps the cause as InnerException.
        /// </summary>
        public ServerModelCorruptedException(string errMsg, Exception innerException) : base(errMsg, innerException) { }

        public ServerModelCorruptedException()
        {
        }

        public ServerModelCorruptedException(string message)
            : base(message)
        {
        }

        protected ServerModelCorruptedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
