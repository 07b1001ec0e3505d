/*
 * Takes a delegate and a by-ref argument array that implementations may replace.
 */
using System;

namespace DataStorageClient
{
    public interface IRetryAlgorithm
    {
        Object retryMethod(MulticastDelegate del, ref object[] argList);
    }
}
