/*
 * Collects imported edge geometry into named groups for 2D edge creation. AXMServer creates an
 * EdgesGenerator, and AXMImporterApp passes it to RevitAPIUtils.Create2DEdges. EdgesGenerator
 * keeps a list of EdgeGroup objects and finds them by group name. Each group holds its edges with
 * their layer names, plus a transform and a layer name for each placed instance. Edges must be
 * added for a group name before instance transforms are collected for it, because collecting
 * transforms never creates a group.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using WSMDotNetWrapper;

namespace AXMImporterWrapper
{
    public sealed class EdgeInfo
    {
        public EdgeInfo(string layerName, GeometryObject edge)
        {
            LayerName = layerName;
            EdgeGeometry = edge;
        }

        public string LayerName { get; private set; }
        public GeometryObject EdgeGeometry { get; private set; }
    }

    public sealed class EdgeGroup
    {
        public EdgeGroup(string groupName)
        {
            GroupName = groupName;
            IsMainHistory = false;
            InstanceTransformList = new List<Transform>();
            InstanceLayerList = new List<string>();
            EdgeInfoList = new List<EdgeInfo>();
        }

        public string GroupName { get; private set; }
        public bool IsMainHistory;
        /// <summary>
        /// This list and InstanceLayerList run in parallel: entry i of each describes the same
        /// instance, and only AddInstanceInfo keeps them in step.
        /// </summary>
        public List<Transform> InstanceTransformList { get; private set; }
        public List<string> InstanceLayerList { get; private set; }
        public List<EdgeInfo> EdgeInfoList;

        public void AddInstanceInfo(Transform trf, string layerName)
        {
            InstanceTransformList.Add(trf);
            InstanceLayerList.Add(layerName);
        }

        /// <summary>
        /// Keeps EdgeInfoList order, so entry i here matches entry i of GetEdgeLayerList.
        /// </summary>
        public List<GeometryObject> GetEdgeGeometryList()
        {
            List<GeometryObject> edges = new List<GeometryObject>();
            foreach (var edgeInfo in EdgeInfoList)
            {
                edges.Add(edgeInfo.EdgeGeometry);
            }
            return edges;
        }

        public List<string> GetEdgeLayerList()
        {
            List<string> layerList = new List<string>();
            foreach(var edgeInfo in this.EdgeInfoList)
            {
                layerList.Add(edgeInfo.LayerName);
            }
            return layerList;
        }

        public void AddEdgeInfos(List<EdgeInfo> listNewEdgeInfo)
        {
            this.EdgeInfoList.AddRange(listNewEdgeInfo);
        }
    }

    public sealed class EdgesGenerator
    {
        public EdgesGenerator()
        {
            EdgeGroups = new List<EdgeGroup>();
        }

        public void Reset()
        {
            //In Revit externla application when the document is open third time, it is the same external application.
            EdgeGroups = new List<EdgeGroup>();
        }

        public List<EdgeGroup> GetEdgeGroups()
        {
            return EdgeGroups;
        }

        /// <summary>
        /// Linear search with ordinal string equality; the first group with the name wins, and null
        /// is returned when none matches.
        /// </summary>
        public EdgeGroup GetEdgeGroup(string groupName)
        {
            foreach(var edgeGrp in EdgeGroups)
            {
                if(edgeGrp.GroupName == groupName)
                {
                    return edgeGrp;
                }
            }
            return null;
        }

        /// <summary>
        /// For an unknown group name the transforms are dropped silently. Example: two instances
        /// give two transforms and two layer names in the group.
        /// </summary>
        public void CollectInstanceTrfs(string groupName, List<InstanceDataForCreateInstance> instancesData)
        {
            EdgeGroup edgeGrp = GetEdgeGroup(groupName);
            if(edgeGrp != null)
            {
                foreach(var instanceData in instancesData)
                {
                    Transform trf = WSMUtils.ConvertWSMTransformToRevitTransform(instanceData.RelativeTransform);
                    edgeGrp.AddInstanceInfo(trf, instanceData.InstanceLayerName);
                }
            }
        }

        /// <summary>
        /// Returns the group's live list, so changes to it show in the group. An unknown name gets
        /// a new empty list that is not stored, so adding to it creates no group.
        /// </summary>
        public List<EdgeInfo> GetEdgeInfoList(string groupName)
        {
            foreach (EdgeGroup edgeGrp in EdgeGroups)
            {
                if(edgeGrp.GroupName == groupName)
                {
                    return edgeGrp.EdgeInfoList;
                }
            }
            return new List<EdgeInfo>();
        }

        /// <summary>
        /// A new group adopts the passed list itself rather than a copy. Later adds under the same
        /// name append into that caller-owned list.
        /// </summary>
        public void AddEdgeInfosToGroup(string groupName, List<EdgeInfo> listNewEdgeInfo)
        {
            foreach (EdgeGroup edgeGrp in EdgeGroups)
            {
                if (edgeGrp.GroupName == groupName)
                {
                    edgeGrp.AddEdgeInfos(listNewEdgeInfo);
                    return;
                }
            }

            EdgeGroup newEdgeGrp = new EdgeGroup(groupName);
            newEdgeGrp.EdgeInfoList = listNewEdgeInfo;
            EdgeGroups.Add(newEdgeGrp);
        }

        List<EdgeGroup> EdgeGroups;
    }
}
