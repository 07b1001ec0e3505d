/*
 * Requests coordinate output for one model file: exactly two arguments, the model file and an .xml
 * output file, are checked at construction and then handed to RceProxy.GetCoordinates.
 */
using System;
using System.Collections.Generic;

namespace ATFRevitBroker.Commands
{
    [CancellableCommand]
    internal sealed class CoordinatesCommand : HostCommand
    {
        public CoordinatesCommand(List<string> args) : base(args)
        {
            if (Args.Count != 2)
                throw new ArgumentOutOfRangeException("Args", "Revit file name and output file name were expected.");

            // revit file name
            ExtractRevitFileName(Args[0]);

            // output file name
            ExtractOutputFileName(Args[1], ".xml");
        }

        public override void ExecuteCommand()
        {
            RceProxy.GetCoordinates(RevitFileName, OutputFileName);
        }
    }
}
