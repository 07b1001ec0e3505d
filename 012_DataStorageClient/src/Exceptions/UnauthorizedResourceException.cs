/*
 * Client-side exception for the unauthorized-resource fault, tagged with the fault type it stands
 * for and giving a user-facing description through GetErrorDesciption.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Authorization;

namespace DataStorageClient.Exceptions
{
    /// <summary>
    /// Names the exact WCF fault type this exception represents, keyed by the closed generic type
    /// FaultException&lt;UnauthorizedResourceFault&gt;.
    /// </summary>
    [DataStorageClient.Exceptions.FaultToExceptionMap(typeof(FaultException<UnauthorizedResourceFault>))]
    public class UnauthorizedResourceException : DataStorageClient.Exceptions.ServiceException
    {
        /// <summary>
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="innerException"></param>
        public UnauthorizedResourceException(string errMsg, System.Exception innerException) : base(errMsg, innerException) { }

        public UnauthorizedResourceException() { }

        public UnauthorizedResourceException(string message) : base(message) { }

        /// <summary>
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected UnauthorizedResourceException(SerializationInfo info,
           StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Overrides the base description so callers that show GetErrorDesciption to a user get a
        /// message specific to authorization.
        /// </summary>
        public override string GetErrorDesciption()
        {
            return "You are unauthorized to access this resource on the server.";
        }
    }
}
