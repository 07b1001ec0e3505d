/*
 * Takes exactly one existing model path and asks the host through the proxy to close that file;
 * with neither command attribute, SetCancellability sends a process id of 0.
 */
namespace ATFRevitBroker.Commands
{
    using System;
    using System.Collections.Generic;

    internal sealed class CloseRvtHostCommand : HostCommand
    {
        public CloseRvtHostCommand(List<String> args) : base(args)
        {
            // Exactly one argument is allowed, so any trailing switch is rejected as well.
            if (Args.Count != 1)
                throw new ArgumentOutOfRangeException("Args", "Revit file name was expected.");

            ExtractRevitFileName(Args[0]);
        }

        public override void ExecuteCommand()
        {
            RceProxy.CloseRevitFile(RevitFileName);
        }
    }
}
