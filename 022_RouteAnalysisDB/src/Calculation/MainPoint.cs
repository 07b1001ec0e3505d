/*
 * Wraps a Simulex point with tolerant equality so points and lists of points can be compared and
 * hashed.
 */
using Autodesk.Revit.DB.Analysis;
using System;
using SimulexNet;
using RouteAnalysisDB.Utilities;
using System.Collections.Generic;

namespace RouteAnalysisDB.Calculation
{
    internal class MainPoint 
    {
        private FPOINT3D m_point;

        public MainPoint(FPOINT3D point)
        {
            m_point = point;
        }

        /// <summary>
        /// Z is ignored; X 1.2345 and Y 2.0 give floor(1234.5) + floor(2000) = 3234.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)(Math.Floor((double)(this.m_point.X * 1e3f)) + Math.Floor((double)(this.m_point.Y * 1e3f)));
        }

        public override bool Equals(object obj)
        {
            MainPoint mainPoint = obj as MainPoint;
            if (mainPoint == null)
                return false;
            return GeomUtils.AlmostEqual(mainPoint.m_point, this.m_point);
        }

        public class MainPointListComparer : IEqualityComparer<List<MainPoint>>
        {
            public bool Equals(List<MainPoint> x, List<MainPoint> y)
            {
                // The comparison ignores order: the counts must be equal and each point of x must
                // be found in y by tolerant Equals.
                return x.Count == y.Count && x.TrueForAll(point => y.Contains(point));
            }

            public int GetHashCode(List<MainPoint> obj)
            {
                // XOR keeps the hash independent of order; a point appearing twice cancels out.
                int hashCode = 0;
                foreach (MainPoint mainPoint in obj)
                    hashCode ^= mainPoint.GetHashCode();
                return hashCode;
            }
        }
    }
}
