/*
 * Signals a local-to-central incompatibility reported through
 * ModelIncompatibleSTCWithoutSaveFault. The attribute registers that fault type so
 * ServiceException's map resolves it to this class.
 */
using System;
using System.Runtime.Serialization;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;

namespace DataStorageClient.Exceptions
{
    /// <summary>
    /// Each fault type may appear on only one class, because the map is filled with Dictionary.Add,
    /// which throws on a repeated key.
    /// </summary>
    [FaultToExceptionMap(typeof(System.ServiceModel.FaultException<ModelIncompatibleSTCWithoutSaveFault>))]
    public class CentralModelIncompatibleSTCWithoutSaveException : CentralModelException
    {
        public CentralModelIncompatibleSTCWithoutSaveException(string errMsg, Exception innerException) : base(errMsg, innerException) { }
        public CentralModelIncompatibleSTCWithoutSaveException() { }
        public CentralModelIncompatibleSTCWithoutSaveException(string message) : base(message) { }
        protected CentralModelIncompatibleSTCWithoutSaveException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public override String GetErrorDesciption()
        {
            return "The local model is incompatible with the central model.";
        }
    }
}
