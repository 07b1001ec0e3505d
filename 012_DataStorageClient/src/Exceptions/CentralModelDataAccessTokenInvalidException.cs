using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess;

namespace DataStorageClient.Exceptions
{
    /// <summary>
    /// Represent the exception when an operation is requested using a central model data access token that 
    /// is not valid for the central model.
    /// </summary>
    [DataStorageClient.Exceptions.FaultToExceptionMap(typeof(FaultException<ModelDataAccessTokenInvalidFault>))]
    public class CentralModelDataAccessTokenInvalidException : CentralModelException
    {
        /// <summary>
        /// CentralModelDataAccessTokenInvalidException constructor.
        /// </summary>
        /// <param name="errMsg">Message about current exception.</param>
        /// <param name="innerException">Inner exception of current exception.</param>
        public CentralModelDataAccessTokenInvalidException(string errMsg, System.Exception innerException) 
            : base(errMsg, innerException) { }
        /// <summary>
        /// CentralModelDataAccessTokenInvalidException constructor.
        /// </summary>
        public CentralModelDataAccessTokenInvalidException() { }
        /// <summary>
        /// CentralModelDataAccessTokenInvalidException constructor.
        /// </summary>
        /// <param name="message">Message about current exception.</param>
        public CentralModelDataAccessTokenInvalidException(string message) : base(message) { }
        /// <summary>
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected CentralModelDataAccessTokenInvalidException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
