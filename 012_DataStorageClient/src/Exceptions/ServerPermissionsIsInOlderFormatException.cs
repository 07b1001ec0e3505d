/*
 * Specialises ServerPermissionException for the older-format case. It adds no state, so handlers
 * distinguish it by type alone, or catch the base type with the other permission cases.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerPermissionsIsInOlderFormatException : ServerPermissionException
    {
        /// <summary>
        /// Keeps the cause as InnerException.
        /// </summary>
        public ServerPermissionsIsInOlderFormatException(string errMsg, Exception innerException) : base(errMsg, innerException) { }

        public ServerPermissionsIsInOlderFormatException()
        {
        }

        public ServerPermissionsIsInOlderFormatException(string message)
            : base(message)
        {
        }

        protected ServerPermissionsIsInOlderFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
