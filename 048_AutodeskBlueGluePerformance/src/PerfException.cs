/*
 * Exception raised by the performance library, for example when PerfEventFactory cannot resolve
 * the host address.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;


namespace Autodesk.BlueGlue.Performance
{
    [Serializable, ComVisible(true)]
    public class PerfException : Exception
    {
        public PerfException()
        {
        }

        public PerfException(string message)
            : base(message)
        {
        }

        public PerfException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor, used when a serialized PerfException is restored.
        /// </summary>
        protected PerfException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
