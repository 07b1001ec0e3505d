/*
 * Turns a NavisworksLinkPathType into the localized relative or absolute label for display, and
 * turns a chosen label back into the path type.
 */
using Autodesk.CoordinationModelDB;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;

namespace Autodesk.CoordinationModelUI
{
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "reviewed")]
    [ValueConversion(typeof(NavisworksLinkPathType), typeof(string))]
    public class NavisworksLinkPathTypeConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            Enum modeEnum = value as Enum;
            // A non-enum or undefined value yields UnsetValue, so the binding falls back to its
            // default. A defined value other than Relative shows the absolute label.
            if (modeEnum != null && modeEnum.GetType().IsEnumDefined(value))
            {
                NavisworksLinkPathType positioning = (NavisworksLinkPathType)value;
                if (positioning == NavisworksLinkPathType.Relative)
                    return Properties.Resources.String_RelativePathTypeText;
                else
                    return Properties.Resources.String_AbsolutePathTypeText;
            }
            return System.Windows.DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            string visiblePath = value as string;
            // Only an exact match with the relative label gives Relative; any other string is read
            // as Absolute.
            if (visiblePath.Equals(Properties.Resources.String_RelativePathTypeText))
            {
                return NavisworksLinkPathType.Relative;
            }
            else
            {
                return NavisworksLinkPathType.Absolute;
            }
        }

        #endregion
    }
}
