/*
 * Contract for a retry strategy that takes a delegate and its argument array by reference.
 */
using Autodesk.RevitServer.Enterprise.CommandServiceClient.Exceptions;
using System;

namespace Autodesk.RevitServer.Enterprise.CommandServiceClient
{
    public interface IRetryAlgorithm
    {
        Object retryMethod(MulticastDelegate del, ref object[] argList); 
    }
}
