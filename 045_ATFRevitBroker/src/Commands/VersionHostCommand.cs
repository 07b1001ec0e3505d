/*
 * Prints the host version and, when an .xml path is given as the first argument, also writes the
 * host's TranslationInfo to that file; further arguments are ignored.
 */
namespace ATFRevitBroker.Commands
{
    using System;
    using System.Collections.Generic;
    using ATFRevitWCFInterface;

    [HostNotRequired]
    internal sealed class VersionHostCommand : HostCommand
    {
        public VersionHostCommand(List<String> args) : base(args)
        {
            if (Args.Count > 0)
                ExtractOutputFileName(Args[0], ".xml");
        }

        public override void ExecuteCommand()
        {
            Console.WriteLine(RceProxy.GetHostVersion());
            // OutputFileName stays null when no argument was given, which skips the file output.
            if (OutputFileName != null)
            {
                TranslationInfo translationInfo = RceProxy.GetRevitVersions();
                XmlStringSerializer.WriteToFile(translationInfo, OutputFileName);
            }
        }
    }
}
