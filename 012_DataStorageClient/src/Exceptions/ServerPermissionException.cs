/*
 * Base exception for server permission problems. The future-format, older-format, obsoleted,
 * reconstructed, renewed and upgraded permission exceptions derive from it, so one catch covers
 * all six.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerPermissionException : System.Exception
    {
        public ServerPermissionException(string errMsg, Exception innerException) : base(errMsg, innerException) { }

        public ServerPermissionException()
        {
        }

        public ServerPermissionException(string message)
            : base(message)
        {
        }

        protected ServerPermissionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
