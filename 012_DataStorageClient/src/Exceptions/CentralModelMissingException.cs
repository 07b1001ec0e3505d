/*
 * Signals that the central model is missing on the server. Its attribute ties ModelMissingFault to
 * this class in the fault map that ServiceException builds.
 */
using System;
using System.Runtime.Serialization;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;

namespace DataStorageClient.Exceptions
{
    [FaultToExceptionMap(typeof(System.ServiceModel.FaultException<ModelMissingFault>))]
    public class CentralModelMissingException : CentralModelException 
    {
        /// <summary>
        /// Keeps the original failure as InnerException. The fault-mapping path uses the one-string
        /// constructor instead, which carries only the message.
        /// </summary>
        public CentralModelMissingException(string errMsg, Exception innerException) : base(errMsg, innerException) { }
        public CentralModelMissingException() { } 
        public CentralModelMissingException(string message) : base(message) { }
        protected CentralModelMissingException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public override String GetErrorDesciption()
        {
            return "The central model is missing.";
        }
    }
}
