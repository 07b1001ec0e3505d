using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace SiteLinker
{
    /// <summary>
    /// Describe a site boundary.
    /// </summary>
    public class SiteBoundary
    {
        private List<XYZ> m_PointList;
        private BoundaryType m_BoundaryType;
        private bool m_EdgeTrim;

        /// <summary>
        /// Create a boundary in the given type.
        /// </summary>
        /// <param name="boundaryType"> The type of the boundary.</param>
        public SiteBoundary(BoundaryType boundaryType, bool edgeTrim)
        {
            // Type and edge trim are fixed here; afterwards only the contents of PointList can
            // change.
            m_BoundaryType = boundaryType;
            // Initiate Point list
            m_PointList = new List<XYZ>();
            m_EdgeTrim = edgeTrim;
        }

        /// <summary>
        /// Find the indices of all related points stored in m_PointList
        /// within the given list.
        /// </summary>
        /// <param name="allPoints">Points to check if they contains 
        /// points stored in m_PointList. </param>
        /// <returns>Indices of all related points found. </returns>
        public List<int> GetBoundaryIndecs(List<XYZ> allPoints)
        {
            // Compares X and Y only, ignoring Z. Indices follow the order of the boundary points.
            // A boundary point that matches several points adds all of their indices, and repeats
            // are not removed. Nothing matching gives an empty list.
            List<int> indices = new List<int>();
            foreach(XYZ point in PointList)
            {
                for(int i = 0; i < allPoints.Count; i++)
                {
                    if(allPoints[i].IsAlmostEqualIn2D(point))
                    {
                        indices.Add(i);
                    }
                }
            }
            return indices;
        }

        public BoundaryType SurfaceBoundaryType
        {
            get
            {
                return m_BoundaryType;
            }
        }

        public bool EdgeTrim
        {
            get
            {
                return m_EdgeTrim;
            }
        }

        /// <summary>
        /// Get all the points make up a boundary.
        /// </summary>
        public List<XYZ> PointList
        {
            get
            {
                return m_PointList;
            }
        }
    }
}
