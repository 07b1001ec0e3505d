/*
 * Runs one conversion of a Revit file. Convert creates a parent performance event and a timeout
 * watch, opens the document through OpenRvtFile, runs a TaskManager over a TaskContext built from
 * the open document, and closes the document in its finally block. OpenRvtFile and
 * CloseCurrentRvtFile create child events from m_parentEvent, so they rely on Convert having set
 * it first. The static RevitApplication and IndexJson must be assigned before use. Status and
 * metrics messages from this class and from the task manager all leave through the
 * OnPartStatusChanged event. ExportDesignXREFDescription writes designDescription.json into the
 * output directory and reports it as a document resource.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.Revit.DB;
using ViewType = Autodesk.Revit.DB.ViewType;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.Addin.ExportViewSelector;

using Autodesk.ExtractorUtility;
using ExtractorToolkitInterop;
using Autodesk.RevitExtractor.Task;
using Autodesk.BlueGlue.Performance;
using Autodesk.BlueGlue.SystemRecovery;
using RVT2LMV;

using log4net;
using ExceptionReporter = ExtractorToolkitInterop.ExceptionReporter;

namespace Autodesk.RevitExtractor
{
    ///<summary>
    /// Provides methods for exporting RVT data.
    ///</summary>
    public class RvtExporter
    {
        #region Private Fields

        /// <summary>
        /// Creates every performance event here, and each one is written out through SaveEvent in a
        /// finally block.
        /// </summary>
        private readonly PerfEventFactory peFactory = PerfEventFactory.GetFactory();

        /// <summary>
        /// This logger is responsible for recording the regular log info
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(RvtExporter));

        /// <summary>
        /// The current convertion options
        /// </summary>
        private readonly ConvertionOptions m_options;

        /// <summary>
        /// The current Revit document opened
        /// </summary>
        private Document m_revitDoc;

        /// <summary>
        /// These events are used to report changes to the state of each individual part
        /// </summary>
        public event PartCompleteDelegate OnPartComplete;
        public event PartStatusChanged OnPartStatusChanged;

        /// <summary>
        /// Set only while Convert runs and cleared at its end; OpenRvtFile and CloseCurrentRvtFile
        /// read its RunId and EventId, so they need it to be non-null.
        /// </summary>
        private PerfEvent m_parentEvent;

        /// <summary>
        /// Not read here; it is handed unchanged to the TaskContext in Convert.
        /// </summary>
        private readonly ExtractionStatus extractionStatus;

        /// <summary>
        /// Saved versions at or below this value map to UpgradedRequiredError in
        /// ProcessDynamoException, and higher ones map to LaterSavedVersionError; for example 2013
        /// gives UpgradedRequiredError and 2014 gives LaterSavedVersionError.
        /// </summary>
        private static readonly int UpgradeVersionNumber = 2013;

        #endregion

        #region Private Properties

        /// <summary>
        /// Get the Revit file name
        /// </summary>
        private string RevitFileName => m_options.RvtPath;

        /// <summary>
        /// Gets the document GUID.
        /// </summary>
        /// <value>The document GUID.</value>
        private string DocumentGUID => m_options.DocGUID;

        /// <summary>
        /// Saved file version number
        /// </summary>
        private int FileSavedVersion => m_options.fileSavedVersion;
        #endregion

        #region Public Properties

        /// <summary>
        /// An object that represents the Revit host product running this
        /// extraction
        /// </summary>
        public static Autodesk.Revit.Product RevitProduct
        {
            get;
            set;
        }

        /// <summary>
        /// An object that represents the Revit application running this
        /// extraction
        /// </summary>
        public static Autodesk.Revit.ApplicationServices.Application RevitApplication
        {
            // Must be assigned before OpenRvtFile, which opens the document through it and reads
            // its VersionBuild for the metrics message.
            get;
            set;
        }

        /// <summary>
        /// An object that represents all necessary data to finish exporting graph.json
        /// </summary>
        public static IndexJson IndexJson { get; set; }

        #endregion Public Properties

        /// <summary>
        /// Default constructor, stores the convertion options
        /// </summary>
        /// <param name="options"></param>
        public RvtExporter(ConvertionOptions options, ExtractionStatus extractionStatus)
        {
            // Only stores its inputs; no document is opened until Convert runs.
            m_options = options;
            this.extractionStatus = extractionStatus;
        }

	    /// <summary>
        /// Read the options data from the Xml file and open the Revit file.
        /// </summary>
        public void OpenRvtFile()
        {
            // A child of the conversion's parent event, so timing for the open step is grouped
            // under the same run.
            PerfEvent perfEvent = this.peFactory.CreatePerfEvent(this.m_parentEvent.RunId);
            perfEvent.ParentId = this.m_parentEvent.EventId;
            perfEvent.Cntr = "Open RVT file.";

            // The watch is stopped in the finally block, on success and on failure alike.
            TimeBomb bomb = AppWatcher.GetInstance().NewBomb("Open_Rvt_Timeout", Config.OpenFileTimeout, perfEvent.Cntr);

            // Any ProcessNum other than 1 counts as design automation, which controls below
            // whether the document metrics are sent.
            bool isDesignAutomation = (this.m_options.ProcessNum != 1);

            try
            {
                Log.DebugFormat("Opening document: {0}", this.RevitFileName);

                OpenOptions openOption = new OpenOptions();
                // Schema conflicts in extensible storage are ignored, and a workshared model is
                // opened detached with its worksets kept, so the central model is not changed.
                openOption.IgnoreExtensibleStorageSchemaConflict = true;
                openOption.DetachFromCentralOption = DetachFromCentralOption.DetachAndPreserveWorksets;

                ModelPath modelPath = ModelPathUtils.ConvertUserVisiblePathToModelPath(this.RevitFileName);

                this.m_revitDoc = RevitApplication.OpenDocumentFile(modelPath, openOption);

                string revitFileSize = Utility.FileSizeInMBUnit(this.RevitFileName, includingUnit: false);

                Log.DebugFormat("{0} is opened, File Size {1}", this.RevitFileName, revitFileSize);

                // Get the options information.
                ExportViewOptionData exportViewOptionData;
                // A failure here is reported, logged as a warning and rethrown, so the outer catch
                // marks the open step as failed.
                try
                {
                    exportViewOptionData = ExportViewOptionHelper.GetExportViewData(this.m_revitDoc);
                }
                catch (Exception ex)
                {
                    var errorMessage = "Failed to access the export view data.";
                    ExceptionReporter.Report(errorMessage, ex);
                    Log.Warn(errorMessage, ex);
                    throw;
                }

                List<Autodesk.Revit.DB.View> exportViews = exportViewOptionData.ExportViews;

                IList<ElementId> exportViewIds = new List<ElementId>();
                foreach (Autodesk.Revit.DB.View exportView in exportViews)
                {
                    exportViewIds.Add(exportView.Id);
                }

                // True when the document selects no export views, meaning the default export
                // setting is in use.
                bool defaultExportViewSetting = exportViewIds.Count.Equals(0);

                // Get the document meta data
                int numOfAllViews = ViewResolver.GetViewCount(
                    this.m_revitDoc,
                    delegate (Autodesk.Revit.DB.View view) { return !view.IsTemplate && view.CanBePrinted; }
                    );

                int numOf3DView = ViewResolver.GetViewCount(
                    this.m_revitDoc,
                    delegate (Autodesk.Revit.DB.View view)
                    {
                        return view is Autodesk.Revit.DB.View3D && !view.IsTemplate && view.CanBePrinted;
                    }
                    );

                int numOfSheet = ViewResolver.GetViewCount(
                    this.m_revitDoc,
                    delegate (Autodesk.Revit.DB.View view)
                    {
                        return !view.IsTemplate && view.CanBePrinted && view.ViewType == ViewType.DrawingSheet;
                    }
                    );

                // Other 2D views are the printable non-template views that are neither 3D nor
                // sheets; for example 20 views with 4 3D views and 6 sheets log 10 other 2D views.
                Log.DebugFormat("Existing 3D Views: {0}, Sheets: {1}, other 2D Views: {2}",
                    numOf3DView,
                    numOfSheet,
                    numOfAllViews - numOf3DView - numOfSheet);

                Log.Debug(Utility.PeakMemoryUsageString(System.Diagnostics.Process.GetCurrentProcess()));

                // Get project GUID, model GUID and WorksharingCentral GUID, it may cause the exception,
                // so surround it with try catch.
                string projectGuid = string.Empty;
                string modelGuid = string.Empty;
                string worksharingCentralGuid = string.Empty;
                // Each GUID is read in its own try block, so one failure leaves only that value
                // empty and does not stop the others.
                try
                {
                    projectGuid = modelPath.GetProjectGUID().ToString();
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to get the project Guid.", ex);
                }

                try
                {
                    modelGuid = modelPath.GetModelGUID().ToString();
                }
                catch (Exception ex)
                {
                    Log.Warn("Failed to get the model Guid.", ex);
                }

                try
                {
                    // InapplicableDataException is swallowed without logging; any other exception
                    // is logged as an error and the value stays empty.
                    worksharingCentralGuid = m_revitDoc.WorksharingCentralGUID.ToString();
                }
                catch (InapplicableDataException) { }
                catch (Exception ex)
                {
                    Log.Error("Failed to get the work sharing central Guid.", ex);
                }

                // The metrics are sent when not running under design automation, or when running
                // under it with ClientType.Character.
                if ((isDesignAutomation && this.m_options.ClientType == ClientType.Character)
                    || !isDesignAutomation)
                {
                    // Boolean values become "True" or "False"; rvt-UsedSelectViewsForA360 is
                    // "True" only when the export view data has MajorVersion above 0.
                    this.taskMgr_OnPartStatusChanged(new StatusReportMsg
                    {
                        IsCollecToBDP = true,
                        BDPMessageType = "[[extractor-metrics]]:",
                        Message = "DSM_GenericInformation",
                        FilePath = this.RevitFileName,
                        FileProps = new Dictionary<string, string> {
                            { "rvt-RCEVersionBuild", RevitApplication.VersionBuild },
                            { "rvt-ModelName", Path.GetFileName(this.RevitFileName) },
                            { "rvt-ModelSize", revitFileSize.ToString() },
                            { "rvt-AllViews", numOfAllViews.ToString() },
                            { "rvt-Existing3DViews", numOf3DView.ToString() },
                            { "rvt-AllSheets", numOfSheet.ToString() },
                            { "rvt-UsedSelectViewsForA360", System.Convert.ToString(exportViewOptionData.MajorVersion > 0) },
                            { "rvt-IsDefaultSetting", defaultExportViewSetting.ToString() }
                        }
                    });

                    // Send the messages of document information when process gets started
                    IList<KeyValuePair<string, string>> documentInformation = Utility.GetDocumentInformation(m_revitDoc.ProjectInformation);
                    var statusReportMessage = new StatusReportMsg
                    {
                        Message = "DSM_DocumentInformation",
                        FileProps = new Dictionary<string, string>()
                    };

                    // Assigning through the indexer means a repeated key overwrites the earlier
                    // value, so the last one wins.
                    foreach (var document in documentInformation)
                    {
                        statusReportMessage.FileProps[document.Key] = document.Value;
                    }
                    taskMgr_OnPartStatusChanged(statusReportMessage);
                }
            }
            catch
            {
                // The failure status is set before rethrowing, so the telemetry built in finally
                // reports a failed status.
                perfEvent.SetStatus(PerfEventStatus.FAILURE);
                throw;
            }
            finally
            {
                // Runs on every path, so the elapsed time, peak memory and status of the open step
                // are reported even when opening fails.
                AppWatcher.GetInstance().StopBomb(bomb);
                this.peFactory.SaveEvent(perfEvent);

                var msg = new ComplexFieldsStatusReportMsg
                {
                    IsCollecToBDP = true,
                    BDPMessageType = "[[extractor-metrics]]:",
                    Message = "DSM_GenericInformation",
                    ComplexFieldProps = new Dictionary<string, object>()
                };

                var content = new Dictionary<string, string>
                    {
                        { "rvt-ClientIndex", this.m_options.ClientType.ToString() },
                        { "rvt-TaskName", perfEvent.Cntr },
                        { "rvt-ElapsedTime", perfEvent.ElapsedTime.ToString() },
                        {
                            "rvt-PeakPhysicalMemoryUsage",
                            Utility.PeakMemoryUsageString(System.Diagnostics.Process.GetCurrentProcess())
                        },
                        { "rvt-Status", perfEvent.Status }
                    };

                msg.ComplexFieldProps["rvt-TaskData"] = content;

                this.taskMgr_OnPartStatusChanged(msg);
            }
        }

        ///<summary>
        /// Close the RVT file open.
        ///</summary>
        public void CloseCurrentRvtFile()
        {
            // Returns without doing anything when no document is open, for example when
            // OpenRvtFile threw before OpenDocumentFile returned, or when the document is already
            // closed.
            if (this.m_revitDoc == null)
            {
                return;
            }

            PerfEvent perfEvent = this.peFactory.CreatePerfEvent(this.m_parentEvent.RunId);
            perfEvent.ParentId = this.m_parentEvent.EventId;
            perfEvent.Cntr = "Close RVT file.";

            TimeBomb bomb = AppWatcher.GetInstance().NewBomb("Close_Rvt_Timeout", Config.CloseFileTimeout, perfEvent.Cntr);

            try
            {
                string docPathName = this.m_revitDoc.PathName;

                Log.DebugFormat("Closing {0}", docPathName);
                // Passing false closes without saving, so the source file is not written back.
                this.m_revitDoc.Close(false);
                Log.DebugFormat("{0} is closed", docPathName);

                // Cleared only after a successful close; if Close throws, the exception is logged
                // and swallowed, and the field still holds the document.
                this.m_revitDoc = null;
            }
            catch (Exception ex)
            {
                string message = $"Exception Happens when closing {this.m_revitDoc?.PathName}.";
                Log.Warn(message, ex);
            }
            finally
            {
                // As in OpenRvtFile, the watch is stopped and close-step telemetry is sent whether
                // or not closing succeeded.
                AppWatcher.GetInstance().StopBomb(bomb);
                this.peFactory.SaveEvent(perfEvent);

                var msg = new ComplexFieldsStatusReportMsg
                {
                    IsCollecToBDP = true,
                    BDPMessageType = "[[extractor-metrics]]:",
                    Message = "DSM_GenericInformation",
                    ComplexFieldProps = new Dictionary<string, object>()
                };

                var content = new Dictionary<string, string>
                    {
                        { "rvt-ClientIndex", this.m_options.ClientType.ToString() },
                        { "rvt-TaskName", perfEvent.Cntr },
                        { "rvt-ElapsedTime", perfEvent.ElapsedTime.ToString() },
                        {
                            "rvt-PeakPhysicalMemoryUsage",
                            Utility.PeakMemoryUsageString(System.Diagnostics.Process.GetCurrentProcess())
                        },
                        { "rvt-Status", perfEvent.Status }
                    };

                msg.ComplexFieldProps["rvt-TaskData"] = content;

                this.taskMgr_OnPartStatusChanged(msg);
            }
        }

        /// <summary>
        /// Export the xref description
        /// </summary>
        public void ExportDesignXREFDescription()
        {
            try
            {
                var xrefData = RevitXrefData.Instance();
                // The shared instance prepares link data only once, using the file's directory and
                // an empty list, and later calls reuse it.
                if (!xrefData.IsPreparedLinkData)
                {
                    xrefData.PrepareLinkData(RevitFileName, Path.GetDirectoryName(RevitFileName), new List<string>());
                }

                var outputFileName = Path.Combine(this.m_options.outdir, "designDescription.json");
                // Keys are reduced to bare file names, so "C:\models\link.rvt" becomes "link.rvt";
                // two keys with the same file name make ToDictionary throw, which ends up in the
                // catch below.
                var xrefMap = IndexJson.XrefMap.ToDictionary(p => Path.GetFileName(p.Key), p => p.Value);
                RvtDesignDescription designDesc =
                    new RvtDesignDescription(this.RevitFileName, xrefMap, outputFileName);

                designDesc.WriteDesignDescription(xrefData);

                // The resource name is the output file name without extension,
                // "designDescription", tagged as a JSON document.
                var resourceInfo = new ResourceNodeInfomation(
                    Path.GetFileNameWithoutExtension(outputFileName),
                    outputFileName,
                    "Autodesk.CloudPlatform.DesignDescription",
                    "application/json",
                    IndexJson.DefinedXref);
                StatusReportMsg msg = new StatusReportMsg
                {
                    Message = "DSM_DocumentResource",
                    FileProps = new Dictionary<string, string>()
                };
                msg.FileProps["value"] =
                    ExtractorToolkitInterop.ResourceNodeInfomation.JSONStringify(resourceInfo);

                this.taskMgr_OnPartStatusChanged(msg);
            }
            catch (Exception ex)
            {
                // Errors are reported and logged but not rethrown, so a failed design description
                // does not stop the caller.
                var errorMessage = "Exception Happens when generate the designDescription file.";
                ExceptionReporter.Report(errorMessage, ex);
                Log.Error(errorMessage, ex);
            }
        }

        /// <summary>
        /// Perform the conversion of the current RVT file. THIS METHOD REQUIRES
        /// THE host Revit application to have an open document.
        /// </summary>
        public void Convert()
        {
            if (Config.TimeKeeperEnabled)
            {
                AppWatcher.GetInstance().Enable();
            }

            // Create a parent span for the others
            this.m_parentEvent = this.peFactory.CreatePerfEvent(this.m_options.bubbleid);
            this.m_parentEvent.Cntr = "RVT Conversion";
            this.m_parentEvent.ParentId = this.m_options.taskid;

            TimeBomb bomb = AppWatcher.GetInstance().NewBomb("Rvt_Conversion_Timeout", Config.JobTimeout, this.m_parentEvent.Cntr);

            try
            {
                this.OpenRvtFile();

                // Errors collected by the failures processor while opening produce a warning with
                // FileEmptyError, and conversion still continues.
                if (FailuresProcessor.Instance.GetErrorMessages().Count > 0)
                {
                    var error = new GeometryNodeMessage(GeometryNodeMessageType.Warning, ErrorCodes.FileEmptyError);
                    StatusReportMsg msg = new StatusReportMsg
                    {
                        Message = "DSM_ErrorMessage",
                        FileProps = new Dictionary<string, string>()
                    };
                    msg.FileProps["value"] = GeometryNodeMessage.JSONStringify(error);
                    this.taskMgr_OnPartStatusChanged(msg);
                }

                // Create the task context
                TaskContext c = new TaskContext(
                    this.m_revitDoc,
                    this.m_options,
                    this.DocumentGUID,
                    IndexJson,
                    this.extractionStatus)
                {
                    ParentPerfEvent = this.m_parentEvent
                };

                // Register and perform conversion tasks
                using (TaskManager taskMgr = new TaskManager(c))
                {
                    // The task manager's events are forwarded through this class's own events, so
                    // subscribers see task progress in the same stream as the open and close
                    // messages.
                    taskMgr.OnPartComplete += new PartCompleteDelegate(this.taskMgr_OnPartComplete);
                    taskMgr.OnPartStatusChanged += new PartStatusChanged(this.taskMgr_OnPartStatusChanged);

                    // Tasks are built before they run, and the using block disposes the manager
                    // even if Run throws.
                    taskMgr.BuildTasks();
                    taskMgr.Run();
                }

                // Sent only when the task manager finishes without throwing.
                this.taskMgr_OnPartStatusChanged(MessageFactory.ClosingModel());
            }
            catch (InsufficientResourcesException ex)
            {
                this.m_parentEvent.SetStatus(PerfEventStatus.FAILURE);

                // A resource shortage becomes a ConversionException carrying FileMemoryError; it
                // is caught before the broader Revit exception handler below.
                throw new ConversionException(ex.Message, ex, ErrorCodes.FileMemoryError);
            }
            catch (Autodesk.Revit.Exceptions.ApplicationException ex)
            {
                this.m_parentEvent.SetStatus(PerfEventStatus.FAILURE);

                // Dynamo can raise these when failures occur on open
                this.ProcessDynamoException(ex);
                throw; // Rethrow after any additional processing done
            }
            catch
            {
                this.m_parentEvent.SetStatus(PerfEventStatus.FAILURE);
                throw;
            }
            finally
            {
                // Closes the document before m_parentEvent is cleared, because CloseCurrentRvtFile
                // reads it; if opening failed, the null document makes the close a no-op.
                this.CloseCurrentRvtFile();

                this.peFactory.SaveEvent(this.m_parentEvent);
                AppWatcher.GetInstance().StopBomb(bomb);
                this.m_parentEvent = null;
            }
        }

        /// <summary>
        /// Reaction for the task manager wants to report bubble status changed
        /// </summary>
        private void taskMgr_OnPartStatusChanged(StatusReportMsg msg)
        {
            // With no subscribers the message is simply dropped.
            if (this.OnPartStatusChanged != null)
            {
                this.OnPartStatusChanged(msg);
            }
        }

        /// <summary>
        /// Reaction for the task manager wants to report bubble completion
        /// </summary>
        private void taskMgr_OnPartComplete(string path, Dictionary<string, string> fileProps)
        {
            if (this.OnPartComplete != null)
            {
                this.OnPartComplete(path, fileProps);
            }
        }

        /// <summary>
        /// Process any Dynamo exceptions that can occur.
        /// </summary>
        private void ProcessDynamoException(Autodesk.Revit.Exceptions.ApplicationException ex)
        {
            ErrorCodes error;

            // An exact, case-sensitive match on the exception text is checked first.
            if (ex.Message == "The file can not be opened.")
            {
                error = ErrorCodes.FileCantBeOpened;
            }
            else if (ex is CorruptModelException || FailuresProcessor.Instance.GetLastError() == ErrorCodes.CorruptedModelError)
            {
                error = ErrorCodes.CorruptedModelError;
            }
            else
            {
                // Any error that is neither an unopenable file nor a corrupted model is classed by
                // the saved version; for example version 2010 gives UpgradedRequiredError.
                error = (FileSavedVersion <= UpgradeVersionNumber ? ErrorCodes.UpgradedRequiredError : ErrorCodes.LaterSavedVersionError);
            }
            var errorMsg = new GeometryNodeMessage(GeometryNodeMessageType.Error, error);
            StatusReportMsg msg = new StatusReportMsg
            {
                Message = "DSM_ErrorMessage",
                FileProps = new Dictionary<string, string>()
            };
            msg.FileProps["value"] = GeometryNodeMessage.JSONStringify(errorMsg);
            this.taskMgr_OnPartStatusChanged(msg);
            // Only the corrupted-model case throws here; the other cases return, and Convert
            // rethrows the original exception.
            if (error == ErrorCodes.CorruptedModelError)
            {
                throw new ConversionException(ex.Message, ex, error);
            }
        }
    }
}
