// Stand-in for the steel engine's curve value types (Autodesk.AdvanceSteel.Geometry): polylines with arc
// vertex data, lines, segments, arcs and extents, with their maths.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AdvanceSteel.Geometry
{
    /// <summary>What the segment starting at a polyline vertex is: straight, or an arc about a centre.</summary>
    public partial class VertexInfo
    {
        /// <summary>
        /// A polyline keeps its vertices and, in step with them, one entry per segment, where a
        /// null or non-arc entry means a straight segment to the next vertex. Normal comes from the
        /// Newell sum of the vertices, falling back to the first arc's normal and then Z. Area adds
        /// to the Newell polygon area each arc's circular segment, r²/2·(θ−sinθ), signed by whether
        /// the arc normal agrees, and a near-zero sweep counts as a full turn. GetClosestPointTo
        /// samples each arc as 32 chords, so its result near arcs is approximate. Reinitialize
        /// drops repeated vertices whatever its mode.
        /// </summary>
        public enum VertexInfoType { Line, Arc, iInvalid, iArc, Point, FILLET_VERTEX }

        public VertexInfo() { Type = VertexInfoType.Line; Center = new Point3d(); Normal = Vector3d.kZAxis; }

        public VertexInfo(double radius, Point3d center, Vector3d normal)
        {
            Type = VertexInfoType.Arc; Radius = radius; Center = center; Normal = normal;
        }

        public VertexInfoType Type { get; set; }
        public double Radius { get; set; }
        public Point3d Center { get; set; }
        public Vector3d Normal { get; set; }
    }

    /// <summary>
    /// A polyline: vertices, each with the data of the segment that starts at it (null or a line
    /// entry for a straight segment, an arc entry for an arc). One vertex with an arc entry is a full circle.
    /// </summary>
    public partial class Polyline3d
    {
        private const double Eps = 1e-9;
        private readonly List<Point3d> m_vertices = new List<Point3d>();
        private readonly List<VertexInfo> m_infos = new List<VertexInfo>();

        public Polyline3d() { }
        public Polyline3d(bool isClosed) { IsClosed = isClosed; }

        public Polyline3d(Point3d[] vertices, VertexInfo[] vertexInfo, bool isClosed, bool reinitialize)
        {
            IsClosed = isClosed;
            for (int i = 0; i < vertices.Length; i++)
                Append(vertices[i], vertexInfo != null && i < vertexInfo.Length ? vertexInfo[i] : null, false);
            if (reinitialize) Reinitialize();
        }

        public bool IsClosed { get; set; }
        public Point3d[] Vertices => m_vertices.ToArray();
        public VertexInfo[] VertexInformation => m_infos.ToArray();

        public void Append(Point3d vertex) => Append(vertex, null, false);

        public void Append(Point3d vertex, VertexInfo vertexInfo, bool reinitialize)
        {
            m_vertices.Add(vertex);
            m_infos.Add(vertexInfo);
            if (reinitialize) Reinitialize();
        }

        public void Reinitialize() => Reinitialize(0);

        /// <summary>Drops a vertex that repeats the one before it (and a closing vertex that repeats the first).</summary>
        public void Reinitialize(int mode)
        {
            for (int i = m_vertices.Count - 1; i > 0; i--)
            {
                if (m_vertices[i].DistanceTo(m_vertices[i - 1]) < Eps)
                {
                    m_vertices.RemoveAt(i);
                    m_infos.RemoveAt(i);
                }
            }
            if (IsClosed && m_vertices.Count > 2 && m_vertices[m_vertices.Count - 1].DistanceTo(m_vertices[0]) < Eps)
            {
                m_vertices.RemoveAt(m_vertices.Count - 1);
                m_infos.RemoveAt(m_infos.Count - 1);
            }
        }

        private bool IsArc(int i) => m_infos[i] != null && m_infos[i].Type == VertexInfo.VertexInfoType.Arc;

        public bool IsValid
        {
            get
            {
                if (m_vertices.Count == 1) return IsArc(0) && m_infos[0].Radius > 0;
                return m_vertices.Count >= 2 && m_vertices.Any(v => v.DistanceTo(m_vertices[0]) > Eps);
            }
        }

        private int SegmentCount => m_vertices.Count < 2 ? 0 : IsClosed ? m_vertices.Count : m_vertices.Count - 1;

        private Vector3d NewellVector()
        {
            double nx = 0, ny = 0, nz = 0;
            for (int i = 0; i < m_vertices.Count; i++)
            {
                Point3d a = m_vertices[i], b = m_vertices[(i + 1) % m_vertices.Count];
                nx += (a.y - b.y) * (a.z + b.z);
                ny += (a.z - b.z) * (a.x + b.x);
                nz += (a.x - b.x) * (a.y + b.y);
            }
            return new Vector3d(nx, ny, nz);
        }

        /// <summary>The plane normal: from the vertices (Newell), else from the first arc, else Z.</summary>
        public Vector3d Normal
        {
            get
            {
                Vector3d n = NewellVector();
                if (n.GetLength() > Eps) return n.Normalize();
                for (int i = 0; i < m_infos.Count; i++)
                    if (IsArc(i)) return m_infos[i].Normal.Normalize();
                return Vector3d.kZAxis;
            }
        }

        /// <summary>The enclosed area: the polygon of the vertices plus the circular segments of its arcs.</summary>
        public double Area
        {
            get
            {
                if (m_vertices.Count == 1)
                    return IsArc(0) ? Math.PI * m_infos[0].Radius * m_infos[0].Radius : 0;
                Vector3d n = Normal;
                double area = NewellVector().DotProduct(n) / 2;
                for (int i = 0; i < SegmentCount; i++)
                {
                    if (!IsArc(i)) continue;
                    VertexInfo vi = m_infos[i];
                    double sweep = SweepAngle(i);
                    double segment = vi.Radius * vi.Radius / 2 * (sweep - Math.Sin(sweep));
                    area += vi.Normal.DotProduct(n) >= 0 ? segment : -segment;
                }
                return Math.Abs(area);
            }
        }

        private double SweepAngle(int i)
        {
            VertexInfo vi = m_infos[i];
            Vector3d v1 = m_vertices[i].Subtract(vi.Center), v2 = m_vertices[(i + 1) % m_vertices.Count].Subtract(vi.Center);
            double sweep = v1.GetAngleTo(v2, vi.Normal);
            return sweep < Eps ? 2 * Math.PI : sweep;
        }

        /// <summary>The points of segment i: its two ends for a line, 33 points along it for an arc.</summary>
        internal List<Point3d> SegmentPoints(int i)
        {
            Point3d a = m_vertices[i], b = m_vertices[(i + 1) % m_vertices.Count];
            if (!IsArc(i)) return new List<Point3d> { a, b };
            VertexInfo vi = m_infos[i];
            double sweep = SweepAngle(i);
            Vector3d r = a.Subtract(vi.Center);
            var pts = new List<Point3d>();
            for (int k = 0; k <= 32; k++) pts.Add(vi.Center + r.RotateBy(sweep * k / 32, vi.Normal));
            return pts;
        }

        public Point3d GetClosestPointTo(Point3d point)
        {
            if (m_vertices.Count == 1 && IsArc(0))
            {
                VertexInfo c = m_infos[0];
                Point3d onPlane = point.OrthoProject(new Plane(c.Center, c.Normal));
                Vector3d dir = onPlane.Subtract(c.Center);
                return dir.IsZeroLength() ? m_vertices[0] : c.Center + dir.Normalize() * c.Radius;
            }
            Point3d best = m_vertices.FirstOrDefault();
            double bestDistance = best == null ? double.MaxValue : best.DistanceTo(point);
            for (int i = 0; i < SegmentCount; i++)
            {
                List<Point3d> pts = SegmentPoints(i);
                for (int k = 0; k + 1 < pts.Count; k++)
                {
                    Point3d p = new LineSeg3d(pts[k], pts[k + 1]).GetClosestPointTo(point);
                    double d = p.DistanceTo(point);
                    if (d < bestDistance) { bestDistance = d; best = p; }
                }
            }
            return best;
        }
    }

    /// <summary>An unbounded line through a point along a direction.</summary>
    public partial class Line3d
    {
        public Line3d(Point3d point, Vector3d direction) { Origin = point; Direction = direction.Normalize(); }

        public Point3d Origin { get; }
        public Vector3d Direction { get; }

        public Point3d GetClosestPointTo(Point3d point) => Origin + Direction * point.Subtract(Origin).DotProduct(Direction);
    }

    public partial class LineSeg3d
    {
        public LineSeg3d() : this(new Point3d(), new Point3d()) { }
        public LineSeg3d(Point3d start, Point3d end) { Set(start, end); }

        public Point3d StartPoint { get; private set; }
        public Point3d EndPoint { get; private set; }

        public void Set(Point3d start, Point3d end) { StartPoint = start; EndPoint = end; }

        public Point3d GetClosestPointTo(Point3d point)
        {
            Vector3d d = EndPoint.Subtract(StartPoint);
            double l2 = d.DotProduct(d);
            if (l2 < 1e-24) return StartPoint;
            double t = Math.Max(0, Math.Min(1, point.Subtract(StartPoint).DotProduct(d) / l2));
            return StartPoint + d * t;
        }

        public double DistanceTo(Point3d point) => GetClosestPointTo(point).DistanceTo(point);
    }

    /// <summary>A bounded circular arc given by its start, a point on it and its end.</summary>
    public partial class CircArc3d
    {
        public CircArc3d(Point3d start, Point3d pointOnArc, Point3d end) { StartPoint = start; MidPoint = pointOnArc; EndPoint = end; }

        public Point3d StartPoint { get; }
        public Point3d MidPoint { get; }
        public Point3d EndPoint { get; }
    }

    /// <summary>Axis-aligned extents of points.</summary>
    public partial class Extents
    {
        public Point3d MinPoint { get; private set; }
        public Point3d MaxPoint { get; private set; }

        public void Extend(Point3d[] points)
        {
            foreach (Point3d p in points) Extend(p);
        }

        public void Extend(Point3d p)
        {
            // Both corners stay null until the first point, which sets both; an Extents never
            // extended reports null corners.
            MinPoint = MinPoint == null ? p : new Point3d(Math.Min(MinPoint.x, p.x), Math.Min(MinPoint.y, p.y), Math.Min(MinPoint.z, p.z));
            MaxPoint = MaxPoint == null ? p : new Point3d(Math.Max(MaxPoint.x, p.x), Math.Max(MaxPoint.y, p.y), Math.Max(MaxPoint.z, p.z));
        }
    }
}
