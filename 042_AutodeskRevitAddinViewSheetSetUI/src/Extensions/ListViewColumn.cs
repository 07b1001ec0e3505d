using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Revit.Addin.ViewSheetSetUI.Extensions
{
    /// <summary>
    /// Points to SortBy property on bound columns. Setting SortBy on the column header will automatically sort items
    /// when a column's header is clicked.   
    /// </summary>
    public class ListViewColumn : DependencyObject
    {
        /// <summary>
        /// The name of the property associated with the <see cref="ListViewColumn.SortByProperty"/> property.
        /// </summary>
        public const string SortByPropertyName = "SortBy";

        /// <summary>
        /// The name of the property associated with the <see cref="ListViewColumn.SortByOrderProperty"/> property.
        /// </summary>
        public const string SortByOrderPropertyName = "SortByOrder";

        /// <summary>
        /// The <see cref="DependencyProperty"/> for the sorting target
        /// </summary>
        public static readonly DependencyProperty SortByProperty = DependencyProperty.RegisterAttached(
            SortByPropertyName, typeof(string), typeof(ListViewColumn));

        /// <summary>
        /// The <see cref="DependencyProperty"/> for the sorting order
        /// </summary>
        public static readonly DependencyProperty SortByOrderProperty = DependencyProperty.RegisterAttached(
            SortByOrderPropertyName, typeof(ListSortDirection), typeof(ListViewColumn));

        /// <summary>
        /// Gets the SortBy property on the column header.
        /// The value is application-provided path that points to the underlying property
        /// in the data object bound to the individual column.
        /// </summary>
        /// <param name="column">The column to get the value from.</param>
        /// <returns>The name of the property to sort by.</returns>
        public static string GetSortBy(GridViewColumn column)
        {
            // Returns null when the column is null or has no SortBy set.
            return column?.GetValue(SortByProperty)?.ToString();
        }

        /// <summary>
        /// Sets the SortBy property on the column header.
        /// The value is application-provided path that points to the underlying property
        /// in the data object bound to the individual column.
        /// </summary>
        /// <param name="column">The column to set the value for.</param>
        /// <param name="value">The property to sort by.</param>
        public static void SetSortBy(GridViewColumn column, string value)
        {
            // A null column is ignored.
            column?.SetValue(SortByProperty, value);
        }

        /// <summary>
        /// Gets the <see cref="ListSortDirection"/> for the column (Ascending or Descending).
        /// </summary>
        /// <param name="column">The column to get the value from.</param>
        /// <returns>The sort direction of the column.</returns>
        public static ListSortDirection GetSortByOrder(GridViewColumn column)
        {
            // Falls back to Ascending when the column is null or holds no ListSortDirection.
            object value = column?.GetValue(SortByOrderProperty);
            return value != null && value.GetType() == typeof(ListSortDirection)
                       ? (ListSortDirection)value
                       : ListSortDirection.Ascending;
        }

        /// <summary>
        /// Sets the <see cref="ListSortDirection"/> for the column (Ascending or Descending).
        /// </summary>
        /// <param name="column">The column to set the value for.</param>
        /// <param name="order">The order to set.</param>
        public static void SetSortByOrder(GridViewColumn column, ListSortDirection order)
        {
            // The Get/Set pairs follow the WPF attached-property naming rule. This is what lets
            // XAML set ListViewColumn.SortBy and ListViewColumn.SortByOrder on a GridViewColumn.
            column?.SetValue(SortByOrderProperty, order);
        }
    }
}
