/*
 * Reads an AXM file into a WSM history and walks it depth-first, handing objects to callbacks that
 * the caller registers. The constructor reads version, sun and GBS data and fixes the output .atfx
 * path. LoadWSM must then create and fill the initial history before StartVisit walks it. Visit
 * sorts each history's top-level objects, recurses into the history referenced by each group
 * instance, and collects excluded objects in ExcludeIds, which is shared across the whole walk.
 * Level, edge and geometry callbacks fire only for the top-level history, and the geometries
 * callback runs last, after every nested history has been visited.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using WSMDotNetWrapper;
using WSMUtilsDotNetWrapper;
using Autodesk.Revit.DB;

namespace AXMImporterWrapper
{
    public class AXMReader
    {
        /// <summary>
        /// Starts as the invalid id, and LoadWSM refuses to run unless it still is, so one reader
        /// loads at most one history.
        /// </summary>
        private ulong InitialHistory;
        /// <summary>
        /// Pairs of (history, object) to leave out of geometry conversion. Every recursive Visit
        /// call adds to it, and the top-level visit passes it to the geometries callback at the
        /// end.
        /// </summary>
        private List<KeyValuePair<ulong, ulong>> ExcludeIds;
        /// <summary>
        /// Layer name and visibility handed to the layers callback for objects that belong to no
        /// layer: the default layer, visible.
        /// </summary>
        private KeyValuePair<string, bool> layerInfoForNoLayerObjects;
        public ulong FileMajorVersion { get; set; }
        public ulong FileForwardCompatibiltyVersion { get; set; }
        public bool IsMetric { get; set; }

        public APISunData APISunData { get; set; }
        public APIGBSData APIGBSData { get; set; }
        public string AXMFilePath { get; private set; }
        public string ATFXMLFilePath { get; private set; }
        private StreamWriter Logger { get; set; }

        /// <summary>
        /// These are multicast delegates built up by the Register methods. Any left null are
        /// skipped, except that a missing geometries callback makes the top-level visit return
        /// false.
        /// </summary>
        private HistoryVisitDelegate VisitingHistory { get; set; }
        private HistoryDidVisitDelegate DidVisitHistory { get; set; }
        private EdgesOrLineMeshesVisitDelegate VisitingEdgesOrLineMeshes { get; set; }
        private GeometriesVisitDelegate VisitingGeometries { get; set; }
        private LevelsVisitDelegate VisitingLevels { get; set; }
        private LayersVisitDelegate VisitingLayers { get; set; }

        private APIAXMReader Reader { get; set; }

        public AXMReader(string axmFilePath, bool bSaveATFXML = false)
        {
            this.AXMFilePath = axmFilePath;
            // Picks the folder for the .atfx output: a folder named after the file stem beside the
            // AXM file when bSaveATFXML is set, otherwise a temp folder keyed on the stem.
            // Example: C:\models\house.axm with bSaveATFXML gives C:\models\house, and the next
            // line makes it C:\models\house\house.atfx.
            this.ATFXMLFilePath = bSaveATFXML ? Path.Combine(Path.GetDirectoryName(axmFilePath), Path.GetFileNameWithoutExtension(axmFilePath)) : ExternalFileUtils.GetFileBasedTempFolder(Path.GetFileNameWithoutExtension(axmFilePath));
            this.ATFXMLFilePath = Path.Combine(this.ATFXMLFilePath, Path.ChangeExtension(Path.GetFileName(axmFilePath), "atfx"));
            this.Reader = new APIAXMReader(axmFilePath, null);
            this.InitialHistory = APIWSMConstants.APIINVALID_ID;
            this.ExcludeIds = new List<KeyValuePair<ulong, ulong>>();
            this.layerInfoForNoLayerObjects = new KeyValuePair<string, bool>(AXMImporterResources.DefaultLayerName, true);

            // File metadata is read here, so these properties are filled as soon as the object
            // exists, before LoadWSM runs.
            FileMajorVersion = this.Reader.GetFileMajorVersion();
            FileForwardCompatibiltyVersion = this.Reader.GetFileForwardCompatibilityVersion();
            APISunData = this.Reader.GetAPISunData();
            APIGBSData = this.Reader.GetAPIGBSData();
        }

        public bool LoadWSM()
        {
            // Guards against a second load: after a successful create the history id is valid, so
            // this check fails.
            if (false == WSMUtils.isInvalidWSMId(this.InitialHistory))
            {
                ErrorUtils.log("Error: Initial WSM history should be invalid");
                return false;
            }
            if (false == WSMAPI.APICreateHistory(ref this.InitialHistory))
            {
                ErrorUtils.log("Failed to create history for loading axm file");
                return false;
            }
            // If loading fails, the created history stays in InitialHistory, so a later LoadWSM
            // call still fails the first check.
            if (false == WSMAPI.APILoadAXMFile(this.InitialHistory, this.AXMFilePath))
            {
                ErrorUtils.log("Failed to load axm file: " + this.AXMFilePath + " into history: " + this.InitialHistory.ToString());
                return false;
            }
            return true;
        }

        private bool isObjectInNoLayer(ulong historyId, ulong objectId, APIWSMConstants.APIObjectType objectType)
        {
            // Only these eight object types are checked. Any other type returns false and is never
            // reported as layerless.
            if (objectType != APIWSMConstants.APIObjectType.WSMInstanceObject
                && objectType != APIWSMConstants.APIObjectType.WSMBodyObject
                && objectType != APIWSMConstants.APIObjectType.WSMFaceObject
                && objectType != APIWSMConstants.APIObjectType.WSMEdgeObject
                && objectType != APIWSMConstants.APIObjectType.WSMVertexObject
                && objectType != APIWSMConstants.APIObjectType.WSMMeshObject
                && objectType != APIWSMConstants.APIObjectType.WSMLineMeshObject
                && objectType != APIWSMConstants.APIObjectType.WSMPointMeshObject)
            {
                return false;
            }
            System.Collections.ArrayList layers;
            if (false == WSMAPI.APIGetObjectLayersReadOnly(historyId, objectId, out layers))
            {
                ErrorUtils.log("Failed to get layers of object: " + objectId.ToString() + " of history: " + historyId.ToString());
                // A failed layer lookup is logged and treated as not layerless.
                return false;
            }
            // An object whose layer list is empty is in no layer.
            return layers.Count == 0;
        }


        /// <summary>
        /// Requires LoadWSM to have succeeded. It starts the walk at the initial history with no
        /// referring instance, which marks this as the top-level call.
        /// </summary>
        public bool StartVisit(bool bImportCAD) { 
            return Visit(InitialHistory, APIWSMConstants.APIINVALID_ID, new APITransf3d(), new APITransf3d(), bImportCAD);
        }

        private bool Visit(ulong history, ulong instanceReferredFrom, APITransf3d parentInsTrans, APITransf3d insTrans, bool bImportCAD)
        {
            // True only for the top-level call from StartVisit. Recursive calls pass a real
            // instance id, so a nested history must be referenced by a group or the visit stops.
            bool bVisitUnderLut = (APIWSMConstants.APIINVALID_ID == instanceReferredFrom);
            if (false == bVisitUnderLut && false == WSMUtils.IsWSMHistoryAGroupReferencedHistory(history))
            {
                ErrorUtils.log("Visiting a history which is not the main history or referenced by a group: " + history.ToString());
                return false;
            }
            // Hidden objects are deleted from the top-level history only, and only when not
            // importing as CAD.
            if (bVisitUnderLut && !bImportCAD)
                WSMUtilsAPI.DeleteHiddenObjects(history);

            ArrayList objectIds = null;
            if (false == WSMAPI.APIGetAllNonOwnedReadOnly(history, out objectIds))
            {
                ErrorUtils.log("Failed to get non owned objects of history :" + history.ToString());
                return false;
            }
            ArrayList GroupsIdsList = new ArrayList();
            ArrayList MeshIdsList = new ArrayList();
            ArrayList LevelIdsList = new ArrayList();
            ArrayList NoLayerIdsList = new ArrayList();
            ArrayList linesMesh = new ArrayList();
            // Each top-level object is sorted into lists. An object whose type can't be read is
            // logged and skipped.
            foreach (ulong objectId in objectIds)
            {
                APIWSMConstants.APIObjectType objectType = APIWSMConstants.APIObjectType.WSMEmptyObject;
                if (false == WSMAPI.APIGetObjectTypeReadOnly(history, objectId, out objectType))
                {
                    ErrorUtils.log("Failed to read type of object id: " + objectId.ToString() + " of history: " + history.ToString());
                    continue;
                }
                // Layerless objects are gathered only when a layers callback is registered. This
                // happens before the exclusion check, so an excluded object can still appear in
                // this list.
                if (VisitingLayers != null && isObjectInNoLayer(history, objectId, objectType))
                {
                    NoLayerIdsList.Add(objectId);
                }
                // Objects on a layer marked not to load are excluded and not sorted further, so an
                // excluded group is never recursed into.
                if (ExcludeObjectOnNoLoadlayer(history, objectId))
                {
                    ExcludeIds.Add(new KeyValuePair<ulong, ulong>(history, objectId));
                    continue;
                }
                switch (objectType)
                {
                    case APIWSMConstants.APIObjectType.WSMBodyObject:
                        APIWSMConstants.APIObjectType eFilter = APIWSMConstants.APIObjectType.WSMEdgeObject;
                        WSMAPI.APIGetObjectsByTypeReadOnly(history, objectId, eFilter, out linesMesh, true);
                        break;
                    case APIWSMConstants.APIObjectType.WSMLevelObject:
                        LevelIdsList.Add(objectId);
                        break;
                    // Edges and line meshes go to the edges callback and are also added to
                    // ExcludeIds, which the geometries callback receives.
                    case APIWSMConstants.APIObjectType.WSMEdgeObject:
                    case APIWSMConstants.APIObjectType.WSMLineMeshObject:
                        MeshIdsList.Add(objectId);
                        ExcludeIds.Add(new KeyValuePair<ulong, ulong>(history, objectId));
                        break;
                    case APIWSMConstants.APIObjectType.WSMGroupObject:
                        GroupsIdsList.Add(objectId);
                        break;
                    default:
                        break;
                }
            }
            // Levels and edge or line meshes are reported only for the top-level history. In
            // nested histories the meshes are still excluded but not reported.
            if (bVisitUnderLut)
            {
                if (LevelIdsList.Count > 0)
                {
                    VisitingLevels?.Invoke(history, LevelIdsList);
                }
                if (MeshIdsList.Count > 0)
                {
                    VisitingEdgesOrLineMeshes?.Invoke(history, MeshIdsList);
                }
            }
            // Called for every visited history, even when the list is empty.
            VisitingLayers?.Invoke(history, NoLayerIdsList, this.layerInfoForNoLayerObjects);

            // Composes transforms down the chain: the parent's accumulated transform times this
            // instance's transform becomes the parent transform for every child history.
            APITransf3d accTransform = parentInsTrans.multiply(insTrans);
            foreach (ulong groupId in GroupsIdsList)
            {
                ulong refHistId = APIWSMConstants.APIINVALID_ID;
                if (false == WSMAPI.APIGetGroupReferencedHistoryReadOnly(history, groupId, out refHistId))
                {
                    ErrorUtils.log("Failed to get group reference history");
                    continue;
                }
                // In CAD import, section-plane groups are excluded and their referenced history is
                // not visited.
                if(bImportCAD)
                {
                    if (WSMUtilsAPI.IsSectionPlane (history, groupId))
                    {
                        ExcludeIds.Add(new KeyValuePair<ulong, ulong>(history, groupId));
                        continue;
                    }
                }
                // Fired once per group before its instances are walked. DidVisitHistory below
                // fires after all of them, with the collected instance data.
                VisitingHistory?.Invoke(refHistId);
                ArrayList instances = new ArrayList();
                if (false == WSMAPI.APIGetObjectsByTypeReadOnly(history, groupId, APIWSMConstants.APIObjectType.WSMInstanceObject, out instances, false))
                {
                    ErrorUtils.log("Failed to get instances of group: " + groupId.ToString() + " in history: " + history.ToString());
                    continue;
                }
                List<InstanceDataForCreateInstance> instancesData = new List<InstanceDataForCreateInstance>();
                // The referenced history is visited again for each instance of the group, each
                // time with that instance's own transform.
                foreach (ulong instanceId in instances)
                {
                    APITransf3d childInstTransform;
                    if (false == WSMAPI.APIGetInstanceTransf3dReadOnly(history, instanceId, out childInstTransform))
                    {
                        ErrorUtils.log("Failed to get transform of instance :" + groupId.ToString() + "in history: " + history.ToString());
                        continue;
                    }

                    if (ExcludeObjectOnNoLoadlayer(history, instanceId))
                    {
                        ExcludeIds.Add(new KeyValuePair<ulong, ulong>(history, instanceId));
                        continue;
                    }

                    // Defaults used when the layer lookup fails. The failure is logged and the
                    // instance is still recorded.
                    string layerName = AXMImporterResources.DefaultLayerName;
                    bool bVisible = true;
                    if (false == WSMAPI.APIGetObjectLayerInfo(history, instanceId, ref layerName, ref bVisible))
                    {
                        ErrorUtils.log("Failed to get layer name of instance : " + instanceId.ToString() + " in history : " + history.ToString());
                    }

                    // The result is ignored because a nested call is never top-level and so
                    // returns false.
                    Visit(refHistId, instanceId, accTransform, childInstTransform, bImportCAD);
                    
                    InstanceDataForCreateInstance newInstanceData = new InstanceDataForCreateInstance(instanceId, childInstTransform, layerName);
                    instancesData.Add(newInstanceData);
                }
                DidVisitHistory?.Invoke(history, refHistId, instancesData);
            }
            bool bSuccess = false;
            // Runs once, at the end of the top-level call, after all recursion has filled
            // ExcludeIds. If several handlers are registered, the value returned is the last
            // handler's.
            if (bVisitUnderLut && VisitingGeometries != null)
            {
                ErrorUtils.setOriginalIDs(history, instanceReferredFrom, APIWSMConstants.APIINVALID_ID);
                bSuccess = VisitingGeometries(history, ExcludeIds, AXMFilePath, ATFXMLFilePath);
                ErrorUtils.resetOriginalIDs();
            }
            // False when no geometries callback is registered, and for every nested call.
            return bSuccess;
        }

        /// <summary>
        /// Only the object's first layer is examined. The object is excluded when that layer's
        /// LoadInRevit string attribute reads exactly "false"; an object with no layers or no such
        /// attribute is kept.
        /// </summary>
        private bool ExcludeObjectOnNoLoadlayer(ulong historyId, ulong objectId)
        {
            System.Collections.ArrayList visiblelayers = new System.Collections.ArrayList();
            WSMAPI.APIGetObjectLayersReadOnly(historyId, objectId, out visiblelayers);
            string layerName;
            if (visiblelayers.Count > 0
                && WSMUtilsAPI.GetStringAttributeForObject(historyId, (ulong)visiblelayers[0], "LoadInRevit", out layerName)
                && layerName == "false")
            {
                return true;
            }
            return false;
        }
        public UnitMeasure GetUnitMeasure()
        {
            return Reader.GetUnitMeasure();
        }

        /// <summary>
        /// Each Register method adds to a multicast delegate, so registering the same handler twice
        /// calls it twice.
        /// </summary>
        public void RegisterVisitingHistoryEventHandler(HistoryVisitDelegate callback)
        {
            VisitingHistory += callback;
        }
        public void RegisterDidVisitHistoryEventHandler(HistoryDidVisitDelegate callback)
        {
            DidVisitHistory += callback;
        }

        public void RegisterVisitingEdgesOrLineMeshesEventHandler(EdgesOrLineMeshesVisitDelegate callback)
        {
            VisitingEdgesOrLineMeshes += callback;
        }

        public void RegisterVisitingGeometriesEventHandler(GeometriesVisitDelegate callback)
        {
            VisitingGeometries += callback;
        }

        public void RegisterVisitingLevelsEventHandler(LevelsVisitDelegate callback)
        {
            VisitingLevels += callback;
        }

        public void RegisterVisitingLayersEventHandler(LayersVisitDelegate callback)
        {
            VisitingLayers += callback;
        }
    }
}
