/*
 * Exception types that carry an ErrorCodes value alongside the message. The abstract base reports
 * InternalError unless overridden. ConversionException replaces that with a read-only code fixed
 * in its constructor, which is InternalError when no code is passed. Callers can therefore catch
 * AbstractException and read Code without knowing the concrete type.
 */
using System;

namespace Autodesk.ExtractorUtility
{
    public abstract class AbstractException : Exception
    {
        public virtual ErrorCodes Code => ErrorCodes.InternalError;

        protected AbstractException(string message)
            : base(message)
        {
        }

        protected AbstractException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class ConversionException : AbstractException
    {
        public override ErrorCodes Code { get; }

        public ConversionException(string message)
            : base(message)
        {
            Code = ErrorCodes.InternalError;
        }

        public ConversionException(string message, ErrorCodes errorCode)
            : base(message)
        {
            Code = errorCode;
        }

        public ConversionException(string message, Exception innerException)
            : base(message, innerException)
        {
            Code = ErrorCodes.InternalError;
        }

        public ConversionException(string message, Exception innerException, ErrorCodes errorCode)
            : base(message, innerException)
        {
            Code = errorCode;
        }
    }
}
