/*
 * Signals that the local model is incompatible with the central model, as reported by
 * ModelIncompatibleRollbackFault. The attribute links that fault type to this class in
 * ServiceException's reflection-built map.
 */
using System;
using System.Runtime.Serialization;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;

namespace DataStorageClient.Exceptions
{
    [FaultToExceptionMap(typeof(System.ServiceModel.FaultException<ModelIncompatibleRollbackFault>))]
    public class CentralModelIncompatibleRollbackException : CentralModelException
    {
        public CentralModelIncompatibleRollbackException(string errMsg, Exception innerException) : base(errMsg, innerException) { }
        public CentralModelIncompatibleRollbackException() { }
        public CentralModelIncompatibleRollbackException(string message) : base(message) { }
        protected CentralModelIncompatibleRollbackException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// The STC-without-save exception returns the same text, so callers that need to tell the
        /// two apart must check the exception type.
        /// </summary>
        public override String GetErrorDesciption()
        {
            return "The local model is incompatible with the central model.";
        }
    }
}
