using Autodesk.ExtractorUtility.Log;

namespace Autodesk.RevitExtractor.Data
{
    /// <summary>
    /// The attribute a property is stored under in the property database: its name, category
    /// (group), display name, data type and flag bits (hidden, read-only).
    /// </summary>
    public class PropertyDefinition
    {
        public static readonly PropertyDefinition Invalid = new PropertyDefinition(string.Empty, string.Empty, string.Empty, string.Empty, 0);

        public PropertyDefinition(string name, string category, string displayName, string dataType, int flags)
        {
            Name = name;
            Category = category;
            DisplayName = displayName;
            DataType = dataType;
            Flags = flags;
        }

        public string Name { get; }
        public string Category { get; }
        public string DisplayName { get; }
        public string DataType { get; }
        public int Flags { get; set; }
    }

    /// <summary>A property value of an element together with its definition.</summary>
    public abstract class PropertyBase
    {
        protected PropertyBase(PropertyDefinition definition) { Definition = definition; }
        public PropertyDefinition Definition { get; }
        public abstract object RawValue { get; }
    }

    public class StringProperty : PropertyBase
    {
        public StringProperty(PropertyDefinition definition, string value) : base(definition) { Value = value; }
        public string Value { get; set; }
        public bool IsHyperLink { get; set; }
        public override object RawValue => Value;
    }

    public class IntegerProperty : PropertyBase
    {
        public IntegerProperty(PropertyDefinition definition, int value) : base(definition) { Value = value; }
        public int Value { get; }
        public override object RawValue => Value;
    }

    public class BooleanProperty : PropertyBase
    {
        public BooleanProperty(PropertyDefinition definition, bool value) : base(definition) { Value = value; }
        public bool Value { get; }
        public override object RawValue => Value ? 1 : 0;
    }

    public class DoubleProperty : PropertyBase
    {
        public DoubleProperty(PropertyDefinition definition, string units, int precision, double value) : base(definition)
        {
            Units = units;
            Precision = precision;
            Value = value;
        }
        public string Units { get; }
        public int Precision { get; }
        public double Value { get; }
        public override object RawValue => Value;
    }

    /// <summary>Marks a value that could not be read; it is replaced by its value string later.</summary>
    public class InvalidProperty : PropertyBase
    {
        public static readonly InvalidProperty Property = new InvalidProperty();
        private InvalidProperty() : base(PropertyDefinition.Invalid) { }
        public override object RawValue => null;
    }

}

namespace RVT2LMV
{
    internal static class AccumulativeExtensions
    {
        /// <summary>Starts an accumulated timing of the named step (ends when disposed).</summary>
        public static AccumulativeLogTimer.Accumulator NewAccumulative(this string id) => new AccumulativeLogTimer.Accumulator(id);
    }
}
