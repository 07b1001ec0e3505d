/*
 * Exception type for this API's own failures, thrown by RenderServiceAPI when serialization fails;
 * the protected constructor lets runtime serialization rebuild it, matching the Serializable
 * attribute.
 */
using System;
using System.Runtime.Serialization;

namespace Autodesk.RaaS.API.Exceptions
{
    [Serializable]
    public class RaaSException : Exception
    {
        public RaaSException() : base()
        { }

        public RaaSException(string errMsg) : base(errMsg)
        { }

        public RaaSException(string errMsg, Exception innerException) : base(errMsg, innerException)
        { }

        protected RaaSException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }
    }
}
