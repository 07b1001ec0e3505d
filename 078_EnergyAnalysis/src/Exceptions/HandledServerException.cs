/*
 * A plain Exception subtype with the three standard constructors, each passing straight to the
 * base, so catch blocks can filter on the type alone.
 */
using System;

namespace EnergyAnalysis.Exceptions
{
    public class HandledServerException : Exception
    {
        public HandledServerException() : base() { }
        public HandledServerException(string message) : base(message) { }
        public HandledServerException(string message, Exception inner) : base(message, inner) { }
    }
}
