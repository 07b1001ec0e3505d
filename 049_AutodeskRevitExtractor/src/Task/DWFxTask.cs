using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.BlueGlue.Performance;
using Autodesk.BlueGlue.SystemRecovery;
using Autodesk.ExtractorUtility;
using Autodesk.ExtractorUtility.Progress;
using ExtractorToolkitInterop;
using RVT2LMV;

namespace Autodesk.RevitExtractor.Task
{
    /// <summary>
    /// A task to handle the DWFx generation of the module.
    /// </summary>
    class DWFxTask : AbstractTask, IProgressReceiver
    {
        /// <summary>
        /// Result of one view's export, held until it can be reported; NoError decides whether the
        /// file is reported as a completed DWFX part, while the JSON is reported either way.
        /// </summary>
        private class ExportedDwfx
        {
            public readonly string FilePath;
            public readonly string Json;
            public readonly bool NoError;

            public ExportedDwfx(string filePath, string json, bool noError)
            {
                this.FilePath = filePath;
                this.Json = json;
                this.NoError = noError;
            }
        }

        #region Class Member Variables

        View mCurrentView;

        /// <summary>
        /// View UniqueId to the element UniqueIds the export listed for it; only filled in helper
        /// clients with more than one process, and sent to the coordinator after export.
        /// </summary>
        readonly Dictionary<string, List<string>> m_viewUniqueIdElemUniqueIdsMap = new Dictionary<string, List<string>>();

        /// <summary>
        /// This collection contains information about all the exported dwfx files
        /// </summary>
        readonly IList<ExportedDwfx> exportedDwfxFiles = new List<ExportedDwfx>();
        #endregion //Class Member Variables

        #region Class Constructor

        /// <summary>
        /// The initialize constructor, called by extractor within the given export context.
        /// </summary>
        /// <param name="context">The given export context.</param>
        public DWFxTask(TaskContext context)
            : base(context, "Export DWFx For 2D Views.")
        {
        }

        #endregion //Class Constructor

        #region Class Member Methods

        /// <summary>
        /// This task is enabled only if the given option is specified by the user.
        /// </summary>
        /// <returns></returns>
        public override bool IsEnabled()
        {
            return Options.dwfx;
        }

        /// <summary>
        /// Override the method and invoke the Export method
        /// </summary>
        public override void Run()
        {
            Export();
        }

        // wait for property DB completely export
        private bool WaitForPropertyDatabase()
        {
            // A single process writes the property DB itself, and without a property DB there is
            // nothing to wait for, so both cases proceed at once.
            if (Options.ProcessNum == 1 || !IndexJSON.GeneratePropertyDB)
            {
                return true;
            }

            var waitingMessage = "Waiting for Property DB to be exported...";
            Log.Info(waitingMessage);
            Context.IPCClient.SendMessage(new StatusReportMsg
            { Message = waitingMessage }.ToJson(), true);

            // Blocks until the property DB task signals; a false result means 2D extraction is
            // abandoned by the caller.
            Context.ExtractionStatus.PropertyDBReady.Wait();
            var result = Context.ExtractionStatus.PropertyDBReady.Result;
            waitingMessage = $"Property DB completely exported event received. Result: {result}";
            Log.Info(waitingMessage);
            Context.IPCClient.SendMessage(new StatusReportMsg { Message = waitingMessage }.ToJson(), true);
            return result;
        }

        // should invoke this for each exported dwfx
        // for any client including the first one it will report a comleted dwfx
        // and compare and try to report all completed dwfx by the client role and state
        private void ReportDwfxReady(ExportedDwfx exportedDwfx)
        {
            // Null only queues nothing, so ReportDwfxReady(null) just flushes whatever is already
            // queued.
            if (exportedDwfx != null)
            {
                exportedDwfxFiles.Add(exportedDwfx);
            }

            // With one process the property DB is written in the same pass, so every queued DWFx
            // is reported at once.
            if (Context.Options.ProcessNum == 1)
            {
                foreach (var dwfx in exportedDwfxFiles)
                {
                    if (dwfx.NoError)
                    {
                        ReportPartComplete(dwfx.FilePath, new KeyValuePair<string, string>("DWFX", "2D"));
                    }
                    ReportPartStatusChanged(new StatusReportMsg
                    {
                        Message = "DSM_ViewInformation",
                        FileProps = new Dictionary<string, string>
                        {
                            { "value", dwfx.Json }
                        }
                    });
                }
                exportedDwfxFiles.Clear();
            }
            else if (Context.ExtractionStatus.PropertyDBReady.IsCompleted &&
                Context.ExtractionStatus.PropertyDBReady.Result && exportedDwfxFiles.Count > 0)
            {
                foreach (var dwfx in exportedDwfxFiles)
                {
                    if (dwfx.NoError)
                    {
                        ReportPartComplete(dwfx.FilePath, new KeyValuePair<string, string>("DWFX", "2D"));
                    }

                    ReportPartStatusChanged(new StatusReportMsg
                    {
                        Message = "DSM_ViewInformation",
                        FileProps = new Dictionary<string, string>
                        {
                            { "value", dwfx.Json }
                        }
                    });
                }
                // Clearing keeps an entry from being reported twice on the next flush.
                exportedDwfxFiles.Clear();
            }
        }

        /// <summary>
        /// Invoke dwfx export functions
        /// </summary>
        private void Export()
        {
            // Everything done to the document here, raster quality and renamed views, is
            // temporary; the finally block always rolls the transaction back.
            using (var t = new Transaction(Document))
            {
                t.Start("Export DWFx for Views");

                try
                {
                    // revert the raster quality if we modify it
                    var rasterQualityType = Document.PrintManager.PrintSetup.CurrentPrintSetting.PrintParameters.RasterQuality;

                    RasterQualityType parsedValue;
                    // The option must name a defined RasterQualityType; Enum.TryParse alone would
                    // accept any numeric string.
                    if (Enum.IsDefined(typeof(RasterQualityType), Context.Options.rasterImageType) &&
                        Enum.TryParse(Context.Options.rasterImageType, out parsedValue) &&
                        rasterQualityType != parsedValue)
                    {
                        rasterQualityType = parsedValue;
                        string error;
                        Utility.ForceToExportWithImageQuality(Document, rasterQualityType, out error);
                    }
                }
                catch (Exception)
                {
                    // skip
                }

                try
                {

                    // All views are exported before the wait, so DWFx work overlaps with the
                    // property DB being built in another process.
                    ExportDWFxForViews();

                    // Wait for PropertyDB to be available.
                    if (!WaitForPropertyDatabase())
                    {
                        // The property db is not ready to be consumed, we cannot proceed.
                        Log.Error("Property DB not ready, abort 2D view extraction");
                        return;
                    }

                    // "Export" property DB successfully, send out all exported dwfx
                    ReportDwfxReady(null);

                    // Only helper clients send their view-to-element map; the main client or a
                    // single process writes links to the DB directly.
                    if (Context.Options.ProcessNum > 1 && Context.Options.ClientType != ClientType.MinusOne && IndexJSON.GeneratePropertyDB)
                    {
                        string message = new ViewableIdMsg
                        {
                            ViewUniqueIdElemUniqueIdsMap = m_viewUniqueIdElemUniqueIdsMap
                        }.ToJson();
                        SendViewableId(message);
                    }
                }
                catch (Exception e)
                {
                    // catch exception for all 2d export
                    // otherwise, it may cause task fail for revit remote process mode
                    ReportPartError(e.ToString(), ErrorCodes.ModuleExceptionError_NullExceptionObject);
                    // Any failure here is reported rather than rethrown, so one bad 2D export does
                    // not fail the whole task in remote process mode.
                    On2DExportFailed();
                }
                finally
                {
                    t.RollBack();
                }
            }
        }

        private void ExportDWFxForViews()
        {
            IDbManager dbManager = null;
            
            // In a single process every viewable-id write for all views goes into one DB
            // transaction, committed after the loop.
            if ((Context.Options.ProcessNum == 1) && IndexJSON.GeneratePropertyDB)
            {
                dbManager = PropDbHospice.Instance().GetDbManager(Document);
                dbManager.BeginTransaction();
            }

            foreach (var view2DInfo in Context.Get2DViews())
            {
                var peInstance = peFactory.CreatePerfEvent(Context.ParentPerfEvent.RunId);
                peInstance.ParentId = Context.ParentPerfEvent.EventId;
                peInstance.Cntr = "Export DWFx.";

                var filepath = view2DInfo.FilePath;
                var revitView = (View)Context.Document.GetElement(
                    RevitIdUtils.Int64ToElementId(view2DInfo.Id));
                var progress = new ExtractorUtility.Progress.Progress(this);

                // Kept so progress callbacks can be attributed to the view being exported.
                mCurrentView = revitView;
                bool noError = true;

                Log.DebugFormat("Start View: {0}, {1}", revitView.Name, Utility.PeakMemoryUsageString(Process.GetCurrentProcess()));

                DWFXExportOptions options = GetDWFExportOptions();

                var viewDisplayName = ViewResolver.GetViewDisplayName(revitView);

                var fileName = Path.GetFileName(view2DInfo.FilePath);
                var dirName = Path.GetDirectoryName(view2DInfo.FilePath);
                try
                {
                    // The output folder is a "dwfx" subfolder under the view's own path; the path
                    // is later swapped back to the saved base path.
                    dirName = Path.Combine(view2DInfo.FilePath, "dwfx");
                    if (!Directory.Exists(dirName))
                    {
                        Directory.CreateDirectory(dirName);
                    }

                    // encode the file name
                    fileName = Utility.encodeFileName(viewDisplayName);

                    // set a window to shrink the file name
                    var maxFileNameLen = 249 - dirName.Length;
                    // 249 minus the folder length is the room left for the name before ".dwfx" is
                    // added; e.g. a 200-character folder leaves 49 characters.
                    if (maxFileNameLen <= 0)
                    {
                        Save2DViewError(view2DInfo, String.Concat("Error detected when exporting DWFx for View [", viewDisplayName, "]: target DWFx file name is too long."),
                            viewDisplayName);

                        noError = false;
                    }
                    else if (fileName.Length > maxFileNameLen)
                    {
                        fileName = fileName.Substring(0, maxFileNameLen);
                    }
                    fileName = fileName + ".dwfx";

                    view2DInfo.FilePath = Path.Combine(dirName, fileName);
                }
                catch (Exception ex)
                {
                    Save2DViewError(view2DInfo,
                        String.Format("Error detected while creating sub folder for DWFx for View [{0}]: {1}", viewDisplayName, ex),
                        viewDisplayName);
                    noError = false;
                }

                string originalName = null;
                // Names of 255 characters or more are swapped for a hex tick count during export
                // and restored in the finally block below.
                if (revitView.Name.Length >= 255)
                {
                    originalName = revitView.Name;
                    // set a window to shrink the view name if it length exceeds max length
                    revitView.Name = String.Format("{0:x}", DateTime.Now.TimeOfDay.Ticks);
                }

                progress.Set(0.3);

                try
                {
                    // Export DWFx for Views.
                    if (noError)
                    {
                        var viewsToExport = new ViewSet();
                        viewsToExport.Insert(revitView);

                        var viewBomb = AppWatcher.GetInstance().NewBomb("View2D_Export_Timeout",
                            Config.Export2DViewTimeout, "Export DWFx for " + viewDisplayName);
                        try
                        {
                            var elemUniqueId = revitView.UniqueId;

                            // Notice: element unique id and view unique id may not use as identification
                            // of corresponding element and view in json format
                            IList<string> elemUniqueIds = new List<string>();
                            // The export fills elemUniqueIds with the UniqueIds of the elements
                            // the view shows.
                            Document.Export(dirName, fileName, viewsToExport, options, ref elemUniqueIds);

                            if (IndexJSON.GeneratePropertyDB)
                            {
                                foreach (var item in elemUniqueIds)
                                {
                                    OnExportViewableIdToDb(item, elemUniqueId);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Save2DViewError(view2DInfo,
                                String.Format("Exception detected when exporting the dwfx for View [{0}]: {1}", viewDisplayName, e),
                                viewDisplayName);
                            noError = false;
                            peInstance.SetStatus(PerfEventStatus.Failed);
                        }
                        finally
                        {
                            // The timeout watch is always stopped, even when export throws, so it
                            // cannot fire after this view is done.
                            AppWatcher.GetInstance().StopBomb(viewBomb);
                        }

                        try
                        {
                            ThumbnailHelper.GenerateThumbnail(view2DInfo, this);
                        }
                        catch (Exception e)
                        {
                            Save2DViewError(view2DInfo,
                                String.Format("Exception detected when exporting the thumbnail for View [{0}]: {1}", viewDisplayName, e),
                                viewDisplayName);
                            noError = false;
                        }
                    }
                }
                finally
                {
                    if (originalName != null)
                    {
                        revitView.Name = originalName;
                    }
                }

                // Export can finish without throwing yet leave no file, so a missing file also
                // counts as failure.
                if (noError && !File.Exists(view2DInfo.FilePath))
                {
                    Save2DViewError(view2DInfo,
                        String.Concat("Error detected when exporting the dwfx for View [", viewDisplayName, "]: exported dwfx file \"",
                            view2DInfo.FilePath, "\" missing."),
                        viewDisplayName);
                    noError = false;
                }

                if (noError)
                    view2DInfo.Status = GeometryNodeStatus.Succeed;
                else
                {
                    view2DInfo.Status = GeometryNodeStatus.Failed;
                    Save2DViewError(view2DInfo,
                       String.Concat("Error detected when exporting dwfx for View [", viewDisplayName, "]: failed to export dwfx for this view."),
                       viewDisplayName);
                }

                // Send the exception status back to database manager to create the dbView.json file.
                ReportExportExceptionMsg(view2DInfo);

                // generate the exported dwfx information in below:
                // set filePath value instead of doing it in GeometryNodeInformation.JSONStringify() method , and only this place using the method now
                // so it reflect better semantic and reverse it to the base dir of output, as what it is before
                ReportDwfxReady(new ExportedDwfx(view2DInfo.FilePath, GeometryNodeInformation.JSONStringify(view2DInfo), noError));

                // Reverse the file path to the base dir of output, since the info is critical
                // Must reverse the filePath value after report the JSON, which depends on this value.
                // otherwise, the result will not as expected
                view2DInfo.FilePath = filepath;

                progress.Set(1.0);

                peFactory.SaveEvent(peInstance);
                view2DInfo.ExposedTime = peInstance.ElapsedTime;
            }

            // dbManager is only non-null in the single-process property DB case, where the
            // transaction was begun.
            if (IndexJSON.GeneratePropertyDB && dbManager != null)
            {
                dbManager.CommitTransaction();
            }
        }

        /// <summary>
        /// Save component elements with UniqueId, then save viewable maps into database
        /// </summary>
        /// <param name="elemUniqueId">Revit eleme UniqueId</param>
        /// <param name="viewUniqueId">Corresponding view Eleme UniqueId</param>
        public void OnExportViewableIdToDb(string elemUniqueId, string viewUniqueId)
        {
            if (Context.Options.ProcessNum == 1)
            {
                // Write the data immediately.
                PropDbHospice.Instance().GetDbManager(Document).OnExportViewableIdToDb(
                    elemUniqueId, viewUniqueId);
            }
            else
            {
                if (Context.Options.ClientType != ClientType.MinusOne)
                {
                    // Cache the data and write it out when UI clients finished the process.
                    if (!m_viewUniqueIdElemUniqueIdsMap.ContainsKey(viewUniqueId))
                    {
                        var elemUniqueIds = new List<string>();
                        m_viewUniqueIdElemUniqueIdsMap.Add(viewUniqueId, elemUniqueIds);
                    }
                    m_viewUniqueIdElemUniqueIdsMap[viewUniqueId].Add(elemUniqueId);
                }
            }
        }

        private void SendViewableId(string message)
        {
            // Sent synchronously so the map is delivered before this client moves on.
            Context.IPCClient.SendMessageSync(message);
        }

        private DWFXExportOptions GetDWFExportOptions()
        {
            DWFXExportOptions options = new DWFXExportOptions();
            // Object data and object ids in the DWFx are what let elements be linked back to
            // property DB records.
            options.ExportObjectData = true;
            options.ExportingAreas = false;
            options.MergedViews = true;
            options.ImageFormat = DWFImageFormat.Lossless;
            options.ImageQuality = DWFImageQuality.Medium; // High is taking long time, medium is better.
            options.StopOnError = false;
            options.PortraitLayout = false;

            Utility.SetObjectIdFlagOfDwfExportOptions(options, true);

            return options;
        }

        #endregion //Class Member Methods
    }
}
