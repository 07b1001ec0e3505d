using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    /// <summary>
    /// Represent the exception when the backup destination path already contains a backup.
    /// </summary>
    public class DestinationPathExistsException : System.Exception
    {
        /// <summary>
        /// DestinationPathExistsException constructor.
        /// </summary>
        /// <param name="errMsg">Message about the exception.</param>
        /// <param name="innerException">Inner exception of the exception.</param>
        public DestinationPathExistsException(string errMsg, System.Exception innerException) : base(errMsg, innerException) { }
        /// <summary>
        /// DestinationPathExistsException constructor.
        /// </summary>
        public DestinationPathExistsException() { }
        /// <summary>
        /// DestinationPathExistsException constructor.
        /// </summary>
        /// <param name="message">Message about the exception.</param>
        public DestinationPathExistsException(string message) : base(message) { }
        /// <summary>
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected DestinationPathExistsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
