/*
 * Multiplies together every double among a WPF multi-binding's values and skips all other values.
 * ConvertBack throws, so the conversion only works one way.
 */
namespace RevisionsOnSheetUI.Settings
{
    using System;
    using System.Windows.Data;

    public class MultiplyConverter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Starting at 1.0 means no doubles gives 1.0. For example, values 2.0, a string and
            // 3.0 yield 6.0.
            double result = 1.0;

            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] is double)
                {
                    result *= (double)values[i];
                }
            }

            return result;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes,
            object parameter, System.Globalization.CultureInfo culture)
        {
            throw new Exception("Not implemented");
        }
    }
}
