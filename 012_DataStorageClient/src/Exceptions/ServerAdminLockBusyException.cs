/*
 * Exception for a busy admin lock, carrying an ExType of AnyBusy or BusyOnModel. It derives
 * directly from Exception and carries no fault-mapping attribute.
 */
using System;
using System.Runtime.Serialization;

namespace DataStorageClient.Exceptions
{
    public class ServerAdminLockBusyException : Exception
    {
        /// <summary>
        /// Only this constructor sets ExType. The others leave it at its default, AnyBusy, the
        /// enum's first member.
        /// </summary>
        public ServerAdminLockBusyException(string errMsg, ExceptionType eType) : base(errMsg)
        {
            ExType = eType;
        }

        public ServerAdminLockBusyException()
        {
        }

        public ServerAdminLockBusyException(string message)
            : base(message)
        {
        }

        public ServerAdminLockBusyException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        protected ServerAdminLockBusyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public enum ExceptionType
        {
            AnyBusy,
            BusyOnModel
        }

        public ExceptionType ExType
        {
            get; set;
        }
    }
}
