using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;

namespace DataStorageClient.Exceptions
{
    /// <summary>
    /// Represent the exception when failed to keep ownership of element/workset.
    /// </summary>
    [FaultToExceptionMap(typeof(FaultException<PermissionsKeepOwnershipFailedFault>))]
    public class PermissionsKeepOwnershipFailedException : CentralModelException
    {
        /// <summary>
        /// PermissionsKeepOwnershipFailedException constructor.
        /// </summary>
        /// <param name="errMsg">Message about current exception.</param>
        /// <param name="innerException">Inner exception of current exception.</param>
        public PermissionsKeepOwnershipFailedException(string errMsg, System.Exception innerException) 
            : base(errMsg, innerException) { }
        /// <summary>
        /// PermissionsKeepOwnershipFailedException constructor.
        /// </summary>
        public PermissionsKeepOwnershipFailedException() { }
        /// <summary>
        /// PermissionsKeepOwnershipFailedException constructor.
        /// </summary>
        /// <param name="message">Message about current exception.</param>
        public PermissionsKeepOwnershipFailedException(string message) : base(message) { }
        /// <summary>
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected PermissionsKeepOwnershipFailedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
