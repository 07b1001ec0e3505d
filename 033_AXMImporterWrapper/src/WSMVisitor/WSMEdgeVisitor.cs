using System.Collections;
using System.Collections.Generic;
using WSMDotNetWrapper;

namespace AXMImporterWrapper.WSMVisitor
{
    /// <summary>
    /// Gathers the free edges and line meshes of a sketch into the EdgesGenerator: those of the main history as its
    /// own group, those of each group-referenced history once, with the transforms of the group's instances.
    /// </summary>
    public class WSMEdgeVisitor : WSMVisitorBase
    {
        public WSMEdgeVisitor(RevitHelper revitHelper) : base(revitHelper)
        {
        }

        private static string GroupName(ulong history)
        {
            return history.ToString();
        }

        public void VisitingMainHistoryEdges(ulong history, ArrayList nonOwnedEdgeIds)
        {
            List<EdgeInfo> edges = new List<EdgeInfo>();
            WSMUtils.FillShapeBuilderFromWSMEdges(history, nonOwnedEdgeIds, ref edges);
            this.RevitHelper.EdgeGenerator.AddEdgeInfosToGroup(GroupName(history), edges);
            EdgeGroup group = this.RevitHelper.EdgeGenerator.GetEdgeGroup(GroupName(history));
            if (group != null)
            {
                group.IsMainHistory = true;
            }
        }

        /// <summary>A group's history is visited once per instance; its edges are gathered the first time only.</summary>
        public void VisitingGroupHistoryEdge(ulong history)
        {
            if (this.RevitHelper.EdgeGenerator.GetEdgeGroup(GroupName(history)) != null)
            {
                return;
            }
            ArrayList objectIds;
            ArrayList edgeIds = new ArrayList();
            if (WSMAPI.APIGetAllNonOwnedReadOnly(history, out objectIds))
            {
                foreach (ulong id in objectIds)
                {
                    APIWSMConstants.APIObjectType type;
                    if (WSMAPI.APIGetObjectTypeReadOnly(history, id, out type)
                        && (type == APIWSMConstants.APIObjectType.WSMEdgeObject || type == APIWSMConstants.APIObjectType.WSMLineMeshObject))
                    {
                        edgeIds.Add(id);
                    }
                }
            }
            List<EdgeInfo> edges = new List<EdgeInfo>();
            WSMUtils.FillShapeBuilderFromWSMEdges(history, edgeIds, ref edges);
            this.RevitHelper.EdgeGenerator.AddEdgeInfosToGroup(GroupName(history), edges);
        }

        public void VisitingInstanceHistoryEdge(ulong history, ulong groupHistory, List<InstanceDataForCreateInstance> instancesData)
        {
            this.RevitHelper.EdgeGenerator.CollectInstanceTrfs(GroupName(groupHistory), instancesData);
        }
    }
}
