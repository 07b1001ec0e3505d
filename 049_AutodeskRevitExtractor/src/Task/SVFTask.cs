/*
 * Holds the per-extraction state that tasks share, and exports each collected 3D view to SVF.
 * TaskContext is built once from the document, options, model id, index and status object, and
 * tasks read it and append to its ViewsInformation and SubBubbleResourceNodes lists. SVFTask runs
 * one Revit transaction and loops over the 3D views in that list. For each view it shortens an
 * over-long name, arms a timeout, calls the exporter, checks for the output file, sets the view
 * status, makes a thumbnail, restores the name and reports the view information. Get3DViewGuid
 * builds view identifiers from fixed format strings.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Autodesk.BlueGlue.Performance;
using Autodesk.BlueGlue.SystemRecovery;
using Autodesk.ExtractorUtility;
using Autodesk.ExtractorUtility.Log;
using Autodesk.ExtractorUtility.Progress;
using Autodesk.Revit.DB;
using ExtractorToolkitInterop;
using RVT2LMV;

namespace Autodesk.RevitExtractor.Task
{
    /// <summary>
    /// Shared between tasks; the collections are created empty in the constructor and filled by the
    /// tasks.
    /// </summary>
    public class TaskContext
    {
        public TaskContext(Document doc, ConvertionOptions option, string modelID, IndexJson indexJson, ExtractionStatus extractionStatus)
        {
            Document = doc;
            Options = option;
            ModelID = modelID;
            IndexJSON = indexJson;
            ExtractionStatus = extractionStatus;
            // Staging folders are derived from both the output directory and the output root.
            StagingFolders = new FolderStructure(option.outdir, option.outdirRoot);
            ViewsInformation = new System.Collections.Generic.List<GeometryNodeInformation>();
            Created3DView = false;
            SubBubbleResourceNodes = new List<ResourceNodeInfomation>();
        }

        public bool Created3DView { get; set; }

        public Document Document { get; }
        public ConvertionOptions Options { get; }
        public string ModelID { get; }
        public IndexJson IndexJSON { get; }
        public ExtractionStatus ExtractionStatus { get; }

        /// <summary>
        /// Read through ExtractionStatus on each access rather than stored.
        /// </summary>
        public IPCClient IPCClient { get { return this.ExtractionStatus.IPCClient; } }

        /// <summary>
        /// ExportSVFForViews reads RunId and EventId from it, so it must be set before that method
        /// runs.
        /// </summary>
        public PerfEvent ParentPerfEvent { get; set; }

        public FolderStructure StagingFolders { get; }
        public IList<GeometryNodeInformation> ViewsInformation { get; }
        public IList<ResourceNodeInfomation> SubBubbleResourceNodes { get; }

        /// <summary>
        /// Returns a new list of the View2DInformation entries in their original order, or an empty
        /// list if there are none.
        /// </summary>
        public IList<View2DInformation> Get2DViews()
        {
            List<View2DInformation> views = new List<View2DInformation>();
            foreach (GeometryNodeInformation nodeInfo in ViewsInformation)
            {
                if (nodeInfo is View2DInformation view2D)
                {
                    views.Add(view2D);
                }
            }
            return views;
        }
        public IList<View3DInformation> Get3DViews()
        {
            List<View3DInformation> views = new List<View3DInformation>();
            foreach (GeometryNodeInformation nodeInfo in ViewsInformation)
            {
                if (nodeInfo is View3DInformation view3D)
                {
                    views.Add(view3D);
                }
            }
            return views;
        }
    }
    /// <summary>
    /// Enabled by Options.svf. It acts as its own progress receiver, because ExportSVFForViews
    /// builds its Progress from this.
    /// </summary>
    internal class SVFTask : AbstractTask, IProgressReceiver
    {
        public SVFTask(TaskContext context)
            : base(context, "Export SVF For 3D Views.")
        {
        }

        public override bool IsEnabled()
        {
            return Options.svf;
        }

        public override void Run()
        {
            // View renames in ExportSVFForViews happen inside this transaction.
            using (Transaction t = new Transaction(Document, "Export SVF for 3D Views"))
            {
                t.Start("Export SVF for 3D Views");
                try
                {
                    ExportSVFForViews();
                }
                catch (Exception e)
                {
                    // An exception that escapes the view loop is reported as a part error, and the
                    // transaction is still committed.
                    this.ReportPartError(e.ToString(), ErrorCodes.ERROR_EXCEPTION_UNKNOWN);
                }
                t.Commit();
            }
        }

        /// <summary>
        /// Identifies the timeout armed for the current export, so the handler can ignore other
        /// timeouts raised by the shared watcher.
        /// </summary>
        private BlueGlue.SystemRecovery.TimeBomb _currentBomb = null;
        View mCurrentView = null;
        View3DInformation mView3DInfo = null;
        /// <summary>
        /// On a matching timeout, the accumulated log timer is stopped, reported and reset.
        /// </summary>
        void SVFTask_OnTimeout(TimeBomb bomb)
        {
            if (bomb == _currentBomb)
            {
                AccumulativeLogTimer.Stop();
                AccumulativeLogTimer.Report();
                AccumulativeLogTimer.Reset();
            }
        }
        /// <summary>
        /// Processes each 3D view in turn, moving progress from 0.10 to 1.0 per view.
        /// </summary>
        public void ExportSVFForViews()
        {
            Autodesk.ExtractorUtility.Progress.Progress prog = new Progress(this);

            foreach (View3DInformation viewInfo in Context.Get3DViews())
            {
                mView3DInfo = viewInfo;
                // Each view gets its own perf event, parented to the context's event.
                PerfEvent sPE = peFactory.CreatePerfEvent(Context.ParentPerfEvent.RunId);
                sPE.ParentId = Context.ParentPerfEvent.EventId;
                sPE.Cntr = "Export SVF.";
                bool ok = true;

                // Stored ids are Int64 values and are converted back to ElementIds to look the
                // view up.
                View view = this.Document.GetElement(RevitIdUtils.Int64ToElementId(viewInfo.Id)) as View;
                mCurrentView = view;
                string viewName = ViewResolver.GetViewDisplayName(view);

                // Use log debug level to avoid too many message pumps.
                Log.DebugFormat("Start View: {0}, {1}", view.Name, Utility.PeakMemoryUsageString(System.Diagnostics.Process.GetCurrentProcess()));
                prog.Set(0.10);
                CameraInformation camera_info = new CameraInformation();
                // Prevent to fail because of long view name.
                string oldName = null;
                // Names of 255 characters or more are replaced for the export by the time-of-day
                // ticks in lowercase hex (e.g. 255 ticks gives "ff"). The finally block below
                // restores the name.
                if (view.Name.Length >= 255)
                {
                    oldName = view.Name;
                    view.Name = string.Format("{0:x}", DateTime.Now.TimeOfDay.Ticks);
                }
                prog.Set(0.35);
                try
                {
                    if (ok)
                    {
                        int svfPackSize = Context.Options.svfGeometryPackSize;
                        // One timeout per view. The handler is added before the export and removed
                        // in finally, so handlers do not build up across views.
                        _currentBomb = AppWatcher.GetInstance().NewBomb("Svf_Export_Timeout",
                            ExtractorUtility.Config.ExportSvfTimeout
                            , "Export Svf for " + viewName
                        );
                        AppWatcher.GetInstance().OnTimeout += SVFTask_OnTimeout;
                        try
                        {
                            string hostfilefolder = Path.GetDirectoryName(Options.RvtPath);
                            IDbManager propDb = PropDbHospice.Instance().GetDbManager(Document);
                            // Realistic, realistic-with-edges and rendering styles use appearance
                            // materials; the exporter receives the negation of that flag.
                            bool useAppColor = useAppearanceMaterial(view);
                            using(new Utility.LogDurationAndPeakMemory("Exported 3D view "+ viewInfo.ViewName))
                            {
                                prog.Set(0.40);
                                RevitExportUtils.Export(Document, propDb, view.Id, hostfilefolder, viewInfo.FilePath, viewInfo,
                                   svfPackSize, !useAppColor);
                                prog.Set(0.80);
                            }
                            ok = true;
                        }
                        catch (Exception ex)
                        {
                            // An export exception records the error, marks the view not ok and
                            // sets the perf event to FAILED.
                            Save3DViewError(viewInfo, string.Format("Exception detected when exporting Svf for View [{0}]: {1}", viewName, ex), viewName);
                            ok = false;
                            sPE.SetStatus(PerfEventStatus.FAILED);
                        }
                        finally
                        {
                            AppWatcher.GetInstance().StopBomb(_currentBomb);
                            _currentBomb = null;
                            AppWatcher.GetInstance().OnTimeout -= SVFTask_OnTimeout;
                            prog.Set(0.81);
                            // Memory is collected after every view, whatever the outcome.
                            GC.Collect();
                            prog.Set(0.85);
                        }
                    }
                    prog.Set(0.90);
                    // Called whether or not the export succeeded.
                    ReportExportExceptionMsg(viewInfo);
                    if (ok)
                    {
                        // An export that threw nothing but left no file on disk is still treated
                        // as a failure.
                        if (!File.Exists(viewInfo.FilePath))
                        {
                            Save3DViewError(viewInfo, "Error detected when exporting svf for View [" + viewName
                                + "]: exported svf file \""
                                + viewInfo.FilePath + "\" missing."
                                , viewName);
                            viewInfo.Status = GeometryNodeStatus.Failed;
                            ok = false;
                        }
                    }
                    if (ok)
                    {
                        if (Context.ViewsInformation != null)
                        {
                            // On success the view gets an empty CameraInformation and Done status,
                            // and its file is reported complete with the tag Svf/3D.
                            viewInfo.Cameras.Add(camera_info);
                            viewInfo.Status = GeometryNodeStatus.Done;
                        }
                        ReportPartComplete(viewInfo.FilePath, new KeyValuePair<string, string>("Svf", "3D"));
                    }
                    else
                    {
                        Save3DViewError(viewInfo, "Error detected when exporting svf for View [" + viewName
                + "]: failed to export the svf file for this view.", viewName);
                        viewInfo.Status = GeometryNodeStatus.Failed;
                    }

                    prog.Set(0.97);
                    // A thumbnail is attempted for every view, including failed ones.
                    ThumbnailHelper.GenerateThumbnail(viewInfo, this);
                    prog.Set(0.98);

                }
                finally
                {
                    if (oldName != null)
                    {
                        view.Name = oldName;
                    }
                }
                // The view information, serialized as JSON, is sent for every view, whether it
                // succeeded or failed.
                StatusReportMsg reportMsg = new StatusReportMsg()
                {
                    Message = "DSM_ViewInformation",
                    FileProps = new Dictionary<string, string>
                    {
                        { "value", GeometryNodeInformation.JSONStringify(viewInfo)}
                    }
                };
                ReportPartStatusChanged(reportMsg);
                prog.Set(1.0);
                peFactory.SaveEvent(sPE);
                // The view's exposed time is copied from the saved perf event.
                viewInfo.ExposedTime = sPE.ElapsedTime;
            }
        }

        /// <summary>
        /// True only for the realistic, realistic-with-edges and rendering display styles.
        /// </summary>
        private bool useAppearanceMaterial(View view)
        {
            switch (view.DisplayStyle)
            {
                case DisplayStyle.Realistic:
                case DisplayStyle.RealisticWithEdges:
                case DisplayStyle.Rendering:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Format template whose one placeholder takes the view id as 8 uppercase hex digits;
        /// callers lowercase the result.
        /// </summary>
        private static string Created3DViewGuid
        {
            get
            {
                return "92B5DEC7-790A-45B0-A5E8-CD9F76058C3A-{0:X8}";
            }
        }
        /// <summary>
        /// Format template with two placeholders: the master counter as 4 lowercase hex digits and
        /// the view id as 8 hex digits.
        /// </summary>
        private static string MasterViewGuid
        {
            get
            {
                return "c884ae1b-61e7-4f9d-{0:x4}-719e20b22d0b-{1:X8}";
            }
        }

        /// <summary>
        /// Static, so every call in the process shares it. Being a ushort, it wraps to 0 after
        /// 65535 under default unchecked arithmetic.
        /// </summary>
        private static ushort MasterViewCount = 1;

        /// <summary>
        /// Empty or null viewGuid gives an empty string. The master flag takes precedence over the
        /// newly created flag, and otherwise viewGuid is returned unchanged. E.g. a newly created
        /// view with id 255 ends in "-000000ff", and the first master view gets "0001" in the
        /// counter slot.
        /// </summary>
        public static string Get3DViewGuid(string viewGuid, ElementId viewId, bool isNewlyCreated, bool isMasterView)
        {
            if (string.IsNullOrEmpty(viewGuid))
            {
                return string.Empty;
            }

            if (isMasterView)
            {
                return string.Format(SVFTask.MasterViewGuid, MasterViewCount++, viewId.Value).ToLower();
            }
            if (isNewlyCreated)
            {
                return string.Format(SVFTask.Created3DViewGuid, viewId.Value).ToLower();
            }

            return viewGuid;
        }

    }
}
