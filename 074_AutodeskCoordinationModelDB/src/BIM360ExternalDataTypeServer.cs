using Autodesk.Forge;
using Autodesk.Forge.Client;
using Autodesk.Forge.Model;
using Autodesk.CoordinationModelDB.Derivatives;
using Autodesk.CoordinationModelDB.ForgeUtils;
using Autodesk.CoordinationModelDB.NavisworksDrawing;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.DirectContext3D;
using Autodesk.Revit.DB.ExternalService;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using System.Web;

namespace Autodesk.CoordinationModelDB
{
    public class BIM360ExternalDataTypeServer : IExternalDataTypeServer
    {
        /// <summary>
        /// Member names are turned into dictionary keys with ToString(), both for the displayed
        /// columns and for the per-instance property dictionaries read during version checks, so
        /// renaming a member changes the key strings that are looked up.
        /// </summary>
        public enum LinkProperties
        {
            ModelName,
            ViewName,
            Status,
            Path,
            Version,
            DisplayVersion,
            VersionUrn,
            ProjectId,
            ItemId,
            LinkStatus,
            FolderChain,
            File
        };

        /// <summary>
        /// Receives the change checks after a version lookup; RequestUpdateToLatestVersion writes a
        /// debug warning instead of calling it when this is null.
        /// </summary>
        public ILightboxProxy LightboxProxy { get; set; } = null;

        /// <summary>
        /// Static, so one UI proxy serves every server instance; while it is null, AddData returns
        /// null and adds no cache entry.
        /// </summary>
        public static IBIM360ModelBrowserUIProxy UIProxy { get; set; } = null;

        /// <summary>
        /// Everything kept for one data source: the instance id to reuse, the loaded drawing, the
        /// object key maps and the per-document drawing info. The server stores one of these per
        /// DataSource string in _loadedDrawings.
        /// </summary>
        private class CacheData
        {
            // this is the extensible storage for a ExternalDataInstance element
            public Guid extDataTypeId;
            /// <summary>
            /// Stays null until GetOrSetupNWCDrawing loads it with setup enabled; every caller
            /// checks it before use.
            /// </summary>
            public NavisworksDrawing.NavisworksDrawing drawing;

            // objects pick support
            private int nextObjectKey = -1;
            /// <summary>
            /// The three maps are filled together by getOrAddIdMapping, so a key, its drawing
            /// object id and its external id always arrive as a set; lookups from either side
            /// return -1 or 0 when nothing is mapped.
            /// </summary>
            private Dictionary<int, UInt64> objKey2objlmvId = new Dictionary<int, UInt64>();
            private Dictionary<UInt64, int> objLmvId2objKey = new Dictionary<UInt64, int>();
            private Dictionary<string, int> objExternalId2objKey = new Dictionary<string, int>();

            /// <summary>
            /// The counter starts at -1 and is pre-incremented, so the first key handed out is 0,
            /// then 1, 2 and so on; getOrAddIdMapping treats a negative result as having run out of
            /// keys.
            /// </summary>
            public int getNextKey()
            {
                return ++nextObjectKey;
            }

            /// <summary>
            /// Copies the external ids into a list before the three maps are cleared, so the caller
            /// gets them back after the mapping is gone. The key counter is not reset, so keys
            /// issued after a clear keep counting up from where they were.
            /// </summary>
            public IList<string> clearMapping()
            {
                IList<string> extIds = objExternalId2objKey.Keys.AsEnumerable().ToList(); // keep ordered
                objKey2objlmvId.Clear();
                objLmvId2objKey.Clear();
                objExternalId2objKey.Clear();

                return extIds;
            }

            /// <summary>
            /// Returns 0 for an unknown key because TryGetValue leaves the out value at default;
            /// callers test for a value above 0 to skip such keys.
            /// </summary>
            public UInt64 getLmvId(int key)
            {
                UInt64 lmvId = 0;
                objKey2objlmvId.TryGetValue(key, out lmvId);

                return lmvId;
            }

            /// <summary>
            /// Returns -1 for an unmapped drawing id; getOrAddIdMapping relies on this to tell when
            /// a new key is needed.
            /// </summary>
            public int getObjectKey(UInt64 lmvId)
            {
                int key;
                if (false == objLmvId2objKey.TryGetValue(lmvId, out key))
                {
                    key = -1;
                }
                return key;
            }

            /// <summary>
            /// Returns the existing key when the drawing id is already mapped, so repeated picks of
            /// the same object give the same key. Otherwise it takes the next key and records it in
            /// all three maps. When no external id is passed, it asks the drawing for one, which
            /// needs drawing to be loaded. For example, the first pick of drawing id 812 gives key
            /// 0 and a later pick of 812 gives 0 again.
            /// </summary>
            public int getOrAddIdMapping(UInt64 lmvId, string externalId = null)
            {
                int key = getObjectKey(lmvId);
                if (key < 0)
                {
                    key = getNextKey();
                    if (key >= 0)
                    {
                        // should maintain id mapping as much as possible for consistent highlighting
                        // should list all external Ids
                        objLmvId2objKey.Add(lmvId, key);
                        objKey2objlmvId.Add(key, lmvId);
                        // Pick passes null here and asks the drawing; UpdateExternalIdsMapping
                        // passes the id it already resolved.
                        if (string.IsNullOrEmpty(externalId))
                        {
                            string externalLMVId = drawing.GetObjectExternalId(lmvId);
                            objExternalId2objKey.Add(externalLMVId, key);
                        }
                        else
                        {
                            objExternalId2objKey.Add(externalId, key);
                        }
                    }
                    else
                    {
                        // display warning
                        string strInfo = "BIM360ExternalDataTypeServer: Maxium number of object keys was reached!";
                        // On this branch nothing is added and the negative key is returned, so
                        // callers receive a negative key for this object.
                        Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(strInfo, "Alex Sample", "2021/07/22", 185);
                    }
                }
                return key;
            }

            /// <summary>
            /// Looks up keys by the external id string; GetObjectKey and UpdateExternalIdsMapping
            /// use -1 here to tell which ids still need resolving.
            /// </summary>
            public int getObjectKey(string externalId)
            {
                int key;
                if (false == objExternalId2objKey.TryGetValue(externalId, out key))
                {
                    key = -1;
                }
                return key;
            }

            /// <summary>
            /// Nested by document, then instance element id; each
            /// ExternalDataInstanceViewDrawingInfo then keeps camera, colors, selection and
            /// preselection per view id. The draw and highlight methods below rebuild missing
            /// levels on demand and write them back.
            /// </summary>
            public Dictionary<Document, Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo>> EDIDocViewObjectColorInfo { get; set; } = new Dictionary<Document, Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo>>();

            /// <summary>
            /// Gives null for a null document, a null view, an invalid instance id or any missing
            /// level of the nested maps; Pick then returns an empty list because it cannot
            /// reproduce the view projection.
            /// </summary>
            public DrawInfo GetDrawInfo(Document doc, View view, ElementId instanceId)
            {
                DrawInfo drwInfo = null;
                if (doc == null || view == null || instanceId == ElementId.InvalidElementId)
                {
                    return drwInfo;
                }

                if (EDIDocViewObjectColorInfo != null)
                {
                    Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo> mapViewObjClrInfo = null;
                    if (EDIDocViewObjectColorInfo.TryGetValue(doc, out mapViewObjClrInfo))
                    {
                        // get object color info
                        ExternalDataInstanceViewDrawingInfo edvDrw = null;
                        if (mapViewObjClrInfo.TryGetValue(instanceId, out edvDrw))
                        {
                            drwInfo = edvDrw.GetDrawInfo(view.Id);
                        }
                    }
                }

                return drwInfo;
            }
        }

        /// <summary>
        /// Keyed by the instance DataSource, so every instance pointing at the same source shares
        /// one drawing, one key map and one set of colors. Unlike the drawings cache below, access
        /// to it takes no lock.
        /// </summary>
        private Dictionary<string, CacheData> _loadedDrawings = new Dictionary<string, CacheData>();

        /// <summary>
        /// Holds drawings created off the main flow, such as by the background reload, so
        /// GetOrSetupNWCDrawing can reuse them instead of loading again. Every access takes
        /// _dataLock.
        /// </summary>
        private class NWCDrawingsDataCache
        {
            private readonly object _dataLock = new object();
            private Dictionary<string, NavisworksDrawing.NavisworksDrawing> _mapDataSource2DwgData = new Dictionary<string, NavisworksDrawing.NavisworksDrawing>();

            /// <summary>
            /// The first drawing stored for a source wins; a later add for the same source is
            /// ignored rather than replacing it.
            /// </summary>
            public void AddData(string dataSrc, NavisworksDrawing.NavisworksDrawing dwgData)
            {
                lock (_dataLock)
                {
                    if (!_mapDataSource2DwgData.ContainsKey(dataSrc))
                    {
                        _mapDataSource2DwgData.Add(dataSrc, dwgData);
                    }
                }
            }

            /// <summary>
            /// Returns null when nothing is cached for the source, which sends GetOrSetupNWCDrawing
            /// on to create the drawing itself.
            /// </summary>
            public NavisworksDrawing.NavisworksDrawing GetData(string dataSrc)
            {
                NavisworksDrawing.NavisworksDrawing dwgData = null;
                lock (_dataLock)
                {
                    _mapDataSource2DwgData.TryGetValue(dataSrc, out dwgData);
                }
                return dwgData;
            }

            /// <summary>
            /// DataRemoved calls this together with removing the _loadedDrawings entry, so a
            /// removed source is fully reloaded if it comes back.
            /// </summary>
            public void RemoveData(string dataSrc)
            {
                lock (_dataLock)
                {
                    _mapDataSource2DwgData.Remove(dataSrc);
                }
            }
        }

        private NWCDrawingsDataCache _drawingsDataCache = new NWCDrawingsDataCache();
        /// <summary>
        /// Serializes every NavisworksDrawing.Create call, whether it comes from the render path or
        /// from the background reload task.
        /// </summary>
        private readonly object _NWCDwgCreateLock = new object();

        /// <summary>
        /// Registers the five columns shown to the user, in this order. ProjectId, ItemId, Version
        /// and VersionUrn are read from instance properties elsewhere but are not listed as
        /// columns.
        /// </summary>
        public BIM360ExternalDataTypeServer()
        {
            _propertiesInfo.Add(new ExternalDataPropertyInfo { KeyName = LinkProperties.ModelName.ToString(), DisplayName = Properties.Resources.String_ExternalDataModelNameColumnHeader });
            _propertiesInfo.Add(new ExternalDataPropertyInfo { KeyName = LinkProperties.ViewName.ToString(), DisplayName = Properties.Resources.String_ExternalDataViewNameColumnHeader });
            _propertiesInfo.Add(new ExternalDataPropertyInfo { KeyName = LinkProperties.Status.ToString(), DisplayName = Properties.Resources.String_ExternalDataStatusColumnHeader });
            _propertiesInfo.Add(new ExternalDataPropertyInfo { KeyName = LinkProperties.Path.ToString(), DisplayName = Properties.Resources.String_ExternalDataPathColumnHeader });
            _propertiesInfo.Add(new ExternalDataPropertyInfo { KeyName = LinkProperties.DisplayVersion.ToString(), DisplayName = Properties.Resources.String_ExternalDataVersionColumnHeader });
        }

        // IExternalDataTypeServer implementation
        public ExternalDataInstance AddData(Document doc)
        {
            // The UI proxy creates the instance. Then only a placeholder cache entry is made with
            // no drawing; the drawing loads on first Draw or another setup call.
            ExternalDataInstance extData = null;

            if (UIProxy != null)
            {
                extData = UIProxy.GetNewExternalDataInstance(doc, Id);
                if (extData != null)
                {
                    // placeholder for caching data (will widely update after data is read)
                    // caching will be based on path only
                    CacheData cdata = null;
                    _loadedDrawings.TryGetValue(extData.DataSource, out cdata);
                    if (cdata == null)
                    {
                        // Keeps the new instance's id so later setup calls and instances for the
                        // same source share it.
                        _loadedDrawings.Add(extData.DataSource, new CacheData { extDataTypeId = extData.Id, drawing = null });
                    }
                    else
                    {
                        // as the consequence we should use consistent id_s for the same data source (for extensible storage recons)
                        extData.Id = cdata.extDataTypeId;
                    }
                }
            }

            return extData;
        }

        /// <summary>
        /// Closes the drawing if one was loaded, then drops the source from both caches so a later
        /// use starts from scratch. A null instance is ignored.
        /// </summary>
        public void DataRemoved(Document doc, ExternalDataInstance data)
        {
            if (data != null)
            {
                CacheData cdata = null;
                _loadedDrawings.TryGetValue(data.DataSource, out cdata);
                if (cdata != null && cdata.drawing != null)
                {
                    // the server will close the file ... just in case
                    cdata.drawing.Close();
                }
                _loadedDrawings.Remove(data.DataSource);
                _drawingsDataCache.RemoveData(data.DataSource);
            }
        }

        /// <summary>
        /// Returns null when creation throws; the exception is logged as a debug warning and not
        /// rethrown. The journal time is whole seconds from integer division, so a 2500 ms load is
        /// journalled as 2 seconds.
        /// </summary>
        public NavisworksDrawing.NavisworksDrawing CreateNWCDrawingData(ExternalDataInstance data)
        {
            NavisworksDrawing.NavisworksDrawing drawingData = null;
            try
            {
                System.Diagnostics.Stopwatch timer = System.Diagnostics.Stopwatch.StartNew();

                lock (_NWCDwgCreateLock)
                {
                    drawingData = NavisworksDrawing.NavisworksDrawing.Create(data.DataSource);
                }

                timer.Stop();
                CoordinationModelDBApplication.WriteJournalComment(string.Format("BIM360ExternalDataTypeServer: Time to add {0} : {1} seconds.", data.DisplayName, timer.ElapsedMilliseconds / 1000));
            }
            catch (Exception exNWDrw)
            {
                string strInfo = "Exception during svf access: \n" + exNWDrw.Message;
                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(strInfo, "Alex Sample", "2021/07/22", 352);
            }

            return drawingData;
        }

        /// <summary>
        /// With bSetup false this is a plain lookup and may return null or an entry whose drawing
        /// is null. With bSetup true it ensures an entry exists and tries to fill its drawing,
        /// first from the shared drawings cache, then by creating it. If creation fails the drawing
        /// stays null and is retried on the next setup call.
        /// </summary>
        private CacheData GetOrSetupNWCDrawing(ExternalDataInstance data, bool bSetup = true)
        {
            CacheData cdata = null;
            _loadedDrawings.TryGetValue(data.DataSource, out cdata);
            if (true == bSetup)
            {
                // If the data does not exist in cache, then create new cache entry with new extDataTypeId
                if (cdata == null)
                {
                    // initialize cache with default entry
                    Guid extServerInstId = data.Id == Guid.Empty ? Guid.NewGuid() : data.Id;
                    // An empty instance id is replaced with a new Guid so the entry always has a
                    // non-empty id.
                    cdata = new CacheData { extDataTypeId = extServerInstId };

                    _loadedDrawings.Add(data.DataSource, cdata);
                }

                NavisworksDrawing.NavisworksDrawing nwDrw = cdata.drawing;

                if (nwDrw == null)
                {
                    // A drawing preloaded by ReloadLatestVersionAndCheckForChangesAsync under this
                    // DataSource is picked up here without loading it again.
                    nwDrw = _drawingsDataCache.GetData(data.DataSource);
                    if (nwDrw == null)
                    {
                        nwDrw = CreateNWCDrawingData(data);
                    }

                    cdata.drawing = nwDrw;
                }
            }

            return cdata;
        }

        /// <summary>
        /// Draws even when no view info can be stored: while the document is saving or syncing with
        /// central, or when view is null, objectsColoring stays null and the scene is rendered
        /// without per-object colors. Otherwise it also records the current camera and clip state
        /// for the view, which Pick needs later.
        /// </summary>
        public void Draw(Document doc, View view, DisplayStyle displayStyle, ExternalDataInstance data, ElementId instanceId)
        {
            // overlays are drawn in the main view coordinates (like reference overlays)
            // drawing coordinates are not in view scale (currently this scale is 1:1 and will only support graphics zoom)
            CacheData cdata = GetOrSetupNWCDrawing(data);

            // Skips drawing when the drawing could not be loaded, so a failed load shows nothing
            // instead of throwing on every redraw.
            if (cdata != null && cdata.drawing != null)
            {
                // custom coloring for some objects
                Dictionary<UInt64, Autodesk.Revit.DB.Color> objectsColoring = null; //key: Navisworks object ID; value: object color
                // The state is looked up up to three times; a document with no registered state
                // takes the same path as one that is saving.
                if (null != RvtDocumentState.GetState(doc) && false == RvtDocumentState.GetState(doc).DocSaving
                    && false == RvtDocumentState.GetState(doc).DocSynchronizingWithCentral)
                {
                    if (null != view)
                    {
                        if (cdata.EDIDocViewObjectColorInfo == null)
                        {
                            cdata.EDIDocViewObjectColorInfo = new Dictionary<Document, Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo>>();
                        }

                        Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo> mapViewObjClrInfo = null;
                        if (false == cdata.EDIDocViewObjectColorInfo.TryGetValue(doc, out mapViewObjClrInfo))
                        {
                            mapViewObjClrInfo = new Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo>();
                        }

                        // get object color info
                        ExternalDataInstanceViewDrawingInfo edvDrw = null;
                        if (false == mapViewObjClrInfo.TryGetValue(instanceId, out edvDrw))
                        {
                            edvDrw = new ExternalDataInstanceViewDrawingInfo(instanceId);
                        }

                        // it should never be null
                        if (edvDrw != null)
                        {
                            // Copies the view's color map so RenderScene gets its own dictionary
                            // rather than the one held in edvDrw.
                            objectsColoring = new Dictionary<ulong, Autodesk.Revit.DB.Color>(edvDrw.GetObjectsColoringForDraw(view.Id));

                            // update draw info
                            DrawInfo drwInfo = new DrawInfo();

                            // Copies the camera, clip rectangle and clip planes from DrawContext
                            // so the stored DrawInfo keeps this frame's values.
                            Autodesk.Revit.DB.DirectContext3D.Camera camera = new Autodesk.Revit.DB.DirectContext3D.Camera(DrawContext.GetCamera());
                            drwInfo.camera = camera;

                            Rectangle clipRect = new Rectangle(DrawContext.GetClipRectangle());
                            drwInfo.clipRect = clipRect;

                            List<ClipPlane> clipPlanes = new List<ClipPlane>(DrawContext.GetClipPlanes());
                            drwInfo.clipPlanes = clipPlanes;

                            // Storing this per view id is what lets Pick map screen coordinates of
                            // the same view back into the drawing.
                            edvDrw.AddDrawInfo(view.Id, drwInfo);
                            // The maps may be new ones made above, so both levels are written
                            // back; otherwise a first draw would lose its info.
                            mapViewObjClrInfo[instanceId] = edvDrw;

                            // update cache
                            cdata.EDIDocViewObjectColorInfo[doc] = mapViewObjClrInfo;
                        }
                    }

                }

                try
                {
                    // Render failures are logged and swallowed, so one failing frame does not stop
                    // later draws.
                    cdata.drawing.RenderScene(displayStyle, objectsColoring);
                }
                catch (System.Exception exDrawingRSceneFail)
                {
                    string strInfo = "BIM360ExternalDataTypeServer Draw exception: \n" + exDrawingRSceneFail.Message;
                    Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(strInfo, "Alex Sample", "2021/07/22", 448);
                }
            }
        }

        /// <summary>
        /// Returns null when the drawing cannot be loaded; loading happens here if Draw has not run
        /// yet.
        /// </summary>
        public Outline GetOutline(Document doc, View view, ExternalDataInstance data)
        {
            Outline ol = null;

            CacheData cdata = GetOrSetupNWCDrawing(data);
            if (cdata != null && cdata.drawing != null)
            {
                ol = cdata.drawing.GetBoundingBox();
            }

            return ol;
        }

        public string GetName()
        {
            return _title;
        }

        public IList<Autodesk.Revit.DB.ExternalDataPropertyInfo> GetTypePropertiesNames()
        {
            return _propertiesInfo;
        }

        /// <summary>
        /// Blocks the calling thread until the async version lookup finishes, and returns null when
        /// no newer matching version is found or the lookup fails.
        /// </summary>
        public Autodesk.Revit.DB.ExternalDataInstance GetLatestVersion(Autodesk.Revit.DB.ExternalDataInstance currData)
        {
            // should validate if this call has the response on main app thread
            // this needs to be called on the main revit app thread for sure!!!
            // The UI might be blocked during long inner API calls like this !!!
            ExternalDataInstance newerData = Task.Run(async () => { ExternalDataInstance _ret = await GetLatestVersionAsync(currData); return _ret; }).Result;

            // The result goes to the caller as is; null means no newer version.
            return newerData;
        }

        /// <summary>
        /// Runs the lookup synchronously, then passes the result, which may be null, straight to
        /// the lightbox proxy to commit.
        /// </summary>
        public void UpdateToLatestVersion(Document doc, ElementId instanceId, ExternalDataInstance data)
        {
            ExternalDataInstance newerData = GetLatestVersion(data);

            // update to latest version async
            LightboxProxy.CheckForChangesAndCommit(doc, instanceId, newerData);
        }

        /// <summary>
        /// Starts the reload on the thread pool and returns at once; the caller gets no task to
        /// wait on, so failures only show as debug warnings.
        /// </summary>
        public void RequestUpdateToLatestVersion(Document doc, ElementId instanceId, ExternalDataInstance data)
        {
            // should work fine, but might need to use a dedicated thread
            // checking the newest version, reloading new data and checking for changes
            Task.Run(async () => { await ReloadLatestVersionAndCheckForChangesAsync(data, doc, instanceId); });
        }

        /// <summary>
        /// When a newer version exists, its drawing is created or reused ahead of time and put in
        /// the shared cache under the new DataSource, so the later Draw of the new instance finds
        /// it. When none exists, the current instance is passed on, so the proxy is still asked to
        /// check for changes.
        /// </summary>
        private async Task ReloadLatestVersionAndCheckForChangesAsync(ExternalDataInstance currData, Document doc, ElementId instanceId)
        {
            ExternalDataInstance latestNonNullExtInstData = null;

            // get latest version instance
            ExternalDataInstance newerData = await GetLatestVersionAsync(currData);
            latestNonNullExtInstData = newerData;

            if (latestNonNullExtInstData == null)
            {
                latestNonNullExtInstData = currData;
            }
            else
            {
                // reload drawing data
                NavisworksDrawing.NavisworksDrawing nwDrw = _drawingsDataCache.GetData(latestNonNullExtInstData.DataSource);
                // Loading happens on the background thread; the create lock keeps it from running
                // at the same time as a load from the render path.
                if (nwDrw == null)
                {
                    nwDrw = CreateNWCDrawingData(latestNonNullExtInstData);
                }
                if (nwDrw != null)
                {
                    // A failed load is not cached, so the drawing is created again when the new
                    // instance is first drawn.
                    _drawingsDataCache.AddData(latestNonNullExtInstData.DataSource, nwDrw);
                }
            }

            // update to latest version async
            // changes will be detected simply by comparing version ids
            if (LightboxProxy != null)
            {
                // The proxy is awaited, so any exception it throws ends this background task.
                await LightboxProxy.CheckForChangesAsync(doc, instanceId, latestNonNullExtInstData);
            }
            else
            {
                Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn("Lightbox proxy is missing. Reload latest graphics will fail !", "Alex Sample", "2021/08/12", 517);
            }
        }

        /// <summary>
        /// Needs both ProjectId and ItemId in the instance properties; if either is missing or
        /// blank, or the instance has no property dictionary, it returns null without calling the
        /// service.
        /// </summary>
        private async Task<ExternalDataInstance> GetLatestVersionAsync(ExternalDataInstance currData)
        {
            // get the newer design version based on current one
            ExternalDataInstance newerData = null;
            IDictionary<string, string> currProps = currData.GetPropertiesInformation();
            if (currProps != null)
            {
                // get the project id and item id using the currProps dictionary
                string strProjectId;
                currProps.TryGetValue(LinkProperties.ProjectId.ToString(), out strProjectId);
                string strItemId;
                currProps.TryGetValue(LinkProperties.ItemId.ToString(), out strItemId);

                if (false == string.IsNullOrWhiteSpace(strProjectId) && false == string.IsNullOrWhiteSpace(strItemId))
                {
                    try
                    {
                        // A missing Items API client is logged and gives null, same as no newer
                        // version.
                        IItemsApi itemsApi = ClientServicesProxy.GetClient<IItemsApi>();
                        // get all versions info
                        if(itemsApi != null)
                        {
                            // get the response
                            ApiResponse<dynamic> resVersions = await itemsApi.GetItemVersionsAsyncWithHttpInfo(strProjectId, strItemId);

                            // Any exception from the request or from parsing the versions is
                            // caught below and turned into a null result.
                            newerData = await CheckVersionsForNewerData(resVersions, currData);
                        }
                        else
                        {
                            Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn("Cannot accesss Derivatives Items API !", "Alex Sample", "2021/07/22", 553);
                        }
                    }
                    catch (Exception exGetItemVersionsAsyncWithHttpInfo)
                    {
                        string strInfoEx5 = "BIM360ExternalDataTypeServer exception on GetLatestVersion: \n" + exGetItemVersionsAsyncWithHttpInfo.Message;
                        Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn(strInfoEx5, "Alex Sample", "2021/07/22", 559);
                    }
                }
            }

            return newerData;
        }

        /// <summary>
        /// Returns the first version, in the order the service lists them, that passes the version
        /// filter and has a manifest SVF with the same file name as the current source. Both
        /// ViewName and Version must be present in the current properties, or nothing is returned.
        /// </summary>
        private async Task<ExternalDataInstance> CheckVersionsForNewerData(ApiResponse<dynamic> versionsDyn, ExternalDataInstance currData)
        {
            ExternalDataInstance ret = null;

            if (null != versionsDyn && null != versionsDyn.Data && null != currData)
            {
                // The cast assumes the response data is the Forge SDK's dynamic JSON type; it is
                // then bound to the Versions model.
                DynamicJsonResponse jsonResDynamic = (DynamicJsonResponse)versionsDyn.Data;
                IDictionary<string, string> currProps = currData.GetPropertiesInformation();
                Versions versions = jsonResDynamic.ToObject<Versions>();
                if (null != versions && null != currProps)
                {
                    List<Autodesk.Forge.Model.Version> listForgeApiVers = versions.Data;

                    // current data version id
                    string currViewName;
                    currProps.TryGetValue(LinkProperties.ViewName.ToString(), out currViewName);
                    string strCurrVersion;
                    currProps.TryGetValue(LinkProperties.Version.ToString(), out strCurrVersion);
                    string strDisplayVersion;
                    currProps.TryGetValue(LinkProperties.DisplayVersion.ToString(), out strDisplayVersion);

                    // ViewName is only required to be present; its value is not compared with the
                    // versions.
                    if (false == string.IsNullOrWhiteSpace(currViewName) && false == string.IsNullOrWhiteSpace(strCurrVersion))
                    {
                        int nCurrVersion = 0;
                        // A Version value that does not parse leaves nCurrVersion at 0, so any
                        // numbered version above 0 passes the filter below.
                        int.TryParse(strCurrVersion, out nCurrVersion);

                        // Stops at the first match; for a list of 2, 4 and 5 with current version
                        // 3, version 2 is skipped and 4 is taken if its manifest matches, so 5 is
                        // never checked.
                        foreach (Autodesk.Forge.Model.Version verInfo in listForgeApiVers)
                        {
                            // Null when the service gives no version number; the filter below then
                            // skips the version.
                            int? nThisVersion = verInfo.Attributes.VersionNumber;

                            // get the display version
                            // The value of this attribute is defined at server side, and you shouldn't try to modify it.
                            string strExtensionData = verInfo.Attributes.Extension.Data.ToString();
                            // we are interested in: $.revisionDisplayLabel and $.schema.version
                            dynamic dynExtension = JsonConvert.DeserializeObject(strExtensionData);
                            // The label from the extension JSON becomes the display version; when
                            // it is absent the version number is used instead.
                            int? nThisDisplayVersion = dynExtension.revisionDisplayLabel;

                            //judge the version, for -1 the 'version_number' is not defined for the version
                            if (false == string.IsNullOrEmpty(strDisplayVersion) && ((null == nThisVersion) || (nThisVersion <= nCurrVersion)))
                            {
                                // The filter only applies when the current instance has a
                                // DisplayVersion; when it is empty no version is skipped, so an
                                // older or equal version can be returned.
                                continue;
                            }

                            // This id names the version's derivatives in the model derivative
                            // service; a version without one is passed over.
                            string strBase64VersionId = verInfo.Relationships?.Derivatives?.Data?.Id;
                            if (string.IsNullOrWhiteSpace(strBase64VersionId) == false)
                            {
                                var derivApi = ClientServicesProxy.GetClient<IDerivativesApi>();

                                // get the file path based on the derivative version id, which identifies the derivatives within the given file
                                // note that we need its relative path, we need to remove the https://developer.api.autodesk.com/modelderivative/v2/designdata/

                                if (derivApi != null)
                                {
                                    // The manifest lists the derivative resources generated for
                                    // this version, from which the SVF files are found.
                                    ApiResponse<dynamic> result = await derivApi.GetManifestAsyncWithHttpInfo(strBase64VersionId);
                                    if (result != null)
                                    {
                                        // get the links to be used for load
                                        Manifest manifest = new Manifest(result.Data);

                                        // No relevant resources means this version cannot supply
                                        // the same view, so the loop moves on.
                                        List<DerivativeResourceInfo> resList = DerivativeManifestsUtils.FindRelevantResources(manifest);
                                        if (resList != null && resList.Any())
                                        {
                                            // Only the last path segment of the current source is
                                            // compared, after URL-decoding, because the stored
                                            // source is a URL while the manifest gives a local
                                            // file name.
                                            string strSearchedFileName = Path.GetFileName(currData.DataSource);
                                            // For example a source ending in My%20View.svf becomes
                                            // My View.svf before the comparison.
                                            strSearchedFileName = HttpUtility.UrlDecode(strSearchedFileName);

                                            foreach (DerivativeResourceInfo item in resList)
                                            {
                                                string extName = Path.GetExtension(item.LocalFileName);
                                                string strCurrFileName = Path.GetFileName(item.LocalFileName);
                                                // Both the .svf extension and the file name are
                                                // compared case-insensitively; a non-SVF resource
                                                // with the same name does not match.
                                                if (string.Compare(extName, ".svf", true) == 0 && (string.Compare(strCurrFileName, strSearchedFileName, true) == 0))
                                                {
                                                    // Starts from a copy of all current properties so
                                                    // project, item and view stay the same and only the
                                                    // version fields change.
                                                    Dictionary<string, string> newVerPropsDict = new Dictionary<string, string>(currProps);

                                                    // A null version number would give an empty string
                                                    // here, but the filter above already skips null
                                                    // versions whenever a DisplayVersion is set.
                                                    newVerPropsDict[LinkProperties.Version.ToString()] = nThisVersion.ToString();
                                                    newVerPropsDict[LinkProperties.DisplayVersion.ToString()] = nThisDisplayVersion != null ? nThisDisplayVersion.ToString() : nThisVersion.ToString();
                                                    // The version's URN is stored so the new instance
                                                    // names the exact version it came from.
                                                    newVerPropsDict[LinkProperties.VersionUrn.ToString()] = verInfo.Id;

                                                    // create new ExternalDataInstance and get the necessary info there for loading
                                                    ret = new ExternalDataInstance(currData.Id, currData.ServerId, newVerPropsDict);
                                                    // Done here by hand because the constructor only
                                                    // takes the id, server id and properties.
                                                    ret.DisplayName = currData.DisplayName; // EDInst does not copy display name
                                                    // The source becomes base path, derivative id, the
                                                    // literal /manifest/ segment and the resource URN.
                                                    // It is also the key the new drawing is cached
                                                    // under. A null base path adds nothing to the
                                                    // string.
                                                    ret.DataSource = ForgeAddresses.ModelDerivativeBasePath?.ToString() + strBase64VersionId + "/manifest/" + item.Urn;

                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn("Cannot accesss Derivatives API !", "Alex Sample", "2021/07/22", 666);
                                }
                            }

                            // we have found a version
                            if (null != ret)
                            {
                                // Without this break the outer loop would keep searching versions
                                // after a match.
                                break;
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns LOADED for every instance without checking whether its drawing loaded.
        /// </summary>
        public ExternalDataInstanceStatus GetStatus(ExternalDataInstance data)
        {
            // named graphics similar to official implementation
            return ExternalDataInstanceStatus.LOADED;
        }

        /// <summary>
        /// The same static id the service registry is searched for in
        /// GetBIM360ExternalDataTypeServer.
        /// </summary>
        public Guid GetServerId() { return Id; }

        /// <summary>
        /// Registers the server with Revit's built-in external data type service.
        /// </summary>
        public Autodesk.Revit.DB.ExternalService.ExternalServiceId GetServiceId()
        {
            return ExternalServices.BuiltInExternalServices.ExternalDataTypeService;
        }

        public string GetVendorId() { return "ExampleVendor"; }

        public string GetDescription() { return "Cloud models views links provider"; }

        // IDataPickable implementation
        public IList<int> PickPoint(Document doc, View view, ExternalDataInstance data,
                                      ElementId instanceId, int xCoord, int yCoord, double pickEps)
        {
            // A point pick is a box pick with both corners at the same pixel; pickEps carries the
            // tolerance for it.
            return Pick(doc, view, data, instanceId, xCoord, yCoord, xCoord, yCoord, pickEps);
        }

        public IList<int> PickBox(Document doc, View view, ExternalDataInstance data,
                                    ElementId instanceId, int xCoordMin, int yCoordMin, int xCoordMax, int yCoordMax)
        {
            // Box picks pass a tolerance of 0, which Pick raises to DOUBLE_EPS.
            return Pick(doc, view, data, instanceId, xCoordMin, yCoordMin, xCoordMax, yCoordMax, 0);
        }

        // IDataSelectable implementation
        private IList<int> Pick(Document doc, View view, ExternalDataInstance data,
                                ElementId instanceId, int xCoordMin, int yCoordMin, int xCoordMax, int yCoordMax, double pickEps)
        {
            // Returns an empty list when the drawing is not loaded or no view info was captured by
            // Draw; it never loads the drawing itself.
            IList<int> pick = new List<int>(); // could also be HashSet

            // Setup is off, so picking before the first Draw or other loading call finds nothing.
            CacheData cdata = GetOrSetupNWCDrawing(data, false);

            if (cdata != null && cdata.drawing != null)
            {
                // 0.0001 normalized pick point to pick corresponds the fbx to lmv scale    
                double drawingPickEps = Math.Max(pickEps * 0.0001, DOUBLE_EPS);

                // Looks up by document, instance and view, so a view never drawn with this
                // instance cannot be picked.
                DrawInfo drwInfo = cdata.GetDrawInfo(doc, view, instanceId);
                if (drwInfo != null)
                {
                    // The stored camera and clip state rebuild the screen-to-model projection used
                    // for that view's last recorded draw.
                    IList<UInt64> objLmvIdList = cdata.drawing.Pick(drwInfo.camera, drwInfo.clipRect, drwInfo.clipPlanes, xCoordMin, yCoordMin, xCoordMax, yCoordMax, drawingPickEps);

                    foreach (UInt64 objId in objLmvIdList)
                    {
                        // If the Id had not an existing pair select a new available key value
                        int key = cdata.getOrAddIdMapping(objId, null);
                        // Every picked drawing id gets a key, created on first pick, so Revit can
                        // refer to it in later selection and color calls.
                        pick.Add(key);
                    }
                }
            }

            return pick;
        }

        // graphics color (EXPERIMENTAL)
        public bool OverrideGraphicsColor(Document doc, View view, ExternalDataInstance data,
                                          ElementId instanceId, IList<int> objectKeyIds, Autodesk.Revit.DB.Color color)
        {
            // Returns false and changes nothing when the drawing is not loaded, no keys are given,
            // or the color is null.
            bool bRet = false;

            CacheData cdata = GetOrSetupNWCDrawing(data, false);

            if (cdata == null || cdata.drawing == null)
            {
                return bRet;
            }
            
            // should validate the objectKeyIds
            if (objectKeyIds == null || objectKeyIds.Count < 1)
            {
                return bRet;
            }

            // should validate the color 
            if (color == null)
            {
                return bRet;
            }

            // Missing levels of the nested maps are made here and written back further down.
            if (cdata.EDIDocViewObjectColorInfo == null)
            {
                cdata.EDIDocViewObjectColorInfo = new Dictionary<Document, Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo>>();
            }

            Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo> mapViewObjClrInfo = null;
            if (false == cdata.EDIDocViewObjectColorInfo.TryGetValue(doc, out mapViewObjClrInfo))
            {
                mapViewObjClrInfo = new Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo>();
            }

            // get object color info
            ExternalDataInstanceViewDrawingInfo edvDrw = null;
            if (false == mapViewObjClrInfo.TryGetValue(instanceId, out edvDrw))
            {
                edvDrw = new ExternalDataInstanceViewDrawingInfo(instanceId);
            }

            // Keys with no drawing id are skipped, so unknown keys add no color entry.
            Dictionary<ulong, Autodesk.Revit.DB.Color> objectsColoring = new Dictionary<UInt64, Autodesk.Revit.DB.Color>();
            foreach (int objId in objectKeyIds)
            {
                // getLmvId gives 0 for unknown keys, which the next check drops.
                UInt64 objLmvId = cdata.getLmvId(objId);
                if (objLmvId > 0)
                {
                    objectsColoring[objLmvId] = color;
                }
            }
            
            // A null view stores the colors under the invalid element id rather than a real view
            // id.
            ElementId addClrViewId = (view != null) ? view.Id : ElementId.InvalidElementId;
            // Whether anything changed comes from AddObjectColors; only then is the color
            // registered with the drawing.
            bRet = edvDrw.AddObjectColors(addClrViewId, objectsColoring);

            // update cache
            mapViewObjClrInfo[instanceId] = edvDrw;
            // Written back so that a newly created map or view info is kept for later draws.
            cdata.EDIDocViewObjectColorInfo[doc] = mapViewObjClrInfo;

            // register the color for picking
            if (bRet == true)
            {
                // Registering the color with the drawing is done only after a successful add, as
                // the existing comment notes, so picking can deal with objects drawn in it.
                cdata.drawing.RegisterMaterialColor(color);
            }

            return bRet;
        }

        /// <summary>
        /// Returns false when the drawing is not loaded or no colors were ever stored for this
        /// document and instance; unlike the override, it creates no map levels.
        /// </summary>
        public bool ResetGraphicsColorOverride(Document doc, View view, ExternalDataInstance data,
                                          ElementId instanceId, IList<int> objectKeyIds)
        {
            bool bRet = false;

            CacheData cdata = GetOrSetupNWCDrawing(data, false);

            if (cdata == null || cdata.drawing == null)
            {
                return bRet;
            }
            
            if (cdata.EDIDocViewObjectColorInfo == null)
            {
                return bRet;
            }

            Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo> mapViewObjClrInfo = null;
            if (cdata.EDIDocViewObjectColorInfo.TryGetValue(doc, out mapViewObjClrInfo))
            {
                // get object color info
                ExternalDataInstanceViewDrawingInfo edvDrw = null;
                if (mapViewObjClrInfo.TryGetValue(instanceId, out edvDrw))
                {
                    // objects ids are optional
                    //  when is the view parameter null?
                    List<UInt64> objLmvIdList = null;
                    // A null or empty key list is passed on as a null list rather than an empty
                    // one.
                    if ((null != objectKeyIds) && (0 < objectKeyIds.Count))
                    {
                        objLmvIdList = new List<UInt64>();
                        foreach (int objId in objectKeyIds)
                        {
                            UInt64 objLmvId = cdata.getLmvId(objId);
                            if (objLmvId > 0)
                            {
                                objLmvIdList.Add(objLmvId);
                            }
                        }
                    }

                    // A null view is passed as a null id here, where OverrideGraphicsColor uses
                    // the invalid element id.
                    ElementId rstClrViewId = (view != null) ? view.Id : null;
                    // Registered colors are left in place; the result only reports what
                    // RemoveObjectColors changed.
                    bRet = edvDrw.RemoveObjectColors(rstClrViewId, objLmvIdList);

                    // no need to unregister the color from picking, just give it a chance to update when needed
                }
            }

            return bRet;
        }        

        public bool Selected(bool selected, Document doc,
                            ExternalDataInstance data, ElementId instanceId,
                            IList<int> objectKeyIds)
        {
            bool bRet = false;
            
            // Setup is off, so selection does nothing until the drawing has been loaded by one of
            // the loading calls.
            CacheData cdata = GetOrSetupNWCDrawing(data, false);

            if (cdata == null || cdata.drawing == null)
            {
                return bRet;
            }

            // Selecting needs at least one key and creates missing map levels; deselecting only
            // works on existing entries and never creates them.
            if (selected == true)
            {
                // should validate the objectKeyIds
                if (objectKeyIds == null || objectKeyIds.Count < 1)
                {
                    return bRet;
                }

                if (cdata.EDIDocViewObjectColorInfo == null)
                {
                    cdata.EDIDocViewObjectColorInfo = new Dictionary<Document, Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo>>();
                }

                Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo> mapViewObjClrInfo = null;
                if (false == cdata.EDIDocViewObjectColorInfo.TryGetValue(doc, out mapViewObjClrInfo))
                {
                    mapViewObjClrInfo = new Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo>();
                }

                // get object color info
                ExternalDataInstanceViewDrawingInfo edvDrw = null;
                if (false == mapViewObjClrInfo.TryGetValue(instanceId, out edvDrw))
                {
                    edvDrw = new ExternalDataInstanceViewDrawingInfo(instanceId);
                }

                // A set, so keys that map to the same drawing id are added once, and unmapped keys
                // (id 0) are dropped.
                HashSet<UInt64> objectsLmvId = new HashSet<UInt64>();
                foreach (int objId in objectKeyIds)
                {
                    UInt64 objLmvId = cdata.getLmvId(objId);
                    if (objLmvId > 0)
                    {
                        objectsLmvId.Add(objLmvId);
                    }
                }
                // Selection is stored per instance, not per view, so it applies to every view that
                // draws the instance.
                bRet = edvDrw.AddSelectedObjects(objectsLmvId);

                // update cache
                mapViewObjClrInfo[instanceId] = edvDrw;
                cdata.EDIDocViewObjectColorInfo[doc] = mapViewObjClrInfo;

                // register the highlight color for picking
                if (bRet == true)
                {   // this should be integrated inside the ExtDataIstViewDrwInfo.AddObjectColors()
                    // Registers Revit's current selection color with the drawing, only when the
                    // add reports a change.
                    cdata.drawing.RegisterMaterialColor(Autodesk.Revit.DB.ColorOptions.GetColorOptions().SelectionColor);
                }
            }
            else
            {
                // Nothing stored for this document means nothing can be deselected, so false is
                // returned.
                if (cdata.EDIDocViewObjectColorInfo == null)
                {
                    return bRet;
                }

                Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo> mapViewObjClrInfo = null;
                if (cdata.EDIDocViewObjectColorInfo.TryGetValue(doc, out mapViewObjClrInfo))
                {
                    // get object color info
                    ExternalDataInstanceViewDrawingInfo edvDrw = null;
                    if (mapViewObjClrInfo.TryGetValue(instanceId, out edvDrw))
                    {
                        // objects ids are optional
                        HashSet<UInt64> objectsLmvId = null;
                        // With no keys a null set is passed on instead of an empty one.
                        if ((null != objectKeyIds) && (0 < objectKeyIds.Count))
                        {
                            objectsLmvId = new HashSet<UInt64>();
                            foreach (int objId in objectKeyIds)
                            {
                                UInt64 objLmvId = cdata.getLmvId(objId);
                                if (objLmvId > 0)
                                {
                                    objectsLmvId.Add(objLmvId);
                                }
                            }
                        }

                        // The selection color stays registered after removal, as the existing
                        // comment says.
                        bRet = edvDrw.RemoveSelectedObjects(objectsLmvId);

                        // no need to unregister the highlight color from picking, just give is a chance to update itself when needed
                    }
                }
            }

            return bRet;
        }

        public bool Preselected(bool preselected, Document doc, View view,
                            ExternalDataInstance data, ElementId instanceId,
                            int objectKeyId)
        {
            bool bRet = false;

            // Returns false without a loaded drawing or without a valid view, since preselection
            // is kept per view.
            CacheData cdata = GetOrSetupNWCDrawing(data, false);

            if (cdata == null || cdata.drawing == null)
            {
                return bRet;
            }

            // A null view or one with an invalid id is refused here because both branches below
            // key the change by view.Id.
            if (view == null || ElementId.InvalidElementId == view.Id)
            {
                return bRet;
            }

            if (preselected == true)
            {
                if (cdata.EDIDocViewObjectColorInfo == null)
                {
                    cdata.EDIDocViewObjectColorInfo = new Dictionary<Document, Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo>>();
                }

                Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo> mapViewObjClrInfo = null;
                if (false == cdata.EDIDocViewObjectColorInfo.TryGetValue(doc, out mapViewObjClrInfo))
                {
                    mapViewObjClrInfo = new Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo>();
                }

                // get object color info
                ExternalDataInstanceViewDrawingInfo edvDrw = null;
                if (false == mapViewObjClrInfo.TryGetValue(instanceId, out edvDrw))
                {
                    edvDrw = new ExternalDataInstanceViewDrawingInfo(instanceId);
                }
                
                UInt64 objectLmvId = 0;
                // A single key is handled; an unknown key gives 0 and leaves bRet false.
                objectLmvId = cdata.getLmvId(objectKeyId);

                // The write-back below still runs when the key is unknown, keeping any newly
                // created map levels.
                if (objectLmvId > 0)
                {
                    // Stored under this view only, so the preselection highlight shows in just one
                    // view.
                    bRet = edvDrw.AddPreselectedObject(view.Id, objectLmvId);
                }

                // update cache
                mapViewObjClrInfo[instanceId] = edvDrw;
                // Both levels are written back so a first preselection in this document and
                // instance is kept.
                cdata.EDIDocViewObjectColorInfo[doc] = mapViewObjClrInfo;

                // register the preselection highlight color for picking    
                if (bRet == true)
                {   // this should be integrated inside the ExtDataIstViewDrwInfo.AddPreselectedObject()
                    // Registers Revit's current preselection color with the drawing, only when the
                    // add reports a change.
                    cdata.drawing.RegisterMaterialColor(Autodesk.Revit.DB.ColorOptions.GetColorOptions().PreselectionColor);
                }
            }
            else
            {
                if (cdata.EDIDocViewObjectColorInfo == null)
                {
                    return bRet;
                }

                Dictionary<ElementId, ExternalDataInstanceViewDrawingInfo> mapViewObjClrInfo = null;
                if (cdata.EDIDocViewObjectColorInfo.TryGetValue(doc, out mapViewObjClrInfo))
                {
                    // get object color info
                    ExternalDataInstanceViewDrawingInfo edvDrw = null;
                    if (mapViewObjClrInfo.TryGetValue(instanceId, out edvDrw))
                    {
                        // Removing only touches existing entries; an unknown key or missing map
                        // leaves bRet false.
                        UInt64 objectLmvId = cdata.getLmvId(objectKeyId);
                        if (objectLmvId > 0)
                        {
                            bRet = edvDrw.RemovePreselectedObject(view.Id, objectLmvId);
                        }
                    }
                }
            }
            return bRet;
        }

        // IPropertied implementation
        public IList<Autodesk.Revit.DB.ExternalDataPropertyInfo> GetAllParameters(Autodesk.Revit.DB.ExternalDataInstance data)
        {
            // Returns an empty list when the drawing cannot be loaded; this call can load it
            // because setup is on.
            IList<Autodesk.Revit.DB.ExternalDataPropertyInfo> ret = new List<ExternalDataPropertyInfo>();

            CacheData cdata = GetOrSetupNWCDrawing(data);

            if (cdata != null && cdata.drawing != null)
            {
                // The resource string is passed on as the category title for the name parameter.
                cdata.drawing.GetAllParametersInfo(Properties.Resources.String_NameCategoryTitle, ref ret);
            }

            return ret;
        }

        // in order to improve speed and stability
        // we should switch the communication logic (see IExternalDataTypeServer.Draw)
        // InUseFunction policy
        // BeginUse / EndUse
        public IList<Autodesk.Revit.DB.ExternalDataPropertyInfo> GetObjectParameters(Autodesk.Revit.DB.ExternalDataInstance data, int objectKey)
        {
            // Setup is off here, so parameters of an object come back only after the drawing was
            // loaded elsewhere.
            IList<Autodesk.Revit.DB.ExternalDataPropertyInfo> ret = new List<ExternalDataPropertyInfo>();

            CacheData cdata = GetOrSetupNWCDrawing(data,false);
            if (cdata != null && cdata.drawing != null)
            {
                // An unknown key gives 0, which is still passed to the drawing.
                UInt64 nObjectLmvId = cdata.getLmvId(objectKey);

                // Results are added to ret by the drawing; the list stays empty if it adds none.
                cdata.drawing.GetObjectParametersInfo(nObjectLmvId, Properties.Resources.String_NameCategoryTitle, ref ret);
            }

            return ret;
        }

        public string GetParameterValue(ExternalDataInstance data, int objectKey, string paramCategory, string paramInternalName)
        {
            // Gives an empty string when the drawing is not loaded, otherwise whatever the drawing
            // returns for that category and name.
            string sRet = string.Empty;

            CacheData cdata = GetOrSetupNWCDrawing(data, false);
            if (cdata != null && cdata.drawing != null)
            {
                // An unknown key gives 0 and the lookup is still made with it.
                UInt64 nObjectLmvId = cdata.getLmvId(objectKey);

                sRet = cdata.drawing.GetObjectParameterValue(nObjectLmvId, paramCategory, paramInternalName);
            }

            return sRet;
        }

        // IExternalObject implementation
        public string GetExternalObjectId(ExternalDataInstance data, int objectKey)
        {
            // Gives an empty string if the drawing is not loaded; otherwise the decimal drawing
            // id, which is "0" for a key that was never mapped.
            string sRet = string.Empty;

            CacheData cdata = GetOrSetupNWCDrawing(data, false);

            if (cdata != null && cdata.drawing != null)
            {
                sRet = cdata.getLmvId(objectKey).ToString();
            }

            return sRet;
        }

        // access to current design ids
        public string GetExternalObjectOriginalId(ExternalDataInstance data, int objectKey)
        {
            // Returns the external id the drawing holds for the object, not the drawing id, and an
            // empty string when the drawing is not loaded.
            string sRet = string.Empty;

            CacheData cdata = GetOrSetupNWCDrawing(data, false);

            if (cdata != null && cdata.drawing != null)
            {
                // An unknown key gives 0, which is passed to the drawing as is.
                UInt64 objLmvId = cdata.getLmvId(objectKey);
                sRet = cdata.drawing.GetObjectExternalId(objLmvId);
            }

            return sRet;
        }

        /// <summary>
        /// Returns -1 when no entry exists for the source or the id cannot be resolved. On a first
        /// miss it resolves the id through the drawing and looks again. UpdateExternalIdsMapping
        /// can load the drawing into this same CacheData object, so the second lookup sees the new
        /// mapping.
        /// </summary>
        public int GetObjectKey(ExternalDataInstance data, string originalExternalId)
        {
            int nRet = -1;

            CacheData cdata = GetOrSetupNWCDrawing(data, false);
            if (cdata != null)
            {
                // This first lookup uses only the cached map and does not need the drawing to be
                // loaded.
                nRet = cdata.getObjectKey(originalExternalId);
            
                // should automatically update external ids if the object was not previously found
                if (nRet == -1)
                {
                    // A one-item list, so only the missing id is resolved.
                    List<string> externalIds = new List<string>();
                    externalIds.Add(originalExternalId);

                    UpdateExternalIdsMapping(data, externalIds);
                    // Still -1 when the drawing could not be loaded or has no object with this
                    // external id.
                    nRet = cdata.getObjectKey(originalExternalId);
                }
            }

            return nRet;
        
        }

        /// <summary>
        /// Only ids not yet mapped are sent to the drawing, so repeated calls skip work. Each
        /// resolved pair goes through getOrAddIdMapping with the external id it was resolved from,
        /// so a drawing id already keyed keeps its old key.
        /// </summary>
        public void UpdateExternalIdsMapping(ExternalDataInstance data, IList<string> externalObjectIds)
        {
            CacheData cdata = GetOrSetupNWCDrawing(data);
            // If the drawing could not be loaded, no mapping is built.
            if (cdata != null && cdata.drawing != null)
            {
                // Ids already mapped are filtered out first; if none remain, the drawing is not
                // asked and nothing is journalled.
                IList<string> reqIds = externalObjectIds.Where((string x) => { return (-1 == cdata.getObjectKey(x)); }).ToList();
                if (reqIds.Count > 0)
                {
                    System.Diagnostics.Stopwatch timer = System.Diagnostics.Stopwatch.StartNew();

                    // Filled by the drawing with external id to drawing id pairs; ids it cannot
                    // resolve simply do not appear.
                    IDictionary<string, UInt64> pathInfo2LmvKey = new Dictionary<string, UInt64>();
                    cdata.drawing.GetExternalIdsMapping(reqIds.ToList(), ref pathInfo2LmvKey);

                    // there is no check regarding external Ids correct mapping
                    foreach (KeyValuePair<string, UInt64> map in pathInfo2LmvKey)
                    {
                        // Arguments are drawing id, then external id, the reverse of how the
                        // dictionary holds them.
                        cdata.getOrAddIdMapping(map.Value, map.Key);
                    }

                    timer.Stop();
                    // Time is in whole seconds from integer division, so 900 ms is journalled as 0
                    // seconds.
                    CoordinationModelDBApplication.WriteJournalComment(string.Format("BIM360ExternalDataTypeServer: Time to build id mapping for {0} : {1} seconds.", reqIds?.Count, timer.ElapsedMilliseconds / 1000));
                }
            }
        }

        /// <summary>
        /// The name returned by GetName, from the resources.
        /// </summary>
        private string _title = Properties.Resources.String_ExternalDataTypeServerName;

        /// <summary>
        /// Filled in the constructor and returned as is by GetTypePropertiesNames, so callers get
        /// this same list.
        /// </summary>
        private IList<Autodesk.Revit.DB.ExternalDataPropertyInfo> _propertiesInfo = new List<Autodesk.Revit.DB.ExternalDataPropertyInfo>();

        /// <summary>
        /// The fixed server id used for registering and finding this server.
        /// </summary>
        private static Guid _id = new Guid("4BA88162-E72E-4901-B446-1E25081AD74A");

        /// <summary>
        /// Lower bound for the drawing pick tolerance, so a zero pickEps from a box pick still
        /// gives a positive tolerance.
        /// </summary>
        private const double DOUBLE_EPS = 1.0e-9;

        /// <summary>
        /// Returns null when the external data type service is not a MultiServerService or when no
        /// server of this type is registered under Id.
        /// </summary>
        public static BIM360ExternalDataTypeServer GetBIM360ExternalDataTypeServer()
        {
            BIM360ExternalDataTypeServer bim360ExtDataTypeService = null;
            MultiServerService msService = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.ExternalDataTypeService) as MultiServerService;
            if (msService != null)
            {
                Guid serverSerId = BIM360ExternalDataTypeServer.Id;
                // The as-cast also gives null if another server type is registered under the same
                // id.
                bim360ExtDataTypeService = msService.GetServer(serverSerId) as BIM360ExternalDataTypeServer;
            }

            return bim360ExtDataTypeService;
        }

        /// <summary>
        /// Static, so it can be read before any instance exists, as GetBIM360ExternalDataTypeServer
        /// does.
        /// </summary>
        public static Guid Id
        {
            get { return _id; }
        }
    }
}
