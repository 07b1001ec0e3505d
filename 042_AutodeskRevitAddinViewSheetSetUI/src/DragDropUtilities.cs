/*
 * Static helpers that walk the WPF visual tree for the drag-and-drop code. They can climb from an
 * event's original source to the enclosing ListBoxItem, test whether a press landed inside a given
 * control type, or search downward for the first descendant of a type, such as the list's
 * ScrollViewer.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Autodesk.Revit.Addin.ViewSheetSetUI
{
    public static class DragDropUtilities
    {
        /// <summary>
        /// Climbs parent by parent through VisualTreeHelper, starting with current itself, so a
        /// source that is already a T is returned unchanged. Returns null when current is null or
        /// the root is passed without a match.
        /// </summary>
        public static T FindAncestor<T>(DependencyObject current) where T : DependencyObject
        {
            try
            {
                while(current != null)
                {
                    if(current is T)
                    {
                        return (T)current;
                    }

                    current = VisualTreeHelper.GetParent(current);
                }
            }
            catch(InvalidOperationException e)
            {
                throw e;
            }

            return null;
        }

        /// <summary>
        /// Depth-first, pre-order search: each child is tested before its own subtree, and the
        /// first child's whole subtree is searched before the second child. The result is therefore
        /// the first match in that order, not necessarily the shallowest one, and null when depObj
        /// is null or nothing matches.
        /// </summary>
        public static T FindFirstVisualChild<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        return (T)child;
                    }

                    T childOfChild = FindFirstVisualChild<T>(child);
                    if (childOfChild != null)
                    {
                        return childOfChild;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Tests obj and its ancestors up to, but not including, endPoint. IsSubclassOf is false
        /// for type itself, so an element whose exact type is type does not count. Returns false
        /// when either argument is null or no element on the way matches.
        /// </summary>
        public static bool IsObjectSubClassOfTypeInPartOfVisualTree(DependencyObject obj, DependencyObject endPoint, Type type)
        {
            if(obj != null && endPoint != null)
            {
                var current = obj;
                while(current != null && current != endPoint)
                {
                    if(current.GetType().IsSubclassOf(type))
                    {
                        return true;
                    }

                    current = VisualTreeHelper.GetParent(current);
                }
            }

            return false;
        }
    }

}
