/*
 * Carries a generation failure message, which the Revit factory's OnCreate catches and displays.
 */
namespace REX.Common.Revit.Steel.Connections
{
    using System;

    public class ConnectionGenerationException : Exception
    {
        public ConnectionGenerationException(string msg)
            : base(msg)
        {
            
        }
    }
}
