/*
 * Records and replays user actions on a Windows Forms TreeView. Handlers turn selection, checking,
 * expansion, collapse, presses on a node and hovering into journal entries that identify a node by
 * its full path. Every handler except the hover one records only while IsControlFocused(true)
 * holds. The replay methods share the names used in the entries. Each looks the node up again by
 * path, brings it into view and either applies the change or sends synthetic mouse input at a
 * point computed from the recorded hit area.
 */
using System;
using AddInJournalEngine;
using System.Windows.Forms;
using System.Drawing;

namespace AddInJournalClient
{
    class WinformJournalTreeView : WinformJournalControl
    {
        public override void AddEventHandlers()
        {
            // Each pair gives a TreeView event name and the name of the handler method in this
            // class that should receive it.
            AddEventHandler("BeforeSelect", "OnBeforeSelect");
            AddEventHandler("BeforeCheck", "OnBeforeCheck");
            AddEventHandler("BeforeExpand", "OnBeforeExpand");
            AddEventHandler("BeforeCollapse", "OnBeforeCollapse");
            AddEventHandler("MouseDown", "OnMouseDown");
            AddEventHandler("NodeMouseClick", "OnNodeMouseClick");
            AddEventHandler("NodeMouseDoubleClick", "OnNodeDoubleMouseClick");
            AddEventHandler("NodeMouseHover", "OnNodeMouseHover");
        }

        /// <summary>
        /// The click location is hit-tested, and a click is recorded only when it lands on a node's
        /// label, image or state image. Clicks on the plus/minus glyph, the indent or empty space
        /// are left out, and expansion itself is recorded by OnBeforeExpand.
        /// </summary>
        void OnNodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (IsControlFocused(true))
                {
                    TreeViewHitTestInfo hitTestInfo = Get<TreeView>().HitTest(e.Location);
                    if (hitTestInfo.Node != null)
                    {
                        if (hitTestInfo.Location == TreeViewHitTestLocations.Label ||
                            hitTestInfo.Location == TreeViewHitTestLocations.Image ||
                            hitTestInfo.Location == TreeViewHitTestLocations.StateImage)
                        {
                            string nodeNames = TreeViewUtil.GetFullPath(hitTestInfo.Node);
                            
                            // An entry reads like NodeMouseUp(path,Label,Left), and NodeMouseUp
                            // below turns the last two values back into enums.
                            this.Record("NodeMouseUp", nodeNames, hitTestInfo.Location, e.Button);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        /// <summary>
        /// A double click on a node writes the same NodeMouseUp entry, with the same arguments, as
        /// a single click.
        /// </summary>
        void OnNodeDoubleMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (IsControlFocused(true))
                {
                    TreeViewHitTestInfo hitTestInfo = Get<TreeView>().HitTest(e.Location);
                    if (hitTestInfo.Node != null)
                    {
                        if (hitTestInfo.Location == TreeViewHitTestLocations.Label ||
                            hitTestInfo.Location == TreeViewHitTestLocations.Image ||
                            hitTestInfo.Location == TreeViewHitTestLocations.StateImage)
                        {
                            string nodeNames = TreeViewUtil.GetFullPath(hitTestInfo.Node);

                            this.Record("NodeMouseUp", nodeNames, hitTestInfo.Location, e.Button);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        /// <summary>
        /// This runs in the Before event, so the entry names the node about to be selected. A
        /// selection that another handler cancels afterwards has still been written.
        /// </summary>
        public void OnBeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            try
            {
                if (IsControlFocused(true))
                {
                    string nodeNames = TreeViewUtil.GetFullPath(e.Node);
                    Record("Select", nodeNames);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        void OnBeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            try
            {
                if (IsControlFocused(true))
                {
                    // Only checks not made by the mouse are recorded here, such as keyboard
                    // toggles. A mouse press on the check box hits the state image and is
                    // journaled by OnMouseDown instead.
                    if (e.Action != TreeViewAction.ByMouse)
                    {
                        string nodeNames = TreeViewUtil.GetFullPath(e.Node);
                        Record("Check", nodeNames);
                    }
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        void OnBeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            try
            {
                if (IsControlFocused(true))
                {
                    string nodeNames = TreeViewUtil.GetFullPath(e.Node);
                    // Expansion and collapse are stored as a path alone, and replay calls Expand
                    // or Collapse on the node directly rather than clicking the glyph.
                    Record("Expand", nodeNames);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        void OnBeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            try
            {
                if (IsControlFocused(true))
                {
                    string nodeNames = TreeViewUtil.GetFullPath(e.Node);
                    Record("Collapse", nodeNames);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        void OnBeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            try
            {
                if (IsControlFocused(true))
                {
                    string nodeName = TreeViewUtil.GetFullPath(e.Node);
                    Record("BeforeLabelEdit", nodeName, e.Label);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        /// <summary>
        /// After an edit that leaves the text unchanged, e.Label is null, and Record then leaves
        /// that argument slot empty.
        /// </summary>
        void OnAfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            try
            {
                if (IsControlFocused(true))
                {
                    string nodeName = TreeViewUtil.GetFullPath(e.Node);
                    Record("AfterLabelEdit", nodeName, e.Label);
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        /// <summary>
        /// Unlike the click handlers, this one also stores e.Clicks, so replay can tell a single
        /// press from the press of a double click.
        /// </summary>
        void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
				if (IsControlFocused(true))
                {
					TreeViewHitTestInfo hitTestInfo = Get<TreeView>().HitTest(e.Location);
					if (hitTestInfo.Node != null)
					{
						if (hitTestInfo.Location == TreeViewHitTestLocations.Label ||
							hitTestInfo.Location == TreeViewHitTestLocations.Image ||
							hitTestInfo.Location == TreeViewHitTestLocations.StateImage)
						{
							string nodeNames = TreeViewUtil.GetFullPath(hitTestInfo.Node);
							
							// For example, NodeMouseDown(path,StateImage,Left,1).
							this.Record("NodeMouseDown", nodeNames, hitTestInfo.Location, e.Button, e.Clicks);
						}
					}
				}
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        /// <summary>
        /// Writes the same NodeMouseUp entry as the click handler, reading the location from the
        /// event arguments as MouseEventArgs.
        /// </summary>
        private void OnMouseUp(object sender, EventArgs ae)
        {
            try
            {
                MouseEventArgs e = ae as MouseEventArgs;
                 if (IsControlFocused(true))
                {
                    TreeViewHitTestInfo hitTestInfo = Get<TreeView>().HitTest(e.Location);
                    if (hitTestInfo.Node != null)
                    {
                        if (hitTestInfo.Location == TreeViewHitTestLocations.Label ||
                            hitTestInfo.Location == TreeViewHitTestLocations.Image ||
                            hitTestInfo.Location == TreeViewHitTestLocations.StateImage)
                        {
                            string nodeNames = TreeViewUtil.GetFullPath(hitTestInfo.Node);

                            this.Record("NodeMouseUp", nodeNames, hitTestInfo.Location, e.Button);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        void OnNodeMouseHover(object sender, System.Windows.Forms.TreeNodeMouseHoverEventArgs e)
        {
            try
            {
                string nodeName = TreeViewUtil.GetFullPath(e.Node);
                // The object array becomes Record's params array itself, so this is the same as
                // passing nodeName as the only argument.
                Record("NodeMouseHover", new object[] { nodeName });
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
            }
        }

        /// <summary>
        /// Replay methods search from the root collection by full path. EnsureVisible expands the
        /// node's ancestors and scrolls the tree so the node can be acted on.
        /// </summary>
        void Select(string fullPath)
        {
            TreeNode node = TreeViewUtil.FindTreeNode(Get<TreeView>().Nodes, fullPath);
            node.EnsureVisible();
            Get<TreeView>().SelectedNode = node;
        }

        void Check(string fullPath)
        {
            TreeNode node = TreeViewUtil.FindTreeNode(Get<TreeView>().Nodes, fullPath);
            node.EnsureVisible();
            // A recorded Check does not say whether the box was being set or cleared, so replay
            // toggles the node as the recorded keyboard action did.
            node.Checked = !node.Checked;
        }

        void Expand(string fullPath)
        {
            TreeNode node = TreeViewUtil.FindTreeNode(Get<TreeView>().Nodes, fullPath);
            node.EnsureVisible();
            node.Expand();
        }

        void Collapse(string fullPath)
        {
            TreeNode node = TreeViewUtil.FindTreeNode(Get<TreeView>().Nodes, fullPath);
            node.EnsureVisible();
            node.Collapse();
        }

        void NodeMouseDown(string fullPath, string hitInfo, string buttonStr, string clicks)
        {
            // The hit area and button come back from the enum names written at record time, for
            // example "Label" and "Left". A click count of "1" means a single click, and any other
            // count is passed as not single.
            TreeViewHitTestLocations hitTestInfo = (TreeViewHitTestLocations)Enum.Parse(typeof(TreeViewHitTestLocations), hitInfo);
            MouseButtons button = (MouseButtons)Enum.Parse(typeof(MouseButtons), buttonStr);
            bool isSingleClick = (int.Parse(clicks) == 1);

            TreeNode node = TreeViewUtil.FindTreeNode(Get<TreeView>().Nodes, fullPath);
            node.EnsureVisible();
            // The point is derived from the node and the recorded hit area, not from the pixel
            // position at record time, so replay still works if the tree is laid out differently.
            Point pos = TreeViewUtil.ComputeClickPoint(node, hitTestInfo);
            TreeView tree = Get<TreeView>();

            ControlMouse.MouseDown(tree, button, isSingleClick, pos.X, pos.Y);
        }

        void NodeMouseUp(string fullPath, string hitInfo, string buttonStr)
        {
            TreeViewHitTestLocations hitTestInfo = (TreeViewHitTestLocations)Enum.Parse(typeof(TreeViewHitTestLocations), hitInfo);
            MouseButtons button = (MouseButtons)Enum.Parse(typeof(MouseButtons), buttonStr);

            TreeNode node = TreeViewUtil.FindTreeNode(Get<TreeView>().Nodes, fullPath);
            node.EnsureVisible();
            Point pos = TreeViewUtil.ComputeClickPoint(node, hitTestInfo);
            TreeView tree = Get<TreeView>();

            // No click count is needed here. Reusing the recorded hit area makes down and up land
            // on the same point of the node.
            ControlMouse.MouseUp(tree, button, pos.X, pos.Y);
        }

        void NodeMouseHover(string fullPath)
        {
            TreeNode node = TreeViewUtil.FindTreeNode(Get<TreeView>().Nodes, fullPath);
            node.EnsureVisible();

            TreeView tree = Get<TreeView>();
            // Calls the tree's protected OnNodeMouseHover through reflection, which raises
            // NodeMouseHover without moving the pointer.
            ReflectionUtil.Invoke(tree, "OnNodeMouseHover", new TreeNodeMouseHoverEventArgs(node));
        }
    }
}
