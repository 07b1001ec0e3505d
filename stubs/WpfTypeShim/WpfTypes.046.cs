// Stands in for WPF's PresentationFramework under Mono, for tests only (see WpfTypes.cs): the binding
// converter interfaces and the validation rule base with its result, so converters and validation rules
// (part 046 and the dialogs using it) can be tested. ValidationResult carries its two values as WPF's does.
using System;
using System.Globalization;

namespace System.Windows.Controls
{
    public abstract class ValidationRule
    {
        public abstract ValidationResult Validate(object value, CultureInfo cultureInfo);
    }

    public class ValidationResult
    {
        public ValidationResult(bool isValid, object errorContent)
        {
            IsValid = isValid;
            ErrorContent = errorContent;
        }

        public bool IsValid { get; }
        public object ErrorContent { get; }
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public interface IMultiValueConverter
    {
        object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);
        object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture);
    }
}
