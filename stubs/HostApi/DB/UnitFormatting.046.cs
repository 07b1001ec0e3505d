// Stand-in for the host API's unit formatting (Autodesk.Revit.DB.Units, FormatOptions, FormatValueOptions,
// ValueParsingOptions, UnitFormatUtils, SpecTypeId, DigitGroupingSymbol): a value kept in internal units
// (feet, square feet, radians) is shown in the display unit of its spec's format options, rounded to their
// accuracy, optionally grouped and with the unit symbol; text is read back into internal units.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum UnitSystem { Imperial, Metric }

    public enum DigitGroupingSymbol { Comma, Period, Space, Apostrophe }

    public static partial class SpecTypeId
    {
        public static ForgeTypeId Length => new ForgeTypeId("spec:length");
        public static ForgeTypeId Area => new ForgeTypeId("spec:area");
        public static ForgeTypeId Angle => new ForgeTypeId("spec:angle");
    }

    public partial class FormatOptions
    {
        public FormatOptions() : this(UnitTypeId.Feet) { }

        public FormatOptions(ForgeTypeId unitTypeId) { m_unit = unitTypeId; }

        public FormatOptions(FormatOptions other)
        {
            m_unit = other.m_unit;
            Accuracy = other.Accuracy;
            SuppressTrailingZeros = other.SuppressTrailingZeros;
            UseDigitGrouping = other.UseDigitGrouping;
        }

        private ForgeTypeId m_unit;

        public ForgeTypeId GetUnitTypeId() => m_unit;
        public void SetUnitTypeId(ForgeTypeId unitTypeId) => m_unit = unitTypeId;

        public double Accuracy { get; set; } = 0.01;
        public bool SuppressTrailingZeros { get; set; }
        public bool UseDigitGrouping { get; set; }

        /// <summary>Trailing zeros can be suppressed for decimal display (every unit of the stand-in).</summary>
        public bool CanSuppressTrailingZeros() => true;

        /// <summary>A positive accuracy; a fractional-inch unit takes none finer than 1/256 inch.</summary>
        public bool IsValidAccuracy(double accuracy)
        {
            if (!(accuracy > 0)) return false;
            if (m_unit == UnitTypeId.FractionalInches) return accuracy >= 1.0 / 256;
            if (m_unit == UnitTypeId.FeetFractionalInches) return accuracy >= 1.0 / 256 / 12;
            return true;
        }
    }

    public partial class FormatValueOptions
    {
        private FormatOptions m_formatOptions;

        public bool AppendUnitSymbol { get; set; }
        public bool UseDefault => m_formatOptions == null;
        public void SetFormatOptions(FormatOptions formatOptions) => m_formatOptions = new FormatOptions(formatOptions);
        public FormatOptions GetFormatOptions() => m_formatOptions;
    }

    public partial class ValueParsingOptions
    {
    }

    public partial class Units
    {
        private readonly Dictionary<ForgeTypeId, FormatOptions> m_options = new Dictionary<ForgeTypeId, FormatOptions>();

        public Units(UnitSystem unitSystem)
        {
            bool metric = unitSystem == UnitSystem.Metric;
            m_options[SpecTypeId.Length] = new FormatOptions(metric ? UnitTypeId.Millimeters : UnitTypeId.Feet) { Accuracy = metric ? 1 : 0.01 };
            m_options[SpecTypeId.Area] = new FormatOptions(metric ? UnitTypeId.SquareMeters : UnitTypeId.SquareFeet);
            m_options[SpecTypeId.Angle] = new FormatOptions(UnitTypeId.Degrees);
            m_options[SpecTypeId.Stationing] = new FormatOptions(metric ? UnitTypeId.Meters : UnitTypeId.Feet);
            m_options[SpecTypeId.Volume] = new FormatOptions(metric ? UnitTypeId.CubicMeters : UnitTypeId.CubicFeet);
        }

        public DigitGroupingSymbol DigitGroupingSymbol { get; set; } = DigitGroupingSymbol.Comma;

        public FormatOptions GetFormatOptions(ForgeTypeId specTypeId)
        {
            // Only the five specs that the constructor fills are known here, so any other spec
            // throws, including the extra identifiers declared with SpecTypeId. The host's Units
            // gives format options for every measurable spec.
            if (specTypeId == null || !m_options.TryGetValue(specTypeId, out FormatOptions options))
                throw new Exceptions.ArgumentException("Not a spec the stand-in formats: " + specTypeId);
            return new FormatOptions(options);
        }

        public void SetFormatOptions(ForgeTypeId specTypeId, FormatOptions options)
        {
            GetFormatOptions(specTypeId);
            m_options[specTypeId] = new FormatOptions(options);
        }
    }

    public static partial class UnitFormatUtils
    {
        /// <summary>Unit symbols the stand-in writes and reads.</summary>
        private static readonly Dictionary<string, string> s_symbols = new Dictionary<string, string>
        {
            { "unit:feet", "'" }, { "unit:inches", "\"" }, { "unit:meters", "m" }, { "unit:centimeters", "cm" },
            { "unit:millimeters", "mm" }, { "unit:squareFeet", "ft²" }, { "unit:squareMeters", "m²" },
            { "unit:degrees", "°" }, { "unit:radians", "rad" },
        };

        /// <summary>
        /// forEditing is ignored in this stub. The host can format a value for editing differently
        /// from a value for display.
        /// </summary>
        public static string Format(Units units, ForgeTypeId specTypeId, double value, bool forEditing, FormatValueOptions formatValueOptions)
        {
            FormatOptions options = formatValueOptions?.GetFormatOptions() ?? units.GetFormatOptions(specTypeId);
            ForgeTypeId unit = options.GetUnitTypeId();
            double shown = UnitUtils.ConvertFromInternalUnits(value, unit);
            double accuracy = options.Accuracy > 0 ? options.Accuracy : 1;
            shown = Math.Round(shown / accuracy) * accuracy;
            int decimals = Math.Max(0, (int)Math.Ceiling(-Math.Log10(accuracy) - 1e-9));
            string text = shown.ToString((options.UseDigitGrouping ? "#,0." : "0.") + new string(options.SuppressTrailingZeros ? '#' : '0', decimals), CultureInfo.InvariantCulture);
            if (text.EndsWith(".")) text = text.Substring(0, text.Length - 1);
            if (options.UseDigitGrouping)
            {
                string group = GroupingText(units.DigitGroupingSymbol);
                // Here the decimal mark follows the grouping symbol and changes only when grouping
                // is on. The host's Units keeps a separate DecimalSymbol setting, which applies
                // with or without grouping.
                string decimalMark = units.DigitGroupingSymbol == DigitGroupingSymbol.Period ? "," : ".";
                text = text.Replace(",", "\u0001").Replace(".", decimalMark).Replace("\u0001", group);
            }
            if (formatValueOptions != null && formatValueOptions.AppendUnitSymbol && s_symbols.TryGetValue(unit.TypeId, out string symbol))
                text += symbol.Length > 1 || char.IsLetter(symbol[0]) ? " " + symbol : symbol;
            return text;
        }

        /// <summary>
        /// Reads a number with an optional unit symbol (one of the spec's units); without a symbol the value is
        /// in the display unit of the spec's format options. The result is in internal units.
        /// </summary>
        public static bool TryParse(Units units, ForgeTypeId specTypeId, string stringToParse, ValueParsingOptions valueParsingOptions, out double value, out string message)
        {
            value = 0;
            message = null;
            // valueParsingOptions is ignored, so the spec's options in units always give the unit
            // of a number without a symbol. The host's ValueParsingOptions can carry its own
            // format options.
            FormatOptions options = units.GetFormatOptions(specTypeId);
            ForgeTypeId unit = options.GetUnitTypeId();
            string text = (stringToParse ?? "").Trim();
            // the longest symbol of the spec's kind that ends the text ("mm" before "m")
            foreach (KeyValuePair<string, string> pair in s_symbols.OrderByDescending(p => p.Value.Length))
            {
                if (SameKind(pair.Key, unit.TypeId) && text.EndsWith(pair.Value, StringComparison.Ordinal))
                {
                    text = text.Substring(0, text.Length - pair.Value.Length).Trim();
                    unit = new ForgeTypeId(pair.Key);
                    break;
                }
            }
            if (text.Length == 0 || !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
            {
                message = "The value '" + stringToParse + "' is not a valid number.";
                return false;
            }
            value = UnitUtils.ConvertToInternalUnits(number, unit);
            return true;
        }

        private static bool SameKind(string a, string b)
        {
            string Kind(string u) => u.StartsWith("unit:square") ? "area" : (u == "unit:degrees" || u == "unit:radians") ? "angle" : "length";
            return Kind(a) == Kind(b);
        }

        private static string GroupingText(DigitGroupingSymbol symbol)
        {
            switch (symbol)
            {
                case DigitGroupingSymbol.Period: return ".";
                case DigitGroupingSymbol.Space: return " ";
                case DigitGroupingSymbol.Apostrophe: return "'";
                default: return ",";
            }
        }
    }
}
