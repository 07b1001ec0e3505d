/*
 * Exports each 2D view that has a staging path to its own PDF, using a parameter provider that is
 * tied to the property database when one exists. A view that fails is marked Failed and its
 * messages are sent, and the loop goes on with the next view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.ExtractorUtility;
using Autodesk.Revit.DB;
using ExtractorToolkitInterop;
using RVT2LMV;

namespace Autodesk.RevitExtractor.Task
{
    /// <summary>
    /// Exports each 2D view to a PDF file in its staging folder (the 2D format when the index asks
    /// for no DWFx), linking the elements drawn to the property database.
    /// </summary>
    internal class PDFTask : AbstractTask
    {
        public PDFTask(TaskContext context) : base(context, "Export PDF For 2D Views.") { }

        public override bool IsEnabled() => Options.dwfx;

        public override void Run()
        {
            // This may be null, in which case the provider is built without a database.
            IDbManager dbManager = PropDbHospice.Instance().GetDbManager(Document);
            foreach (View2DInformation info in Context.Get2DViews())
            {
                // Views without a staging folder were already marked failed, so they are skipped
                // here.
                if (string.IsNullOrEmpty(info.FilePath)) continue;
                try
                {
                    var options = new PDFExportOptions
                    {
                        FileName = Path.GetFileNameWithoutExtension(info.FilePath),
                        Combine = false,
                        ExportParametersProvider = dbManager == null ? new PdfExportParametersProvider() : new PdfExportParametersProvider(dbManager),
                    };
                    // Combine is false, so one file is written per view, named from FilePath and
                    // placed in its folder.
                    Document.Export(Path.GetDirectoryName(info.FilePath), new List<ElementId> { RevitIdUtils.Int64ToElementId(info.Id) }, options);
                    // The expected path is checked because a returning Export does not show the
                    // file was written; a missing file goes to the catch below.
                    if (!File.Exists(info.FilePath)) throw new IOException("The PDF file was not written: " + info.FilePath);
                    info.Status = GeometryNodeStatus.Done;
                    ReportPartComplete(info.FilePath, new KeyValuePair<string, string>("PDF", "2D"));
                }
                catch (Exception ex)
                {
                    info.Status = GeometryNodeStatus.Failed;
                    info.Messages.Add(new GeometryNodeMessage(GeometryNodeMessageType.Error, ErrorCodes.View2DExportError, info.ViewName));
                    Log.Error("Failed to export the PDF of view " + info.ViewName, ex);
                    // This sends every message of the view, including any added before this
                    // export.
                    ReportExportExceptionMsg(info);
                }
            }
        }
    }
}
