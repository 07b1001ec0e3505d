namespace System.ServiceModel
{

    /// <summary>
    /// This exception is thrown when the request was sent to a node in a distributed infrastructure
    /// which no longer owns the requested data.
    /// </summary>
    public class NodeIsNotHostException : CommunicationException
    {
        /// <summary>
        /// Keeps the underlying failure as the inner exception, so callers can tell this case apart
        /// from other communication errors and still see the cause.
        /// </summary>
        public NodeIsNotHostException(string errMsg, Exception innerException)
            : base(errMsg, innerException)
        {}

        public NodeIsNotHostException()
            : base()
        { }

        public NodeIsNotHostException(string message)
            : base(message)
        { }

        /// <summary>
        /// Serialization constructor, so the exception can be rebuilt when it crosses an
        /// application domain or is deserialized; keep the same signature and keep it protected.
        /// </summary>
        protected NodeIsNotHostException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
    }

}
