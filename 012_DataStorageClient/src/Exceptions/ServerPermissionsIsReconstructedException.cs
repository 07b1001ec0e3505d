/*
 * Specialises ServerPermissionException for the reconstructed case. It carries no extra data, so a
 * handler must test its type or catch it through the permission base class.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerPermissionsIsReconstructedException : ServerPermissionException
    {
        /// <summary>
        /// Keeps the cause as InnerException.
        /// </summary>
        public ServerPermissionsIsReconstructedException(string errMsg, Exception innerException) : base(errMsg, innerException) { }

        public ServerPermissionsIsReconstructedException()
        {
        }

        public ServerPermissionsIsReconstructedException(string message)
            : base(message)
        {
        }

        protected ServerPermissionsIsReconstructedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
