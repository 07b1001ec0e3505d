/*
 * Turns JSON messages from the FormIt websocket into Revit work on Revit's UI thread.
 * EventManager, a lazily created singleton, reads each message's ObjectName and either stores the
 * camera-sync setting, queues a camera update for the active 3D view, or stores an AXM path and
 * queues raising an ExternalEvent on the main dispatcher. For the file events the path and
 * document must be set on the handler before Raise, because Revit later calls the handler's
 * Execute with no arguments beyond the UIApplication. ImportAXMFileEvent links or imports the file
 * inside a transaction, and UpdateAXMFileEvent reloads existing links to the same file or falls
 * back to that import. Camera poses pass from the socket thread to the dispatcher through
 * m_cameraData, guarded by m_cameraLock and a dirty flag.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RFAToAXMAddon.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Threading;

// This class is used to queue up and execute ExternalEvents.
// An ExternalEvent represents code that can be injected into the Revit UI Thread
// from an outside source (In this case, the FormIt addin that communicates through a websocket)

namespace LaunchFormIt
{
    /// <summary>
    /// A camera pose in Revit coordinates, filled from a CameraChanged message and passed to
    /// ViewOrientation3D as eye, up and forward.
    /// </summary>
    public class CameraData
    {
        public XYZ m_eye;
        public XYZ m_forward;
        /// <summary>
        /// The message's up vector with its component along m_forward removed, so that up and
        /// forward are perpendicular.
        /// </summary>
        public XYZ m_upProj;
        public CameraData()
        {
        }
    }

    [Transaction(TransactionMode.Manual)]
    public class EventManager
    {
        /// <summary>
        /// Each value except the last indexes m_events, and TOTAL_EVENT_TYPES sizes that array, so
        /// new values must go before it.
        /// </summary>
        public enum EventType
        {
            IMPORT_AXM_FILE,
            UPDATE_AXM_FILE,
            // add new enums here
            TOTAL_EVENT_TYPES
        }

        /// <summary>
        /// The value is set from EnableCameraSynchronization, and CameraChanged messages are
        /// handled only while it is true.
        /// </summary>
        public bool m_enableCameraSync = false;

        /// <summary>
        /// Latest pose received from FormIt. Each accepted CameraChanged message replaces the whole
        /// object, and the dispatcher action reads it while holding m_cameraLock.
        /// </summary>
        private volatile CameraData m_cameraData = null;
        /// <summary>
        /// Set when a new pose is stored and cleared by the first queued action that applies it. If
        /// three CameraChanged messages arrive before the dispatcher runs, the first action applies
        /// the newest pose and the other two find the flag false and do nothing.
        /// </summary>
        private bool m_formitCameraDirty = true; // dirty flag to signal handler to not handle FormIt's camera update
        private readonly object m_cameraLock = new object();

        /// <summary>
        /// The handler objects are kept so that their AXMPath and document can be set just before
        /// the matching ExternalEvent is raised.
        /// </summary>
        private ImportAXMFileEvent m_importAXMFileEvent;
        private UpdateAXMFileEvent m_updateAXMFileEvent;
        private ExternalEvent[] m_events = new ExternalEvent[(int)EventType.TOTAL_EVENT_TYPES];

        /// <summary>
        /// Lazy builds the single EventManager on first access to Instance, and the private
        /// constructor then creates both ExternalEvents.
        /// </summary>
        static readonly Lazy<EventManager> _instance = new Lazy<EventManager>(() => new EventManager());

        public static EventManager Instance { get { return _instance.Value; } }

        private EventManager()
        {
            InitEvents();
        }

        /// <summary>
        /// Disposes each ExternalEvent created by InitEvents.
        /// </summary>
        ~EventManager()
        {
            foreach (var evt in m_events)
                evt.Dispose();
        }

        /// <summary>
        /// Called with the websocket's received text. The JSON is parsed once as MessageBase to
        /// read ObjectName and again as the concrete message type. Any exception is written to the
        /// journal and yields false. An unrecognised ObjectName, or an ignored camera message,
        /// still returns true.
        /// </summary>
        public bool HandleMessage(UIDocument docUI, Dispatcher mainDispatcher, string rcvMsgStr, CommunicationWebSocket webSocket)
        {
            var addInstance = Instance;
            // Runs later on the dispatcher's thread. Raise only signals Revit to call the handler,
            // so this refresh happens before the import itself runs.
            Action actionImport = () => {
                addInstance.TriggerImportAXMEvent(docUI);
                if (docUI.ActiveView != null)
                {
                    docUI.RefreshActiveView();
                }
            };
            Action actionUpdate = () => {
                addInstance.TriggerUpdateAXMEvent(docUI);
                if (docUI.ActiveView != null)
                {
                    docUI.RefreshActiveView();
                }
            };

            try
            {
                var message = Newtonsoft.Json.JsonConvert.DeserializeObject<MessageBase>(rcvMsgStr);
                if (message.ObjectName == "ImportFromFile")
                {
                    var receivedMessage = Newtonsoft.Json.JsonConvert.DeserializeObject<MessageRevitImportFromFile>(rcvMsgStr);
                    // GetFullPath turns a relative path into an absolute one. UpdateAXMFileEvent
                    // later compares this same form of path against linked files, ignoring case.
                    var axmPath = System.IO.Path.GetFullPath(receivedMessage.Path);
                    addInstance.AXMImportPath = axmPath;
                    webSocket.AXMPath = axmPath;
                    // BeginInvoke queues the action and returns at once, so the websocket thread
                    // does not wait for the import.
                    mainDispatcher.BeginInvoke(actionImport);
                }
                else if (message.ObjectName == "EnableCameraSynchronization")
                {
                    var receivedMessage = Newtonsoft.Json.JsonConvert.DeserializeObject<MessageEnableCameraSynchronization>(rcvMsgStr);
                    m_enableCameraSync = receivedMessage.Enabled;
                }
                else if (message.ObjectName == "CameraChanged")
                {
                    // Camera messages are dropped unless sync is enabled and the active graphical
                    // view is a 3D view, since only a View3D can take the orientation.
                    if (m_enableCameraSync && docUI.ActiveGraphicalView != null && docUI.ActiveGraphicalView.ViewType == ViewType.ThreeD)
                    {
                        var cameraMsg = Newtonsoft.Json.JsonConvert.DeserializeObject<MessageCameraChanged>(rcvMsgStr);
                        var cam_eye = cameraMsg.Eye;
                        var cam_forward = cameraMsg.Forward;
                        var cam_up = new XYZ(cameraMsg.Up.X, cameraMsg.Up.Y, cameraMsg.Up.Z);

                        var cameraData = new CameraData();
                        cameraData.m_eye = new XYZ(cam_eye.X, cam_eye.Y, cam_eye.Z);
                        cameraData.m_forward = new XYZ(cam_forward.X, cam_forward.Y, cam_forward.Z);
                        // Subtracts the projection of up onto forward, (up·f / |f|²)·f. For
                        // forward (0,1,0) and up (0,1,1): the dot product is 1 and |f|² is 1, so
                        // upProj = (0,1,1) − (0,1,0) = (0,0,1).
                        cameraData.m_upProj = cam_up.Subtract(cameraData.m_forward.Multiply(cam_up.DotProduct(cameraData.m_forward)/(cameraData.m_forward.GetLength()*cameraData.m_forward.GetLength())));

                        bool camLocked = false;
                        try
                        {
                            // TryEnter does not wait. If the UI thread holds the lock while
                            // applying a pose, this message's pose is discarded instead of
                            // blocking the socket thread. The action below is still queued and may
                            // find nothing to do.
                            Monitor.TryEnter(m_cameraLock, ref camLocked);
                            if (camLocked)
                            {
                                m_cameraData = cameraData;
                                m_formitCameraDirty = true;
                            }
                        }
                        finally
                        {
                            // Only releases the lock if TryEnter actually acquired it.
                            if (camLocked)
                                Monitor.Exit(m_cameraLock);
                        }

                        Action actionSetCamera = () => {
                            // The flag is read before taking the lock, so actions queued for poses
                            // that were already applied return without locking.
                            if (m_formitCameraDirty)
                            {
                                Monitor.Enter(m_cameraLock);
                                try
                                {
                                    m_formitCameraDirty = false;
                                    View3D view = docUI.ActiveGraphicalView as View3D;
                                    var orient = view.GetOrientation();
                                    // Uses the pose stored most recently, which may come from a
                                    // later message than the one that queued this action.
                                    view.SetOrientation(new ViewOrientation3D(m_cameraData.m_eye, m_cameraData.m_upProj, m_cameraData.m_forward));

                                    // Set far clip off, otherwise artifacts appear
                                    Parameter p = view.LookupParameter("Far Clip Active");
                                    p.Set(0); // Disable far clip plane

                                    docUI.RefreshActiveView();
                                }
                                catch (Exception e)
                                {
                                    var app = docUI.Application.Application;
                                    app.WriteJournalComment("LaunchFormIt unexpected exception when setting the view orientation: " + e.TargetSite.Name + ": " + e.Message, true);
                                }
                                finally
                                {
                                    Monitor.Exit(m_cameraLock);
                                }
                            }
                        };
                        // Queued at Render priority.
                        mainDispatcher.BeginInvoke(DispatcherPriority.Render, actionSetCamera);
                    }
                }
                else if (message.ObjectName == "UpdateAXMFile")
                {
                    var receivedMessage = Newtonsoft.Json.JsonConvert.DeserializeObject<MessageRevitUpdateAXMFile>(rcvMsgStr);
                    var axmPath = System.IO.Path.GetFullPath(receivedMessage.Path);
                    addInstance.AXMUpdatePath = axmPath;
                    webSocket.AXMPath = axmPath;
                    // Same flow as ImportFromFile, except the update handler receives the path.
                    mainDispatcher.BeginInvoke(actionUpdate);
                }
            }
            catch (Exception e)
            {
                var app = docUI.Application.Application;
                var warnMsg = "LaunchFormIt unexpected exception when handling FormIt message: " + e.TargetSite.Name + ": " + e.Message;
                app.WriteJournalComment(warnMsg, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The null check on the first slot makes a repeated call a no-op, so a second pair of
        /// ExternalEvents is never created. Both handlers and events are created together.
        /// </summary>
        public void InitEvents()
        {
            if (m_events[(int)EventType.IMPORT_AXM_FILE] == null)
            {
                m_importAXMFileEvent = new ImportAXMFileEvent();
                m_updateAXMFileEvent = new UpdateAXMFileEvent();
                m_events[(int)EventType.IMPORT_AXM_FILE] = ExternalEvent.Create(m_importAXMFileEvent);
                m_events[(int)EventType.UPDATE_AXM_FILE] = ExternalEvent.Create(m_updateAXMFileEvent);
            }
        }

        /// <summary>
        /// Write-only. It stores the path that ImportAXMFileEvent.Execute reads, so it has to be
        /// set before TriggerImportAXMEvent runs.
        /// </summary>
        public string AXMImportPath
        {
            set { if (m_events != null) m_importAXMFileEvent.AXMPath = value; }
        }
        public string AXMUpdatePath
        {
            set { if (m_events != null) m_updateAXMFileEvent.AXMPath = value; }
        }

        /// <summary>
        /// Gives the handler its document, then raises the event. Revit calls
        /// ImportAXMFileEvent.Execute later, in a context where the document may be changed.
        /// </summary>
        public void TriggerImportAXMEvent(UIDocument docUI)
        {
            if (m_events != null)
            {
                m_importAXMFileEvent.SetDocument(docUI);
                m_events[(int)EventType.IMPORT_AXM_FILE].Raise();
            }
        }

        public void TriggerUpdateAXMEvent(UIDocument docUI)
        {
            if (m_events != null)
            {
                m_updateAXMFileEvent.SetDocument(docUI);
                m_events[(int)EventType.UPDATE_AXM_FILE].Raise();
            }
        }

    }

    /// <summary>
    /// ExternalEvent handler whose document and path are set by EventManager before each Raise.
    /// </summary>
    public class ImportAXMFileEvent : IExternalEventHandler
    {
        private UIDocument m_docUI = null;
        public string AXMPath { get; set; } = null;

        public void SetDocument(UIDocument docUI)
        {
            m_docUI = docUI;
        }

        /// <summary>
        /// Static, so UpdateAXMFileEvent can reuse it when no existing link matches the path. It
        /// shows a dialog and returns when the active view cannot be printed, and returns silently
        /// when the file is missing. The inner try rolls back the transaction and reports errors;
        /// the outer one journals failures from creating or starting the transaction and from the
        /// refresh.
        /// </summary>
        public static void Import(UIApplication app, UIDocument docUI, string axmPath)
        {
            //Check if Revit active view can be printed - if not abort with a dialog
            if (docUI.ActiveGraphicalView == null || !docUI.ActiveGraphicalView.CanBePrinted)
            {
                LaunchFormItCommand.ShowTaskDialog(StringResources.LaunchFormItMsgImportWarningTitle, StringResources.LaunchFormItImportViewWarningInstruction,
                    StringResources.LaunchFormItImportViewWarningContent, "");
                return;
            }

            if (!File.Exists(axmPath))
                return;

            var application = app.Application;

            // Computed before the transaction starts, from the active view's level or the lowest
            // level.
            double offsetSingleCoordinate = GetLevelElevation(docUI);

            try
            {
                using (Transaction transaction = new Transaction(docUI.Document, StringResources.LaunchFormItMsgImportFormIt))
                {
                    var failureOptions = transaction.GetFailureHandlingOptions();
                    // Failures are not shown in modal dialogs, and failure messages are cleared
                    // when the transaction rolls back.
                    failureOptions.SetForcedModalHandling(false);
                    failureOptions.SetClearAfterRollback(true);

                    transaction.Start();

                    try
                    {
                        // Revit has a design shortcommings in that it does not expose a ReferencePoint setting of false (meaning Do Not Snap)
                        // To work around it, we invert our desired offset of elevation

                        var opt = new AXMImportOptions();
                        // For an active plan on a level at elevation 10, the reference point
                        // becomes (0, 0, -10), which is the inverted offset described above.
                        opt.ReferencePoint = new XYZ(0.0, 0.0, -offsetSingleCoordinate);
                        ElementId elementId;

                        // FormIt files with major version 22 or later are linked, and earlier ones
                        // are imported. Only linked instances are later found and reloaded by
                        // UpdateAXMFileEvent.
                        if (LaunchFormItCommand.FormItVersion.FileMajorPart >= 22)
                        {
                            elementId = docUI.Document.Link(axmPath, opt, docUI.ActiveGraphicalView);
                        }
                        else
                        {
                            elementId = docUI.Document.Import(axmPath, opt, docUI.ActiveGraphicalView);
                        }

                        // An invalid id means nothing was created, so the transaction is rolled
                        // back and a warning is shown instead of committing.
                        if (elementId != ElementId.InvalidElementId)
                        {
                            transaction.Commit(failureOptions);
                        }
                        else
                        {
                            transaction.RollBack(failureOptions);
                            LaunchFormItCommand.ShowTaskDialog(StringResources.LaunchFormItMsgImportWarningTitle, StringResources.LaunchFormItMsgImportWarningInstruction,
                                StringResources.LaunchFormItMsgImportWarningContent, "");
                        }
                    }
                    catch (Autodesk.Revit.Exceptions.ModificationForbiddenException)
                    {
                        transaction.RollBack();
                        LaunchFormItCommand.ShowTaskDialog(StringResources.LaunchFormItMsgImportWarningTitle, StringResources.LaunchFormItMsgImportWarningInstruction,
                                StringResources.LaunchFormItMsgImportEditModeWarningContent, "");
                    }
                    catch (Exception e)
                    {
                        transaction.RollBack();
                        application.WriteJournalComment("LaunchFormIt unexpected exception when importing the FormIt file: " + e.TargetSite.Name + ": " + e.Message, true);
                        LaunchFormItCommand.ShowTaskDialog(StringResources.LaunchFormItMsgImportErrorTitle, StringResources.LaunchFormItMsgImportErrorInstruction,
                            StringResources.LaunchFormItMsgImportErrorContent, "");
                    }
                } // Transaction is disposed here. FailureOptions object gets freed up.

                docUI.RefreshActiveView();
            }
            catch (Exception e)
            {
                application.WriteJournalComment("LaunchFormIt unexpected exception when starting the FormIt import transaction: " + e.TargetSite.Name + ": " + e.Message, true);
            }
        }

        /// <summary>
        /// Clearing the path afterwards means a later Raise without a new path calls Import with
        /// "", which fails the File.Exists check and does nothing.
        /// </summary>
        public void Execute(UIApplication app)
        {
            Import(app, m_docUI, AXMPath);
            AXMPath = "";
        }

        public String GetName()
        {
            return "Import AXM File from FormIt event";
        }

        /// <summary>
        /// PLAN_VIEW_LEVEL holds the view's level name as a string, which is matched against Level
        /// names. When no level matches, the result is 0. 3D views use the lowest elevation of all
        /// levels, and any other view without that parameter gets 0.
        /// </summary>
        private static double GetLevelElevation(UIDocument docUI)
        {
            Parameter associatedLevel = docUI.ActiveGraphicalView.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
            double value = 0.0;

            FilteredElementCollector collector = new FilteredElementCollector(docUI.Document);
            ICollection<Element> levels = collector.OfClass(typeof(Level)).ToElements();
            // If active view has an associated level (level-based view types) then take the value of the Level
            if (associatedLevel != null)
            {
                Element level = levels.FirstOrDefault(lev => (lev as Level).Name == associatedLevel.AsString());
                if (level != null)
                    value = (level as Level).Elevation;
            }
            else if (docUI.ActiveGraphicalView.ViewType == ViewType.ThreeD)
            {
                // Choose the minimum global level elevation when in 3D mode
                value = levels.Min(lev => (lev as Level).Elevation);
            }

            return value;
        }
    }

    /// <summary>
    /// Re-reads an AXM file that is already linked, or imports it when no link to that path exists.
    /// Its document and path are set by EventManager before Raise.
    /// </summary>
    public class UpdateAXMFileEvent : IExternalEventHandler
    {
        private UIDocument m_docUI = null;
        public string AXMPath { get; set; } = null;

        public void SetDocument(UIDocument docUI)
        {
            m_docUI = docUI;
        }

        public void Execute(UIApplication app)
        {
            // A missing file ends the handler before the path is cleared at the end.
            if (!File.Exists(AXMPath))
                return;

            var application = app.Application;
            var document = m_docUI.Document;

            try
            {
                var aXMLinkInstances = GetAllInstancesUsingAxmPath(document);

                // Import opens its own transaction, so this fallback runs outside the update
                // transaction below.
                if (!aXMLinkInstances.Any())
                {
                    ImportAXMFileEvent.Import(app, m_docUI, AXMPath);
                }
                else
                {
                    using (Transaction transaction = new Transaction(document, StringResources.LaunchFormItMsUpdateAXMLink))
                    {
                        var failureOptions = transaction.GetFailureHandlingOptions();
                        failureOptions.SetForcedModalHandling(false);
                        failureOptions.SetClearAfterRollback(true);

                        transaction.Start();

                        try {
                            // Turns false if any reload does not report LinkLoaded. The
                            // transaction commits either way, and a failed reload is only
                            // journaled.
                            bool bReloadSuccess = true;
                            foreach (var instance in aXMLinkInstances) {
                                var elemTypeId = instance.GetTypeId();
                                // Instances whose type is not a CADLinkType are skipped.
                                var elemType = document.GetElement(elemTypeId) as CADLinkType;

                                if (elemType != null)
                                {
                                    Autodesk.Revit.DB.LinkLoadResult loadResults = elemType.Reload();
                                    if (loadResults.LoadResult != LinkLoadResultType.LinkLoaded)
                                    {
                                        bReloadSuccess = false;
                                    }
                                }
                            }

                            transaction.Commit(failureOptions);
                            if (!bReloadSuccess)
                            {
                                application.WriteJournalComment("LaunchFormIt: One or more reload failed, when updaing a linked axm file", true);
                            }
                        }
                        catch (Autodesk.Revit.Exceptions.ModificationForbiddenException) {
                            transaction.RollBack();
                            LaunchFormItCommand.ShowTaskDialog(StringResources.LaunchFormItMsgImportWarningTitle, StringResources.LaunchFormItMsgImportWarningInstruction,
                                StringResources.LaunchFormItMsgImportEditModeWarningContent, "");
                        }
                        catch (Exception e) {
                            transaction.RollBack();
                            application.WriteJournalComment("LaunchFormIt unexpected exception when updating the FormIt file: " + e.TargetSite.Name + ": " + e.Message, true);
                            LaunchFormItCommand.ShowTaskDialog(StringResources.LaunchFormItMsgImportErrorTitle, StringResources.LaunchFormItMsgImportErrorInstruction,
                                StringResources.LaunchFormItMsgImportErrorContent, "");
                        }
                    } // Transaction is disposed here. FailureOptions object gets freed up.
                }
                // Runs after both the import branch and the reload branch.
                m_docUI.RefreshActiveView();
            }
            catch (Exception e)
            {
                application.WriteJournalComment("LaunchFormIt unexpected exception when starting the FormIt update transaction: " + e.TargetSite.Name + ": " + e.Message, true);
            }

            // Resets the path so that a later Raise without a new path stops at the File.Exists
            // check.
            AXMPath = "";
        }

        public String GetName()
        {
            return "Update linked AXM File from FormIt event";
        }

        /// <summary>
        /// Returns the linked ImportInstances whose file path, read through
        /// LaunchFormItCommand.GetFilePathFromImportInstance, equals AXMPath ignoring case. The
        /// list is empty when none match, which makes Execute fall back to an import.
        /// </summary>
        private List<ImportInstance> GetAllInstancesUsingAxmPath(Document doc)
        {
            FilteredElementCollector collector = new FilteredElementCollector(doc);

            // Non-linked imports are excluded, so files imported into the document are never
            // reloaded here.
            var linked = collector.OfClass(typeof(ImportInstance)).Cast<ImportInstance>().Where(i => i.IsLinked).ToList();
            var usingFileName = new List<ImportInstance>();

            foreach (var i in linked)
            {
                var filename = LaunchFormItCommand.GetFilePathFromImportInstance(doc, i);
                if (string.Equals(filename, AXMPath, StringComparison.OrdinalIgnoreCase))
                {
                    usingFileName.Add(i);
                }
            }

            return usingFileName;
        }
    }
}
