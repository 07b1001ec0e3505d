/*
 * Checks two parts of the extractor data. Copying a PropertyDefinition gives a separate object, so
 * renaming the source leaves the copy, and a property built on it, unchanged.
 * InvalidProperty.Property is one shared instance that sits on PropertyDefinition.Invalid.
 * OverrideReferenceParameterSchemaId replaces only the built-in parameter prefix, returns other
 * ids unchanged and returns null for null.
 */
using Autodesk.RevitExtractor.Data;
using Xunit;

namespace ExtractorData.Tests
{
    public class PropertyTests
    {
        [Fact]
        public void CopiedDefinitionIsIndependentAndInvalidPropertyIsShared()
        {
            var def = new PropertyDefinition("Width", "Width", "Dimensions", 3);
            var copy = new PropertyDefinition(def);
            // Renamed after copying; the copy still reads Width and keeps flags 3 from the fourth
            // constructor argument.
            def.Name = "Changed";
            var prop = new DoubleProperty(copy, "mm", 2, 12.5);
            Assert.Equal("Width", prop.Definition.Name);
            Assert.Equal(3, prop.Definition.Flags);
            Assert.Same(InvalidProperty.Property, InvalidProperty.Property);
            Assert.Same(PropertyDefinition.Invalid, InvalidProperty.Property.Definition);
        }

        [Fact]
        public void OverrideReferenceParameterSchemaIdSwapsOnlyTheBuiltInPrefix()
        {
            Assert.Equal(AimHelper.OverrideParameterTypeIdPrefix + "x",
                AimHelper.OverrideReferenceParameterSchemaId(AimHelper.RevitBuiltInParameterTypeIdPrefix + "x"));
            Assert.Equal("other:x", AimHelper.OverrideReferenceParameterSchemaId("other:x"));
            Assert.Null(AimHelper.OverrideReferenceParameterSchemaId(null));
        }
    }
}
