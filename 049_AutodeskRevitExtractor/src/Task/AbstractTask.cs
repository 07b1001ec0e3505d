using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.ExtractorUtility;
using Autodesk.ExtractorUtility.Progress;
using Autodesk.Revit.DB;
using ExtractorToolkitInterop;

namespace Autodesk.RevitExtractor.Task
{
    /// <summary>
    /// Base of the export tasks: the shared context, the description shown when the task runs, and
    /// the reports a task sends (part complete, status, errors, progress).
    /// </summary>
    public abstract class AbstractTask : ITask, IProgressReceiver
    {
        protected static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(AbstractTask));

        protected AbstractTask(TaskContext context, string description)
        {
            Context = context;
            Description = description;
        }

        public TaskContext Context { get; }
        public string Description { get; }
        public string TaskId { get; private set; }

        protected readonly Autodesk.BlueGlue.Performance.PerfEventFactory peFactory = Autodesk.BlueGlue.Performance.PerfEventFactory.GetFactory();

        protected Document Document => Context.Document;
        protected ConvertionOptions Options => Context.Options;
        protected IndexJson IndexJSON => Context.IndexJSON;
        protected FolderStructure Folders => Context.StagingFolders;

        public event PartCompleteDelegate OnPartComplete;
        public event PartStatusChanged OnPartStatusChanged;

        public abstract bool IsEnabled();
        public abstract void Run();

        public void Run(string taskId)
        {
            TaskId = taskId;
            Run();
        }

        /// <summary>Reports the task's progress (0..1) under its description.</summary>
        public virtual void UpdateProgress(double value)
        {
            var message = new ProgressUpdateMessage();
            message.GuidProgressMap[TaskId ?? Description] = ((int)Math.Round(value * 100)).ToString();
            ProgressReporter.ReportMessage(message);
        }

        protected void ReportPartComplete(string path, params KeyValuePair<string, string>[] fileProps)
        {
            var props = new Dictionary<string, string>();
            foreach (var prop in fileProps) props[prop.Key] = prop.Value;
            OnPartComplete?.Invoke(path, props);
        }

        protected void ReportPartStatusChanged(StatusReportMsg msg)
        {
            OnPartStatusChanged?.Invoke(msg);
        }

        protected void ReportPartError(string message, ErrorCodes code)
        {
            Log.Error(message);
            ReportPartStatusChanged(new StatusReportMsg { Message = "DSM_InternalErrorMessage", ErrorCode = code, Code = code.ToString(), StackTrace = message });
        }

        /// <summary>Sends the messages collected for a view (errors and warnings of its export).</summary>
        protected void ReportExportExceptionMsg(GeometryNodeInformation viewInfo)
        {
            if (viewInfo?.Messages == null) return;
            foreach (GeometryNodeMessage message in viewInfo.Messages)
            {
                ReportPartStatusChanged(new StatusReportMsg
                {
                    Message = "DSM_ErrorMessage",
                    ErrorCode = message.Code,
                    Code = message.Code.ToString(),
                    FileProps = new Dictionary<string, string> { ["value"] = GeometryNodeMessage.JSONStringify(message) },
                });
            }
        }

        /// <summary>Adds an export error to the view's messages and logs it.</summary>
        protected void Save3DViewError(GeometryNodeInformation viewInfo, string message, string viewName)
        {
            Log.Error(message);
            viewInfo.Messages.Add(new GeometryNodeMessage(GeometryNodeMessageType.Error, ErrorCodes.View3DExportError, viewName));
        }

        /// <summary>Adds a 2D export error to the view's messages, logs it and marks the view failed.</summary>
        protected void Save2DViewError(GeometryNodeInformation viewInfo, string message, string viewName)
        {
            Log.Error(message);
            viewInfo.Messages.Add(new GeometryNodeMessage(GeometryNodeMessageType.Error, ErrorCodes.View2DExportError, viewName));
            viewInfo.Status = GeometryNodeStatus.Failed;
        }

        /// <summary>Tells the main process that this client's 2D export failed (it stops waiting for its viewables).</summary>
        protected void On2DExportFailed()
        {
            if (Options.ProcessNum != 1)
                Context.IPCClient.SendMessageSync(new Export2DFailedNotification().ToJson());
        }
    }
}
