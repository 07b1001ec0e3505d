/*
 * Specialises ServerPermissionException for the obsoleted case. With no state of its own, only its
 * type separates it from the other permission exceptions.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerPermissionsIsObsoletedException : ServerPermissionException
    {
        /// <summary>
        /// Keeps the cause as InnerException.
        /// </summary>
        public ServerPermissionsIsObsoletedException(string errMsg, Exception innerException) : base(errMsg, innerException) { }

        public ServerPermissionsIsObsoletedException()
        {
        }

        public ServerPermissionsIsObsoletedException(string message)
            : base(message)
        {
        }

        protected ServerPermissionsIsObsoletedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
