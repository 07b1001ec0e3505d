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
        /// <summary>The parameters in the order the property palette shows them (by name).</summary>
        public IList<Parameter> GetOrderedParameters()
            => Parameters.Cast<Parameter>().OrderBy(p => p.Definition.Name, StringComparer.Ordinal).ToList();

        public void Dispose() { }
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

    public partial class FamilyInstance
    {
        /// <summary>The nested instances: the ids in the value "SubComponents" (comma separated).</summary>
        public ICollection<ElementId> GetSubComponentIds()
            => (GetValue("SubComponents") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => new ElementId(long.Parse(s.Trim(), CultureInfo.InvariantCulture))).ToList();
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
        /// <summary>The section box is on: value "SectionBox" is 1 or "minX,minY,minZ,maxX,maxY,maxZ".</summary>
        public bool IsSectionBoxActive => GetSectionBox().Enabled;
    }

    public partial class CameraInfo
    {
        public bool IsPespective => IsPerspective;
    }

    public partial class SymbolGeometryId
    {
        public string AsUniqueIdentifier() => AsIdentifier();
    }
}
