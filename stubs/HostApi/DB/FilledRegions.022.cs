// Stand-in for the host API's fill patterns, filled regions, element types, transaction groups and room
// boundaries (Autodesk.Revit.DB.FillPattern, FillGrid, FillPatternElement, FilledRegionType, FilledRegion,
// ElementType, TransactionGroup, SpatialElementBoundaryOptions, BoundarySegment, Room.GetBoundarySegments).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum FillPatternTarget { Drafting = 0, Model = 1 }
    public enum FillPatternHostOrientation { ToView = 0, AsInHost = 1, ToHost = 2 }

    public partial class FillGrid
    {
        private List<double> m_segments = new List<double>();
        public UV Origin { get; set; } = new UV();
        public double Offset { get; set; }
        public double Angle { get; set; }
        public double Shift { get; set; }
        public void SetSegments(IList<double> segments) { m_segments = new List<double>(segments); }
        public IList<double> GetSegments() => new List<double>(m_segments);
    }

    public partial class FillPattern
    {
        private List<FillGrid> m_grids = new List<FillGrid>();

        public FillPattern(string name, FillPatternTarget target, FillPatternHostOrientation orientation)
        {
            Name = name; Target = target; HostOrientation = orientation;
        }

        /// <summary>A pattern of parallel lines (spacing2 = 0) or of crossing lines at right angles.</summary>
        public FillPattern(string name, FillPatternTarget target, FillPatternHostOrientation orientation, double angle, double spacing1, double spacing2)
            : this(name, target, orientation)
        {
            m_grids.Add(new FillGrid { Angle = angle, Offset = spacing1 });
            if (spacing2 > 0) m_grids.Add(new FillGrid { Angle = angle + Math.PI / 2, Offset = spacing2 });
        }

        public string Name { get; set; }
        public FillPatternTarget Target { get; }
        public FillPatternHostOrientation HostOrientation { get; }
        public int GridCount => m_grids.Count;
        public void SetFillGrids(IList<FillGrid> fillGrids) { m_grids = new List<FillGrid>(fillGrids); }
        public IList<FillGrid> GetFillGrids() => new List<FillGrid>(m_grids);
    }

    public partial class FillPatternElement : Element
    {
        internal FillPatternElement(Document document, ElementId id, Category category) : base(document, id, category) { }

        private FillPattern m_pattern;
        public FillPattern GetFillPattern() => m_pattern;

        public static FillPatternElement GetFillPatternElementByName(Document document, FillPatternTarget target, string name)
            => document.AllElements.OfType<FillPatternElement>().FirstOrDefault(e => e.Name == name && e.m_pattern.Target == target);

        public static FillPatternElement Create(Document document, FillPattern fillPattern)
        {
            if (GetFillPatternElementByName(document, fillPattern.Target, fillPattern.Name) != null)
                throw new Exceptions.ArgumentException("A fill pattern named " + fillPattern.Name + " exists already.");
            FillPatternElement e = document.CreateElement(BuiltInCategory.OST_FillPatterns, fillPattern.Name, (d, id, c) => new FillPatternElement(d, id, c));
            e.m_pattern = fillPattern;
            return e;
        }
    }

    /// <summary>A type of elements; its name is the element's name.</summary>
    public partial class ElementType : Element
    {
        internal ElementType(Document document, ElementId id, Category category) : base(document, id, category) { }

        /// <summary>A copy of this type under another name, with its values.</summary>
        public ElementType Duplicate(string name)
        {
            if (Document.AllElements.OfType<ElementType>().Any(t => t.GetType() == GetType() && t.Name == name))
                throw new Exceptions.ArgumentException("A type named " + name + " exists already.");
            ElementType copy = Document.CreateElement(Category.BuiltInCategory, name, MakeCopy);
            foreach (KeyValuePair<string, string> v in Values) copy.Values[v.Key] = v.Value;
            return copy;
        }

        internal virtual ElementType MakeCopy(Document document, ElementId id, Category category) => new ElementType(document, id, category);
    }

    public partial class FilledRegionType : ElementType
    {
        internal FilledRegionType(Document document, ElementId id, Category category) : base(document, id, category) { }
        internal override ElementType MakeCopy(Document document, ElementId id, Category category) => new FilledRegionType(document, id, category);

        public bool IsMasking { get => GetValue("Masking") == "1"; set => SetValue("Masking", value ? "1" : "0"); }
        public ElementId ForegroundPatternId
        {
            get => long.TryParse(GetValue("Foreground Pattern"), out long id) ? new ElementId(id) : ElementId.InvalidElementId;
            set => SetValue("Foreground Pattern", value.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    /// <summary>A region of a view filled with its type's pattern, bounded by curve loops.</summary>
    public partial class FilledRegion : Element
    {
        internal FilledRegion(Document document, ElementId id, Category category) : base(document, id, category) { }

        private List<CurveLoop> m_boundaries = new List<CurveLoop>();
        public IList<CurveLoop> GetBoundaries() => new List<CurveLoop>(m_boundaries);

        public static FilledRegion Create(Document document, ElementId typeId, ElementId viewId, IList<CurveLoop> boundaries)
        {
            if (!(document.GetElement(typeId) is FilledRegionType)) throw new Exceptions.ArgumentException("The type is no filled region type.");
            if (!(document.GetElement(viewId) is View)) throw new Exceptions.ArgumentException("The id is no view.");
            if (boundaries == null || boundaries.Count == 0 || boundaries.Any(l => l.NumberOfCurves() == 0))
                throw new Exceptions.ArgumentException("The boundaries are empty.");
            FilledRegion region = document.CreateElement(BuiltInCategory.OST_DetailComponents, "Filled region", (d, id, c) => new FilledRegion(d, id, c));
            region.m_boundaries = new List<CurveLoop>(boundaries);
            region.Values["Owner View"] = viewId.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            region.Values["Type"] = typeId.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return region;
        }
    }

    public partial class Document
    {
        /// <summary>The default type of a group: the first filled region type, made ("Solid fill") when the document has none.</summary>
        public ElementId GetDefaultElementTypeId(ElementTypeGroup defaultTypeId)
        {
            FilledRegionType type = AllElements.OfType<FilledRegionType>().FirstOrDefault()
                ?? CreateElement(BuiltInCategory.OST_DetailComponents, "Solid fill", (d, id, c) => new FilledRegionType(d, id, c), false);
            return type.Id;
        }
    }

    public partial class TransactionGroup : IDisposable
    {
        private readonly Document m_document;
        private Dictionary<long, KeyValuePair<Element, object[]>> m_snapshot;
        private TransactionStatus m_status = TransactionStatus.Uninitialized;

        public TransactionGroup(Document document, string name) { m_document = document; Name = name; }

        private string Name { get; }
        public TransactionStatus GetStatus() => m_status;

        public TransactionStatus Start()
        {
            if (m_status == TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The group has already been started.");
            m_snapshot = m_document.Capture();
            m_status = TransactionStatus.Started;
            return m_status;
        }

        public TransactionStatus Assimilate() => End(TransactionStatus.Committed);
        public TransactionStatus Commit() => End(TransactionStatus.Committed);

        /// <summary>Undoes every transaction committed in the group.</summary>
        public TransactionStatus RollBack()
        {
            if (m_status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The group has not been started.");
            m_document.Restore(m_snapshot);
            return End(TransactionStatus.RolledBack);
        }

        private TransactionStatus End(TransactionStatus status)
        {
            if (m_status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The group has not been started.");
            m_snapshot = null;
            m_status = status;
            return m_status;
        }

        public void Dispose()
        {
            if (m_status == TransactionStatus.Started) RollBack();
        }
    }

    public partial class SpatialElementBoundaryOptions { }

    public partial class BoundarySegment
    {
        private readonly Curve m_curve;
        internal BoundarySegment(Curve curve, ElementId elementId) { m_curve = curve; ElementId = elementId; }
        public ElementId ElementId { get; }
        public Curve GetCurve() => m_curve;
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    using System.Collections.Generic;

    public partial class Room
    {
        /// <summary>The room's boundary: one loop around its box at the box's bottom; none without a box.</summary>
        public IList<IList<BoundarySegment>> GetBoundarySegments(SpatialElementBoundaryOptions options)
        {
            List<IList<BoundarySegment>> loops = new List<IList<BoundarySegment>>();
            if (Extent == null) return loops;
            XYZ min = Extent.Min, max = Extent.Max;
            XYZ[] p = { new XYZ(min.X, min.Y, min.Z), new XYZ(max.X, min.Y, min.Z), new XYZ(max.X, max.Y, min.Z), new XYZ(min.X, max.Y, min.Z) };
            List<BoundarySegment> loop = new List<BoundarySegment>();
            for (int i = 0; i < 4; i++) loop.Add(new BoundarySegment(Line.CreateBound(p[i], p[(i + 1) % 4]), ElementId.InvalidElementId));
            loops.Add(loop);
            return loops;
        }
    }
}
