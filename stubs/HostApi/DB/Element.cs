// Stand-in for the host API's element (Autodesk.Revit.DB.Element): an entry of the in-memory document
// with id, category, name, level, parameters and location.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        private string m_name;
        private ElementId m_levelId = ElementId.InvalidElementId;
        private Location m_location;

        /// <summary>Parameter values by parameter name, kept as text (the model file's form).</summary>
        internal Dictionary<string, string> Values = new Dictionary<string, string>(StringComparer.Ordinal);

        /// <summary>Extent of an element placed as a box (rooms, spaces); null otherwise.</summary>
        internal BoundingBoxXYZ Extent;

        internal Element(Document document, ElementId id, Category category)
        {
            Document = document;
            Id = id;
            Category = category;
        }

        public Document Document { get; }
        public ElementId Id { get; }
        public Category Category { get; }

        public virtual string Name
        {
            get { return m_name ?? ""; }
            set { Document.EnsureModifiable(); m_name = value; }
        }

        public ElementId LevelId
        {
            get { return m_levelId; }
            internal set { m_levelId = value ?? ElementId.InvalidElementId; }
        }

        public Location Location
        {
            get { return m_location; }
            internal set { m_location = value; }
        }

        internal void SetNameQuietly(string name) { m_name = name; }

        internal string GetValue(string name) => Values.TryGetValue(name, out string v) ? v : null;

        internal void SetValue(string name, string value)
        {
            Document.EnsureModifiable();
            Values[name] = value;
        }

        /// <summary>A copy of what a transaction may change, for roll back (the location's point or curve too, which change in place).</summary>
        internal object[] CaptureState() => new object[]
        {
            m_name, m_levelId, m_location, Extent, new Dictionary<string, string>(Values, StringComparer.Ordinal),
            (m_location as LocationPoint)?.Point ?? (object)(m_location as LocationCurve)?.Curve
        };

        internal void RestoreState(object[] state)
        {
            m_name = (string)state[0];
            m_levelId = (ElementId)state[1];
            m_location = (Location)state[2];
            Extent = (BoundingBoxXYZ)state[3];
            Values = new Dictionary<string, string>((Dictionary<string, string>)state[4], StringComparer.Ordinal);
            if (m_location is LocationPoint lp) lp.Point = (XYZ)state[5];
            else if (m_location is LocationCurve lc) lc.Curve = (Curve)state[5];
        }

        /// <summary>The element class the stand-in builds for a category; add a case for a new class.</summary>
        internal static Element Create(Document document, ElementId id, Category category)
        {
            switch (category.BuiltInCategory)
            {
                case BuiltInCategory.OST_Levels: return new Level(document, id, category);
                case BuiltInCategory.OST_Rooms: return new Architecture.Room(document, id, category);
                case BuiltInCategory.OST_MEPSpaces: return new Mechanical.Space(document, id, category);
                case BuiltInCategory.OST_Sheets: return new ViewSheet(document, id, category);
                case BuiltInCategory.OST_Revisions: return new Revision(document, id, category);
                case BuiltInCategory.OST_RevisionClouds: return new RevisionCloud(document, id, category);
                case BuiltInCategory.OST_Rebar: return new Structure.Rebar(document, id, category);
                case BuiltInCategory.OST_Views: return new ViewPlan(document, id, category);
                case BuiltInCategory.OST_Cameras: return new View3D(document, id, category);
                case BuiltInCategory.OST_Alignments: return new DirectShape(document, id, category);
                case BuiltInCategory.OST_SpotElevAlignmentTags: case BuiltInCategory.OST_SpotSlopeAlignmentTags: return new SpotDimension(document, id, category);
                case BuiltInCategory.OST_SpotElevations: return new SpotDimensionType(document, id, category);
                case BuiltInCategory.OST_Doors: case BuiltInCategory.OST_Windows: case BuiltInCategory.OST_GenericModel:
                case BuiltInCategory.OST_Furniture: case BuiltInCategory.OST_Columns: return new FamilyInstance(document, id, category);
                case BuiltInCategory.OST_Floors: return new Floor(document, id, category);
                case BuiltInCategory.OST_Site: return new TopographySurface(document, id, category);  // 006
                case BuiltInCategory.OST_RvtLinks: return new RevitLinkInstance(document, id, category);
                case BuiltInCategory.OST_RouteAnalysisSettings: return new Analysis.RouteAnalysisSettings(document, id, category);
                case BuiltInCategory.OST_StructuralColumns:
                case BuiltInCategory.OST_StructuralFraming:
                case BuiltInCategory.OST_StructuralFoundation: return new FamilyInstance(document, id, category);
                case BuiltInCategory.OST_Materials: return new Material(document, id, category);
                case BuiltInCategory.OST_Phases: return new Phase(document, id, category);
                case BuiltInCategory.OST_ProjectInformation: return new ProjectInfo(document, id, category);  // 049
                case BuiltInCategory.OST_Walls: return new Wall(document, id, category);
                case BuiltInCategory.OST_AnalyticalMember: return new Structure.AnalyticalMember(document, id, category);
                case BuiltInCategory.OST_AnalyticalPanel: return new Structure.AnalyticalPanel(document, id, category);
                case BuiltInCategory.OST_StructConnections: return new Structure.StructuralConnectionHandler(document, id, category);
                case BuiltInCategory.OST_StructConnectionHandlerTypes: return new Structure.StructuralConnectionHandlerType(document, id, category);
                case BuiltInCategory.OST_StructConnectionPlates: return new Steel.SteelProxyElement(document, id, category);
                case BuiltInCategory.OST_PipeCurves: return new Plumbing.Pipe(document, id, category);
                case BuiltInCategory.OST_PipeAccessory: case BuiltInCategory.OST_PipeFitting: case BuiltInCategory.OST_MechanicalEquipment:
                case BuiltInCategory.OST_PlumbingFixtures: return new FamilyInstance(document, id, category);
                case BuiltInCategory.OST_PipingSystem: return new Plumbing.PipingSystem(document, id, category);
                // an external data instance (029) is held by a direct shape element
                default: return category.Name == "ExternalData" ? new DirectShape(document, id, category) : CreatePrintSetElement(document, id, category) ?? new Element(document, id, category);
            }
        }

        public override string ToString() => $"{GetType().Name} {Id} '{Name}'";
    }

    public partial class Level : Element
    {
        internal Level(Document document, ElementId id, Category category) : base(document, id, category) { }

        /// <summary>Elevation above the project origin, in feet (parameter "Elevation").</summary>
        public double Elevation => get_Parameter(BuiltInParameter.LEVEL_ELEV).AsDouble();
    }

    /// <summary>A set of elements, as commands receive it.</summary>
    public partial class ElementSet : IEnumerable<Element>
    {
        private readonly List<Element> m_elements = new List<Element>();

        public int Size => m_elements.Count;
        public bool Insert(Element element)
        {
            if (m_elements.Contains(element)) return false;
            m_elements.Add(element);
            return true;
        }
        public IEnumerator<Element> GetEnumerator() => m_elements.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
