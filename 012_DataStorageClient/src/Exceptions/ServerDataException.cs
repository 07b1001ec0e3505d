/*
 * Plain exception for server data errors. It derives straight from Exception, with the standard
 * constructors and no fault-mapping attribute or extra state.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerDataException : System.Exception
    {
        /// <summary>
        /// Keeps the causing exception as InnerException.
        /// </summary>
        public ServerDataException(string errMsg, Exception innerException) : base(errMsg, innerException) { }

        public ServerDataException()
        {
        }

        public ServerDataException(string message)
            : base(message)
        {
        }

        protected ServerDataException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
