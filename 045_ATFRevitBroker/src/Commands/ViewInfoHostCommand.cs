/*
 * Validates a model path, an .xml output path and a nonblank ViewId switch, then fetches that
 * view's info from the host through the proxy and serializes it into the output file.
 */
namespace ATFRevitBroker.Commands
{
    using System;
    using System.Collections.Generic;
    using ATFRevitWCFInterface;



    [CancellableCommand]
    internal class ViewInfoHostCommand : HostCommand
    {
        public ViewInfoHostCommand(List<String> args) : base(args)
        {
            if (Args.Count < 3)
                throw new ArgumentOutOfRangeException("Args", "Revit file name, xml file name, and viewId were expected.");

            ExtractRevitFileName(Args[0]);

            ExtractOutputFileName(Args[1], ".xml");

            this.m_ViewId = ExtractViewId(Args[2]);

            // ExtractViewId alone returns "" for an empty argument or "/ViewId=", so this check
            // rejects blank and whitespace ids before any host call.
            if (string.IsNullOrWhiteSpace(this.m_ViewId))
                throw new ArgumentException("ViewId is empty.", "Args");

            var optionals = ProcessOptionalArguments(Args, 3);
            this.ExtractProgress(optionals);
        }

        public override void ExecuteCommand()
        {
            var viewInfo = this.RceProxy.CaptureViewInfo(this.RevitFileName, this.m_ViewId);

            XmlStringSerializer.WriteToFile(viewInfo, this.OutputFileName);
        }
    }
}
