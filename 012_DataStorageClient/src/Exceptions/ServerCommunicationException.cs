/*
 * Wraps network-level failures. ServiceException's translator throws a new one around any
 * exception it classifies as a communication error, and rethrows an existing one unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerCommunicationException : ServiceException
    {
        /// <summary>
        /// The translator calls this constructor with an empty message and the caught exception as
        /// the inner one.
        /// </summary>
        public ServerCommunicationException(string errMsg, Exception innerException) : base(errMsg, innerException) { }

        public ServerCommunicationException()
        {
        }

        public ServerCommunicationException(string message)
            : base(message)
        {
        }

        protected ServerCommunicationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override string GetErrorDesciption()
        {
            return "The server-based central model could not be accessed because of a network communication error.";
        }
    }
}
