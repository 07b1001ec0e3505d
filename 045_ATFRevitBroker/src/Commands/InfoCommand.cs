/*
 * Validates a model path and an .xml output path, then fetches document statistics from the host
 * through the proxy and serializes them into the output file.
 */
namespace ATFRevitBroker.Commands
{
    using System;
    using System.Collections.Generic;
    using ATFRevitWCFInterface;

    [CancellableCommand]
    internal class InfoCommand : HostCommand
    {
        public InfoCommand(List<String> args) : base(args)
        {
            if (Args.Count < 2)
                throw new ArgumentOutOfRangeException("Args", "Revit file name and output file name were expected.");

            ExtractRevitFileName(Args[0]);

            ExtractOutputFileName(Args[1], ".xml");

            // Optional switches begin at index 2, so an extra positional value there fails in
            // ExtractSwitch.
            var optionals = ProcessOptionalArguments(Args, 2);
            ExtractProgress(optionals);
        }

        public override void ExecuteCommand()
        {
            RevitDocumentStatistics statistics = RceProxy.CaptureInfo(RevitFileName);
            
            XmlStringSerializer.WriteToFile(statistics, OutputFileName);
        }
    }
}
