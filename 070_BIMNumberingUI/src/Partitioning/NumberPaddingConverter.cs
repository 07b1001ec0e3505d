/*
 * Formats reinforcement numbers as zero-padded text for WPF bindings and strips the padding off
 * again. Ints and numeric strings are padded to the shared static MinimumNumberOfDigits, and any
 * other input type raises NotImplementedException.
 */
using System;
using System.Windows.Data;

namespace BIM.Numbering.UI.Partitioning
{
    public class NumberPaddingConverter : IValueConverter
    {
        /// <summary>
        /// This setting is static, so it applies to every converter instance and also to
        /// NumberSequence's range text. The static constructor starts it at 1, which adds no
        /// padding.
        /// </summary>
        public static int MinimumNumberOfDigits { get; set; }
        static NumberPaddingConverter()
        {
            MinimumNumberOfDigits = 1;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;

            if (value is int)
            {
                var number = (int)value;
                // With MinimumNumberOfDigits 3, the format is "{0:D3}" and 7 becomes "007".
                var format = "{0:D" + MinimumNumberOfDigits.ToString() + "}";
                return string.Format(format, number);
            }
            else if (value is string)
            {
                var text = value.ToString();
                if (text.Length < MinimumNumberOfDigits)
                {
                    // Builds the missing zeros by formatting 0 with the shortfall as the width.
                    // With 4 digits and "12", "{0:D2}" gives "00", so the result is "0012".
                    var format = "{0:D" + (MinimumNumberOfDigits - text.Length).ToString() + "}";
                    var prefix = string.Format(format, 0);
                    text = prefix + text;
                }
                return text;
            }
            
            throw new NotImplementedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType == typeof(int))
            {
                return int.Parse(value.ToString());
            }
            else if (targetType == typeof(string))
            {
                // "0012" becomes "12", and an all-zero string such as "000" becomes empty.
                return value.ToString().TrimStart('0');
            }
            
            throw new NotImplementedException();
        }
    }
}
