/*
 * Specialises ServerPermissionException for the future-format case. It carries no extra state, so
 * handlers tell it apart only by type, or catch the base to cover every permission case.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerPermissionsIsInFutureFormatException : ServerPermissionException
    {
        /// <summary>
        /// Keeps the cause as InnerException.
        /// </summary>
        public ServerPermissionsIsInFutureFormatException(string errMsg, Exception innerException) : base(errMsg, innerException) { }

        public ServerPermissionsIsInFutureFormatException()
        {
        }

        public ServerPermissionsIsInFutureFormatException(string message)
            : base(message)
        {
        }

        protected ServerPermissionsIsInFutureFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
