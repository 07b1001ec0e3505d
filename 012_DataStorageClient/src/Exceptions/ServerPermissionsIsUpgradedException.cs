/*
 * Specialises ServerPermissionException for the upgraded case. It adds no fields, so handlers
 * recognise it by type or catch it with its siblings through the base class.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerPermissionsIsUpgradedException : ServerPermissionException
    {
        /// <summary>
        /// Keeps the cause as InnerException.
        /// </summary>
        public ServerPermissionsIsUpgradedException(string errMsg, Exception innerException) : base(errMsg, innerException) { }

        public ServerPermissionsIsUpgradedException()
        {
        }

        public ServerPermissionsIsUpgradedException(string message)
            : base(message)
        {
        }

        protected ServerPermissionsIsUpgradedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
