/*
 * Specialises ServerPermissionException for the renewed case. It holds no state, so the type alone
 * carries the meaning, and catching the base type also catches it.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerPermissionsIsRenewedException : ServerPermissionException
    {
        /// <summary>
        /// Keeps the cause as InnerException.
        /// </summary>
        public ServerPermissionsIsRenewedException(string errMsg, Exception innerException) : base(errMsg, innerException) { }

        public ServerPermissionsIsRenewedException()
        {
        }

        public ServerPermissionsIsRenewedException(string message)
            : base(message)
        {
        }

        protected ServerPermissionsIsRenewedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
