/*
 * Signals that the central model was overwritten by another user. The attribute maps
 * ModelIncompatibleOverwrittenFault to this class for ServiceException's fault translation.
 */
using System;
using System.Runtime.Serialization;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;

namespace DataStorageClient.Exceptions
{
    /// <summary>
    /// The attribute is read with inherit set to false, so this mapping belongs to this exact class
    /// and is not passed on to subclasses.
    /// </summary>
    [FaultToExceptionMap(typeof(System.ServiceModel.FaultException<ModelIncompatibleOverwrittenFault>))]
    public class CentralModelIncompatibleOverwrittenException : CentralModelException 
    {
        public CentralModelIncompatibleOverwrittenException(string errMsg, Exception innerException) : base(errMsg, innerException) { }
        public CentralModelIncompatibleOverwrittenException() { } 
        public CentralModelIncompatibleOverwrittenException(string message) : base(message) { }
        protected CentralModelIncompatibleOverwrittenException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public override String GetErrorDesciption()
        {
            return "Central model is overwritten by other user.";
        }
    }
}
