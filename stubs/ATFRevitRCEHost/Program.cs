// Stand-in for the start of the engine host exe (ATFRevitRCEHost.exe). The CAD engine it hosts is
// not on this machine, so it says so and exits without printing READY.; it is unsigned, so the
// broker's SignatureValidator refuses it before it is ever started.
using System;

namespace ATFRevitRCEHost
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Command syntax: ATFRevitRCEHost rcePath BrokerProcessId Lcid RceCommunicationTimeoutS
            Console.Error.WriteLine("The CAD engine host is not available here.");
            return 1;
        }
    }
}
