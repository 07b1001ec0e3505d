using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.Controller
{
	/// <summary>
	/// Binding a ListViewItem's View.Cell.ItemNumber to the IndexOfConverter<T> will cause the target to compute the index of the bound item
	/// to the specified the item's parent ListViewItem (if available).
	/// If a specified <b>isSetPredicate</b> is provided the <b>index</b> will be the index of the bound item in the
	/// set of items filtered by the predicate that is produced by boolean set of the predicate - conversly,
	/// if no is-set predicate is specifid then the index is the index of the bound item in its parent (if any).
	/// NOTE not all usages require that an index be identified about an element and hence no converted value are produced.
	/// NOTES:
	///   Intended to be simplistic, bindable equivalent to the similarly purposed index-of attached properties provided in non-GridView scenarios.
	/// </summary>
	// Token: 0x0200000C RID: 12
	public class IndexOfConverter<T> : System.Windows.Data.IMultiValueConverter
	{
		// Token: 0x06000034 RID: 52 RVA: 0x000029F8 File Offset: 0x00000BF8
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (values != null && values.Length >= 2 && values[0] is T && values[1] is IList<T>)
			{
				T t = (T)values[0];
				IList<T> list = (IList<T>)values[1];
				if (t != null && list != null && list.Any<T>())
				{
					string propertyName;
					// The parameter names a property of T; only items whose property value is a
					// boolean true are kept before the index is taken.
					if (parameter != null && parameter is string && (propertyName = (string)parameter) != null)
					{
						PropertyInfo property = typeof(T).GetProperty(propertyName);
						// An unknown property name leaves the list unfiltered.
						if (property != null)
						{
							list = (from other in list
							where (property.GetValue(other) is bool) ? ((bool)property.GetValue(other)) : false
							select other).ToList<T>();
						}
					}
					if (list.Contains(t))
					{
						// One-based: the first matching item shows "1".
						return (list.IndexOf(t) + 1).ToString();
					}
				}
			}
			// An empty string is shown when there is no match, such as an item that fails the
			// filter or an empty list.
			return string.Empty;
		}

		// Token: 0x06000035 RID: 53 RVA: 0x000029CE File Offset: 0x00000BCE
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
