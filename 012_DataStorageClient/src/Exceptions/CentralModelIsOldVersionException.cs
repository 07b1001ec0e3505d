/*
 * Client-side exception for the incompatible-old-version model fault, raised through
 * CentralModelException's reflection-built map and carrying its own user-facing description.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;

namespace DataStorageClient.Exceptions
{
    /// <summary>
    /// Matched only when the caught exception's runtime type is exactly this FaultException,
    /// because the lookup uses ex.GetType() as the dictionary key.
    /// </summary>
    [DataStorageClient.Exceptions.FaultToExceptionMap(typeof(FaultException<ModelIncompatibleOldVersionFault>))]
    public class CentralModelIsOldVersionException : DataStorageClient.Exceptions.CentralModelException
    {    
        public CentralModelIsOldVersionException(){ }
        /// <summary>
        /// This public string constructor is the one Activator.CreateInstance selects when the
        /// fault's message is passed in.
        /// </summary>
        public CentralModelIsOldVersionException(string message) : base(message) { }
        /// <summary>
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="innerException"></param>
        public CentralModelIsOldVersionException(string errMsg,
            System.Exception innerException) : base(errMsg, innerException) { }

        /// <summary>
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public CentralModelIsOldVersionException(SerializationInfo info,
           StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Replaces the base class's generic contact-the-administrator text with a message specific
        /// to this case.
        /// </summary>
        public override string GetErrorDesciption()
        {
            return "Overwrite old-version model is not supported.";
        }
    }
}
