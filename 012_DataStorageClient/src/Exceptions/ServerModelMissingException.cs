/*
 * Specialises ServerModelException for a server model that is missing. It adds no state and,
 * unlike CentralModelMissingException, has no fault-mapping attribute.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerModelMissingException : ServerModelException
    {
        public ServerModelMissingException(string errMsg, Exception innerException) : base(errMsg, innerException) { }

        public ServerModelMissingException()
        {
        }

        public ServerModelMissingException(string message)
            : base(message)
        {
        }

        protected ServerModelMissingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
