/*
 * Accepts text that parses to a number within Min and Max inclusive, and returns the configured
 * message for a format or range error.
 */
using System.Globalization;
using System.Windows.Controls;

namespace UserInterfaceUtility.Framework.Validators {
	public class IntRangeValidationRule : ValidationRule {
		public double Min { get; set; }
		public double Max { get; set; }
		public string InvalidFormatErrorMessage { get; set; }
		public string OutOfRangeErrorMessage { get; set; }

		public override ValidationResult Validate(object value, CultureInfo cultureInfo) {
			double intVal = 0.0;

			try {
				// Empty text is left as 0, so it passes only when 0 lies within the range.
				if (((string)value).Length > 0)
					intVal = double.Parse((string)value);
			}
			catch (System.Exception) {
				return new ValidationResult(false, InvalidFormatErrorMessage);
			}

			if ((intVal < Min) || (intVal > Max)) {
				return new ValidationResult(false, OutOfRangeErrorMessage);
			}

			return new ValidationResult(true, null);
		}
	}
}
