/*
 * Takes exactly two arguments, a source model and an .rvt output name, and asks the host to save
 * the first as the second, printing a line before and after.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ATFRevitBroker.Commands
{
    // this program opens and then saves a .rvt file
    internal sealed class SaveRvtHostCommand : HostCommand
    {
        public SaveRvtHostCommand(List<string> args) : base(args)
        {
            if (Args.Count != 2)
                throw new ArgumentOutOfRangeException("Args", "Revit file name and output file name were expected.");

            // revit file name
            ExtractRevitFileName(Args[0]);

            // output revit file name
            ExtractOutputFileName(Args[1], ".rvt");
        }

        public override void ExecuteCommand()
        {
            Console.WriteLine("Opening " + Path.GetFileName(RevitFileName) + "...");
            // The "Saved to" line appears only if SaveRevitFile returns without throwing.
            RceProxy.SaveRevitFile(RevitFileName, OutputFileName);
            Console.WriteLine("Saved to " + Path.GetFileName(OutputFileName) + ".");
        }
    }
}
