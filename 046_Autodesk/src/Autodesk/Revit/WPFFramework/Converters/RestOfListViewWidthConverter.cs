using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
using Autodesk.UI.Windows;

namespace Autodesk.Revit.WPFFramework.Converters {
	/// <summary>
	/// Converts GridViewColumn width when placed next to rectangle.
	/// </summary>
	public class RestOfListViewWidthConverter : IMultiValueConverter {
		/// <summary>
		/// This method calculate width of selected GridViewColumn based on rest of width of ListView
		/// <see cref="IMultiValueConverter.Convert(object[], System.Type, object, System.Globalization.CultureInfo)"/>
		/// </summary>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
			// Returns NaN when the inputs are not a ListView and one of its GridView's columns, or
			// before layout, so the column keeps automatic sizing.
			if (values != null && values.Length >= 2 && values[0] is ListView && values[1] is GridViewColumn) {
				var listView = values[0] as ListView;
				var gridViewColumn = values[1] as GridViewColumn;
				// Assumes the ListView uses a GridView; any other view throws here.
				var columns = (listView.View as GridView).Columns;
				if (listView.ActualWidth > 0 && columns.Contains(gridViewColumn)) {
					var desiredWidth = listView.ActualWidth;
					if (listView.GetComputedVerticalScrollBarVisibility() == Visibility.Visible) {
						// A visible vertical scrollbar takes width from the list, so it is
						// subtracted to avoid a horizontal scrollbar.
						desiredWidth -= SystemParameters.VerticalScrollBarWidth;
					}
					foreach (GridViewColumn column in columns) {
						if (column != gridViewColumn) {
							// Example: width 500, scrollbar 17 and other columns 100 and 150 leave
							// 233. The result can go negative when the other columns are wider
							// than the list.
							desiredWidth -= column.ActualWidth;
						}
					}
					return desiredWidth;
				}
			}

			return double.NaN;
		}

		/// <summary>
		/// This method is not supported.
		/// </summary>
		/// <exception cref="NotSupportedException">Throws always.</exception>
		/// <see cref="IMultiValueConverter.ConvertBack(object, Type[], object, CultureInfo)"/>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
			throw new NotSupportedException();
		}
	}

	public static class ListViewExtensions {
		/// <summary>
		/// Value of ScrollBarVisibility ScrollViewer.ComputedVerticalScrollBarVisibility from ListView.
		/// </summary>
		public static Visibility? GetComputedVerticalScrollBarVisibility(this ListView listView) {
			if (listView != null) {
				var scrollViewer = WindowsUtils.FindVisualChild<ScrollViewer>(listView);
				return scrollViewer?.ComputedVerticalScrollBarVisibility;
			}
			return null;
		}

		/// <summary>
		/// Value of ScrollBarVisibility ScrollViewer.ComputedHorizontalScrollBarVisibility from ListView.
		/// </summary>
		public static Visibility? GetComputedHorizontalScrollBarVisibility(this ListView listView) {
			if (listView != null) {
				var scrollViewer = WindowsUtils.FindVisualChild<ScrollViewer>(listView);
				return scrollViewer?.ComputedHorizontalScrollBarVisibility;
			}
			return null;
		}
	}
}
