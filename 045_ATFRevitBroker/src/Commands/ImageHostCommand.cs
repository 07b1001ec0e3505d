/*
 * Validates a model path, a .jpg output path and a ViewId switch, then asks the host through the
 * proxy to render that view into the image file.
 */
namespace ATFRevitBroker.Commands
{
    using System;
    using System.Collections.Generic;

    [CancellableCommand]
    internal class ImageHostCommand : HostCommand
    {
        public ImageHostCommand(List<String> args) : base(args)
        {
            if (Args.Count < 3)
            {
                throw new ArgumentOutOfRangeException("Args", "Revit file name, " +
                    "output file name, and viewId were expected.");
            }

            ExtractRevitFileName(Args[0]);

            ExtractOutputFileName(Args[1], ".jpg");

            // Args[2] must be the /ViewId switch itself; an empty string argument yields an empty
            // id instead of throwing.
            m_ViewId = ExtractViewId(Args[2]);

            var optionals = ProcessOptionalArguments(Args, 3);
            ExtractProgress(optionals);
        }

        public override void ExecuteCommand()
        {
            RceProxy.CreateImage(RevitFileName, OutputFileName, m_ViewId);
        }
    }
}
