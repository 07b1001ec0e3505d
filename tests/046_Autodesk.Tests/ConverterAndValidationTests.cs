/*
 * Tests that use the converter as both IValueConverter and ValidationRule, and the integer rule
 * and re-indenter directly. Each test instance installs the shim's resolver before any WPF-based
 * type is touched. LengthConverter binds the abstract UnitConverter to the Length spec and to a
 * metric Units object whose format options a test can change.
 */
extern alias shim;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Autodesk.Revit.DB;
using UserInterfaceUtility.Framework.Converters;
using UserInterfaceUtility.Framework.Validators;
using UserInterfaceUtility.Json;
using Xunit;

namespace WPFFramework.Tests
{
    /// <summary>
    /// The library's unit converter (format/parse through the host's units), its integer range rule and the
    /// JSON re-indenter. No window: WPF's base types come from the test shim under Mono.
    /// </summary>
    public class ConverterAndValidationTests
    {
        public ConverterAndValidationTests()
        {
            // xUnit builds a new instance for each test, so the resolver is installed before every
            // test.
            shim::WpfTypeShim.Resolver.Install();
        }

        private class LengthConverter : UnitConverter
        {
            /// <summary>
            /// A public field, so a test can change grouping settings after the converter is built.
            /// </summary>
            public Units Units = new Units(UnitSystem.Metric);
            protected override ForgeTypeId GetSpecTypeId() => SpecTypeId.Length;
            protected override Units GetUnits() => Units;
        }

        [Fact]
        public void UnitConverter_FormatsInProjectUnitsAndParsesBack()
        {
            IValueConverter converter = new LengthConverter();

            // 1.5 ft = 457.2 mm: fine accuracy, trailing zeros suppressed, unit symbol appended
            Assert.Equal("457.2 mm", converter.Convert(1.5, typeof(string), null, CultureInfo.InvariantCulture));
            // The round trip is compared to nine decimal places, and the "mm" suffix is accepted
            // on input.
            Assert.Equal(1.5, (double)converter.ConvertBack("457.2 mm", typeof(double), null, CultureInfo.InvariantCulture), 9);
            // A bare number is read in project units: 304.8 mm is 1 ft.
            Assert.Equal(1.0, (double)converter.ConvertBack("304.8", typeof(double), null, CultureInfo.InvariantCulture), 9);
        }

        [Fact]
        public void UnitConverter_RemovesPeriodGroupingBeforeParsing()
        {
            LengthConverter converter = new LengthConverter();
            FormatOptions options = converter.Units.GetFormatOptions(SpecTypeId.Length);
            options.UseDigitGrouping = true;
            converter.Units.SetFormatOptions(SpecTypeId.Length, options);
            // Grouping must be switched on and its symbol set to Period for the period to be
            // removed as a separator. The culture passed below is null.
            converter.Units.DigitGroupingSymbol = DigitGroupingSymbol.Period;

            // "3.048,0" is 3048 mm = 10 ft
            Assert.Equal(10.0, (double)((IValueConverter)converter).ConvertBack("3.048,0", typeof(double), null, null), 9);
        }

        [Fact]
        public void UnitConverter_RejectsTextThatIsNoLength()
        {
            IValueConverter converter = new LengthConverter();
            // The same object is cast to ValidationRule, since UnitConverter serves both roles.
            ValidationResult result = ((ValidationRule)converter).Validate("abc", CultureInfo.InvariantCulture);

            Assert.False(result.IsValid);
            Assert.Contains("abc", (string)result.ErrorContent);
            // Text that is not a length converts back to 0.0 instead of throwing.
            Assert.Equal(0.0, converter.ConvertBack("abc", typeof(double), null, null));
        }

        [Fact]
        public void IntRangeValidationRule_ChecksFormatThenRange()
        {
            IntRangeValidationRule rule = new IntRangeValidationRule
            {
                Min = 1, Max = 10, InvalidFormatErrorMessage = "format", OutOfRangeErrorMessage = "range"
            };

            // Max is inclusive, so 10 passes.
            Assert.True(rule.Validate("10", CultureInfo.InvariantCulture).IsValid);
            Assert.Equal("range", rule.Validate("11", CultureInfo.InvariantCulture).ErrorContent);
            // Text that is not a number gets the format message, so the format check comes before
            // the range check.
            Assert.Equal("format", rule.Validate("x", CultureInfo.InvariantCulture).ErrorContent);
            // empty text counts as 0, outside 1..10
            Assert.Equal("range", rule.Validate("", CultureInfo.InvariantCulture).ErrorContent);
        }

        [Fact]
        public void FormatOutput_IndentsOutsideStringsOnly()
        {
            // The comma and braces inside the string literal must not start new lines or indents.
            string formatted = SerializerUtils.FormatOutput("{\"a\":[1,\"x,{y}\"]}");

            // Output uses CRLF line breaks, two-space indents and a space after each colon.
            Assert.Equal("{\r\n  \"a\": [\r\n    1,\r\n    \"x,{y}\"\r\n  ]\r\n}", formatted);
        }
    }
}
