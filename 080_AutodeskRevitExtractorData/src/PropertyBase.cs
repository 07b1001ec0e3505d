/*
 * Typed property values, each tied to a PropertyDefinition holding a name, display name, category
 * and integer flags. Subclasses add a typed Value, and DoubleProperty also keeps a unit and a
 * precision. InvalidProperty is one shared instance bound to the shared
 * PropertyDefinition.Invalid.
 */
namespace Autodesk.RevitExtractor.Data
{
    public abstract class PropertyBase
    {
        public PropertyDefinition Definition { get; }

        public PropertyBase(PropertyDefinition definition)
        {
            this.Definition = definition;
        }
    }

    public class InvalidProperty : PropertyBase
    {
        /// <summary>
        /// The private constructor means the only instance is the static Property below, always
        /// built on PropertyDefinition.Invalid.
        /// </summary>
        private InvalidProperty() : base(PropertyDefinition.Invalid)
        { }

        public static InvalidProperty Property { get; } = new InvalidProperty();
    }

    public class BooleanProperty : PropertyBase
    {
        public bool Value { get; set; }

        public BooleanProperty(PropertyDefinition definition, bool value) : base(definition)
        {
            this.Value = value;
        }
    }

    public class IntegerProperty : PropertyBase
    {
        public int Value { get; set; }

        public IntegerProperty(PropertyDefinition definition, int value) : base(definition)
        {
            this.Value = value;
        }
    }

    public class DoubleProperty : PropertyBase
    {
        public string Unit { get; set; }
        public int Precision { get; set; }
        public double Value { get; set; }

        public DoubleProperty(PropertyDefinition definition, string unit, int precision, double value) : base(definition)
        {
            this.Unit = unit;
            this.Precision = precision;
            this.Value = value;
        }
    }

    public class StringProperty : PropertyBase
    {
        /// <summary>
        /// The constructor does not set IsHyperLink, so it stays false unless it is assigned later.
        /// </summary>
        public bool IsHyperLink { get; set; }
        public string Value { get; set; }

        public StringProperty(PropertyDefinition definition, string value) : base(definition)
        {
            this.Value = value;
        }
    }

    public class PropertyDefinition
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Category { get; set; }
        public int Flags { get; set; }

        /// <summary>
        /// Only Invalid uses this constructor, so its Name, DisplayName and Category are null and
        /// its Flags is 0.
        /// </summary>
        private PropertyDefinition() { }

        public PropertyDefinition(string name, string displayName, string category, int flags)
        {
            this.Name = name;
            this.DisplayName = displayName;
            this.Category = category;
            this.Flags = flags;
        }

        /// <summary>
        /// Copies the four fields one by one; a null other throws NullReferenceException.
        /// </summary>
        public PropertyDefinition(PropertyDefinition other)
        {
            this.Name = other.Name;
            this.DisplayName = other.DisplayName;
            this.Category = other.Category;
            this.Flags = other.Flags;
        }

        public static PropertyDefinition Invalid = new PropertyDefinition();
    }
}
