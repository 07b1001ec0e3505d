using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.System;

namespace DataStorageClient.Exceptions
{
    ///<summary> 
    ///Represent server running low on disk space.
    ///</summary>
    [FaultToExceptionMap(typeof(FaultException<ServerLowDiskSpaceFault>))]
    public class ServerLowDiskSpaceException : ServiceException
    {
        /// <param name="errMsg">Message about current exception.</param>
        /// <param name="innerException">Inner exception of current exception.</param>
        public ServerLowDiskSpaceException(string errMsg, System.Exception innerException) 
            : base(errMsg, innerException) { }
        /// <summary>
        /// ServerlowDiskSpaceException constructor.
        /// </summary>
        public ServerLowDiskSpaceException() { }
        /// <summary>
        /// ServerlowDiskSpaceException constructor.
        /// </summary>
        /// <param name="message">Message about current exception.</param>
        public ServerLowDiskSpaceException(string message) : base(message) { }
        /// <summary>
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ServerLowDiskSpaceException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Message for end users that replaces the generic service text for low-disk faults.
        /// </summary>
        public override string GetErrorDesciption()
        {
            return "The disk space is running low on server, please contact the server administrator.";
        }

    }
}
