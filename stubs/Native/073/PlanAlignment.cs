// Stand-in for the native alignment engine's alignment object (part 073): a plain alignment of straight
// segments in plan through the points read from the stand-in's JSON (InfraMapper.FromInfraJSON), with a start
// station; arcs and spirals are not drawn. Distance is measured in plan along the segments, the elevation
// runs straight from point to point, and a station is the start station plus the distance. Each alignment is
// kept under a native address of its own (a block of one byte per segment and one more); its horizontal
// alignment is the same address, and the curve of segment i the address plus 1 + i.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Gardenia.AlignmentCLR
{
    internal sealed class PlanAlignment
    {
        private static readonly Dictionary<IntPtr, PlanAlignment> s_alignments = new Dictionary<IntPtr, PlanAlignment>();

        private readonly List<double[]> m_points;
        private double[] m_distances;

        internal PlanAlignment(List<double[]> points, double startStation)
        {
            m_points = points;
            StartStation = startStation;
            Measure();
        }

        internal double StartStation { get; private set; }
        internal double Length => m_distances[m_distances.Length - 1];
        internal int SegmentCount => m_points.Count - 1;

        /// <summary>Keeps the alignment under a new native address and returns it.</summary>
        internal static unsafe void* Register(PlanAlignment alignment)
        {
            IntPtr address = Marshal.AllocHGlobal(alignment.SegmentCount + 1);
            lock (s_alignments) s_alignments[address] = alignment;
            return address.ToPointer();
        }

        internal static unsafe void Release(void* address)
        {
            lock (s_alignments)
                if (address != null && s_alignments.Remove(new IntPtr(address))) Marshal.FreeHGlobal(new IntPtr(address));
        }

        /// <summary>The alignment kept under the address, or null.</summary>
        internal static unsafe PlanAlignment Of(void* address)
        {
            lock (s_alignments) return address != null && s_alignments.TryGetValue(new IntPtr(address), out PlanAlignment a) ? a : null;
        }

        /// <summary>The alignment and segment index of a curve's address, or null.</summary>
        internal static unsafe PlanAlignment OfCurve(void* address, out int segment)
        {
            long p = (long)address;
            lock (s_alignments)
                foreach (KeyValuePair<IntPtr, PlanAlignment> pair in s_alignments)
                {
                    segment = (int)(p - (long)pair.Key - 1);
                    if (segment >= 0 && segment < pair.Value.SegmentCount) return pair.Value;
                }
            segment = -1;
            return null;
        }

        internal static unsafe void* CurveAddress(void* alignment, int segment) => (byte*)alignment + 1 + segment;

        internal double[] Point(int index) => m_points[index];
        internal double DistanceAt(int index) => m_distances[index];

        private void Measure()
        {
            m_distances = new double[m_points.Count];
            for (int i = 1; i < m_points.Count; i++)
                m_distances[i] = m_distances[i - 1] + PlanLength(m_points[i - 1], m_points[i]);
        }

        private static double PlanLength(double[] a, double[] b) => System.Math.Sqrt((b[0] - a[0]) * (b[0] - a[0]) + (b[1] - a[1]) * (b[1] - a[1]));

        /// <summary>Scales the points (and so distances and stations) by the factor about the origin.</summary>
        internal void Scale(double factor, double[] origin)
        {
            foreach (double[] p in m_points)
                for (int k = 0; k < 3; k++) p[k] = origin[k] + (p[k] - origin[k]) * factor;
            StartStation *= factor;
            Measure();
        }

        /// <summary>The point at a distance and the unit plan direction there (with the grade as Z); false when
        /// the distance is off the alignment.</summary>
        internal bool PointAt(double distance, out double[] point, out double[] tangent)
        {
            point = tangent = null;
            const double tolerance = 1e-9;
            if (distance < -tolerance || distance > Length + tolerance) return false;
            distance = System.Math.Max(0.0, System.Math.Min(Length, distance));
            int i = 0;
            while (i < SegmentCount - 1 && distance > m_distances[i + 1]) i++;
            double[] a = m_points[i], b = m_points[i + 1];
            double length = m_distances[i + 1] - m_distances[i];
            double t = (distance - m_distances[i]) / length;
            point = new[] { a[0] + (b[0] - a[0]) * t, a[1] + (b[1] - a[1]) * t, a[2] + (b[2] - a[2]) * t };
            tangent = new[] { (b[0] - a[0]) / length, (b[1] - a[1]) / length, (b[2] - a[2]) / length };
            return true;
        }

        /// <summary>The distance of the point of the alignment nearest to (x, y) in plan.</summary>
        internal double DistanceAtPoint(double x, double y)
        {
            double best = double.MaxValue, distance = 0.0;
            for (int i = 0; i < SegmentCount; i++)
            {
                double[] a = m_points[i], b = m_points[i + 1];
                double dx = b[0] - a[0], dy = b[1] - a[1];
                double t = System.Math.Max(0.0, System.Math.Min(1.0, ((x - a[0]) * dx + (y - a[1]) * dy) / (dx * dx + dy * dy)));
                double ex = a[0] + dx * t - x, ey = a[1] + dy * t - y;
                double d2 = ex * ex + ey * ey;
                if (d2 < best - 1e-12)
                {
                    best = d2;
                    distance = m_distances[i] + (m_distances[i + 1] - m_distances[i]) * t;
                }
            }
            return distance;
        }
    }
}
