// Stand-in for the host API members the 3D geometry and property exporter uses: element unique ids
// and disposal (Autodesk.Revit.DB.Element.UniqueId/Dispose/GetOrderedParameters), parameter ids and
// value strings, internal definitions, the element iterator and type filters, transforms (identity,
// inverse), curve evaluation, section boxes, the camera of an exported view, symbol geometry ids,
// graphics styles, cut utilities, placed views of a sheet, link transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.DB
{
    public partial class Element : IDisposable
    {
        /// <summary>The document's episode id (from its path) and the element id: "guid-000000ab".</summary>
        public string UniqueId => Document.EpisodeId + "-" + Id.Value.ToString("x8", CultureInfo.InvariantCulture);

        /// <summary>The parameters in the order the property palette shows them (by name).</summary>
        public IList<Parameter> GetOrderedParameters()
            => Parameters.Cast<Parameter>().OrderBy(p => p.Definition.Name, StringComparer.Ordinal).ToList();

        public void Dispose() { }
    }

    public partial class Document
    {
        /// <summary>True for a document opened as a link of another (the stand-in opens no links).</summary>
        public bool IsLinked { get; internal set; }

        internal string EpisodeId
        {
            get
            {
                using (MD5 md5 = MD5.Create())
                    return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(PathName ?? string.Empty))).ToString();
            }
        }
    }

    public partial class Parameter
    {
        /// <summary>A built-in parameter's id is its enum value; any other a positive id from its name.</summary>
        public ElementId Id
        {
            get
            {
                var builtIn = (Definition as InternalDefinition)?.BuiltInParameter ?? BuiltInParameter.INVALID;
                if (builtIn != BuiltInParameter.INVALID) return new ElementId((long)builtIn);
                uint h = 2166136261;
                foreach (char c in Definition.Name) h = (h ^ c) * 16777619;
                return new ElementId((long)(h & 0x7fffffff) + 1);
            }
        }

        public string AsValueString() => AsString();
    }

    public partial class Definition
    {
        public ForgeTypeId GetGroupTypeId() => new ForgeTypeId(string.Empty);
    }

    public partial class InternalDefinition
    {
        public ElementId Id => new ElementId((long)BuiltInParameter);
        public bool VariesAcrossGroups => false;
        public bool Visible => true;
        public bool IsValidObject => true;
        public ForgeTypeId GetParameterTypeId() => new ForgeTypeId(BuiltInParameter == BuiltInParameter.INVALID ? string.Empty : "parameter:" + BuiltInParameter);
        public ForgeTypeId GetTypeId() => GetParameterTypeId();
    }

    public static partial class LabelUtils
    {
        public static string GetLabelFor(BuiltInParameter parameter, LanguageType language)
            => Parameter.BuiltInNames.TryGetValue(parameter, out string name) ? name : parameter.ToString();
    }

    public partial class FilteredElementIterator : IEnumerator<Element>
    {
        private readonly IEnumerator<Element> m_inner;
        internal FilteredElementIterator(IEnumerable<Element> elements) { m_inner = elements.ToList().GetEnumerator(); }
        public Element Current => m_inner.Current;
        object IEnumerator.Current => Current;
        public bool MoveNext() => m_inner.MoveNext();
        public void Reset() => m_inner.Reset();
        public void Dispose() { }
    }

    public partial class FilteredElementCollector
    {
        public FilteredElementIterator GetElementIterator() => new FilteredElementIterator(ToElements());
    }

    public partial class ElementIsElementTypeFilter : ElementFilter, IDisposable
    {
        private readonly bool m_inverted;
        public ElementIsElementTypeFilter() : this(false) { }
        public ElementIsElementTypeFilter(bool inverted) { m_inverted = inverted; }
        internal override bool Passes(Element element) => (element is ElementType) != m_inverted;
        public void Dispose() { }
    }

    public partial class LogicalOrFilter : ElementFilter, IDisposable
    {
        private readonly ElementFilter[] m_filters;
        public LogicalOrFilter(ElementFilter filter1, ElementFilter filter2) { m_filters = new[] { filter1, filter2 }; }
        public LogicalOrFilter(IList<ElementFilter> filters) { m_filters = filters.ToArray(); }
        internal override bool Passes(Element element) => m_filters.Any(f => f.Passes(element));
        public void Dispose() { }
    }

    public partial class FamilyInstance
    {
        /// <summary>The nested instances: the ids in the value "SubComponents" (comma separated).</summary>
        public ICollection<ElementId> GetSubComponentIds()
            => (GetValue("SubComponents") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => new ElementId(long.Parse(s.Trim(), CultureInfo.InvariantCulture))).ToList();
    }

    public partial class Transform
    {
        public bool IsIdentity => Origin.IsAlmostEqualTo(XYZ.Zero) && BasisX.IsAlmostEqualTo(XYZ.BasisX) && BasisY.IsAlmostEqualTo(XYZ.BasisY) && BasisZ.IsAlmostEqualTo(XYZ.BasisZ);

        /// <summary>The inverse of this (orthonormal or general) transform.</summary>
        public Transform Inverse
        {
            get
            {
                double a = BasisX.X, b = BasisY.X, c = BasisZ.X, d = BasisX.Y, e = BasisY.Y, f = BasisZ.Y, g = BasisX.Z, h = BasisY.Z, i = BasisZ.Z;
                double det = a * (e * i - f * h) - b * (d * i - f * g) + c * (d * h - e * g);
                if (Math.Abs(det) < 1e-12) throw new Exceptions.InvalidOperationException("The transform is not invertible.");
                var inv = new Transform
                {
                    BasisX = new XYZ((e * i - f * h) / det, -(d * i - f * g) / det, (d * h - e * g) / det),
                    BasisY = new XYZ(-(b * i - c * h) / det, (a * i - c * g) / det, -(a * h - b * g) / det),
                    BasisZ = new XYZ((b * f - c * e) / det, -(a * f - c * d) / det, (a * e - b * d) / det),
                };
                inv.Origin = -inv.OfVector(Origin);
                return inv;
            }
        }
    }

    public partial class Curve
    {
        public virtual bool IsCyclic => false;
        public ElementId GraphicsStyleId { get; internal set; } = ElementId.InvalidElementId;

        /// <summary>The point at a parameter (normalized: 0..1 along the curve); points between the end points.</summary>
        public virtual XYZ Evaluate(double parameter, bool normalized)
        {
            double t = parameter;
            if (!normalized)
            {
                double s = GetEndParameter(0), e = GetEndParameter(1);
                t = Math.Abs(e - s) < 1e-12 ? 0 : (parameter - s) / (e - s);
            }
            XYZ p0 = GetEndPoint(0), p1 = GetEndPoint(1);
            return p0 + (p1 - p0) * t;
        }
    }

    public partial class BoundingBoxXYZ
    {
        public void ExpandBy(double delta)
        {
            Min = new XYZ(Min.X - delta, Min.Y - delta, Min.Z - delta);
            Max = new XYZ(Max.X + delta, Max.Y + delta, Max.Z + delta);
        }
    }

    public partial class Color
    {
        public bool IsValid => true;
    }

    public partial class Category : IDisposable
    {
        public Color LineColor => new Color(0, 0, 0);
        public void Dispose() { }
    }

    public partial class GraphicsStyle : Element
    {
        internal GraphicsStyle(Document document, ElementId id, Category category) : base(document, id, category) { }
        public Category GraphicsStyleCategory => Category;
    }

    public static partial class UnitTypeId
    {
        public static ForgeTypeId Decimeters => new ForgeTypeId("unit:decimeters");
    }

    public static class SolidSolidCutUtils
    {
        /// <summary>The elements cutting this one: the ids in the value "CutBy" (comma separated).</summary>
        public static ICollection<ElementId> GetCuttingSolids(Element element)
            => (element.GetValue("CutBy") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => new ElementId(long.Parse(s.Trim(), CultureInfo.InvariantCulture))).ToList();
    }

    public static class InstanceVoidCutUtils
    {
        public static ICollection<ElementId> GetCuttingVoidInstances(Element element) => new List<ElementId>();
    }

    public partial class Level
    {
        /// <summary>The first plan view associated with this level; invalid when there is none.</summary>
        public ElementId FindAssociatedPlanViewId()
            => Document.AllElements.OfType<ViewPlan>().FirstOrDefault(v => v.GenLevel != null && v.GenLevel.Id == Id)?.Id ?? ElementId.InvalidElementId;
    }

    public partial class ViewSheet
    {
        /// <summary>The views placed on the sheet: the ids in the value "Views" (comma separated).</summary>
        public ISet<ElementId> GetAllPlacedViews()
            => new HashSet<ElementId>((GetValue("Views") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => new ElementId(long.Parse(s.Trim(), CultureInfo.InvariantCulture))));
    }

    public partial class RevitLinkInstance
    {
        public Transform GetTotalTransform() => GetTransform();
    }

    public partial class View3D
    {
        /// <summary>The section box: the value "SectionBox" as "minX,minY,minZ,maxX,maxY,maxZ".</summary>
        public bool IsSectionBoxActive => GetSectionBox() != null;

        public BoundingBoxXYZ GetSectionBox()
        {
            string text = GetValue("SectionBox");
            if (string.IsNullOrEmpty(text)) return null;
            double[] v = text.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return new BoundingBoxXYZ { Min = new XYZ(v[0], v[1], v[2]), Max = new XYZ(v[3], v[4], v[5]) };
        }
    }

    public partial class CameraInfo
    {
        internal CameraInfo(bool perspective, double targetDistance, double horizontalExtent, double verticalExtent)
        {
            IsPespective = perspective;
            TargetDistance = targetDistance;
            HorizontalExtent = horizontalExtent;
            VerticalExtent = verticalExtent;
        }
        public bool IsPespective { get; }
        public double TargetDistance { get; }
        public double HorizontalExtent { get; }
        public double VerticalExtent { get; }
    }

    public partial class ViewNode
    {
        /// <summary>The camera of the exported view: orthographic over the view's scene box unless the view is perspective.</summary>
        public CameraInfo GetCameraInfo()
        {
            View3D view = m_document?.GetElement(ViewId) as View3D;
            return new CameraInfo(view != null && view.IsPerspective, 100.0, 100.0, 100.0);
        }

        internal Document m_document;
    }

    public partial class SymbolGeometryId
    {
        internal SymbolGeometryId(ElementId symbolId, string uniqueId) { SymbolId = symbolId; m_uniqueId = uniqueId; }
        private readonly string m_uniqueId;
        public ElementId SymbolId { get; }
        public string AsUniqueIdentifier() => m_uniqueId;
    }

    public partial class InstanceNode
    {
        internal SymbolGeometryId m_symbolGeometryId;
        public SymbolGeometryId GetSymbolGeometryId() => m_symbolGeometryId ?? new SymbolGeometryId(ElementId.InvalidElementId, string.Empty);
    }

    public partial class LinkNode
    {
        internal Document m_document;
        public Document GetDocument() => m_document;
    }
}
