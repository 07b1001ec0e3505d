/*
 * Plain exception for a skipped server command, with only the standard constructor set and no
 * extra state or fault-mapping attribute.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerCommandSkippedException : System.Exception
    {
        public ServerCommandSkippedException()
        {
        }

        public ServerCommandSkippedException(string message)
            : base(message)
        {
        }

        public ServerCommandSkippedException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor for the standard Exception serialization pattern.
        /// </summary>
        protected ServerCommandSkippedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
