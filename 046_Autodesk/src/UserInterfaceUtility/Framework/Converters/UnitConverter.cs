/*
 * Converts doubles to and from text in the units a subclass supplies, and validates typed text the
 * same way. FormatValue formats using the spec's options, raising accuracy and dropping trailing
 * zeros where allowed. Validate and ConvertBack both go through ParseValue, which strips digit
 * grouping before calling UnitFormatUtils.TryParse. Subclasses provide the Units and spec id and
 * may override the parsing options.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
using Autodesk.Revit.DB;

namespace UserInterfaceUtility.Framework.Converters {
	public abstract class UnitConverter : ValidationRule, IValueConverter {
		protected abstract ForgeTypeId GetSpecTypeId();
		protected abstract Units GetUnits();

		public string FormatValue(double value) {
			Units projectUnits = GetUnits();

			ForgeTypeId specId = GetSpecTypeId();
			FormatValueOptions formatValueOptions = new FormatValueOptions();
			formatValueOptions.AppendUnitSymbol = true;

			FormatOptions formattingOptions = projectUnits.GetFormatOptions(specId);
			// Accuracy is set to 1e-7 and trailing zeros are suppressed only when the format
			// accepts them, so values keep their precision without padding.
			if (formattingOptions.IsValidAccuracy(0.0000001)) {
				formattingOptions.Accuracy = 0.0000001;
			}
			if (formattingOptions.CanSuppressTrailingZeros()) {
				formattingOptions.SuppressTrailingZeros = true;
			}
			formatValueOptions.SetFormatOptions(formattingOptions);

			return UnitFormatUtils.Format(projectUnits, specId, value, false, formatValueOptions);
		}

		object IValueConverter.Convert(
			Object value, Type targetType, object parameter, CultureInfo culture) {
			// The bound value must be a double; any other type makes this cast throw.
			return FormatValue((double)value);
		}

		public override ValidationResult Validate(object value, CultureInfo cultureInfo) {
			double dVal = 0.0;
			string parseError;
			if (!ParseValue((string)value, out dVal, out parseError)) {
				return new ValidationResult(false, parseError);
			}
			else {
				return new ValidationResult(true, null);
			}
		}

		object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			double dVal = 0.0;
			string parseError;
			// Unparseable text becomes 0.0 here instead of an error, because Validate is where the
			// failure is reported.
			return ParseValue((string)value, out dVal, out parseError) ? dVal : 0.0;
		}

		protected virtual ValueParsingOptions GetValueParsingOptions() {
			return new ValueParsingOptions();
		}

		private bool ParseValue(string valueString, out double dVal, out string parseError) {
			Units projectUnits = GetUnits();
			var specId = GetSpecTypeId();
			FormatOptions currentDocumentFormattingOptions = projectUnits.GetFormatOptions( specId );

			string valueStringToBeParsed;
			// TryParse receives text with grouping removed, but only when the document's format
			// uses digit grouping.
			if (currentDocumentFormattingOptions.UseDigitGrouping) {
				valueStringToBeParsed = RemoveDigitalGrouping(projectUnits.DigitGroupingSymbol, valueString);
			}
			else {
				valueStringToBeParsed = valueString;
			}

			var parsed = UnitFormatUtils.TryParse(
				GetUnits(), GetSpecTypeId(),
				valueStringToBeParsed,
				GetValueParsingOptions(),
				out double doubleValue,
				out parseError);

			dVal = doubleValue;
			return parsed;
		}

		private string RemoveDigitalGrouping(DigitGroupingSymbol symbol, string groupedString) {
			switch (symbol) {
				case DigitGroupingSymbol.Apostrophe: return groupedString.Replace("'", "");
				case DigitGroupingSymbol.Comma: return groupedString.Replace(",", "");
				// With period grouping the comma is the decimal mark, so "1.234,5" becomes
				// "1234.5".
				case DigitGroupingSymbol.Period: return groupedString.Replace(".", "").Replace(",", ".");
				case DigitGroupingSymbol.Space: return groupedString.Replace(" ", "");
				default: return groupedString;
			}
		}
	}
}
