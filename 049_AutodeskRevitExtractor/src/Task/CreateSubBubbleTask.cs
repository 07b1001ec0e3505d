using System.Collections.Generic;
using ExtractorToolkitInterop;

namespace Autodesk.RevitExtractor.Task
{
    /// <summary>
    /// Reports the resources gathered for the sub bubble (property database, extended properties,
    /// model data) to the main process, which adds them to the document structure.
    /// </summary>
    internal class CreateSubBubbleTask : AbstractTask
    {
        public CreateSubBubbleTask(TaskContext context) : base(context, "Create the sub bubble.") { }

        public override bool IsEnabled() => Context.SubBubbleResourceNodes.Count > 0;

        public override void Run()
        {
            foreach (ResourceNodeInfomation resource in Context.SubBubbleResourceNodes)
            {
                ReportPartStatusChanged(new Autodesk.ExtractorUtility.StatusReportMsg
                {
                    Message = "DSM_DocumentResource",
                    FileProps = new Dictionary<string, string> { ["value"] = ResourceNodeInfomation.JSONStringify(resource) },
                });
            }
        }
    }
}
