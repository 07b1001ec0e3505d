/*
 * Client-side exception for the model-has-new-version fault. CentralModelException builds its
 * fault-to-exception map by reflecting over its own subclasses, so this class is found through its
 * attribute alone.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Autodesk.RevitServer.Enterprise.Common.ClientServer.DataContract.Model;

namespace DataStorageClient.Exceptions
{
    /// <summary>
    /// Keyed by the exact fault type. No other class may map this fault, since the map is filled
    /// with Dictionary.Add.
    /// </summary>
    [DataStorageClient.Exceptions.FaultToExceptionMap(typeof(FaultException<ModelHasNewVersionFault>))]
    public class CentralModelHasNewVersionException : DataStorageClient.Exceptions.CentralModelException
    {
        public CentralModelHasNewVersionException() { }
        /// <summary>
        /// CreateCentralModelException builds mapped types with Activator.CreateInstance(type,
        /// ex.Message), which binds to this public string constructor.
        /// </summary>
        public CentralModelHasNewVersionException(string message) : base(message) { }
        /// <summary>
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="innerException"></param>
        public CentralModelHasNewVersionException(string errMsg,
            System.Exception innerException) : base(errMsg, innerException) { }

        /// <summary>
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public CentralModelHasNewVersionException(SerializationInfo info,
           StreamingContext context)
            : base(info, context)
        {
        }
    }
}
