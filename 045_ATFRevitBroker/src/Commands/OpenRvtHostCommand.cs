/*
 * Validates a model path and an optional /PROGRESS switch, then asks the host to open the file
 * while the host temporarily uses this command's progress style.
 */
namespace ATFRevitBroker.Commands
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using ATFRevitWCFInterface;

    [CancellableCommand]
    internal sealed class OpenRvtHostCommand : HostCommand
    {
        public OpenRvtHostCommand(List<String> args) : base(args)
        {
            if (Args.Count == 0)
                throw new ArgumentOutOfRangeException("Args", "Revit file name was expected.");

            ExtractRevitFileName(Args[0]);

            var optionals = ProcessOptionalArguments(Args, 1);
            ExtractProgress(optionals);
        }

        public override void ExecuteCommand()
        {
            ConsoleWriteLine(Path.GetFileName(RevitFileName) + " -> ");

            // SetProgress returns the host's previous style, which is restored once the open
            // returns so later commands see the earlier setting.
            ProgressStyle oldStyle = RceProxy.SetProgress(m_progressStyle);

            RceProxy.OpenRevitFile(RevitFileName);

            RceProxy.SetProgress(oldStyle);

            ConsoleWriteLine("-> " + Path.GetFileName(RevitFileName) + ".");
        }
    }
}
