// Stands in for the maker's WPF window library (Autodesk.UI.Windows.WindowsUtils): visual tree helpers.
using System.Windows;
using System.Windows.Media;

namespace Autodesk.UI.Windows
{
    public static class WindowsUtils
    {
        /// <summary>The first descendant of type T in the visual tree (depth first), or null.</summary>
        public static T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null) return null;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found) return found;
                T below = FindVisualChild<T>(child);
                if (below != null) return below;
            }
            return null;
        }
    }
}
