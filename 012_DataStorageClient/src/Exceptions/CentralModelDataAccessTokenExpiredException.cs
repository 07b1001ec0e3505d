using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.ModelAccess;

namespace DataStorageClient.Exceptions
{
    /// <summary>
    /// Represent the exception when an operation is requested using a central model data access token that 
    /// has expired.
    /// </summary>
    [DataStorageClient.Exceptions.FaultToExceptionMap(typeof(FaultException<ModelDataAccessTokenExpiredFault>))]
    public class CentralModelDataAccessTokenExpiredException : CentralModelException
    {
        /// <summary>
        /// CentralModelDataAccessTokenExpiredException constructor.
        /// </summary>
        /// <param name="errMsg">Message about current exception.</param>
        /// <param name="innerException">Inner exception of current exception.</param>
        public CentralModelDataAccessTokenExpiredException(string errMsg, System.Exception innerException) 
            : base(errMsg, innerException) { }
        /// <summary>
        /// CentralModelDataAccessTokenExpiredException constructor.
        /// </summary>
        public CentralModelDataAccessTokenExpiredException() { }
        /// <summary>
        /// CentralModelDataAccessTokenExpiredException constructor.
        /// </summary>
        /// <param name="message">Message about current exception.</param>
        public CentralModelDataAccessTokenExpiredException(string message) : base(message) { }
        /// <summary>
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected CentralModelDataAccessTokenExpiredException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
