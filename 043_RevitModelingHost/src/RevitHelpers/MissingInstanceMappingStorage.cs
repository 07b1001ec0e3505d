/*
 * Defines an exception visible only inside its assembly, with the four usual Exception
 * constructors. Each passes its message, inner exception or serialization data straight to the
 * base class and adds no state of its own.
 */
using System;
using System.Runtime.Serialization;

namespace RevitModelingHost.RevitHelpers
{
    [Serializable]
    internal class MissingInstanceMappingStorage : Exception
    {
        public MissingInstanceMappingStorage()
        {
        }

        public MissingInstanceMappingStorage(string message) : base(message)
        {
        }

        public MissingInstanceMappingStorage(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds an instance from serialized data, restoring only what the base Exception
        /// stored.
        /// </summary>
        protected MissingInstanceMappingStorage(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
