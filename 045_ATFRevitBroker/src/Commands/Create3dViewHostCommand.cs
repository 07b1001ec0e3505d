/*
 * Asks the host to create a named 3D view in a model file; at least two arguments are required,
 * and any after the second are read as optional arguments for progress.
 */
using System;
using System.Collections.Generic;

namespace ATFRevitBroker.Commands
{
    [CancellableCommand]
    internal class Create3dViewHostCommand : HostCommand
    {
        private readonly string m_ViewName;

        public Create3dViewHostCommand(List<string> args) : base(args)
        {
            if (Args.Count < 2)
                throw new ArgumentOutOfRangeException("Args", "Revit file name and view name were expected.");

            // revit file name
            ExtractRevitFileName(Args[0]);

            // view name
            m_ViewName = Args[1];
            // A blank or whitespace-only view name is rejected before any host call.
            if (String.IsNullOrWhiteSpace(args[1]))
                throw new ArgumentException("View name is empty.", "Args");

            var optionalArgs = ProcessOptionalArguments(Args, 2);
            ExtractProgress(optionalArgs);
        }

        public override void ExecuteCommand()
        {
            RceProxy.Create3DView(RevitFileName, m_ViewName);
        }
    }
}
