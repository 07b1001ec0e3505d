/*
 * Builds the main property database for the document in the resource folder, then stores its
 * manager in the shared hospice so DWFxTask and PostPropDbTask can reuse it. Properties are saved
 * before the database is constructed. Metrics and linked-model sizes are sent as status messages,
 * and the object-id file is announced if it exists. In a multi-process run, the other clients are
 * told over IPC whether the database succeeded. On failure the post step is also switched off, and
 * the exception is rethrown after it is reported.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Autodesk.RevitExtractor.Task
{
    using Autodesk.ExtractorUtility;
    using Autodesk.ExtractorUtility.Progress;

    class PropDbTask : AbstractTask
    {
        public PropDbTask(TaskContext context)
            : base(context, "Export property database.")
        {
        }

        public override bool IsEnabled()
        {
            return this.Options.propDb && IndexJSON.GeneratePropertyDB;
        }

        /// <summary>
        /// Export data to peoperty DB file.
        /// </summary>
        public override void Run()
        {
            try
            {
                var paramDefManager = new RVT2LMV.ParamDefManager();
                RVT2LMV.IDbManager dbManager = null;

                // Check using ElementFilter for exclusion of elements of given categories or choose full ElementFilter based on file version.
                var elementFilter = Config.ShouldExcludeElementsForGivenCategoriesOn(Options.fileSavedVersion) ?
                    Autodesk.RevitExtractor.Data.RevitExtractorElementFilter.FilterForElementsExcludingCategories :
                    Autodesk.RevitExtractor.Data.RevitExtractorElementFilter.FilterWithAllElements;

                dbManager = new RVT2LMV.DbManager(Document, Folders.ResourceFolder, Options.RvtPath,
                    Options.indexJsonFile, Options.exportInstanceofAttribute, false, paramDefManager,
                    new Autodesk.RevitExtractor.Data.PropertyProvider(paramDefManager, Document.GetUnits()), elementFilter);

                // Save all property data to the property database.
                dbManager.SaveProperties(true);

                // Construct the property database.
                dbManager.ConstructPropertyDB();

                // Send metric data.
                StatusReportMsg message = new StatusReportMsg();
                message.Message = dbManager.GetMetricsReport();
                ReportPartStatusChanged(message);

                // This step is skipped when the context lists no 2D views. With one or more views,
                // the properties are saved a second time with the false flag.
                if (Context.Get2DViews().Count > 0)
                {
                    // Save dbId to elementID map.
                    dbManager.SaveProperties(false);
                }

                // Native memory is freed here, yet the manager object itself stays alive in the
                // hospice for later tasks to save into.
                dbManager.FreeUnmanagedMemory();

                GC.Collect();
                GC.WaitForPendingFinalizers();

                //Save this dbManager to the hospice.
                RVT2LMV.PropDbHospice.Instance().AddDbManager(this.Document, dbManager);

                // Report linked model information
                foreach (var linkedModel in dbManager.LinkedDocInfo)
                {
                    // Each linked model becomes one message that carries its name and size as
                    // strings under a single nested field, flagged for collection as extractor
                    // metrics.
                    ComplexFieldsStatusReportMsg linkedModelInfo = new ComplexFieldsStatusReportMsg();
                    linkedModelInfo.IsCollecToBDP = true;
                    linkedModelInfo.BDPMessageType = "[[extractor-metrics]]:";
                    linkedModelInfo.Message = "DSM_GenericInformation";
                    linkedModelInfo.ComplexFieldProps = new Dictionary<string, object>();
                    var complexFieldInfo = new Dictionary<string, string>();
                    complexFieldInfo["rvt-ModelName"] = linkedModel.ModelName;
                    complexFieldInfo["rvt-ModelSize"] = linkedModel.ModelSize.ToString();
                    linkedModelInfo.ComplexFieldProps["rvt-LinkedModelData"] = complexFieldInfo;
                    ReportPartStatusChanged(linkedModelInfo);
                }

                var objectIdDbFile = Path.Combine(
                    Folders.ResourceFolder, ExtractorConstants.ObjectIdsJsonGz);
                if (File.Exists(objectIdDbFile))
                {
                    ProgressReporter.ReportMessage(new FileReadyMessage
                    { Files = { objectIdDbFile } });
                }

                // Write out Database vs. Viewable maps to the database manager.
                if (Context.Options.ProcessNum != 1)
                {
                    // The true flag signals success to the other clients; the catch block sends
                    // the same message with false.
                    var message2 = new DBTaskObjectIDsMsg(true).ToJson();
                    Context.IPCClient.SendMessage(message2, true);
                }
            }
            catch (Exception ex)
            {
                Log.Fatal("Fatal error in PropDbTask", ex);

                if (Context.Options.ProcessNum != 1)
                {
                    // Turning off postPropDb disables PostPropDbTask, whose IsEnabled requires
                    // this option.
                    Context.Options.postPropDb = false;
                    var message2 = new DBTaskObjectIDsMsg(false).ToJson();
                    Context.IPCClient.SendMessage(message2, true);
                }

                const string kErrorStr = "Error happening when run {0}: {1}";
                ReportPartError(string.Format(kErrorStr, "PropDbTask", ex), ErrorCodes.ModuleExceptionError_NullExceptionObject);

                // Rethrowing keeps the failure visible to the caller after both the IPC notice and
                // the part error have been sent.
                throw;
            }
        }
    }
}
