// Stand-in for the host API's solids (Autodesk.Revit.DB.Solid, Face, PlanarFace, Edge, their arrays, UV,
// IntersectionResult, SolidCurveIntersection, SolidOptions, GeometryCreationUtilities, BooleanOperationsUtils,
// SolidUtils), including the non-public members the steel modeler part calls (reached through
// InternalsVisibleTo). The host's solid kernel is not rebuilt: a solid here is a set of disjoint boxes in one
// orthonormal frame, made by extruding or sweeping a rectangle along a straight line; boolean operations,
// half-space cuts and transforms work on those boxes. Other shapes are refused with the host's InvalidOperationException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Autodesk.SteelConnections.ASRvtModeler")]

namespace Autodesk.Revit.DB
{
    public partial class UV
    {
        public UV(double u, double v) { U = u; V = v; }
        public double U { get; }
        public double V { get; }
    }

    public partial class IntersectionResult
    {
        public XYZ XYZPoint { get; internal set; }
        public UV UVPoint { get; internal set; }
        public double Distance { get; internal set; }
    }

    public partial class SolidOptions
    {
        public SolidOptions(ElementId materialId, ElementId graphicsStyleId) { MaterialId = materialId; GraphicsStyleId = graphicsStyleId; }
        public ElementId MaterialId { get; set; }
        public ElementId GraphicsStyleId { get; set; }
        /// <summary>Key recorded on the faces and edges an operation makes (non-public in the host).</summary>
        internal int ExtraFaceAndEdgeHistoryKey { get; set; } = -1;
    }

    /// <summary>Options of a solid copy: the history key of its faces and edges (non-public in the host).</summary>
    internal partial class SolidGeometryOptions
    {
        public SolidGeometryOptions(int extraFaceAndEdgeHistoryKey) { ExtraFaceAndEdgeHistoryKey = extraFaceAndEdgeHistoryKey; }
        public int ExtraFaceAndEdgeHistoryKey { get; }
    }

    public partial class SolidCurveIntersectionOptions { }

    public partial class SolidCurveIntersection
    {
        private readonly List<Curve> m_segments;
        internal SolidCurveIntersection(List<Curve> segments) { m_segments = segments; }
        public int SegmentCount => m_segments.Count;
        public Curve GetCurveSegment(int index) => m_segments[index];
    }

    public partial class FaceArray : IEnumerable
    {
        private readonly List<Face> m_items = new List<Face>();
        public int Size => m_items.Count;
        public Face this[int index] => m_items[index];
        public void Append(Face face) => m_items.Add(face);
        public IEnumerator GetEnumerator() => m_items.GetEnumerator();
    }

    public partial class EdgeArray : IEnumerable
    {
        private readonly List<Edge> m_items = new List<Edge>();
        public int Size => m_items.Count;
        public Edge this[int index] => m_items[index];
        public void Append(Edge edge) => m_items.Add(edge);
        public IEnumerator GetEnumerator() => m_items.GetEnumerator();
    }

    public partial class EdgeArrayArray : IEnumerable
    {
        private readonly List<EdgeArray> m_items = new List<EdgeArray>();
        public int Size => m_items.Count;
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public EdgeArray this[int index] => m_items[index];
        public EdgeArray get_Item(int index) => m_items[index];
        public void Append(EdgeArray loop) => m_items.Add(loop);
        public IEnumerator GetEnumerator() => m_items.GetEnumerator();
    }

    public abstract partial class Face : GeometryObject
    {
        public abstract EdgeArrayArray EdgeLoops { get; }
        public abstract XYZ ComputeNormal(UV point);
        /// <summary>The foot of the point on the face, or null when it falls outside the face.</summary>
        public abstract IntersectionResult Project(XYZ point);
        internal abstract UV ToUV(XYZ point);
    }

    /// <summary>A rectangular face of a box: outward normal, one corner as origin, one loop of four edges.</summary>
    public partial class PlanarFace : Face
    {
        private readonly EdgeArrayArray m_loops = new EdgeArrayArray();
        private readonly XYZ[] m_corners;

        internal PlanarFace(XYZ[] corners, XYZ normal)
        {
            m_corners = corners;
            FaceNormal = normal;
            XVector = (corners[1] - corners[0]).Normalize();
            YVector = FaceNormal.CrossProduct(XVector);
        }

        public XYZ FaceNormal { get; }
        public XYZ Origin => m_corners[0];
        public XYZ XVector { get; }
        public XYZ YVector { get; }
        public override EdgeArrayArray EdgeLoops => m_loops;
        internal EdgeArray Loop => m_loops[0];

        public override XYZ ComputeNormal(UV point) => FaceNormal;
        internal override UV ToUV(XYZ point) => new UV((point - Origin).DotProduct(XVector), (point - Origin).DotProduct(YVector));

        public override IntersectionResult Project(XYZ point)
        {
            double distance = (point - Origin).DotProduct(FaceNormal);
            XYZ foot = point - FaceNormal * distance;
            UV uv = ToUV(foot);
            UV far = ToUV(m_corners[2]);
            const double tol = 1e-9;
            if (uv.U < Math.Min(0, far.U) - tol || uv.U > Math.Max(0, far.U) + tol || uv.V < Math.Min(0, far.V) - tol || uv.V > Math.Max(0, far.V) + tol)
                return null;
            return new IntersectionResult { XYZPoint = foot, UVPoint = uv, Distance = Math.Abs(distance) };
        }
    }

    /// <summary>A straight edge between two faces; it runs start to end along its first face's loop.</summary>
    public partial class Edge : GeometryObject
    {
        private readonly XYZ m_start;
        private readonly XYZ m_end;
        private readonly Face[] m_faces = new Face[2];

        internal Edge(XYZ start, XYZ end, Face first) { m_start = start; m_end = end; m_faces[0] = first; }
        internal void SetSecondFace(Face face) => m_faces[1] = face;

        public Curve AsCurve() => Line.CreateBound(m_start, m_end);
        public Curve AsCurveFollowingFace(Face face) => face == m_faces[1] ? Line.CreateBound(m_end, m_start) : AsCurve();
        public IList<XYZ> Tessellate() => new List<XYZ> { m_start, m_end };
        public Face GetFace(int index) => m_faces[index];
        public UV EvaluateOnFace(double param, Face face) => face.ToUV(m_start + (m_end - m_start) * param);
    }

    public partial class Solid : GeometryObject, IDisposable
    {
        /// <summary>Axis-aligned box in the solid's frame.</summary>
        internal struct Box
        {
            public double[] Min, Max;
            public Box(double[] min, double[] max) { Min = min; Max = max; }
            public double Volume => (Max[0] - Min[0]) * (Max[1] - Min[1]) * (Max[2] - Min[2]);
            public bool IsEmpty => Max[0] - Min[0] < 1e-9 || Max[1] - Min[1] < 1e-9 || Max[2] - Min[2] < 1e-9;
        }

        internal Transform Frame;
        internal List<Box> Boxes = new List<Box>();
        internal int HistoryKey = -1;
        private FaceArray m_faces;
        private EdgeArray m_edges;

        internal Solid(Transform frame, IEnumerable<Box> boxes, int historyKey)
        {
            Frame = frame; Boxes = boxes.Where(b => !b.IsEmpty).ToList(); HistoryKey = historyKey;
        }

        public FaceArray Faces { get { Build(); return m_faces; } }
        public EdgeArray Edges { get { Build(); return m_edges; } }
        public double Volume => Boxes.Sum(b => b.Volume);

        public XYZ ComputeCentroid()
        {
            double v = Volume;
            if (v <= 0) return Frame.Origin;
            double[] c = new double[3];
            foreach (Box b in Boxes)
                for (int i = 0; i < 3; i++) c[i] += (b.Min[i] + b.Max[i]) / 2 * b.Volume / v;
            return Frame.OfPoint(new XYZ(c[0], c[1], c[2]));
        }

        /// <summary>
        /// Does nothing in this stub; in the host, Dispose releases the solid's native object.
        /// </summary>
        public void Dispose() { }

        internal void Changed() { m_faces = null; m_edges = null; Boxes.RemoveAll(b => b.IsEmpty); }

        internal double[] ToLocal(XYZ p)
        {
            XYZ d = p - Frame.Origin;
            return new[] { d.DotProduct(Frame.BasisX), d.DotProduct(Frame.BasisY), d.DotProduct(Frame.BasisZ) };
        }

        private XYZ ToWorld(double[] l) => Frame.OfPoint(new XYZ(l[0], l[1], l[2]));

        // corners of a face, counter-clockwise about its outward normal; corner bit 1 = max x, 2 = max y, 4 = max z
        private static readonly int[][] s_faceCorners =
        {
            new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 }, new[] { 0, 1, 5, 4 }, new[] { 2, 6, 7, 3 }, new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 },
        };

        /// <summary>
        /// Each box gets its own six faces and twelve edges, even where two boxes touch, so Faces
        /// and Edges also list the walls between neighbouring boxes; the host's solid has faces and
        /// edges only on its outer boundary.
        /// </summary>
        private void Build()
        {
            if (m_faces != null) return;
            m_faces = new FaceArray();
            m_edges = new EdgeArray();
            XYZ[] axes = { Frame.BasisX, Frame.BasisY, Frame.BasisZ };
            foreach (Box b in Boxes)
            {
                XYZ[] corners = new XYZ[8];
                for (int i = 0; i < 8; i++)
                    corners[i] = ToWorld(new[] { (i & 1) != 0 ? b.Max[0] : b.Min[0], (i & 2) != 0 ? b.Max[1] : b.Min[1], (i & 4) != 0 ? b.Max[2] : b.Min[2] });
                var edges = new Dictionary<int, Edge>();
                for (int f = 0; f < 6; f++)
                {
                    int[] ids = s_faceCorners[f];
                    var face = new PlanarFace(ids.Select(i => corners[i]).ToArray(), f % 2 == 0 ? axes[f / 2].Negate() : axes[f / 2]);
                    var loop = new EdgeArray();
                    for (int k = 0; k < 4; k++)
                    {
                        int a = ids[k], c = ids[(k + 1) % 4];
                        int key = Math.Min(a, c) * 8 + Math.Max(a, c);
                        if (edges.TryGetValue(key, out Edge edge)) edge.SetSecondFace(face);
                        else { edge = new Edge(corners[a], corners[c], face); edges.Add(key, edge); m_edges.Append(edge); }
                        loop.Append(edge);
                    }
                    face.EdgeLoops.Append(loop);
                    m_faces.Append(face);
                }
            }
        }

        /// <summary>
        /// The options are ignored, and the curve is replaced by its tessellation, so every
        /// returned segment is a straight Line, even for an arc; the host returns pieces of the
        /// input curve itself.
        /// </summary>
        public SolidCurveIntersection IntersectWithCurve(Curve curve, SolidCurveIntersectionOptions options)
        {
            IList<XYZ> pts = curve.Tessellate();
            var intervals = new List<double[]>();
            foreach (Box b in Boxes)
            {
                for (int k = 0; k + 1 < pts.Count; k++)
                {
                    double[] p = ToLocal(pts[k]), q = ToLocal(pts[k + 1]);
                    double t0 = 0, t1 = 1;
                    for (int i = 0; i < 3 && t0 <= t1; i++)
                    {
                        double d = q[i] - p[i];
                        if (Math.Abs(d) < 1e-15)
                        {
                            if (p[i] < b.Min[i] - 1e-9 || p[i] > b.Max[i] + 1e-9) t1 = -1;
                            continue;
                        }
                        double a = (b.Min[i] - p[i]) / d, c = (b.Max[i] - p[i]) / d;
                        t0 = Math.Max(t0, Math.Min(a, c));
                        t1 = Math.Min(t1, Math.Max(a, c));
                    }
                    if (t0 <= t1) intervals.Add(new[] { k + t0, k + t1 });
                }
            }
            var segments = new List<Curve>();
            XYZ At(double t)
            {
                int k = Math.Min((int)Math.Floor(t), pts.Count - 2);
                return pts[k] + (pts[k + 1] - pts[k]) * (t - k);
            }
            foreach (double[] merged in Merge(intervals))
            {
                XYZ s = At(merged[0]), e = At(merged[1]);
                if (s.DistanceTo(e) > 1e-9) segments.Add(Line.CreateBound(s, e));
            }
            return new SolidCurveIntersection(segments);
        }

        private static IEnumerable<double[]> Merge(List<double[]> intervals)
        {
            double[] current = null;
            foreach (double[] i in intervals.OrderBy(i => i[0]))
            {
                if (current != null && i[0] <= current[1] + 1e-9) current[1] = Math.Max(current[1], i[1]);
                else { if (current != null) yield return current; current = (double[])i.Clone(); }
            }
            if (current != null) yield return current;
        }

        /// <summary>This solid's frame axis parallel to the direction, or throws: the boxes only meet square-on.</summary>
        internal int AxisAlong(XYZ direction)
        {
            XYZ d = direction.Normalize();
            XYZ[] axes = { Frame.BasisX, Frame.BasisY, Frame.BasisZ };
            for (int i = 0; i < 3; i++)
                if (Math.Abs(Math.Abs(axes[i].DotProduct(d)) - 1) < 1e-9) return i;
            throw new Exceptions.InvalidOperationException("The stand-in's box solids meet only planes and boxes square to their axes.");
        }

        /// <summary>The other solid's boxes in this solid's frame.</summary>
        internal List<Box> BoxesOf(Solid other)
        {
            AxisAlong(other.Frame.BasisX); AxisAlong(other.Frame.BasisY); AxisAlong(other.Frame.BasisZ);
            var result = new List<Box>();
            foreach (Box b in other.Boxes)
            {
                double[] p = ToLocal(other.Frame.OfPoint(new XYZ(b.Min[0], b.Min[1], b.Min[2])));
                double[] q = ToLocal(other.Frame.OfPoint(new XYZ(b.Max[0], b.Max[1], b.Max[2])));
                result.Add(new Box(new[] { Math.Min(p[0], q[0]), Math.Min(p[1], q[1]), Math.Min(p[2], q[2]) },
                                   new[] { Math.Max(p[0], q[0]), Math.Max(p[1], q[1]), Math.Max(p[2], q[2]) }));
            }
            return result;
        }

        internal static Box? Intersection(Box a, Box b)
        {
            var r = new Box(new double[3], new double[3]);
            for (int i = 0; i < 3; i++) { r.Min[i] = Math.Max(a.Min[i], b.Min[i]); r.Max[i] = Math.Min(a.Max[i], b.Max[i]); }
            return r.IsEmpty ? (Box?)null : r;
        }

        /// <summary>a minus b as disjoint boxes (at most six).</summary>
        internal static List<Box> Difference(Box a, Box b)
        {
            if (Intersection(a, b) == null) return new List<Box> { a };
            var pieces = new List<Box>();
            double[] min = (double[])a.Min.Clone(), max = (double[])a.Max.Clone();
            for (int i = 0; i < 3; i++)
            {
                if (b.Min[i] > min[i])
                {
                    double[] m = (double[])max.Clone(); m[i] = b.Min[i];
                    pieces.Add(new Box((double[])min.Clone(), m));
                    min[i] = b.Min[i];
                }
                if (b.Max[i] < max[i])
                {
                    double[] m = (double[])min.Clone(); m[i] = b.Max[i];
                    pieces.Add(new Box(m, (double[])max.Clone()));
                    max[i] = b.Max[i];
                }
            }
            return pieces.Where(p => !p.IsEmpty).ToList();
        }

        internal static List<Box> Subtract(IEnumerable<Box> from, IEnumerable<Box> tools)
        {
            List<Box> result = from.ToList();
            foreach (Box t in tools) result = result.SelectMany(r => Difference(r, t)).ToList();
            return result;
        }
    }

    public enum BooleanOperationsType { Union, Difference, Intersect }

    public static partial class GeometryCreationUtilities
    {
        /// <summary>A rectangle (first loop) extruded along the direction; further rectangles are holes through it.</summary>
        public static Solid CreateExtrusionGeometry(IList<CurveLoop> profileLoops, XYZ extrusionDir, double extrusionDist, SolidOptions options)
            => Prism(profileLoops, extrusionDir, 0, extrusionDist, options?.ExtraFaceAndEdgeHistoryKey ?? -1);

        public static Solid CreateExtrusionGeometry(IList<CurveLoop> profileLoops, XYZ extrusionDir, double extrusionDist)
            => CreateExtrusionGeometry(profileLoops, extrusionDir, extrusionDist, null);

        /// <summary>The profile swept along a straight path; the profile sits at the path's attachment parameter.</summary>
        public static Solid CreateSweptGeometry(CurveLoop sweepPath, int pathAttachmentCrvIdx, double pathAttachmentParam, IList<CurveLoop> profileLoops)
        {
            List<Curve> path = sweepPath.ToList();
            if (path.Count != 1 || !(path[0] is Line line))
                throw new Exceptions.InvalidOperationException("The stand-in sweeps along one straight line only.");
            double start = line.GetEndParameter(0);
            return Prism(profileLoops, line.Direction, start - pathAttachmentParam, start - pathAttachmentParam + line.Length, -1);
        }

        /// <summary>
        /// Always throws in this stub; the host revolves the profiles about the Z axis of the frame
        /// between the two angles.
        /// </summary>
        public static Solid CreateRevolvedGeometry(Frame coordinateFrame, IList<CurveLoop> profileLoops, double startAngle, double endAngle)
            => throw new Exceptions.InvalidOperationException("The stand-in's solid kernel makes boxes only; it does not revolve profiles.");

        private static Solid Prism(IList<CurveLoop> loops, XYZ direction, double from, double to, int historyKey)
        {
            if (loops == null || loops.Count == 0 || direction.IsZeroLength() || to <= from)
                throw new Exceptions.ArgumentException("An extrusion needs a profile, a direction and a length.");
            List<XYZ> outer = Corners(loops[0]);
            XYZ z = direction.Normalize();
            XYZ x = (outer[1] - outer[0]).Normalize();
            var frame = new Transform { Origin = outer[0], BasisX = x, BasisY = z.CrossProduct(x), BasisZ = z };
            var solid = new Solid(frame, new Solid.Box[0], historyKey);
            Solid.Box BoxOf(CurveLoop loop)
            {
                List<XYZ> c = Corners(loop);
                double[][] l = c.Select(solid.ToLocal).ToArray();
                for (int k = 0; k < 4; k++)
                {
                    double[] p = l[k], q = l[(k + 1) % 4];
                    bool alongX = Math.Abs(p[1] - q[1]) < 1e-9, alongY = Math.Abs(p[0] - q[0]) < 1e-9;
                    if (Math.Abs(p[2]) > 1e-9 || !(alongX || alongY))
                        throw new Exceptions.InvalidOperationException("The stand-in extrudes rectangles square to the direction only.");
                }
                return new Solid.Box(new[] { l.Min(p => p[0]), l.Min(p => p[1]), from }, new[] { l.Max(p => p[0]), l.Max(p => p[1]), to });
            }
            solid.Boxes.Add(BoxOf(loops[0]));
            solid.Boxes = Solid.Subtract(solid.Boxes, loops.Skip(1).Select(BoxOf));
            solid.Changed();
            return solid;
        }

        private static List<XYZ> Corners(CurveLoop loop)
        {
            List<Curve> curves = loop.ToList();
            if (curves.Count != 4 || curves.Any(c => !(c is Line)))
                throw new Exceptions.InvalidOperationException("The stand-in's solid kernel makes boxes only: a profile is a rectangle of four lines.");
            return curves.Select(c => c.GetEndPoint(0)).ToList();
        }
    }

    public static partial class BooleanOperationsUtils
    {
        /// <summary>Keeps the part of the solid on the side of the plane its normal points to.</summary>
        public static void CutWithHalfSpaceModifyingOriginalSolid(Solid solid, Plane plane)
        {
            int axis = solid.AxisAlong(plane.Normal);
            double level = solid.ToLocal(plane.Origin)[axis];
            XYZ[] axes = { solid.Frame.BasisX, solid.Frame.BasisY, solid.Frame.BasisZ };
            bool keepAbove = axes[axis].DotProduct(plane.Normal) > 0;
            for (int i = 0; i < solid.Boxes.Count; i++)
            {
                Solid.Box b = solid.Boxes[i];
                if (keepAbove) b.Min[axis] = Math.Max(b.Min[axis], level); else b.Max[axis] = Math.Min(b.Max[axis], level);
            }
            solid.Changed();
        }

        internal static void CutWithHalfSpaceModifyingOriginalSolidInternal(Solid solid, Plane plane, SolidOptions options)
        {
            CutWithHalfSpaceModifyingOriginalSolid(solid, plane);
            solid.HistoryKey = options.ExtraFaceAndEdgeHistoryKey;
        }

        internal static void ExecuteBooleanOperationModifyingOriginalSolidInternal(Solid solid0, Solid solid1, BooleanOperationsType type, SolidOptions options)
        {
            if (solid0 == null || solid1 == null) throw new Exceptions.ArgumentException("A boolean operation needs two solids.");
            List<Solid.Box> other = solid0.BoxesOf(solid1);
            switch (type)
            {
                case BooleanOperationsType.Union:
                    solid0.Boxes.AddRange(Solid.Subtract(other, solid0.Boxes));
                    break;
                case BooleanOperationsType.Difference:
                    solid0.Boxes = Solid.Subtract(solid0.Boxes, other);
                    break;
                case BooleanOperationsType.Intersect:
                    solid0.Boxes = solid0.Boxes.SelectMany(a => other.Select(b => Solid.Intersection(a, b)))
                                               .Where(b => b != null).Select(b => b.Value).ToList();
                    break;
            }
            solid0.HistoryKey = options.ExtraFaceAndEdgeHistoryKey;
            solid0.Changed();
        }
    }

    public static partial class SolidUtils
    {
        public static Solid Clone(Solid solid) =>
            new Solid(new Transform(solid.Frame), solid.Boxes.Select(b => new Solid.Box((double[])b.Min.Clone(), (double[])b.Max.Clone())), solid.HistoryKey);

        internal static Solid Clone(Solid solid, SolidGeometryOptions options)
        {
            Solid copy = Clone(solid);
            copy.HistoryKey = options.ExtraFaceAndEdgeHistoryKey;
            return copy;
        }

        /// <summary>Moves the solid by a rigid transform (non-public in the host).</summary>
        internal static void TransformSolid(Solid solid, Transform transform)
        {
            Transform f = solid.Frame;
            solid.Frame = new Transform
            {
                Origin = transform.OfPoint(f.Origin), BasisX = transform.OfVector(f.BasisX),
                BasisY = transform.OfVector(f.BasisY), BasisZ = transform.OfVector(f.BasisZ),
            };
            solid.Changed();
        }
    }
}
