/*
 * Signals that the server refused access to the central model. The attribute registers
 * ModelAccessDeniedFault against this class in the fault-to-exception map that ServiceException
 * reads by reflection.
 */
using System;
using System.Runtime.Serialization;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess;

namespace DataStorageClient.Exceptions
{
    [FaultToExceptionMap(typeof(System.ServiceModel.FaultException<ModelAccessDeniedFault>))]
    public class CentralModelAccessDeniedException : CentralModelException
    {
        public CentralModelAccessDeniedException(string errMsg, Exception innerException) : base(errMsg, innerException) { }
        public CentralModelAccessDeniedException() { }
        public CentralModelAccessDeniedException(string message) : base(message) { }
        protected CentralModelAccessDeniedException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Fixed user-facing text, the same for every instance whatever message the constructor
        /// received.
        /// </summary>
        public override String GetErrorDesciption()
        {
            return "Access to the central model was denied. A possible reason is because the model was under maintenance.";
        }
    }
}
