/*
 * Bridges the main export process and its helper clients and supplies per-view and per-element
 * keys for PDF export. ExtractionStatus subscribes to IPC messages: an object-ids message resolves
 * PropertyDBReady, while viewable-id, timeout and failure messages are counted until their total
 * reaches ProcessNum - 1, which resolves AdditionalClientsCompleted. PdfExportParametersProvider
 * answers PDF export callbacks, tagging view regions with units and a transform and mapping
 * elements to property-database entity ids. Its element overload of ProvideParameter relies on the
 * viewport id stored by the view-region overload, so a region call must come first for the
 * viewport-based sheet lookup to apply.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autodesk.Revit.DB;
using RVT2LMV;
using log4net;
using log4net.Appender;
using log4net.Repository;
using Autodesk.ExtractorUtility;

namespace Autodesk.RevitExtractor
{
    /// <summary>
    /// Exposes two one-shot tasks backed by TaskCompletionSource fields, so callers can await them
    /// while messages arrive on the IPC callback.
    /// </summary>
    public class ExtractionStatus
    {
        /// <summary>
        /// Tallies replies from the helper clients; only the list of viewable maps is guarded by a
        /// lock, while the counters are plain properties incremented by the message handlers.
        /// </summary>
        public class AdditionalClientsResult
        {
            public int ViewableIdMsgCnt { get; set; }
            public int TimeoutMsgCnt { get; set; }
            public int ExceptionMsgCnt { get; set; }

            /// <summary>
            /// The ReadOnlyCollection wrapper is created under the lock but still views the same
            /// list, so maps added after this call also show up through it.
            /// </summary>
            public IList<Dictionary<string, List<string>>> ListOfViewableMaps
            {
                get
                {
                    lock(listOfViewableMapsLock) { return listOfViewableMaps.AsReadOnly(); }
                }
            }

            /// <summary>
            /// For example, two viewable-id messages and one timeout give "ViewableIdMsgCnt = 2;
            /// TimeoutMsgCnt = 1; ExceptionMsgCnt = 0".
            /// </summary>
            public override string ToString()
            {
                return String.Format("ViewableIdMsgCnt = {0}; TimeoutMsgCnt = {1}; ExceptionMsgCnt = {2}",
                                    ViewableIdMsgCnt, TimeoutMsgCnt, ExceptionMsgCnt);
            }

            internal void AddViewableMaps(Dictionary<string, List<string>> map)
            {
                lock(listOfViewableMapsLock) { listOfViewableMaps.Add(map); }
            }

            readonly private object listOfViewableMapsLock = new object();
            readonly private List<Dictionary<string, List<string>>> listOfViewableMaps = new List<Dictionary<string, List<string>>>();
        }

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(ExtractionStatus));
        private readonly ConvertionOptions options;

        //Secondary processes info
        readonly private AdditionalClientsResult additionalClientsResult = new AdditionalClientsResult();

        /// <summary>
        /// The tasks are taken from their sources before the handler is attached, so a message
        /// arriving right after subscription already has a task to resolve.
        /// </summary>
        public ExtractionStatus(ConvertionOptions options, IPCClient ipcClient)
        {
            this.options = options;
            this.IPCClient = ipcClient;

            this.PropertyDBReady = promisePropertyDBReady.Task;
            this.AdditionalClientsCompleted = promiseAdditionalClientsCompleted.Task;

            //Register callback to be notified when a message is recevied from the secondary transaction or export 2d clients.
            ipcClient.OnMessageReceived += OnMainProcessMessageReceived;
        }

        /// <summary>
        /// Each source can be completed only once; a later TrySetResult returns false, which the
        /// handlers log as an error.
        /// </summary>
        private readonly System.Threading.Tasks.TaskCompletionSource<bool>  promisePropertyDBReady = new System.Threading.Tasks.TaskCompletionSource<bool>();
        private readonly System.Threading.Tasks.TaskCompletionSource<AdditionalClientsResult>  promiseAdditionalClientsCompleted = new System.Threading.Tasks.TaskCompletionSource<AdditionalClientsResult>();

        public IPCClient IPCClient { get; }
        public Task<bool> PropertyDBReady { get; }
        public Task<AdditionalClientsResult> AdditionalClientsCompleted { get; }

        /// <summary>
        /// Deserializes one IPC message and routes it: the object-ids message is handled alone, and
        /// every other message, recognized or not, is followed by the completion check for the
        /// helper clients.
        /// </summary>
        private void OnMainProcessMessageReceived(object sender, string jsonMsg)
        {
            Message message = MessageFactory.FromJson(jsonMsg);

            // An unparseable message is logged and dropped without touching any counter.
            if (message == null)
            {
                Log.Error("Failed to process message from main process. Can't convert to a known format. JSON message: " + jsonMsg);
                return;
            }

            bool processed = ProcessObjectIdsMessage(message);

            if (!processed)
            {
                // The || chain stops at the first handler that accepts the message, so at most one
                // counter grows per message.
                processed = ProcessViewableIdMessage(message);

                processed = processed || ProcessExport2DTimeoutNotification(message);

                processed = processed || ProcessExport2DFailedNotification(message);

                AdditionalClientsResult result = additionalClientsResult;
                // With ProcessNum = 4 the threshold is 3, so two viewable-id replies plus one
                // timeout resolve the task; any message after that makes TrySetResult fail and
                // logs an error. With ProcessNum = 1 the threshold is 0, so the first such message
                // completes it.
                if ((result.ViewableIdMsgCnt + result.TimeoutMsgCnt + result.ExceptionMsgCnt) >= options.ProcessNum - 1 // exclude the main client itself
                    && !promiseAdditionalClientsCompleted.TrySetResult(result))
                {
                    Log.Error($"Failed to set internal flag after '{message.GetType()}' message received.");
                }
            }

            // The "$" inside the string literal is printed as is, since this is concatenation, not
            // interpolation.
            if (!processed)
                Log.Warn("Unhandled message from main client: '$" + jsonMsg + "'");
        }

        /// <summary>
        /// Resolves PropertyDBReady with the message's ready flag; a repeated object-ids message
        /// cannot change it and only logs an error.
        /// </summary>
        private bool ProcessObjectIdsMessage(Message message)
        {
            if (message is DBTaskObjectIDsMsg msg)
            {
                Log.Debug("Process object ids message");
                if (!promisePropertyDBReady.TrySetResult(msg.ready))
                {
                    Log.Error($"Failed to set internal flag after '{message.GetType()}' message received.");
                }

                return true;
            }

            return false;
        }

        public bool ProcessExport2DTimeoutNotification(Message message)
        {
            if (message is Export2DTimeoutNotification)
            {
                Log.Debug("Process timeout message");

                AdditionalClientsResult result = additionalClientsResult;
                ++result.TimeoutMsgCnt;

                return true;
            }

            return false;
        }

        public bool ProcessExport2DFailedNotification(Message message)
        {
            if (message is Export2DFailedNotification)
            {
                Log.Debug("Process exception message");

                AdditionalClientsResult result = additionalClientsResult;
                ++result.ExceptionMsgCnt;

                return true;
            }

            return false;
        }

        public bool ProcessViewableIdMessage(Message message)
        {
            if (message is ViewableIdMsg msgViewableId)
            {
                Log.Debug("Process viewable id message");

                AdditionalClientsResult result = additionalClientsResult;
                ++result.ViewableIdMsgCnt;
                // The incoming dictionary is stored as is, so the list holds the same map object
                // the message carried.
                additionalClientsResult.AddViewableMaps(msgViewableId.ViewUniqueIdElemUniqueIdsMap);

                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Helper IPdfExportParametersProvider implementation to set the view region visibility property keyword(s).
    /// </summary>
    internal class PdfExportParametersProvider : IPDFParametersProvider
    {
        private readonly ILog _log = LogManager.GetLogger(typeof(PdfExportParametersProvider));

        /// <summary>
        /// These unit words are written under the UNITS key of each view region's parameters.
        /// </summary>
        private const string ImperialUnit = "inches";
        private const string MetricUnit = "mm";
        private const string ViewRegionPropertyUnitKey = "UNITS";
        private const string ViewRegionPropertyTransformKey = "VP";
        /// <summary>
        /// Stored by the view-region overload and read later by the element overload to find the
        /// sheet or view that elements belong to.
        /// </summary>
        private ElementId _currentViewportId = ElementId.InvalidElementId;
        /// <summary>
        /// Keyed by the unique id of a sheet or view; the HashSet keeps each element key once,
        /// however often the element is reported.
        /// </summary>
        public Dictionary<string, HashSet<string>> ViewUniqId2ElemUniqIdsMap { get; }

        private IDbManagerBase _dbManager;
        /// <summary>
        /// Keyed by the view id as Int64, each value is [minU, minV, maxU, maxV] of that page's
        /// media box.
        /// </summary>
        public Dictionary<long, double[]> PageSizeMap { get; }

        public PdfExportParametersProvider(IDbManagerBase db)
        {
            ViewUniqId2ElemUniqIdsMap = new Dictionary<string, HashSet<string>>();
            PageSizeMap = new Dictionary<long, double[]>();
            _dbManager = db;
        }

        /// <summary>
        /// Without a database manager the element overload of ProvideParameter returns null for
        /// every element.
        /// </summary>
        public PdfExportParametersProvider()
        {
            ViewUniqId2ElemUniqIdsMap = new Dictionary<string, HashSet<string>>();
            PageSizeMap = new Dictionary<long, double[]>();
            _dbManager = null;
        }

        /// <summary>
        /// Creates the set on the first element seen for a view, then adds to it.
        /// </summary>
        private void RecordToViewElementMap(string viewUniqId, string elemUniqId)
        {
            if (!ViewUniqId2ElemUniqIdsMap.ContainsKey(viewUniqId))
            {
                var set = new HashSet<string>();
                ViewUniqId2ElemUniqIdsMap.Add(viewUniqId, set);
            }

            ViewUniqId2ElemUniqIdsMap[viewUniqId].Add(elemUniqId);
        }

        /// <summary>
        /// A second call for the same view overwrites the earlier page size.
        /// </summary>
        public void OnPageSize(ElementId viewId, BoundingBoxUV mediaBox)
        {
            double[] pageSize = { mediaBox.Min.U, mediaBox.Min.V, mediaBox.Max.U, mediaBox.Max.V };
            PageSizeMap[viewId.ElementIdToInt64()] = pageSize;
        }

        /// <summary>
        /// Builds the parameter for one view region: validates the ids, records the viewport as
        /// current, and keys the result by the viewport's UniqueId with UNITS and VP values. The
        /// viewport id is recorded before the element lookup, so it stays current even when this
        /// call then returns null.
        /// </summary>
        public PDFParameter ProvideParameter(Document document, ElementId viewId, int viewRegionIndex, ElementId viewportId,
            Transform viewRegionTransform)
        {
            if (document == null || viewId == null || viewId.IsInvalid()
                || viewportId == null || viewportId.IsInvalid())
            {
                _log.Error("Cannot get view region/viewport from the document.");
                return null;
            }

            _currentViewportId = viewportId;
            // A missing region transform is written as the identity transform.
            var transform = viewRegionTransform ?? Transform.Identity;

            //Display unit
            var unit = ImperialUnit;
            // Any display unit system other than imperial or metric falls back to inches.
            switch (document.DisplayUnitSystem)
            {
                case DisplayUnit.IMPERIAL:
                    unit = ImperialUnit;
                    break;
                case DisplayUnit.METRIC:
                    unit = MetricUnit;
                    break;
                default:
                    _log.Warn(
                        $"Unknown document display unit system {document.DisplayUnitSystem}. Use imperial instead.");
                    break;
            }

            var pdfParameters = new PDFParameterDictionary();
            pdfParameters.SetValue(ViewRegionPropertyUnitKey, unit);
            pdfParameters.SetValue(ViewRegionPropertyTransformKey, transform);

            var viewport = document.GetElement(_currentViewportId);
            if (viewport == null)
            {
                _log.Error($"viewport({_currentViewportId}) not found in document.");
                return null;
            }
            return new PDFParameter(viewport.UniqueId, pdfParameters);
        }

        /// <summary>
        /// Resolves an element from the host or a linked document, builds its global key, records
        /// it against its sheet or view, and returns the matching entity id as the parameter key.
        /// </summary>
        public PDFParameter ProvideParameter(Document document, ElementId elemId, ElementId linkInstanceId,
            ElementId viewId)
        {
            if (_dbManager == null)
            {
                return null;
            }

            if (document == null || elemId == null || elemId.IsInvalid())
            {
                _log.Error("Cannot get element from document.");
                return null;
            }

            Element elem = null;
            RevitLinkInstance linkInstance = null;
            // With a valid link instance id, elemId is looked up in the linked document rather
            // than in the host document.
            if (linkInstanceId != null && linkInstanceId.IsValid())
            {
                linkInstance = document.GetElement(linkInstanceId) as RevitLinkInstance;
                if (linkInstance == null)
                {
                    _log.Error("Cannot get link element from document.");
                    return null;
                }

                var linkDocument = linkInstance.GetLinkDocument();
                if (linkDocument == null)
                {
                    _log.Error("Cannot get link document.");
                    return null;
                }

                elem = linkDocument.GetElement(elemId);
            }
            else
            {
                elem = document.GetElement(elemId);
            }

            if (elem == null)
            {
                _log.Error("Cannot get element from document.");
                return null;
            }

            // linkInstance stays null for host-document elements, so the key then depends on the
            // element alone.
            var uniqueKey = RevitIdUtils.GenerateGlobalUniqueId(linkInstance, elem);
            if (uniqueKey == null)
            {
                _log.Error($"Cannot get element {elemId.Value} (for link instance {linkInstanceId?.Value}) in the document.");
                return null;
            }

            Element viewForParameter = null;
            // When the stored viewport exists, its sheet is preferred, and its view is used only
            // if the viewport has no valid sheet.
            if (document.GetElement(_currentViewportId) is Viewport viewport)
            {
                // Use the sheet from the viewport. Some views, like 3D views, can be displayed on more than
                // one sheet and so we must explicitly request the sheet the views is on through the viewport
                if (viewport.SheetId.IsValid())
                    viewForParameter = document.GetElement(viewport.SheetId);
                else
                    viewForParameter = document.GetElement(viewport.ViewId);
            }
            else
            {
                // Legacy path for export to 2d sheets and anything else that doesn't rely on viewports.
                viewForParameter = document.GetElement(viewId);
            }

            if (viewForParameter != null)
            {
                RecordToViewElementMap(viewForParameter.UniqueId, uniqueKey);
            }

            // An element absent from the property database still gets a parameter, with an empty
            // string as its key.
            long entityKey = _dbManager.FindEntityId(uniqueKey);
            if (entityKey != IDbManagerBase.InvalidEntityId)
            {
                return new PDFParameter(entityKey.ToString(), null);
            }

            _log.Debug($"Can not find an entity with key {uniqueKey}, element:{elemId.Value}, linkInstanceId:{linkInstanceId?.Value}!");
            return new PDFParameter(string.Empty, null);
        }
    }
}
