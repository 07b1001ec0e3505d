/*
 * Builds backslash-separated text paths for TreeView nodes, finds a node again from such a path,
 * and computes a client point over a node's label, image or state image. FindTreeNode calls
 * GetFullPath on each candidate, so any path it is given must have the form GetFullPath produces.
 * ComputeClickPoint checks its own result with TreeView.HitTest before returning it.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

namespace AddInJournalClient
{
    internal class TreeViewUtil
    {
        /// <summary>
        /// Recurses to the root first and appends on the way back, so the root's text comes first.
        /// For root "A" with child "B" the path is "A\B", with one separator between levels.
        /// </summary>
        static void GetFullPath(TreeNode node,StringBuilder path, string pathSeparator)
        {
            if (node.Parent != null)
            {
                GetFullPath(node.Parent, path, pathSeparator);
                path.Append(pathSeparator);
            }
            path.Append(node.Text);
        }

        public static string GetFullPath(TreeNode node)
        {
            StringBuilder path = new StringBuilder();
            GetFullPath(node, path, "\\");
            return path.ToString();
        }

        /// <summary>
        /// Searches depth-first and only descends into children whose path is a prefix of fullPath.
        /// Returns the first exact match, or null when nothing matches or nodes is empty.
        /// </summary>
        public static TreeNode FindTreeNode(TreeNodeCollection nodes, string fullPath)
        {
            TreeNode node = null;
            foreach (TreeNode child in nodes)
            {
                string childPath = GetFullPath(child);
                if (childPath.Equals(fullPath))
                {
                    node = child;
                }
                else if (fullPath.StartsWith(childPath))
                {
                    node = FindTreeNode(child.Nodes, fullPath);
                }
                if (node != null)
                {
                    break;
                }
            }
            return node;
        }

        public static Point ComputeClickPoint(TreeNode node, TreeViewHitTestLocations hit)
        {
            // y is the vertical middle of the node's row. x starts at the left edge of the label
            // bounds, then moves right for the label or left for the images drawn before it.
            // Example: bounds X=40, Y=20, W=60, H=16 give (70, 28) for Label, and (32, 28) for
            // Image when the images are 16 pixels wide.
            Rectangle rect = node.Bounds;
            int x = rect.X;
            int y = rect.Y + (rect.Height / 2);
            if (hit == TreeViewHitTestLocations.Label)
            {
                x += (rect.Width / 2);
            }
            else if (hit == TreeViewHitTestLocations.Image)
            {
                if (node.TreeView.ImageList != null)
                {
                    // The first image's width is used as the width of every node's image.
                    Image img = node.TreeView.ImageList.Images[0];
                    x -= (img.Width / 2);
                }
                else
                {
                    x -= (rect.Height / 2);
                }
            }
            else if (hit == TreeViewHitTestLocations.StateImage)
            {
                if (node.TreeView.ImageList != null)
                {
                    // The state image are always behind the image.
                    Image img = node.TreeView.ImageList.Images[0];
                    // Steps over the whole image to reach the state image to its left.
                    x -= img.Width;
                }
                if (node.TreeView.StateImageList != null)
                {
                    Image img = node.TreeView.StateImageList.Images[0];
                    x -= (img.Width / 2);
                }
                else
                {
                    x -= rect.Height / 2;
                }
            }
            else
            {
                throw new ArgumentException("Don't support hit testing.");
            }

            Point mousePoint = new Point(x, y);
            // verify point
            TreeViewHitTestInfo info = node.TreeView.HitTest(mousePoint);
            if (info.Node != node || info.Location != hit)
            {
                throw new ArgumentException("Compute wrong location");
            }
            return mousePoint;
        }
    }
}
