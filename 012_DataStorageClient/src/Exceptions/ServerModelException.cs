/*
 * Base exception for server model failures. The corrupted, missing, lock-busy, lock-aborted and
 * lock-database exceptions derive from it, so one catch covers them.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerModelException : System.Exception
    {
        public ServerModelException(string errMsg, Exception innerException) : base(errMsg, innerException) { }

        public ServerModelException()
        {
        }

        public ServerModelException(string message)
            : base(message)
        {
        }

        protected ServerModelException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
