/*
 * Wraps a raw window handle so it can report its Win32 class name, and provides static WPF helpers
 * for finding a named element and editing toolbars and menus. GetControl searches the logical tree
 * first and then walks ItemsControl items recursively. AddToolStripItem uses it to find the anchor
 * item, then inserts a Button, or a MenuItem when the anchor sits inside a parent MenuItem, with
 * optional separators on either side. HideToolStripSeparators collapses redundant separators among
 * visible items. GetItemCollection limits both editing helpers to ToolBar and Menu; any other
 * element makes them return without changes.
 */
using System;
using System.Collections.Generic;
using Autodesk.REX.Framework;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Text;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Media;

namespace REX.Common
{
	/// <summary>
	/// Represents a generic window handle
	/// </summary>
	public struct HWnd : IWin32Window
	{
		/// <summary>
		/// The wrapped handle is stored as given and is never checked against a live window.
		/// </summary>
		private IntPtr m_Handle;

        /// <summary>
        /// Gets the Windows Class name.
        /// </summary>
		[DllImport("User32.dll")]
        static extern Int32 GetClassName(IntPtr hWnd,[Out] StringBuilder lpClassName,Int32 nMaxCount);

		/// <summary>
		/// Creates a new HWnd initialized with the specified handle
		/// </summary>
		/// <param name="handle">A windows handle</param>
        public HWnd(IntPtr handle)
        {
            this.m_Handle = handle;
        }

        /// <summary>
        /// Gets the windows class name as string.
        /// </summary>
		public string GetClassName()
        {
            // GetClassName writes at most 256 characters including the terminator and returns how
            // many characters it copied, or 0 on failure.
            StringBuilder s = new StringBuilder(256);
            int i = GetClassName(m_Handle, s, 256);
            // Trimming to the returned count drops the unused buffer space, so a failed call
            // yields an empty string.
            return s.ToString(0, i);
        }

        /// <summary>
        /// Gets the internal Windows handle as IntPtr.
        /// </summary>
        public IntPtr Handle
        {
            get { return m_Handle; }
        }

		/// <summary>
		/// Converts an HWND to a pointer.
		/// </summary>
		/// <param name="hwnd">wnd to convert</param>
        public static implicit operator IntPtr(HWnd hwnd)
        {
            // Lets an HWnd be passed directly wherever an IntPtr handle is expected.
            return hwnd.Handle;
        }        
    }
    /// <summary>
    /// UISupport
    /// </summary>
    public class REXUISupport
	{

        /// <summary>
        /// GetControl
        /// </summary>
        /// <param name="frameworkElement">Framework Element</param>
        /// <param name="Name">Name of the Component</param>
        public static FrameworkElement GetControl(FrameworkElement frameworkElement, String Name)
        {
            // Find the direct relationship
            Object Control = LogicalTreeHelper.FindLogicalNode(frameworkElement, Name);
            // FindLogicalNode can return a non-FrameworkElement such as a content element; that
            // result falls through to the item search below.
            if (Control is FrameworkElement && Control != null)
            {
                return Control as FrameworkElement;
            }
            // We are only enumerating stuff with an item collection
            else if (frameworkElement is ItemsControl)
            {
                // Items that are not FrameworkElement, such as plain data objects, are skipped and
                // not searched.
                foreach (Object item in (frameworkElement as ItemsControl).Items)
                {
                    if (item is FrameworkElement)
                    {
                        FrameworkElement Element = item as FrameworkElement;
                        if (Element.Name == Name)
                        {
                            return Element;
                        }
                        // The recursion repeats the logical-tree search from this item, so names
                        // nested inside menu items are found depth-first.
                        Control = GetControl(Element, Name);
                        if (Control is System.Windows.FrameworkElement && Control != null)
                        {
                            return Control as System.Windows.FrameworkElement;
                        }
                    }
                }
            }
            // Null means no element with that name was found in the logical tree or in the item
            // collections walked.
            return null;
        }

        /// <summary>
        /// Only ToolBar and Menu are handled; the null result makes the public callers return early
        /// without changing anything.
        /// </summary>
        private static ItemCollection GetItemCollection(FrameworkElement frameworkElement)
        {
            if (frameworkElement is System.Windows.Controls.ToolBar)
            {
                return (frameworkElement as System.Windows.Controls.ToolBar).Items;
            }
            else if (frameworkElement is System.Windows.Controls.Menu)
            {
                return (frameworkElement as System.Windows.Controls.Menu).Items;
            }
            return null;
        }

        /// <summary>
        /// HideToolStripSeparators
        /// </summary>
        /// <param name="frameworkElement">frameworkElement</param>
        public static void HideToolStripSeparators(FrameworkElement frameworkElement)
        {
            ItemCollection Items = GetItemCollection(frameworkElement);

            if (Items == null) return;

            // Sep holds the index of the last visible separator not yet followed by a visible
            // non-separator, and Visible holds the last visible item of either kind.
            int Sep = -1;
            int Visible = -1;
            for (int index = 0; index < Items.Count; index++)
            {
                Object Item = Items[index];
                if (Item is FrameworkElement)
                {
                    FrameworkElement Control = Item as FrameworkElement;
                    // Collapsed or hidden items are ignored, so separators with only hidden
                    // buttons between them count as adjacent.
                    if (Control.Visibility == Visibility.Visible)
                    {                         
                        if (Control is System.Windows.Controls.Separator)
                        {
                            Visible = index;
                            // When two visible separators meet, the earlier one is collapsed and
                            // the later kept. Example [A, S1, S2, B, S3]: reaching S2 collapses
                            // S1.
                            if (Sep != -1)
                            {
                                (Items[Sep] as FrameworkElement).Visibility = Visibility.Collapsed;
                            }
                            Sep = index;
                        }
                        else
                        {
                            if (Visible == -1 && Sep != -1)
                            {
                                (Items[Sep] as FrameworkElement).Visibility = Visibility.Collapsed;
                                Sep = -1;
                            }
                            // A visible non-separator clears the pending separator, which then
                            // stays visible.
                            if (Sep != -1)
                            {
                                Sep = -1;
                            }
                            Visible = index;
                        }
                    }
                }
            }
            // A separator still pending at the end has Sep equal to Visible and is trailing, so it
            // is collapsed; in the example S3 is hidden.
            if (Visible != -1 && Sep != -1)
            {
                if (Sep >= Visible)
                {
                    (Items[Sep] as FrameworkElement).Visibility = Visibility.Collapsed;
                }
            }
        }


        /// <summary>
        /// AddToolStripItem
        /// </summary>
        /// <param name="Container">Container</param>
        /// <param name="InsertAfterCommandName">InsertAfterCommandName</param>
        /// <param name="Name">Name</param>
        /// <param name="Description">Description</param>
        /// <param name="Image">Image Source</param>
        /// <param name="SeparatorLeft">SeparatorLeft</param>
        /// <param name="SeparatorRight">SeparatorRight</param>
        /// <param name="DisplayStyle">DisplayStyle</param>
        public static FrameworkElement AddToolStripItem(FrameworkElement Container, String InsertAfterCommandName, String Name, String Description, ImageSource Image, Boolean SeparatorLeft, Boolean SeparatorRight, Object DisplayStyle)
        {
            return AddToolStripItem(Container, InsertAfterCommandName, Name, Description, Image, SeparatorLeft, SeparatorRight, DisplayStyle, null);
        }

        /// <summary>
        /// Add a tool strip item with a factory.
        /// </summary>
        /// <param name="frameworkElement">frameworkElement</param>
        /// <param name="InsertAfterCommandName">InsertAfterCommandName</param>
        /// <param name="Name">Name</param>
        /// <param name="Description">Description</param>
        /// <param name="Image">ImageSource</param>
        /// <param name="SeparatorLeft">SeparatorLeft</param>
        /// <param name="SeparatorRight">SeparatorRight</param>
        /// <param name="DisplayStyle">DisplayStyle</param>
        /// <param name="HideCommands">Command names which should be skipped when looking for visible controls</param>
        public static FrameworkElement AddToolStripItem(FrameworkElement frameworkElement, String InsertAfterCommandName, String Name, String Description, ImageSource Image, Boolean SeparatorLeft, Boolean SeparatorRight, Object DisplayStyle, List<String> HideCommands)
        {            
            ItemCollection Items = GetItemCollection(frameworkElement);
            if (Items == null) return null;

            // An index of -1 means no anchor was found, and the item is appended at the end
            // instead of inserted.
            int index = -1;

            MenuItem Parent = null;
            if (!String.IsNullOrEmpty(InsertAfterCommandName))
            {
                FrameworkElement Control = GetControl(frameworkElement, InsertAfterCommandName);
                if (Control != null)
                {
                    // Only a MenuItem whose logical parent is also a MenuItem gets a submenu
                    // entry; everything else is placed in the top-level collection.
                    if(Control is MenuItem)
                        Parent = Control.Parent as MenuItem;
                    if (Parent != null)
                        index = Parent.Items.IndexOf(Control as MenuItem);
                    else
                        index = Items.IndexOf(Control);
                }
            }

            Image Image_ = null;
            ToolTip Tooltip = null;
            if (Image != null)
            {
                // Create image
                Image_ = new System.Windows.Controls.Image();
                Image_.BeginInit();
                Image_.Stretch = System.Windows.Media.Stretch.Uniform;
                Image_.Source = Image;
                Image_.EndInit();

                // Only BitmapImage exposes pixel sizes; fixing them keeps the icon at its native
                // size, while other sources use automatic sizing.
                if (Image is System.Windows.Media.Imaging.BitmapImage)
                {
                    Image_.Height = (Image as System.Windows.Media.Imaging.BitmapImage).PixelHeight;
                    Image_.Width = (Image as System.Windows.Media.Imaging.BitmapImage).PixelWidth;
                }
            }

            // The tooltip is attached only to the Button branch; a MenuItem shows the description
            // as its header.
            if (!String.IsNullOrEmpty(Description))
            {
                // Create a tooltip label
                Tooltip = new ToolTip();
                Label Label = new Label();
                Label.Content = Description;
                Tooltip.Content = Label;
            }

            // Create a button with either an image or content
            FrameworkElement Button;
            ItemCollection TargetItems;
            if (Parent != null)
            {
                Button = new MenuItem() { Header = Description, Icon = Image_ };
                TargetItems = Parent.Items;
            }
            else
            {
                // Without an image the button has no content and shows only as an empty button
                // with its tooltip.
                Button = new System.Windows.Controls.Button() { ToolTip = Tooltip, Content = Image_ };
                TargetItems = Items;
            }

            // Assign name
            Button.Name = Name;
            
            // See if we found out about the insert location
            if (index != -1)
            {
                // Insert after the found element
                index += 1;

                // The AddSeparator flag set to true here suppresses the separator; a new one is
                // inserted only when it stays false. Example: items [A, B], anchor A, so index
                // becomes 1, A is not a separator, and the result is [A, Sep, Button, B].
                if (SeparatorLeft)
                {
                    Boolean AddSeparator = false;
                    // Check for consecutive sequences and if the control before is a separator
                    if (index > 0 && TargetItems[index - 1].GetType().Equals(typeof(System.Windows.Controls.Separator)))
                    {
                        AddSeparator = true;
                    }
                    if (TargetItems.Count == 0)
                    {
                        AddSeparator = true;
                    }

                    // With HideCommands, the left separator is also suppressed when every earlier
                    // item is a separator or a listed hidden command, since nothing visible would
                    // precede it.
                    if (index > 0 && HideCommands != null)
                    {
                        Boolean Found = false;
                        for (int i = index - 1; i >= 0; i--)
                        {
                            // Check for existing items
                            if (!HideCommands.Contains((TargetItems[i] as FrameworkElement).Name) && !(TargetItems[i] is Separator))
                            {
                                Found = true;
                                break;
                            }
                        }

                        if (!Found)
                        {
                            AddSeparator = true;
                        }
                    }

                    if (!AddSeparator)
                    {
                        TargetItems.Insert(index, new System.Windows.Controls.Separator());
                        // Shifts the insert position past the new separator so the button lands
                        // after it.
                        index += 1;
                    }
                }

                // Insert button
                TargetItems.Insert(index, Button);
                // Index now points just after the button, where a right separator would go.
                index += 1;

                if (SeparatorRight)
                {
                    Boolean AddSeparator = false;
                    // Check for consecutive sequences and if the control after is a separator
                    if (index < TargetItems.Count && TargetItems[index].GetType().Equals(typeof(System.Windows.Controls.Separator)))
                    {
                        AddSeparator = true;
                    }
                    // A count of one means the button is the only item, so a right separator is
                    // suppressed.
                    if (TargetItems.Count == 1)
                    {
                        AddSeparator = true;
                    }

                    if (index < TargetItems.Count && HideCommands != null)
                    {
                        Boolean Found = false;
                        // The scan starts one past the item that follows the button; finding no
                        // later visible command suppresses the separator.
                        for (int i = index + 1; i < TargetItems.Count; i++)
                        {
                            if (!HideCommands.Contains((TargetItems[i] as FrameworkElement).Name) && !(TargetItems[i] is Separator))
                            {
                                Found = true;
                                break;
                            }
                        }

                        if (!Found)
                        {
                            AddSeparator = true;
                        }
                    }

                    if (!AddSeparator)
                    {
                        // When the button is last and others exist, the separator is added at the
                        // end. Example: [A], anchor A gives [A, Button, Sep].
                        TargetItems.Insert(index, new System.Windows.Controls.Separator());
                    }
                }
            }
            else
            {
                // Here index is still -1, so the previous-item check never applies; the left
                // separator is suppressed only when the collection is empty.
                if (SeparatorLeft)
                {
                    // Add to the end
                    Boolean AddSeparator = false;
                    // Check for consecutive sequences and if the control before is a separator
                    if (index > 0 && TargetItems[index - 1].GetType().Equals(typeof(System.Windows.Controls.Separator)))
                    {
                        AddSeparator = true;
                    }
                    if (TargetItems.Count == 0)
                    {
                        AddSeparator = true;
                    }

                    if (!AddSeparator)
                    {
                        TargetItems.Add(new System.Windows.Controls.Separator());
                    }
                }
                // Add button             
                TargetItems.Add(Button);
                if (SeparatorRight)
                {
                    // In the append case a right separator is always added after the button, with
                    // no check for neighbours.
                    TargetItems.Add(new System.Windows.Controls.Separator());
                }
            }

            // The created element is returned so the caller can attach handlers or adjust it
            // further.
            return Button;
        
        }
    }
	
}
