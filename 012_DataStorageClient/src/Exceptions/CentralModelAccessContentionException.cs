/*
 * Signals that another client holds the central model. Its attribute pairs the server's
 * ModelAccessContentionFault with this class in the fault map that ServiceException builds by
 * reflection.
 */
using System;
using System.Runtime.Serialization;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess;

namespace DataStorageClient.Exceptions
{
    [FaultToExceptionMap(typeof(System.ServiceModel.FaultException<ModelAccessContentionFault>))]
    public class CentralModelAccessContentionException : CentralModelException
    {
        public CentralModelAccessContentionException(string errMsg, Exception innerException) : base(errMsg, innerException) { }
        public CentralModelAccessContentionException() { }
        /// <summary>
        /// ServiceException creates mapped types through Activator.CreateInstance with the fault's
        /// message, which binds to this one-string constructor.
        /// </summary>
        public CentralModelAccessContentionException(string message) : base(message) { }
        protected CentralModelAccessContentionException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public override String GetErrorDesciption()
        {
            return "The central model is being accessed by another client.";
        }
    }
}
