/*
 * Ignores its arguments and asks the host through the proxy to shut down; a missing endpoint is
 * ignored, while any other exception from the call propagates.
 */
namespace ATFRevitBroker.Commands
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    [HostNotRequired]
    internal sealed class ShutdownHostCommand : HostCommand
    {
        public ShutdownHostCommand(List<String> args) : base(args)
        { }

        public override void ExecuteCommand()
        {
            Console.WriteLine("Terminating RCE...");
            try { RceProxy.Shutdown(); }
            catch (EndpointNotFoundException)
            {
                // Yeah, the host is closed and closes the pipe.
            }
        }
    }
}
