/*
 * Records expand, collapse and select actions on WPF tree view items and replays them. Each action
 * is identified by the item's path of container indexes from the owning TreeView. On recording,
 * the handlers check focus, find the owning tree through reflection, build the index path and
 * record it against the tree. On replay, GetItem walks the same indexes down from the tree, and
 * the item is driven through its UI Automation peer.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace AddInJournalClient
{
    /// <summary>
    /// The attribute ties this journal control to TreeViewItem, so WPFControl is expected to be a
    /// tree view item.
    /// </summary>
    [JournalControl(typeof(System.Windows.Controls.TreeViewItem))]
    public class WPFJournalTreeView: WPFJournalControl
    {
        /// <summary>
        /// Handlers are registered by method name, so the strings must match the public methods
        /// below.
        /// </summary>
        public override void AddEventHandlers()
        {
            AddEventHandler(TreeViewItem.ExpandedEvent, "OnExpanded");
            AddEventHandler(TreeViewItem.CollapsedEvent, "OnCollapsed");
            AddEventHandler(TreeViewItem.SelectedEvent, "OnSelected");
        }

        // Get the path of the TreeViewItem relative to the root as a string.  For example, 
        // we get the string 2\1\4 for the tree \root\subnode1\subnode2\item
        public string GetTreeViewItemFullPath(TreeView root, TreeViewItem item)
        {
            ItemsControl current = item;
            // A null result means the item cannot be placed in a tree, and the callers treat that
            // as nothing to record.
            if (root == null || item == null || item.Parent == null)
            {
                return null;
            }

            // The leaf index is its position among the containers of its immediate parent. For
            // example, the fourth child (index 3) of the first root node (index 0) gives "3" here
            // and, after the loop, "0\3".
            string fullpath = ((ItemsControl)item.Parent).ItemContainerGenerator.IndexFromContainer(item).ToString();
            current = (ItemsControl)item.Parent;
            // Each step prepends the parent's index and moves up one level. The path is abandoned
            // with null if the parent chain ends before reaching root.
            while (current != root)
            {
                if (current == null || current.Parent == null)
                {
                    return null;
                }

                fullpath = ((ItemsControl)current.Parent).ItemContainerGenerator.IndexFromContainer(current).ToString() + "\\" + fullpath;
                current = (ItemsControl)current.Parent;
            }

            return fullpath;
        }

        private TreeView GetTreeView()
        {
            if (!(WPFControl is TreeViewItem))
            {
                return null;
            }

            // ParentTreeView is read by name through ReflectionUtil rather than through a typed
            // property.
            TreeView parent = (TreeView)(ReflectionUtil.GetProperty<TreeViewItem>(WPFControl, "ParentTreeView"));

            return parent;
        }

        public void OnCollapsed(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only handle focused events
                if (!IsControlFocused(false))
                {
                    return;
                }

                TreeView parent = GetTreeView();
                if (parent == null)
                {
                    return;
                }

                // Record: Collapse("treepath")
                string fullpath = GetTreeViewItemFullPath(parent, Get<TreeViewItem>());
                if (fullpath == null)
                {
                    return;
                }

                // The action is recorded against the TreeView rather than the item, and the path
                // selects the item at replay time.
                Record(parent, "Collapse", fullpath);
            }
            catch (Exception ex)
            {
                // Exceptions are written to the journal as a comment, so a failed recording does
                // not escape the WPF event handler.
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        public void OnExpanded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only handle focused events
                if (!IsControlFocused(false))
                {
                    return;
                }

                TreeView parent = GetTreeView();
                if (parent == null)
                {
                    return;
                }

                // Record: Expand("treepath")
                string fullpath = GetTreeViewItemFullPath(parent, Get<TreeViewItem>());
                if (fullpath == null)
                {
                    return;
                }

                Record(parent, "Expand", fullpath);
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        public void OnSelected(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only handle focused events
                if (!IsControlFocused(false))
                {
                    return;
                }

                TreeView parent = GetTreeView();
                if (parent == null)
                {
                    return;
                }

                // Record: Select("treepath")
                string fullpath = GetTreeViewItemFullPath(parent, Get<TreeViewItem>());
                if (fullpath == null)
                {
                    return;
                }

                Record(parent, "Select", fullpath);
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        /// <summary>
        /// Reverses GetTreeViewItemFullPath by indexing into Items level by level from the
        /// TreeView. A segment that is not an integer makes int.Parse throw.
        /// </summary>
        public TreeViewItem GetItem(string fullpath)
        {
            string[] items = fullpath.Split('\\');
            ItemsControl item = Get<TreeView>();

            for (int i = 0; i < items.Length; i++)
            {
                int index = int.Parse(items[i]);
                item = (ItemsControl)(item.Items[index]);
            }

            return (TreeViewItem)item;
    }

    public void Collapse(string fullpath)
    {
        TreeViewItem item = GetItem(fullpath);
        // The automation peer lets replay act through the same expand/collapse provider that UI
        // Automation clients use. BringIntoView runs first so the item is scrolled into view.
        TreeViewItemAutomationPeer peer = new TreeViewItemAutomationPeer(item);
        item.BringIntoView();
        ((IExpandCollapseProvider)peer).Collapse();

    }

    public void Expand(string fullpath)
    {
        TreeViewItem item = GetItem(fullpath);
        TreeViewItemAutomationPeer peer = new TreeViewItemAutomationPeer(item);
        item.BringIntoView();
        ((IExpandCollapseProvider)peer).Expand();
    }

    /// <summary>
    /// Selection goes through ISelectionItemProvider, the selection counterpart of the
    /// expand/collapse provider.
    /// </summary>
    public void Select(string fullpath)
    {
        TreeViewItem item = GetItem(fullpath);
        TreeViewItemAutomationPeer peer = new TreeViewItemAutomationPeer(item);
        item.BringIntoView();
        ((ISelectionItemProvider)peer).Select();
    }
  }
}
