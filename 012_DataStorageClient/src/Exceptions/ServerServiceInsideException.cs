/*
 * Plain exception deriving directly from Exception, outside the ServiceException hierarchy, so the
 * fault translator there never creates or rethrows it.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerServiceInsideException : System.Exception
    {
        /// <summary>
        /// Keeps the cause as InnerException.
        /// </summary>
        public ServerServiceInsideException(string errMsg, Exception innerException) : base(errMsg, innerException) { }

        public ServerServiceInsideException()
        {
        }

        public ServerServiceInsideException(string message)
            : base(message)
        {
        }

        protected ServerServiceInsideException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
