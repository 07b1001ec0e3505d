// Stands in for parts of the steel engine's object model that the steel connections part (028)
// reads back: the filer (a named-item store), applicability range values and property ids, and the
// transform of construction elements.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AdvanceSteel.ConstructionTypes
{
    /// <summary>A filer: named items with a version, kept in memory.</summary>
    public partial class Filer : IFiler
    {
        private readonly Dictionary<string, object> m_items = new Dictionary<string, object>();
        private int m_version;

        public Dictionary<string, object> GetItems() => new Dictionary<string, object>(m_items);
        public int Length() => m_items.Count;
        public object ReadItem(string itemName) => m_items.TryGetValue(itemName, out var value) ? value : null;
        public int ReadVersion() => m_version;
        public void WriteItem(object value, string itemName) { m_items[itemName] = value; }
        public void WriteVersion(int version) { m_version = version; }
        public void Dispose() { }
    }

    public partial class ConstructionElement : Autodesk.AdvanceSteel.CADAccess.FilerObject
    {
        /// <summary>The transforms applied to the element, last one last.</summary>
        internal List<Autodesk.AdvanceSteel.Geometry.Matrix3d> Transforms { get; } = new List<Autodesk.AdvanceSteel.Geometry.Matrix3d>();

        public virtual void TransformBy(Autodesk.AdvanceSteel.Geometry.Matrix3d transform)
        {
            // In this stub, TransformBy only appends the matrix to Transforms and moves no
            // geometry of the element, whereas in the steel engine TransformBy transforms the
            // element itself.
            Transforms.Add(transform);
        }
    }
}

namespace Autodesk.AdvanceSteel.ApplicabilityRanges
{
    /// <summary>The property a rule's applicability value is about.</summary>
    public sealed partial class RuleApplicabilityPropertyId
    {
        public enum eLocation { kStart, kEnd, kMiddle }

        private RuleApplicabilityPropertyId(string name) { Name = name; }
        public string Name { get; }
        public override string ToString() => Name;

        public static readonly RuleApplicabilityPropertyId kFx_Start = new RuleApplicabilityPropertyId("kFx_Start");
        public static readonly RuleApplicabilityPropertyId kFy_Start = new RuleApplicabilityPropertyId("kFy_Start");
        public static readonly RuleApplicabilityPropertyId kFz_Start = new RuleApplicabilityPropertyId("kFz_Start");
        public static readonly RuleApplicabilityPropertyId kMx_Start = new RuleApplicabilityPropertyId("kMx_Start");
        public static readonly RuleApplicabilityPropertyId kMy_Start = new RuleApplicabilityPropertyId("kMy_Start");
        public static readonly RuleApplicabilityPropertyId kMz_Start = new RuleApplicabilityPropertyId("kMz_Start");
        public static readonly RuleApplicabilityPropertyId kFx_End = new RuleApplicabilityPropertyId("kFx_End");
        public static readonly RuleApplicabilityPropertyId kFy_End = new RuleApplicabilityPropertyId("kFy_End");
        public static readonly RuleApplicabilityPropertyId kFz_End = new RuleApplicabilityPropertyId("kFz_End");
        public static readonly RuleApplicabilityPropertyId kMx_End = new RuleApplicabilityPropertyId("kMx_End");
        public static readonly RuleApplicabilityPropertyId kMy_End = new RuleApplicabilityPropertyId("kMy_End");
        public static readonly RuleApplicabilityPropertyId kMz_End = new RuleApplicabilityPropertyId("kMz_End");
        public static readonly RuleApplicabilityPropertyId kMaterial_Name = new RuleApplicabilityPropertyId("kMaterial_Name");
        public static readonly RuleApplicabilityPropertyId kSection_Class = new RuleApplicabilityPropertyId("kSection_Class");
        public static readonly RuleApplicabilityPropertyId kSection_Name = new RuleApplicabilityPropertyId("kSection_Name");
        public static readonly RuleApplicabilityPropertyId kSection_Width = new RuleApplicabilityPropertyId("kSection_Width");
        public static readonly RuleApplicabilityPropertyId kSection_Height = new RuleApplicabilityPropertyId("kSection_Height");
        public static readonly RuleApplicabilityPropertyId kSection_FlangeThickness = new RuleApplicabilityPropertyId("kSection_FlangeThickness");
        public static readonly RuleApplicabilityPropertyId kSection_WebThickness = new RuleApplicabilityPropertyId("kSection_WebThickness");
        public static readonly RuleApplicabilityPropertyId kSection_Weight = new RuleApplicabilityPropertyId("kSection_Weight");
        public static readonly RuleApplicabilityPropertyId kSection_HallowWallThickness = new RuleApplicabilityPropertyId("kSection_HallowWallThickness");
        public static readonly RuleApplicabilityPropertyId kSection_Shape = new RuleApplicabilityPropertyId("kSection_Shape");
    }
}

namespace Autodesk.AdvanceSteel.DotNetRoots.Units
{
    /// <summary>One value of an object described to an applicability rule: the value, its unit and the property.</summary>
    public partial class RuleApplicabilityValue
    {
        public RuleApplicabilityValue(double value, Autodesk.AdvanceSteel.ApplicabilityRanges.Unit.eUnitType unit, Autodesk.AdvanceSteel.ApplicabilityRanges.RuleApplicabilityPropertyId propertyId)
        { Value = value; UnitType = unit; PropertyId = propertyId; }

        public RuleApplicabilityValue(int value, Autodesk.AdvanceSteel.ApplicabilityRanges.Unit.eUnitType unit, Autodesk.AdvanceSteel.ApplicabilityRanges.RuleApplicabilityPropertyId propertyId)
        { Value = value; UnitType = unit; PropertyId = propertyId; }

        public RuleApplicabilityValue(string value, Autodesk.AdvanceSteel.ApplicabilityRanges.Unit.eUnitType unit, Autodesk.AdvanceSteel.ApplicabilityRanges.RuleApplicabilityPropertyId propertyId)
        { Value = value; UnitType = unit; PropertyId = propertyId; }

        public object Value { get; }
        public Autodesk.AdvanceSteel.ApplicabilityRanges.Unit.eUnitType UnitType { get; }
        public Autodesk.AdvanceSteel.ApplicabilityRanges.RuleApplicabilityPropertyId PropertyId { get; }
    }
}

namespace Autodesk.AdvanceSteel.Modelling
{
    public partial class Beam : Autodesk.AdvanceSteel.ConstructionTypes.MainAlias
    {
        /// <summary>The length offsets at the beam's start and end (mm), as set on the beam.</summary>
        public double StartOffset { get; set; }
        public double EndOffset { get; set; }

        public void GetLengthOffset(out double startOffset, out double endOffset)
        {
            startOffset = StartOffset;
            endOffset = EndOffset;
        }
    }
}

namespace Autodesk.AdvanceSteel.Modelling
{
    public partial class Utilities
    {
        private static readonly List<Autodesk.AdvanceSteel.Modeler.IModelerFactory> s_modelerFactories = new List<Autodesk.AdvanceSteel.Modeler.IModelerFactory>();

        /// <summary>Registers a modeler factory the engine builds solids with; the result is the factory's modeler type number.</summary>
        public static int RegisterExternalModelerFactory(Autodesk.AdvanceSteel.Modeler.IModelerFactory factory)
        {
            int index = s_modelerFactories.IndexOf(factory);
            if (index < 0) { s_modelerFactories.Add(factory); index = s_modelerFactories.Count - 1; }
            return index + 1;
        }

        internal static Autodesk.AdvanceSteel.Modeler.IModelerFactory GetModelerFactory(int modelerType) =>
            modelerType >= 1 && modelerType <= s_modelerFactories.Count ? s_modelerFactories[modelerType - 1] : null;
    }
}
