/*
 * Captures project file statistics for a model via RceProxy.CaptureProjectFileInfo and serializes
 * the returned RevitFileStatistics object to the .xml output file named by the second argument.
 */
using System;
using System.Collections.Generic;
using ATFRevitWCFInterface;

namespace ATFRevitBroker.Commands
{
    internal class GetReferencesCommand : HostCommand
    {
        public GetReferencesCommand(List<string> args) : base(args)
        {
            if (Args.Count < 2)
                throw new ArgumentOutOfRangeException("Args", "Revit file name and output file name were expected.");

            // revit file name
            ExtractRevitFileName(Args[0]);

            // output file name
            ExtractOutputFileName(Args[1], ".xml");
        }

        public override void ExecuteCommand()
        {
            // The host call and the file write happen only at execute time; the constructor just
            // checks the two names.
            RevitFileStatistics statistics = RceProxy.CaptureProjectFileInfo(RevitFileName);
            XmlStringSerializer.WriteToFile(statistics, OutputFileName);
        }
    }
}
