/*
 * Tags an exception class with the fault type it stands for. ServiceException reads these tags to
 * build its fault lookup.
 */
using System;

namespace DataStorageClient.Exceptions
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class FaultToExceptionMapAttribute : Attribute
    {
        public Type FaultType { get; private set; }

        public FaultToExceptionMapAttribute(Type faultType)
        {
            FaultType = faultType;
        }
    }
}
