// Stand-in for the central-model server library's ProxyGenerationException: a client proxy could not be made.
using System;

namespace Autodesk.RevitServer.Enterprise.Common.ClientServer.Helper.Exceptions
{
    public class ProxyGenerationException : Exception
    {
        public ProxyGenerationException(string message) : base(message)
        {
        }
    }
}
