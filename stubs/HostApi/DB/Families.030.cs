// Stand-in for the host API's family editing and structural members (Autodesk.Revit.DB: Document
// family members, FamilyManager, FamilyItemFactory forms, SketchPlane, combinations, FamilyInstance,
// Material; Autodesk.Revit.Creation.Application profiles; family symbols, loading and failure handling are
// in Families.020.cs and FailureHandling.022.cs):
// a family document opened from a template file keeps its types, parameters and forms in memory;
// SaveAs writes its types to a text file, which LoadFamily reads back into a project as a family with
// one symbol per type. Members carry their structural type (by category), parameters and copings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Family documents are modelled in memory here. The family manager and family factory exist
    /// only while IsFamilyDocument is set, and the family factory also needs an open transaction.
    /// Forms, sketch planes and combinations take the next free id through AddOwnElement. SaveAs
    /// writes a "# family" line, then one "TYPE name" line for each type and one "FORM" line for
    /// each element. LoadFamily reads that file back as a family with one symbol for each TYPE
    /// line. Structural members take their type from a stored value, or else from their category.
    /// </summary>
    public enum StructuralAssetClass { Undefined, Basic, Generic, Metal, Concrete, Wood, Liquid, Gas, Plastic }

    public enum ProfilePlaneLocation { Start, End }

    public static partial class SpecTypeId
    {
        public static class Reference
        {
            public static ForgeTypeId Material => new ForgeTypeId("spec:reference.material");
        }
    }

    public static partial class GroupTypeId
    {
        public static ForgeTypeId Materials => new ForgeTypeId("group:materials");
    }

    public partial class Definition
    {
        /// <summary>The parameter's data type: a material reference for material parameters, a length for the extension/offset ones.</summary>
        public ForgeTypeId GetDataType()
        {
            if (m_dataType != null) return m_dataType;
            // Revit reports the data type the parameter was defined with. Unless a spec was given
            // when it was added, this stub infers the type from the name: names ending in Material
            // give a material reference, names ending in Extension, Cutback or Offset give a
            // length, and any other name gives an empty id.
            if (Name == "Material" || Name.EndsWith(" Material", StringComparison.Ordinal)) return SpecTypeId.Reference.Material;
            if (Name.EndsWith("Extension", StringComparison.Ordinal) || Name.EndsWith("Cutback", StringComparison.Ordinal) || Name.EndsWith("Offset", StringComparison.Ordinal))
                return SpecTypeId.Length;
            return new ForgeTypeId();
        }

        internal ForgeTypeId m_dataType;
    }

    public partial class Parameter
    {
        public bool Set(ElementId value) => Set(value.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    public partial class Element
    {
        /// <summary>The element's parameters: one per stored value.</summary>
        public ParameterSet Parameters
        {
            get
            {
                ParameterSet set = new ParameterSet();
                foreach (string name in Values.Keys.ToList())
                {
                    BuiltInParameter builtIn = Parameter.BuiltInNames.FirstOrDefault(p => p.Value == name).Key;
                    set.Insert(Parameter.Stored(this, name, builtIn == 0 ? BuiltInParameter.INVALID : builtIn));
                }
                return set;
            }
        }
    }

    public partial class ParameterSet : IEnumerable
    {
        private readonly List<Parameter> m_items = new List<Parameter>();
        public int Size => m_items.Count;
        public bool Insert(Parameter item) { m_items.Add(item); return true; }
        public IEnumerator GetEnumerator() => m_items.GetEnumerator();
    }

    /// <summary>A placed family instance; a structural member by its category.</summary>
    public partial class FamilyInstance
    {
        private readonly List<ElementId> m_copings = new List<ElementId>();

        /// <summary>The value "Structural Type" when given, else by the category.</summary>
        public StructuralType StructuralType
        {
            get
            {
                if (Enum.TryParse(GetValue("Structural Type"), out StructuralType given)) return given;
                // Revit takes an instance's structural type from how it was placed. This stub uses
                // the stored "Structural Type" value, or else the category, and any category other
                // than these three gives NonStructural.
                switch (Category?.BuiltInCategory)
                {
                    case BuiltInCategory.OST_StructuralColumns: return StructuralType.Column;
                    case BuiltInCategory.OST_StructuralFraming: return StructuralType.Beam;
                    case BuiltInCategory.OST_StructuralFoundation: return StructuralType.Footing;
                    default: return StructuralType.NonStructural;
                }
            }
        }

        /// <summary>Cuts this member by another (a coping); needs an open transaction.</summary>
        public void AddCoping(FamilyInstance cutter)
        {
            Document.EnsureModifiable();
            if (cutter == null || cutter.Id.Equals(Id)) throw new Exceptions.ArgumentException("The cutting element is not valid.");
            if (!m_copings.Contains(cutter.Id)) m_copings.Add(cutter.Id);
        }

        public ICollection<ElementId> GetCopingIds() => new List<ElementId>(m_copings);
    }

    /// <summary>A material; its structural class is its value "Structural Class".</summary>
    public partial class Material : Element
    {
        internal Material(Document document, ElementId id, Category category) : base(document, id, category) { }

        public StructuralAssetClass StructuralAssetClass
        {
            get { return Enum.TryParse(GetValue("Structural Class"), true, out StructuralAssetClass c) ? c : StructuralAssetClass.Undefined; }
        }
    }

    public abstract partial class CombinableElement : Element
    {
        internal CombinableElement(Document document, ElementId id) : base(document, id, null) { }
    }

    public abstract partial class GenericForm : CombinableElement
    {
        internal GenericForm(Document document, ElementId id, bool isSolid, SketchPlane sketchPlane) : base(document, id)
        {
            IsSolid = isSolid;
            SketchPlane = sketchPlane;
        }

        public bool IsSolid { get; }
        public SketchPlane SketchPlane { get; }
    }

    public partial class Extrusion : GenericForm
    {
        internal Extrusion(Document d, ElementId id, bool isSolid, SketchPlane sp, CurveArrArray profile, double end) : base(d, id, isSolid, sp)
        {
            Sketch = new Sketch { SketchPlane = sp, Profile = profile };
            EndOffset = end;
        }

        public Sketch Sketch { get; }
        public double StartOffset { get; set; }
        public double EndOffset { get; set; }
    }

    public partial class Sweep : GenericForm
    {
        internal Sweep(Document d, ElementId id, bool isSolid, SketchPlane sp, CurveArray path, SweepProfile profile) : base(d, id, isSolid, sp)
        {
            Path = path;
            ProfileSketch = profile;
        }

        public CurveArray Path { get; }
        public SweepProfile ProfileSketch { get; }
    }

    public partial class Blend : GenericForm
    {
        internal Blend(Document d, ElementId id, bool isSolid, SketchPlane sp, CurveArray top, CurveArray bottom) : base(d, id, isSolid, sp)
        {
            TopProfile = top;
            BottomProfile = bottom;
        }

        public CurveArray TopProfile { get; }
        public CurveArray BottomProfile { get; }
    }

    /// <summary>Forms joined into one (a void form cuts the solids).</summary>
    public partial class GeomCombination : CombinableElement
    {
        internal GeomCombination(Document d, ElementId id, IEnumerable<CombinableElement> members) : base(d, id)
        {
            AllMembers = new CombinableElementArray();
            foreach (CombinableElement m in members) AllMembers.Append(m);
        }

        public CombinableElementArray AllMembers { get; }
    }

    public partial class CombinableElementArray : IEnumerable
    {
        private readonly List<CombinableElement> m_items = new List<CombinableElement>();
        public int Size => m_items.Count;
        public void Append(CombinableElement item) => m_items.Add(item);
        public IEnumerator GetEnumerator() => m_items.GetEnumerator();
    }

    public partial class CurveArrArray : IEnumerable
    {
        private readonly List<CurveArray> m_items = new List<CurveArray>();
        public int Size => m_items.Count;
        public CurveArray this[int index] => m_items[index];
        public void Append(CurveArray item) => m_items.Add(item);
        public IEnumerator GetEnumerator() => m_items.GetEnumerator();
    }

    public partial class XYZArray : IEnumerable
    {
        private readonly List<XYZ> m_items = new List<XYZ>();
        public int Size => m_items.Count;
        public XYZ this[int index] => m_items[index];
        public void Append(XYZ item) => m_items.Add(item);
        public IEnumerator GetEnumerator() => m_items.GetEnumerator();
    }

    public abstract partial class SweepProfile { }

    public partial class CurveLoopsProfile : SweepProfile
    {
        internal CurveLoopsProfile(CurveArrArray profile) { Profile = profile; }
        public CurveArrArray Profile { get; }
    }

    public partial class SketchPlane : Element
    {
        private readonly Plane m_plane;
        internal SketchPlane(Document d, ElementId id, Plane plane) : base(d, id, null) { m_plane = plane; }

        public Plane GetPlane() => m_plane;

        public static SketchPlane Create(Document document, Plane plane)
        {
            return document.AddOwnElement(id => new SketchPlane(document, id, plane));
        }
    }

    /// <summary>Circles only (equal radii): the stand-in's curves have no ellipse.</summary>
    public static partial class Ellipse
    {
        public static Curve CreateCurve(XYZ center, double xRadius, double yRadius, XYZ xAxis, XYZ yAxis, double startParameter, double endParameter)
        {
            // Revit creates true ellipses with unequal radii. This stub throws unless both radii
            // match within XYZ.Tolerance, and then returns a circular arc.
            if (Math.Abs(xRadius - yRadius) > XYZ.Tolerance) throw new Exceptions.ArgumentException("The stand-in draws circular ellipses only.");
            return Arc.Create(center, xRadius, startParameter, endParameter, xAxis, yAxis);
        }
    }

    public partial class FamilyType
    {
        internal readonly Dictionary<string, ElementId> Values = new Dictionary<string, ElementId>();
        internal FamilyType(string name) { Name = name; }
        public string Name { get; internal set; }

        /// <summary>The element id the type gives the parameter (invalid when it gives none).</summary>
        public ElementId AsElementId(FamilyParameter parameter)
        {
            return parameter != null && Values.TryGetValue(parameter.Definition.Name, out ElementId id) ? id : ElementId.InvalidElementId;
        }
    }

    public partial class FamilyTypeSet : IEnumerable
    {
        internal readonly List<FamilyType> Items = new List<FamilyType>();
        public int Size => Items.Count;
        public bool IsEmpty => Items.Count == 0;
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    public partial class FamilyParameter
    {
        internal FamilyParameter(string name, ForgeTypeId spec, ForgeTypeId group, bool isInstance)
        {
            Definition = new Definition(name) { m_dataType = spec };
            Group = group;
            IsInstance = isInstance;
        }

        public Definition Definition { get; }
        public ForgeTypeId Group { get; }
        public bool IsInstance { get; }
        internal readonly List<Parameter> AssociatedParameters = new List<Parameter>();
        public ParameterSet AssociatedParametersSet
        {
            get { ParameterSet s = new ParameterSet(); foreach (Parameter p in AssociatedParameters) s.Insert(p); return s; }
        }
    }

    public partial class FamilyParameterSet : IEnumerable
    {
        internal readonly List<FamilyParameter> Items = new List<FamilyParameter>();
        public int Size => Items.Count;
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    /// <summary>Types and parameters of a family document.</summary>
    public partial class FamilyManager
    {
        private readonly Document m_document;
        private readonly FamilyTypeSet m_types = new FamilyTypeSet();
        private readonly FamilyParameterSet m_parameters = new FamilyParameterSet();

        internal FamilyManager(Document document) { m_document = document; }

        public FamilyTypeSet Types => m_types;
        public FamilyType CurrentType { get; private set; }
        public FamilyParameterSet Parameters => m_parameters;

        /// <summary>A new type, made current; its name must be new.</summary>
        public FamilyType NewType(string typeName)
        {
            m_document.EnsureModifiable();
            if (string.IsNullOrEmpty(typeName) || m_types.Items.Any(t => t.Name == typeName))
                throw new Exceptions.ArgumentException("The type name is empty or used already.");
            FamilyType type = new FamilyType(typeName);
            m_types.Items.Add(type);
            CurrentType = type;
            return type;
        }

        public void RenameCurrentType(string typeName)
        {
            m_document.EnsureModifiable();
            if (CurrentType == null) throw new Exceptions.InvalidOperationException("The family has no current type.");
            if (m_types.Items.Any(t => t != CurrentType && t.Name == typeName)) throw new Exceptions.ArgumentException("The type name is used already.");
            CurrentType.Name = typeName;
        }

        public FamilyParameter AddParameter(string parameterName, ForgeTypeId groupTypeId, ForgeTypeId specTypeId, bool isInstance)
        {
            m_document.EnsureModifiable();
            if (m_parameters.Items.Any(p => p.Definition.Name == parameterName)) throw new Exceptions.ArgumentException("The parameter exists already.");
            FamilyParameter parameter = new FamilyParameter(parameterName, specTypeId, groupTypeId, isInstance);
            m_parameters.Items.Add(parameter);
            return parameter;
        }

        /// <summary>Drives an element's parameter by the family parameter (null detaches it from any).</summary>
        public void AssociateElementParameterToFamilyParameter(Parameter elementParameter, FamilyParameter familyParameter)
        {
            m_document.EnsureModifiable();
            foreach (FamilyParameter p in m_parameters.Items) p.AssociatedParameters.Remove(elementParameter);
            if (familyParameter != null) familyParameter.AssociatedParameters.Add(elementParameter);
        }
    }

    /// <summary>Creates family forms in a family document (needs an open transaction).</summary>
    public partial class FamilyItemFactory
    {
        private readonly Document m_document;
        internal FamilyItemFactory(Document document) { m_document = document; }

        private T Add<T>(Func<ElementId, T> make) where T : Element
        {
            m_document.EnsureModifiable();
            if (!m_document.IsFamilyDocument) throw new Exceptions.InvalidOperationException("The document is not a family document.");
            return m_document.AddOwnElement(make);
        }

        public Extrusion NewExtrusion(bool isSolid, CurveArrArray profile, SketchPlane sketchPlane, double end)
        {
            if (profile == null || profile.Size == 0) throw new Exceptions.ArgumentException("The profile is empty.");
            return Add(id => new Extrusion(m_document, id, isSolid, sketchPlane, profile, end));
        }

        public Sweep NewSweep(bool isSolid, CurveArray path, SketchPlane pathPlane, SweepProfile profile, int profileLocationCurveIndex, ProfilePlaneLocation profilePlaneLocation)
        {
            if (path == null || path.IsEmpty || profile == null) throw new Exceptions.ArgumentException("The path or the profile is empty.");
            // The profile curve index and the profile plane location are ignored in this stub,
            // while Revit uses them to place the profile along the path.
            return Add(id => new Sweep(m_document, id, isSolid, pathPlane, path, profile));
        }

        public Blend NewBlend(bool isSolid, CurveArray topProfile, CurveArray baseProfile, SketchPlane sketchPlane)
        {
            if (topProfile == null || topProfile.IsEmpty || baseProfile == null || baseProfile.IsEmpty) throw new Exceptions.ArgumentException("A profile is empty.");
            return Add(id => new Blend(m_document, id, isSolid, sketchPlane, topProfile, baseProfile));
        }
    }

    public partial class Document
    {
        private FamilyManager m_familyManager;
        private FamilyItemFactory m_familyCreate;

        public FamilyManager FamilyManager => IsFamilyDocument ? (m_familyManager ?? (m_familyManager = new FamilyManager(this))) : null;
        public FamilyItemFactory FamilyCreate => IsFamilyDocument ? (m_familyCreate ?? (m_familyCreate = new FamilyItemFactory(this))) : null;

        /// <summary>Adds an element of the stand-in's own classes (no category) with the next free id.</summary>
        internal T AddOwnElement<T>(Func<ElementId, T> make) where T : Element
        {
            ElementId id = new ElementId(m_nextId);
            T element = make(id);
            m_elements[id.Value] = element;
            m_nextId = id.Value + 1;
            return element;
        }

        /// <summary>Joins forms into one combination (needs an open transaction).</summary>
        public GeomCombination CombineElements(CombinableElementArray members)
        {
            EnsureModifiable();
            if (members == null || members.Size < 2) throw new Exceptions.ArgumentException("A combination needs two forms.");
            return AddOwnElement(id => new GeomCombination(this, id, members.Cast<CombinableElement>()));
        }

        /// <summary>Writes the family file: its types (one line "TYPE name" each) and its forms.</summary>
        public void SaveAs(string filepath)
        {
            // Revit saves projects and families in its own binary format. This stub accepts family
            // documents only and writes plain text lines.
            if (!IsFamilyDocument) throw new Exceptions.InvalidOperationException("The stand-in saves family documents only.");
            List<string> lines = new List<string> { "# family" };
            foreach (FamilyType t in FamilyManager.Types.Items) lines.Add("TYPE " + t.Name);
            foreach (Element e in m_elements.Values) lines.Add("FORM " + e.GetType().Name + " " + e.Id);
            File.WriteAllLines(filepath, lines);
            PathName = filepath;
        }

        /// <summary>Closes the document; true when it was closed.</summary>
        public bool Close(bool saveModified)
        {
            if (saveModified && IsFamilyDocument && !string.IsNullOrEmpty(PathName)) SaveAs(PathName);
            IsClosed = true;
            return true;
        }

        public bool IsClosed { get; private set; }
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType { NonStructural, Beam, Brace, Column, Footing, UnknownFraming }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public partial class Application
    {
        /// <summary>A sweep profile made of curve loops.</summary>
        public CurveLoopsProfile NewCurveLoopsProfile(CurveArrArray curves)
        {
            if (curves == null || curves.Size == 0) throw new Autodesk.Revit.Exceptions.ArgumentException("The profile is empty.");
            return new CurveLoopsProfile(curves);
        }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    using Autodesk.Revit.DB;

    public partial class Application
    {
        private Autodesk.Revit.Creation.Application m_create;

        /// <summary>The factory of geometry and profiles.</summary>
        public Autodesk.Revit.Creation.Application Create => m_create ?? (m_create = new Autodesk.Revit.Creation.Application());

        /// <summary>Opens a family file or template as a family document (its content is not read: a new, empty family).</summary>
        public Document OpenDocumentFile(string fileName)
        {
            if (!File.Exists(fileName)) throw new Autodesk.Revit.Exceptions.ArgumentException("The file does not exist: " + fileName);
            // Revit reads the file and opens it as a project or a family. This stub only checks
            // that the file exists and returns a new, empty family document.
            return new Document(this, fileName) { IsFamilyDocument = true };
        }
    }
}

namespace Autodesk.Revit.DB
{
    /// <summary>Options of an element's geometry (the stand-in gives every element's geometry whatever they say).</summary>
    public partial class Options
    {
        public bool ComputeReferences { get; set; }
        public bool IncludeNonVisibleObjects { get; set; }
    }

    /// <summary>An element's geometry: the objects the element was given (none for elements read from a model file).</summary>
    public partial class GeometryElement : IEnumerable<GeometryObject>
    {
        private readonly List<GeometryObject> m_objects;
        internal GeometryElement(IEnumerable<GeometryObject> objects) { m_objects = new List<GeometryObject>(objects); }
        public IEnumerator<GeometryObject> GetEnumerator() => m_objects.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_objects.GetEnumerator();
    }

    public partial class Element
    {
        internal readonly List<GeometryObject> GeometryObjects = new List<GeometryObject>();
        /// <summary>
        /// Revit uses the options to choose which geometry and references it returns. This stub
        /// ignores them and returns the objects the element was given.
        /// </summary>
        public GeometryElement get_Geometry(Options options) => new GeometryElement(GeometryObjects);
    }
}
