/*
 * Validates a model path, an .xml output path and optional switches at construction, then asks the
 * host through the proxy for the model's 3D views and serializes the result into the output file.
 */
namespace ATFRevitBroker.Commands
{
    using System;
    using System.Collections.Generic;
    using ATFRevitWCFInterface;

    [CancellableCommand]
    internal sealed class Available3DViewsCommand : HostCommand
    {
        public Available3DViewsCommand(List<String> args) : base(args)
        {
            if (Args.Count < 2)
                throw new ArgumentOutOfRangeException("Args", "Revit file name and output file name were expected.");

            ExtractRevitFileName(Args[0]);

            ExtractOutputFileName(Args[1], ".xml");

            // Switches start after the two positional arguments; without /PROGRESS the style
            // becomes NO_PROGRESS.
            var optionals = ProcessOptionalArguments(Args, 2);
            this.ExtractProgress(optionals);
        }

        public override void ExecuteCommand()
        {
            var views = this.RceProxy.Available3DViews(this.RevitFileName);

            XmlStringSerializer.WriteToFile(views, this.OutputFileName);
        }
    }
}
