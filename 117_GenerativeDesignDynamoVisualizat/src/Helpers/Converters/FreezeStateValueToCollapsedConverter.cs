using System;
using System.Windows;
using System.Windows.Data;

namespace GenerativeDesign.Dynamo.Visualization.Helpers.Converters
{
    /// <summary>
    /// Hides an overlay while its connector is frozen; the value must be a bool, or the cast
    /// throws.
    /// </summary>
    public class FreezeStateValueToCollapsedConverter : IValueConverter
    {
        /// <summary>
        /// Converts the frozen state to a Visibility.
        /// If the value is true, Visibility.Collapsed is returned.
        /// Otherwise Visibility.Visible is returned.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((bool)value)
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }

        /// <summary>
        /// One-way binding only.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
