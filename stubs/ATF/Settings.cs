// Stand-in for the translation framework's (ATF) text type and processor settings: unit scale, flattening and
// the hierarchy filter a consumer applies when it writes the object tree.
using System;

namespace ATF
{
    public sealed class UTF16String
    {
        private readonly string m_text;
        public UTF16String(string text) { m_text = text ?? ""; }
        public override string ToString() => m_text;
    }

    public enum UnitScaleTypeEnum { Native, Explicit }

    public enum UnitTypeEnum { Inch, Foot, Millimeter, Centimeter, Meter }

    public sealed class EditableUnitScaleSettings
    {
        public bool Enabled { get; private set; }
        public UnitScaleTypeEnum UnitScaleType { get; private set; } = UnitScaleTypeEnum.Native;
        public UnitTypeEnum UnitType { get; private set; } = UnitTypeEnum.Foot;

        public void SetEnabled(bool enabled) { Enabled = enabled; }
        public void SetUnitScaleType(UnitScaleTypeEnum type) { UnitScaleType = type; }
        public void SetUnitType(UnitTypeEnum type) { UnitType = type; }

        /// <summary>Factor from the producer's native length (feet) to the output unit; 1 when disabled or native.</summary>
        public double ScaleFromNative()
        {
            if (!Enabled || UnitScaleType == UnitScaleTypeEnum.Native) return 1.0;
            switch (UnitType)
            {
                case UnitTypeEnum.Inch: return 12.0;
                case UnitTypeEnum.Millimeter: return 304.8;
                case UnitTypeEnum.Centimeter: return 30.48;
                case UnitTypeEnum.Meter: return 0.3048;
                default: return 1.0;
            }
        }
    }

    public sealed class EditableFlattenSettings
    {
        public bool FlattenInstances { get; private set; }
        public bool FlattenHierarchy { get; private set; }
        public void SetFlattenInstances(bool flatten) { FlattenInstances = flatten; }
        public void SetFlattenHierarchy(bool flatten) { FlattenHierarchy = flatten; }
    }

    public static class FilterOptions
    {
        public enum HierarchyOptionEnum { Default, StructureOnly }
    }

    public sealed class ProcessorOptions
    {
        public EditableUnitScaleSettings UnitScaleSettings { get; } = new EditableUnitScaleSettings();
        public EditableFlattenSettings FlattenSettings { get; } = new EditableFlattenSettings();
        public FilterOptions.HierarchyOptionEnum HierarchyOption { get; private set; } = FilterOptions.HierarchyOptionEnum.Default;
        public void SetHierarchyOption(FilterOptions.HierarchyOptionEnum option) { HierarchyOption = option; }
    }
}
