// Stands in for WPF's PresentationFramework under Mono, for tests only (see WpfTypes.cs): what the modules'
// common library (034) uses to find the named containers of a module window's layout and the web browser
// its note container holds: element names, the logical tree search by name (through content, panel
// children and items), an items control, and a bare web browser. Nothing is shown or loaded.
using System.Collections;
using System.Collections.Generic;

namespace System.Windows
{
    public partial class FrameworkElement
    {
        public string Name { get; set; } = "";
    }

    public static class LogicalTreeHelper
    {
        /// <summary>The node itself or the first node below it with the name, depth first; null when none.</summary>
        public static DependencyObject FindLogicalNode(DependencyObject logicalTreeNode, string elementName)
        {
            if ((logicalTreeNode as FrameworkElement)?.Name == elementName) return logicalTreeNode;
            IEnumerable children = logicalTreeNode is Controls.Panel panel ? panel.Children
                : logicalTreeNode is Controls.ItemsControl list ? list.Items
                : logicalTreeNode is Controls.ContentControl content ? new[] { content.Content } : null;
            if (children == null) return null;
            foreach (object child in children)
            {
                DependencyObject found = child is DependencyObject node ? FindLogicalNode(node, elementName) : null;
                if (found != null) return found;
            }
            return null;
        }
    }
}

namespace System.Windows.Controls
{
    public partial class UIElementCollection : IEnumerable
    {
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class ItemCollection : List<object> { }

    public class ItemsControl : Control
    {
        public ItemCollection Items { get; } = new ItemCollection();
    }

    public class WebBrowser : FrameworkElement { }
}
