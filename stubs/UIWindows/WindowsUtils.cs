// Stands in for the maker's WPF window library (Autodesk.UI.Windows.WindowsUtils): visual tree helpers.
using System.Collections.Generic;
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

        /// <summary>Every descendant of type T in the visual tree, depth first.</summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null) yield break;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found) yield return found;
                foreach (T below in FindVisualChildren<T>(child)) yield return below;
            }
        }
    }
}
