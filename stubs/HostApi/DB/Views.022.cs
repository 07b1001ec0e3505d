// Stand-in for the host API's views and the element members the route analysis add-ins read
// (Autodesk.Revit.DB.View, ViewPlan, ViewType, CropRegionShapeManager, TemporaryViewModes,
// OverrideGraphicSettings, BoundingBoxUV, Outline, UV, CurveLoopIterator, ElementTypeGroup, DisplayUnit,
// FamilyInstance, Instance, Family, Floor, FaceSplitter, ImportInstance, RevitLinkInstance, Phase members,
// Settings/Categories, MathComparisonUtils, ExportUtils, WorksharingUtils, DocumentChangedEventArgs).
// A view of the model file is a plan of its level (the level id column): it shows the elements of that
// level and the view-specific elements it owns. Parameters of a view in the model file: Scale, ViewType,
// CropBox (x,y x,y, the crop rectangle corners in feet; the crop is active when given), DisplayStyle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.DB
{
    public enum ViewType { Undefined = 0, FloorPlan = 1, CeilingPlan = 2, Elevation = 3, ThreeD = 4, Section = 117, DrawingSheet = 6, AreaPlan = 116, EngineeringPlan = 115, Schedule = 5,
        DraftingView = 10, Legend = 11, Detail = 118, ColumnSchedule = 122, Walkthrough = 124, Rendering = 125,
        ProjectBrowser = 7 }

    public enum DisplayUnit { IMPERIAL = 1, METRIC = 2 }

    public enum CategoryType { Invalid = 0, Model = 1, Annotation = 2, Internal = 3, AnalyticalModel = 4 }

    public enum ElementTypeGroup { FilledRegionType = 1 }

    public partial class UV
    {
        public UV() : this(0, 0) { }
        public bool IsAlmostEqualTo(UV source) => Math.Abs(U - source.U) <= 1e-9 && Math.Abs(V - source.V) <= 1e-9;
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1})", U, V);
    }

    public partial class XYZ
    {
        /// <summary>The angle from this vector to the right one, counter-clockwise about the normal, in [0, 2π).</summary>
        public double AngleOnPlaneTo(XYZ right, XYZ normal)
        {
            XYZ a = (this - normal * DotProduct(normal)).Normalize();
            XYZ b = (right - normal * right.DotProduct(normal)).Normalize();
            double angle = Math.Atan2(a.CrossProduct(b).DotProduct(normal), a.DotProduct(b));
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }
    }

    public partial class BoundingBoxUV
    {
        public BoundingBoxUV(double minU, double minV, double maxU, double maxV) { Min = new UV(minU, minV); Max = new UV(maxU, maxV); }
        public UV Min { get; set; }
        public UV Max { get; set; }
    }

    public partial class BoundingBoxXYZ
    {
        private Transform m_transform;
        public Transform Transform { get => m_transform ?? (m_transform = Transform.Identity); set => m_transform = value; }
    }

    public partial class Transform
    {
        /// <summary>This transform followed by the right one's: (this * right).OfPoint(p) = this.OfPoint(right.OfPoint(p)).</summary>
        public Transform Multiply(Transform right) => new Transform
        {
            Origin = OfPoint(right.Origin),
            BasisX = OfVector(right.BasisX),
            BasisY = OfVector(right.BasisY),
            BasisZ = OfVector(right.BasisZ),
        };
    }

    /// <summary>An axis-aligned box of two corners that grows by the points added.</summary>
    public partial class Outline
    {
        public Outline(XYZ minimumPoint, XYZ maximumPoint)
        {
            MinimumPoint = new XYZ(Math.Min(minimumPoint.X, maximumPoint.X), Math.Min(minimumPoint.Y, maximumPoint.Y), Math.Min(minimumPoint.Z, maximumPoint.Z));
            MaximumPoint = new XYZ(Math.Max(minimumPoint.X, maximumPoint.X), Math.Max(minimumPoint.Y, maximumPoint.Y), Math.Max(minimumPoint.Z, maximumPoint.Z));
        }
        public Outline(Outline other) : this(other.MinimumPoint, other.MaximumPoint) { }
        public XYZ MinimumPoint { get; set; }
        public XYZ MaximumPoint { get; set; }
        public void AddPoint(XYZ point)
        {
            MinimumPoint = new XYZ(Math.Min(MinimumPoint.X, point.X), Math.Min(MinimumPoint.Y, point.Y), Math.Min(MinimumPoint.Z, point.Z));
            MaximumPoint = new XYZ(Math.Max(MaximumPoint.X, point.X), Math.Max(MaximumPoint.Y, point.Y), Math.Max(MaximumPoint.Z, point.Z));
        }
        public bool IsEmpty => MinimumPoint.X > MaximumPoint.X || MinimumPoint.Y > MaximumPoint.Y || MinimumPoint.Z > MaximumPoint.Z;
    }

    public partial class CurveLoop
    {
        public CurveLoopIterator GetCurveLoopIterator() => new CurveLoopIterator(this.ToList());
    }

    public partial class CurveLoopIterator : IEnumerator<Curve>
    {
        private readonly List<Curve> m_curves;
        private int m_index = -1;
        internal CurveLoopIterator(List<Curve> curves) { m_curves = curves; }
        public Curve Current => m_curves[m_index];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++m_index < m_curves.Count;
        public void Reset() { m_index = -1; }
        public void Dispose() { }
    }

    public partial class Curve
    {
        public Curve CreateTransformed(Transform transform)
        {
            // Only a Line is transformed; any other curve throws here, whereas the host transforms
            // every curve type.
            if (this is Line) return Line.CreateBound(transform.OfPoint(GetEndPoint(0)), transform.OfPoint(GetEndPoint(1)));
            throw new Exceptions.InvalidOperationException("The stand-in transforms lines only.");
        }
    }

    public partial class ElementId
    {
        public static bool operator <(ElementId a, ElementId b) => a.Value < b.Value;
        public static bool operator >(ElementId a, ElementId b) => a.Value > b.Value;
    }

    public partial class Category
    {
        /// <summary>Categories of model elements; the other built-in categories are annotations, views, internal ones.</summary>
        private static readonly HashSet<BuiltInCategory> s_model = new HashSet<BuiltInCategory>
        {
            BuiltInCategory.OST_Walls, BuiltInCategory.OST_Doors, BuiltInCategory.OST_Windows, BuiltInCategory.OST_Floors,
            BuiltInCategory.OST_GenericModel, BuiltInCategory.OST_Rooms, BuiltInCategory.OST_MEPSpaces,
            BuiltInCategory.OST_CurtainWallPanels, BuiltInCategory.OST_RasterImages, BuiltInCategory.OST_Furniture,
            BuiltInCategory.OST_Columns, BuiltInCategory.OST_Stairs,
        };

        /// <summary>
        /// Only the twelve categories in s_model report Model. Every other built-in category except
        /// INVALID reports Annotation, so a category the host treats as a model category but that
        /// is not listed here comes back as Annotation.
        /// </summary>
        public CategoryType CategoryType => s_model.Contains(BuiltInCategory) ? CategoryType.Model
            : BuiltInCategory == BuiltInCategory.INVALID ? CategoryType.Internal : CategoryType.Annotation;
        /// <summary>
        /// This is always null here, so no category has a parent; the host gives a subcategory its
        /// parent category.
        /// </summary>
        public Category Parent => null;
        public static bool IsBuiltInCategoryValid(BuiltInCategory builtInCategory) => Enum.IsDefined(typeof(BuiltInCategory), builtInCategory) && builtInCategory != BuiltInCategory.INVALID;
    }

    public partial class Categories : IEnumerable<Category>
    {
        private readonly List<Category> m_categories;
        internal Categories(IEnumerable<Category> categories) { m_categories = categories.ToList(); }
        public int Size => m_categories.Count;
        public IEnumerator<Category> GetEnumerator() => m_categories.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class Settings
    {
        private readonly Document m_document;
        internal Settings(Document document) { m_document = document; }

        /// <summary>The built-in categories, and every other category an element of the document names.</summary>
        public Categories Categories
        {
            get
            {
                // A new Category is built for each built-in value on each read, named by its enum
                // name minus its first four characters (OST_GenericModel gives GenericModel). The
                // host gives localized display names such as Generic Models.
                Dictionary<long, Category> all = new Dictionary<long, Category>();
                foreach (BuiltInCategory bic in Enum.GetValues(typeof(BuiltInCategory)))
                    if (bic != BuiltInCategory.INVALID) all[(long)bic] = new Category(bic, bic.ToString().Substring(4));
                return new Categories(all.Values);
            }
        }
    }

    public partial class Element
    {
        /// <summary>The view that owns a view-specific element (parameter "Owner View" of the model file); invalid otherwise.</summary>
        public ElementId OwnerViewId => long.TryParse(GetValue("Owner View"), out long id) ? new ElementId(id) : ElementId.InvalidElementId;
        public bool ViewSpecific => OwnerViewId != ElementId.InvalidElementId;
        // CreatedPhaseId, DemolishedPhaseId (parameters "Phase Created", "Phase Demolished"): Lightbox.017.cs.

        public virtual ElementId GetTypeId() => long.TryParse(GetValue("Type"), out long id) ? new ElementId(id) : ElementId.InvalidElementId;

        /// <summary>The parameters with this name (none or one in the stand-in).</summary>
        public IList<Parameter> GetParameters(string name)
        {
            Parameter p = LookupParameter(name);
            return p == null ? new List<Parameter>() : new List<Parameter> { p };
        }

        /// <summary>A shared parameter by guid: the value stored under the guid's text.</summary>
        public Parameter get_Parameter(Guid guid) => Values.ContainsKey(guid.ToString()) ? Parameter.Stored(this, guid.ToString()) : null;

        /// <summary>The element's box: its extent, else the box around its location line or point; null without location.</summary>
        public BoundingBoxXYZ get_BoundingBox(View view)
        {
            // The view argument is not used: every view gets the same box, whereas the host gives
            // the element's box as seen in that view.
            if (Extent != null) return new BoundingBoxXYZ { Min = Extent.Min, Max = Extent.Max };
            if (Location is LocationCurve lc)
            {
                XYZ a = lc.Curve.GetEndPoint(0), b = lc.Curve.GetEndPoint(1);
                double h = double.TryParse(GetValue("Height"), NumberStyles.Float, CultureInfo.InvariantCulture, out double hh) ? hh : 0.0;
                return new BoundingBoxXYZ
                {
                    Min = new XYZ(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z)),
                    Max = new XYZ(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z) + h),
                };
            }
            if (Location is LocationPoint lp) return new BoundingBoxXYZ { Min = lp.Point, Max = lp.Point };
            return null;
        }
    }

    /// <summary>A view: a plan of a level in the stand-in.</summary>
    public partial class View : Element
    {
        internal View(Document document, ElementId id, Category category) : base(document, id, category) { }

        private readonly Dictionary<long, bool> m_hidden = new Dictionary<long, bool>();
        private readonly Dictionary<long, OverrideGraphicSettings> m_overrides = new Dictionary<long, OverrideGraphicSettings>();
        private TemporaryViewModes m_temporaryViewModes;
        private ElementId m_temporaryViewPropertiesId = ElementId.InvalidElementId;

        public ViewType ViewType => Enum.TryParse(GetValue("ViewType"), out ViewType t) ? t : this is ViewSheet ? ViewType.DrawingSheet : this is View3D ? ViewType.ThreeD : ViewType.FloorPlan;
        public Level GenLevel => Document.GetElement(LevelId) as Level;
        public int Scale => int.TryParse(GetValue("Scale"), out int s) && s > 0 ? s : 100;
        /// <summary>
        /// This is +Z for every view type here. In the host, elevations, sections and 3D views each
        /// give their own direction.
        /// </summary>
        public XYZ ViewDirection => XYZ.BasisZ;
        public DisplayStyle DisplayStyle { get => Enum.TryParse(GetValue("DisplayStyle"), out DisplayStyle d) ? d : DisplayStyle.HLR; set => SetValue("DisplayStyle", value.ToString()); }

        /// <summary>The crop rectangle's corners (parameter "CropBox", "x,y x,y"); null when the view has none.</summary>
        private UV[] CropCorners
        {
            get
            {
                string text = GetValue("CropBox");
                if (string.IsNullOrEmpty(text)) return null;
                string[] corners = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                Func<string, UV> uv = s => { string[] c = s.Split(','); return new UV(double.Parse(c[0], CultureInfo.InvariantCulture), double.Parse(c[1], CultureInfo.InvariantCulture)); };
                UV a = uv(corners[0]), b = uv(corners[1]);
                return new[] { new UV(Math.Min(a.U, b.U), Math.Min(a.V, b.V)), new UV(Math.Max(a.U, b.U), Math.Max(a.V, b.V)) };
            }
        }

        /// <summary>
        /// The host keeps the crop box and its active flag apart, and a croppable view always has a
        /// crop box. Here both derive from the CropBox parameter, so CropBox is null and
        /// CropBoxActive false when that parameter is missing.
        /// </summary>
        public bool CropBoxActive => CropCorners != null;

        public BoundingBoxXYZ CropBox
        {
            get
            {
                UV[] c = CropCorners;
                return c == null ? null : new BoundingBoxXYZ { Min = new XYZ(c[0].U, c[0].V, 0), Max = new XYZ(c[1].U, c[1].V, 0) };
            }
        }

        public ViewCropRegionShapeManager GetCropRegionShapeManager() => new ViewCropRegionShapeManager(this);

        /// <summary>The view's extent on paper (model extent of the shown elements divided by the scale); null when it shows nothing.</summary>
        public BoundingBoxUV Outline
        {
            get
            {
                Outline o = null;
                foreach (Element e in new FilteredElementCollector(Document, Id).ToElements())
                {
                    BoundingBoxXYZ bb = e.get_BoundingBox(this);
                    if (bb == null) continue;
                    if (o == null) o = new Outline(bb.Min, bb.Max); else { o.AddPoint(bb.Min); o.AddPoint(bb.Max); }
                }
                UV[] c = CropCorners;
                if (c != null) o = new Outline(new XYZ(c[0].U, c[0].V, 0), new XYZ(c[1].U, c[1].V, 0));
                if (o == null) return null;
                return new BoundingBoxUV(o.MinimumPoint.X / Scale, o.MinimumPoint.Y / Scale, o.MaximumPoint.X / Scale, o.MaximumPoint.Y / Scale);
            }
        }

        /// <summary>Whether an element shows in this view: its own view-specific elements, model elements of its level.</summary>
        internal bool Shows(Element e)
        {
            if (e is View || e is Level) return false;
            if (e.ViewSpecific) return e.OwnerViewId == Id;
            if (e.LevelId != ElementId.InvalidElementId && e.LevelId != LevelId) return false;
            return e.Category == null || !GetCategoryHidden(e.Category.Id);
        }

        public ElementId GetPrimaryViewId() => ElementId.InvalidElementId;

        public ElementId AnalysisDisplayStyleId { get; set; } = ElementId.InvalidElementId;

        public bool GetCategoryHidden(ElementId categoryId) => m_hidden.TryGetValue(categoryId.Value, out bool h) && h;
        public void SetCategoryHidden(ElementId categoryId, bool hide) { Document.EnsureModifiable(); m_hidden[categoryId.Value] = hide; }
        /// <summary>
        /// This is always true here; the host returns false for categories the view cannot hide.
        /// </summary>
        public bool CanCategoryBeHidden(ElementId categoryId) => true;
        /// <summary>
        /// Only the stub's model categories count as overridable here; the host also allows
        /// overrides for many annotation categories.
        /// </summary>
        public bool IsCategoryOverridable(ElementId categoryId) => Document.Settings.Categories.Any(c => c.Id == categoryId && c.CategoryType == CategoryType.Model);
        public OverrideGraphicSettings GetCategoryOverrides(ElementId categoryId) => m_overrides.TryGetValue(categoryId.Value, out OverrideGraphicSettings o) ? o : new OverrideGraphicSettings();
        public void SetCategoryOverrides(ElementId categoryId, OverrideGraphicSettings settings) { Document.EnsureModifiable(); m_overrides[categoryId.Value] = settings; }

        public TemporaryViewModes TemporaryViewModes => m_temporaryViewModes ?? (m_temporaryViewModes = new TemporaryViewModes());
        public bool IsTemporaryViewPropertiesModeEnabled() => m_temporaryViewPropertiesId != ElementId.InvalidElementId;
        public void EnableTemporaryViewPropertiesMode(ElementId templateId) { m_temporaryViewPropertiesId = templateId ?? ElementId.InvalidElementId; }
    }

    public partial class ViewPlan : View
    {
        internal ViewPlan(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public partial class ViewCropRegionShapeManager
    {
        private readonly View m_view;
        internal ViewCropRegionShapeManager(View view) { m_view = view; }
        /// <summary>
        /// Split and ShapeSet are fixed at false, so the crop is never split or non-rectangular
        /// here. The host reports the view's actual crop state.
        /// </summary>
        public bool Split => false;
        public bool ShapeSet => false;

        /// <summary>The crop rectangle as one loop of four lines, counter-clockwise.</summary>
        public IList<CurveLoop> GetCropShape()
        {
            List<CurveLoop> loops = new List<CurveLoop>();
            BoundingBoxXYZ box = m_view.CropBox;
            if (box == null) return loops;
            XYZ[] p =
            {
                new XYZ(box.Min.X, box.Min.Y, 0), new XYZ(box.Max.X, box.Min.Y, 0),
                new XYZ(box.Max.X, box.Max.Y, 0), new XYZ(box.Min.X, box.Max.Y, 0),
            };
            CurveLoop loop = new CurveLoop();
            for (int i = 0; i < 4; i++) loop.Append(Line.CreateBound(p[i], p[(i + 1) % 4]));
            loops.Add(loop);
            return loops;
        }
    }

    public partial class TemporaryViewModes
    {
        private bool m_customized;
        private string m_customTitle = "";
        private Color m_customColor;
        public string CustomTitle { get => m_customTitle; set { m_customTitle = value; m_customized = true; } }
        public Color CustomColor { get => m_customColor; set { m_customColor = value; m_customized = true; } }
        public bool IsCustomized() => m_customized;
        public void RemoveCustomization() { m_customized = false; m_customTitle = ""; m_customColor = null; }
    }

    public partial class OverrideGraphicSettings
    {
        public bool Halftone { get; private set; }
        public OverrideGraphicSettings SetHalftone(bool halftone) { Halftone = halftone; return this; }
    }

    public partial class Color
    {
        public Color(byte red, byte green, byte blue) { Red = red; Green = green; Blue = blue; }
        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }
    }

    public partial class ColorOptions
    {
        public static ColorOptions GetColorOptions() => new ColorOptions();
        public Color AlertColor => new Color(255, 128, 0);
    }

    public partial class Document
    {
        private Settings m_settings;
        private Guid m_gbxmlId = Guid.NewGuid();
        internal Guid GbXmlDocumentId => m_gbxmlId;

        public Settings Settings => m_settings ?? (m_settings = new Settings(this));

        /// <summary>The unit system the document shows (parameter "Units" of the project information: Metric or Imperial).</summary>
        public DisplayUnit DisplayUnitSystem
        {
            get
            {
                Element info = AllElements.FirstOrDefault(e => e.Category?.BuiltInCategory == BuiltInCategory.OST_ProjectInformation);
                return string.Equals(info?.GetValue("Units"), "Metric", StringComparison.OrdinalIgnoreCase) ? DisplayUnit.METRIC : DisplayUnit.IMPERIAL;
            }
        }

        /// <summary>The active view: the first plan of the document.</summary>
        public View ActiveView => AllElements.OfType<ViewPlan>().FirstOrDefault();

        /// <summary>Deletes an element and the view-specific elements it owns; the ids deleted.</summary>
        public ICollection<ElementId> Delete(ElementId elementId)
        {
            // Besides the element itself, only the view-specific elements it owns are removed. The
            // host also deletes other dependents, such as the doors hosted by a deleted wall.
            EnsureModifiable();
            List<ElementId> deleted = new List<ElementId>();
            if (!m_elements.ContainsKey(elementId.Value)) throw new Exceptions.ArgumentException("No element of id " + elementId + ".");
            foreach (Element e in AllElements.Where(e => e.OwnerViewId == elementId).ToList()) { m_elements.Remove(e.Id.Value); deleted.Add(e.Id); }
            m_elements.Remove(elementId.Value);
            deleted.Add(elementId);
            return deleted;
        }

        /// <summary>Adds an element made by an API call (the document must be modifiable).</summary>
        internal T CreateElement<T>(BuiltInCategory category, string name, Func<Document, ElementId, Category, T> make, bool inTransaction = true) where T : Element
        {
            if (inTransaction) EnsureModifiable();
            ElementId id = new ElementId(m_nextId);
            T element = make(this, id, Category.FromText(category.ToString()));
            element.SetNameQuietly(name);
            m_elements[id.Value] = element;
            m_nextId = id.Value + 1;
            return element;
        }

        /// <summary>Raised at a commit: the ids added, changed and deleted since the transaction started.</summary>
        internal void RaiseDocumentChanged(Dictionary<long, KeyValuePair<Element, object[]>> before, string transactionName)
        {
            HostContext context = HostContext.Current;
            if (context?.DocumentChanged == null || before == null) return;
            List<ElementId> added = new List<ElementId>(), modified = new List<ElementId>(), deleted = new List<ElementId>();
            foreach (KeyValuePair<long, Element> pair in m_elements)
            {
                if (!before.TryGetValue(pair.Key, out KeyValuePair<Element, object[]> old)) { added.Add(pair.Value.Id); continue; }
                if (!SameState(old.Value, pair.Value.CaptureState())) modified.Add(pair.Value.Id);
            }
            foreach (long id in before.Keys) if (!m_elements.ContainsKey(id)) deleted.Add(new ElementId(id));
            if (added.Count + modified.Count + deleted.Count == 0) return;
            context.Raise(nameof(context.DocumentChanged), context.DocumentChanged, context.ControlledApplication, new DocumentChangedEventArgs(this, added, modified, deleted, transactionName));
        }

        internal static bool SameState(object[] a, object[] b)
        {
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] is Dictionary<string, string> da && b[i] is Dictionary<string, string> db)
                {
                    if (da.Count != db.Count || da.Any(kv => !db.TryGetValue(kv.Key, out string v) || v != kv.Value)) return false;
                }
                else if (!Equals(a[i], b[i])) return false;
            }
            return true;
        }
    }

    public partial class FilteredElementCollector
    {
        /// <summary>The elements shown in a view.</summary>
        public FilteredElementCollector(Document document, ElementId viewId)
        {
            m_document = document;
            View view = document.GetElement(viewId) as View ?? throw new Exceptions.ArgumentException("The id is no view of the document.");
            m_filters.Add(new ViewShowsFilter(view));
        }

        public FilteredElementCollector WhereElementIsViewIndependent() => WherePasses(new ViewIndependentFilter());

        public void Dispose() { }

        private sealed class ViewShowsFilter : ElementFilter
        {
            private readonly View m_view;
            internal ViewShowsFilter(View view) { m_view = view; }
            internal override bool Passes(Element element) => m_view.Shows(element);
        }

        private sealed class ViewIndependentFilter : ElementFilter
        {
            internal override bool Passes(Element element) => !element.ViewSpecific;
        }
    }

    public partial class FilteredElementCollector : IDisposable { }

    /// <summary>An instance placed with a transform (its location point).</summary>
    public partial class Instance : Element
    {
        internal Instance(Document document, ElementId id, Category category) : base(document, id, category) { }
        public Transform GetTransform()
        {
            // Only the origin comes from the location point, and the basis stays the identity's. A
            // rotated instance therefore gets an unrotated transform here, unlike in the host.
            Transform t = Transform.Identity;
            if (Location is LocationPoint lp) t.Origin = lp.Point;
            return t;
        }
    }

    /// <summary>A family instance: doors, windows, generic models, furniture of the model file.</summary>
    public partial class FamilyInstance : Instance
    {
        internal FamilyInstance(Document document, ElementId id, Category category) : base(document, id, category) { }

        /// <summary>The direction the instance faces (parameter "Facing", "x,y,z"; default +Y).</summary>
        public XYZ FacingOrientation
        {
            get
            {
                string[] c = (GetValue("Facing") ?? "").Split(',');
                return c.Length == 3 ? new XYZ(double.Parse(c[0], CultureInfo.InvariantCulture), double.Parse(c[1], CultureInfo.InvariantCulture), double.Parse(c[2], CultureInfo.InvariantCulture)) : XYZ.BasisY;
            }
        }

        public Architecture.Room FromRoom => RoomAt(-1);
        public Architecture.Room ToRoom => RoomAt(1);

        /// <summary>The room a foot in front of (side 1) or behind (side -1) the instance.</summary>
        private Architecture.Room RoomAt(int side)
        {
            if (!(Location is LocationPoint lp)) return null;
            // The probe lies one foot along the facing vector and is tested against each room's
            // box in plan only. At (10,0,0) facing +Y, ToRoom probes (10,1,0) and FromRoom probes
            // (10,-1,0). The host uses the room's real shape rather than a box.
            XYZ p = lp.Point + FacingOrientation * side;
            return Document.AllElements.OfType<Architecture.Room>().FirstOrDefault(r => r.Extent != null
                && p.X >= r.Extent.Min.X && p.X <= r.Extent.Max.X && p.Y >= r.Extent.Min.Y && p.Y <= r.Extent.Max.Y);
        }
    }

    public partial class Family : Element
    {
        internal Family(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    public partial class Floor : HostObject
    {
        internal Floor(Document document, ElementId id, Category category) : base(document, id, category) { }
        /// <summary>
        /// This is always null here, so no floor offers shape editing; the host returns an editor
        /// for floors.
        /// </summary>
        public SlabShapeEditor SlabShapeEditor => null;
    }

    public partial class SlabShapeEditor
    {
        public SlabShapeCreaseArray SlabShapeCreases => new SlabShapeCreaseArray();
    }

    public partial class SlabShapeCreaseArray : IEnumerable
    {
        public IEnumerator GetEnumerator() { yield break; }
    }

    public enum SlabShapeCreaseType { Invalid = 0, Boundary = 1, UserDrawn = 2 }

    public partial class SlabShapeCrease
    {
        public SlabShapeCreaseType CreaseType => SlabShapeCreaseType.Invalid;
        public SlabShapeVertexArray EndPoints => new SlabShapeVertexArray();
    }

    public partial class SlabShapeVertexArray : IEnumerable
    {
        public int Size => 0;
        public IEnumerator GetEnumerator() { yield break; }
    }

    public partial class SlabShapeVertex
    {
        public XYZ Position => XYZ.Zero;
    }

    public partial class FaceSplitter : Element
    {
        internal FaceSplitter(Document document, ElementId id, Category category) : base(document, id, category) { }
        public ElementId SplitElementId => long.TryParse(GetValue("Split Element"), out long id) ? new ElementId(id) : ElementId.InvalidElementId;
        /// <summary>
        /// This is always empty here; the host returns the boundary loops of the split regions.
        /// </summary>
        public IList<CurveLoop> GetBoundaries() => new List<CurveLoop>();
    }

    public partial class ImportInstance : Instance
    {
        internal ImportInstance(Document document, ElementId id, Category category) : base(document, id, category) { }
    }

    /// <summary>A linked model; the stand-in opens no linked documents.</summary>
    public partial class RevitLinkInstance : Instance
    {
        internal RevitLinkInstance(Document document, ElementId id, Category category) : base(document, id, category) { }
        public Document GetLinkDocument() => null;
    }

    public partial class LinePatternElement : Element
    {
        internal LinePatternElement(Document document, ElementId id, Category category) : base(document, id, category) { }
        public static ElementId GetSolidPatternId() => new ElementId(-3000010L);
    }

    public static partial class MathComparisonUtils
    {
        private const double Eps = 1e-9;
        public static bool IsAlmostEqual(double a, double b) => Math.Abs(a - b) <= Eps;
        public static bool IsGreaterThan(double a, double b) => a > b + Eps;
        public static bool IsLessThan(double a, double b) => a < b - Eps;
        public static bool IsGreaterThanOrAlmostEqual(double a, double b) => a > b - Eps;
        public static bool IsLessThanOrAlmostEqual(double a, double b) => a < b + Eps;
    }

    public static partial class ExportUtils
    {
        /// <summary>The document's gbXML id: one guid per open document.</summary>
        public static Guid GetGBXMLDocumentId(Document document) => document.GbXmlDocumentId;
    }

    public enum CheckoutStatus { OwnedByCurrentUser = 0, OwnedByOtherUser = 1, NotOwned = 2 }

    public static partial class WorksharingUtils
    {
        /// <summary>The stand-in's documents are not workshared: every element is the current user's.</summary>
        public static CheckoutStatus GetCheckoutStatus(Document document, ElementId elementId) => CheckoutStatus.OwnedByCurrentUser;
    }
}

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentChangedEventArgs : RevitAPIEventArgs
    {
        private readonly Document m_document;
        private readonly ICollection<ElementId> m_added, m_modified, m_deleted;
        private readonly string m_transactionName;

        internal DocumentChangedEventArgs(Document document, ICollection<ElementId> added, ICollection<ElementId> modified, ICollection<ElementId> deleted, string transactionName)
        {
            m_document = document; m_added = added; m_modified = modified; m_deleted = deleted; m_transactionName = transactionName;
        }

        public Document GetDocument() => m_document;
        public ICollection<ElementId> GetAddedElementIds() => new List<ElementId>(m_added);
        public ICollection<ElementId> GetModifiedElementIds() => new List<ElementId>(m_modified);
        public ICollection<ElementId> GetDeletedElementIds() => new List<ElementId>(m_deleted);
        public ICollection<string> GetTransactionNames() => new List<string> { m_transactionName };
    }
}

namespace Autodesk.Revit
{
    using Autodesk.Revit.DB.Events;

    internal partial class HostContext
    {
        internal EventHandler<DocumentChangedEventArgs> DocumentChanged;
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    using Autodesk.Revit.DB.Events;

    public partial class ControlledApplication
    {
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged { add { Context.DocumentChanged += value; } remove { Context.DocumentChanged -= value; } }
        public string RecordingJournalFilename => System.IO.Path.GetFullPath(Context.JournalPath);
        /// <summary>
        /// This is always false here; the host returns true while a journal is being played back.
        /// </summary>
        public bool IsJournalPlaying() => false;
    }

    public partial class Application
    {
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged { add { Context.DocumentChanged += value; } remove { Context.DocumentChanged -= value; } }

        /// <summary>Curves shorter than this (feet) are too short for the host.</summary>
        public double ShortCurveTolerance => 1.0 / 256.0;

        /// <summary>Debug modes named in the environment variable HOST_DEBUG_MODES (comma separated); none by default.
        /// The mode that skips the add-ins' subscription check is never set: that check stays in force.</summary>
        public static bool IsDebugModeSet(string name)
            => name != "SkipSubscriptionCheckInAddins" &&
               (Environment.GetEnvironmentVariable("HOST_DEBUG_MODES") ?? "").Split(',').Any(m => m.Trim() == name);

        /// <summary>The debug warning window of in-house builds: written to the journal and the console.</summary>
        public static void PostInHouseDbgWarn(string message, string user, string date, int line, string file)
        {
            string text = "Debug warning (" + user + ", " + date + ", " + file + ":" + line + "): " + message;
            Console.WriteLine("[DebugWarn] " + text);
            HostContext.Current?.WriteJournal(text, true);
        }
    }
}
