using System;
using System.Collections;
using System.Collections.Generic;
using WSMDotNetWrapper;
using Autodesk.Revit.DB;

namespace AXMImporterWrapper
{
    internal class WSMUtils
    {
        private static bool isValidWSMId(ulong id)
        {
            return id != APIWSMConstants.APIINVALID_ID;
        }

        public static bool isInvalidWSMId(ulong id)
        {
            return !isValidWSMId(id);
        }

        /// <summary>
        /// Always returns false whether or not it succeeds. A degenerate segment makes CreateBound
        /// throw, and that error is logged and the edge is skipped.
        /// </summary>
        private static bool createStraightLine(
            ulong historyId,
            ulong objectId,
            XYZ startPoint,
            XYZ endPoint,
            ref List<EdgeInfo> listEdgeInfo)
        {
            try
            {
                Line line = Autodesk.Revit.DB.Line.CreateBound(startPoint, endPoint);
                string layerName = AXMImporterResources.DefaultLayerName;
                bool result = true;
                // DefaultLayerName is used when the object's layer cannot be read. The success
                // flag is not checked.
                WSMAPI.APIGetObjectLayerInfo(historyId, objectId, ref layerName, ref result);
                listEdgeInfo.Add(new EdgeInfo(layerName, line));
            }
            catch (Exception ex)
            {
                ErrorUtils.logError("importAXM: " + ex.Message, AXMImporterResources.Fail2CreateEdge);
            }

            return false;
        }

        public static bool FillShapeBuilderFromWSMEdges(ulong historyId,
            ArrayList edgeOrLineMeshIds,
            ref List<EdgeInfo> listEdgeInfo)
        {
            foreach (ulong objId in edgeOrLineMeshIds)
            {
                bool isSmoothEdge = false;
                bool result = WSMAPI.APIGetEdgeOrVertexMarkedSmoothReadOnly(historyId, objId, ref isSmoothEdge);
                // Smooth edges are skipped. If the smooth-flag query fails, the edge is still
                // created.
                if (result && isSmoothEdge)
                    continue; //don't create a curve for smooth edges in APIGetEdgesReadOnly

                APIWSMConstants.APIObjectType objectType;
                WSMAPI.APIGetObjectTypeReadOnly(historyId, objId, out objectType);
                if (APIWSMConstants.APIObjectType.APIEdge == objectType)
                {
                    APIPoint3d startPoint;
                    APIPoint3d endPoint;
                    if (WSMAPI.APIGetEdgePointsReadOnly(historyId, objId, out startPoint, out endPoint))
                    {
                        createStraightLine(historyId, objId,
                            new XYZ(startPoint.x, startPoint.y, startPoint.z),
                            new XYZ(endPoint.x, endPoint.y, endPoint.z),
                            ref listEdgeInfo);
                    }
                }
                else if (APIWSMConstants.APIObjectType.APILineMesh == objectType)
                {
                    float[] coords = null;
                    int[] indices = null;
                    int[] partitions = null;
                    if (WSMAPI.APIGetLineMeshDataReadOnly(historyId, objId, ref coords, ref indices, ref partitions))
                    {
                        // partitions holds exclusive end offsets into indices. The next loop
                        // starts at the previous end, which is 0 for the first loop. For example,
                        // partitions [3,5] gives the segments 0-1, 1-2 and 3-4.
                        int previousLoopEndIndex = -1;
                        foreach(int loopEndIndex in partitions)
                        {
                            int loopStartIndex = 0;
                            // A previous end of 0 would restart at 0, but that only matters when
                            // the first partition is empty.
                            if(previousLoopEndIndex > 0)
                            {
                                loopStartIndex = previousLoopEndIndex;
                            }
                            previousLoopEndIndex = loopEndIndex;

                            // Stops one index before the loop end because each step joins index
                            // and index+1. A loop with n points gives n-1 segments, and the loop
                            // is not closed.
                            for (int index = loopStartIndex; index < previousLoopEndIndex - 1; index++)
                            {
                                int pointIndexInCoords = indices[index];
                                // coords is packed as x,y,z per point, so point k sits at offsets
                                // 3k, 3k+1 and 3k+2.
                                XYZ startPoint = new XYZ(coords[3 * pointIndexInCoords], coords[3 * pointIndexInCoords + 1], coords[3 * pointIndexInCoords + 2]);
                                int nextPointIndexInCoords = indices[index + 1];
                                XYZ endPoint = new XYZ(coords[3 * nextPointIndexInCoords], coords[3 * nextPointIndexInCoords + 1], coords[3 * nextPointIndexInCoords + 2]);
                                createStraightLine(historyId, objId, startPoint, endPoint, ref listEdgeInfo);
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Check for bad topology or unsupported edge sharing configurations.
        /// Note that this function only checks WSMEdges, not WSMLineMeshes which can lead to
        /// non-manifold topology errors when more than 2 lines of the same line mesh touch.
        /// </summary>
        /// <param name="historyId">Corresponding history for the mesh in the WSM</param>
        /// <param name="edgeIds">List of edges to check</param>
        /// <returns></returns>
        public static bool HasNonManifoldGeometry(ulong historyId, ArrayList edgeIds)
        {
            foreach (var edgeIdObj in edgeIds)
            {
                ArrayList coedgeIds = null;
                getCoedgeIdsFromEdge(historyId, (ulong)edgeIdObj, out coedgeIds);
                // More than two coedges on one edge means three or more faces meet there. A failed
                // query leaves coedgeIds null and the edge is treated as fine.
                if (coedgeIds != null && coedgeIds.Count > 2)
                {
                    // Note, this error message is printed for debug output and won't get translated
                    ErrorUtils.logError(string.Format("Edge {0} is refered by {1} coedges.", edgeIdObj, coedgeIds.Count), AXMImporterResources.FailNonManifold);
                    return true;
                }
            }
            return false;
        }

        /**
         * \brief Get the list of coedge IDs in WSM referring to an edge.
		 * \param[in] nHistoryId WSM history ID.
		 * \param[in] edgeId WSM edge ID.
		 * \param[out] coedgeIds List of coedge IDs referring to this edge.
		 * \return on success, the number of coedges referring to this edge. On failure, -1.
		 **/
        private static int getCoedgeIdsFromEdge(ulong nHistoryId, ulong edgeId, out ArrayList coedgeIds)
        {
            coedgeIds = null;

            ArrayList tmpCoedgeIds = new ArrayList();
            bool bAllReferringCoEdges = WSMAPI.APIGetObjectsByTypeReadOnly(nHistoryId, edgeId, APIWSMConstants.APIObjectType.APICoEdge, out tmpCoedgeIds, true);
            if (bAllReferringCoEdges)
            {
                coedgeIds = tmpCoedgeIds;
                return coedgeIds.Count;
            }

            return -1;
        }

        public static Transform ConvertWSMTransformToRevitTransform(APITransf3d wsmTransform)
        {
            APIVector3d xDir = wsmTransform.xDir();
            APIVector3d yDir = wsmTransform.yDir();
            APIVector3d zDir = wsmTransform.zDir();
            APIPoint3d origin = wsmTransform.origin();

            // Starts from an identity transform and then overwrites each basis vector and the
            // origin. The bases are copied as they are, so scale and skew pass through.
            Transform revitTransform = Transform.CreateTranslation(XYZ.Zero);
            revitTransform.BasisX = new XYZ(xDir[0], xDir[1], xDir[2]);
            revitTransform.BasisY = new XYZ(yDir[0], yDir[1], yDir[2]);
            revitTransform.BasisZ = new XYZ(zDir[0], zDir[1], zDir[2]);
            revitTransform.Origin = new XYZ(origin[0], origin[1], origin[2]);

            return revitTransform;
        }

		public static bool IsWSMHistoryAGroupReferencedHistory(UInt64 historyID)
		{
			List<Tuple<UInt64,UInt64>> referringGroupList = null;
			if(!WSMAPI.APIGetHistoryReferencingGroupsReadOnly(historyID, out referringGroupList)) {
				return false;
			}
			// A history counts as group-referenced only when the query succeeds and returns at
			// least one group.
			return ( referringGroupList!=null && 0 < referringGroupList.Count );
		}

        /// <summary>
        /// Collect the level info for Sketch Up mode.
        /// </summary>
        /// <param name="historyId">The history id of the file.</param>
        /// <param name="objectId">The object id of to be chosen.</param>
        /// <returns>True if at least one level has been collected successfully.</returns>
        public static bool CollectObjectLevelInfo(UInt64 historyId, UInt64 objectId, out ArrayList listLevelIds)
        {
            listLevelIds = new ArrayList();
            string objectName = null;
            bool isVisible = false;
            // Hidden objects and objects whose properties cannot be read are left out, so they are
            // never picked for conversion.
            if(!WSMAPI.APIGetObjectPropertiesReadOnly(historyId, objectId, out objectName, out isVisible)
                || false == isVisible) {
                    return false;
                }

            if(!WSMAPI.APIGetObjectLevelsReadOnly(historyId, objectId, listLevelIds)
                || listLevelIds.Count == 0) {
                    return false;
                }
            return true;
        }
    }
}
