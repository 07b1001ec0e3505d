/*
 * Converts between NavisworksLinkPositionType values and their localized labels for WPF bindings.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using Autodesk.CoordinationModelDB;
using Autodesk.CoordinationModelUI.Properties;

namespace Autodesk.CoordinationModelUI
{
  [ValueConversion(typeof (NavisworksLinkPositionType), typeof (string))]
  public class NavisworksLinkPositionTypeConverter : IValueConverter
  {
    public object Convert(
      object value,
      Type targetType,
      object parameter,
      CultureInfo culture)
    {
      // Any defined enum value is accepted. SharedPositioning gives the shared label and every
      // other value gives the origin-to-origin label. Input that is not an enum, or is undefined,
      // returns UnsetValue so the binding falls back.
      if (value is Enum && value.GetType().IsEnumDefined(value))
      {
        NavisworksLinkPositionType navisworksLinkPositionType = (NavisworksLinkPositionType) value;
        return navisworksLinkPositionType == NavisworksLinkPositionType.SharedPositioning ? Resources.String_SharedPositioningText : Resources.String_OriginToOriginPositioningText;
      }
      return DependencyProperty.UnsetValue;
    }

    public object ConvertBack(
      object value,
      Type targetType,
      object parameter,
      CultureInfo culture)
    {
      // Only an exact match with the shared label maps back to SharedPositioning; any other string
      // maps to OriginToOriginPositioning.
      return !(value as string).Equals(Resources.String_SharedPositioningText) ? NavisworksLinkPositionType.OriginToOriginPositioning : NavisworksLinkPositionType.SharedPositioning;
    }
  }
}
