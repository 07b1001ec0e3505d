/*
 * Defines an internal exception type that only passes the standard message and inner-exception
 * constructors on to Exception.
 */
using System;

namespace REX.Common
{
    class REXException : Exception
    {

        public REXException()
        { }

        public REXException(string message)
            : base(message)
        { }

        public REXException(string message, Exception inner)
            : base(message, inner)
        { }
    }
}
