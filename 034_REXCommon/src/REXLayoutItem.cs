/*
 * Holds the description of one entry in a layout list, either a group or a layout, together with
 * the dialog and view controls shown for it. Every constructor chains to the seven-argument Int64
 * overload. That overload stores the fields, sets Visible to true and ActiveTabPage to 0, and
 * records the dialog and view sizes at that moment. The image overloads set LayoutImage after the
 * chain returns. The recorded sizes are exposed read-only through DefaultDialogSize and
 * DefaultViewSize, while every other field stays public and writable.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Collections.Generic;

namespace REX.Common
{
    public class REXLayoutItem
    {
        public bool Visible;
        public string GroupName;
        public string Name;
        public string Description;
        /// <summary>
        /// Option bits. The SetupOptions overloads store the enum's int value widened to Int64, and
        /// the overloads without options store 0.
        /// </summary>
        public Int64 Options;
        public ImageSource LayoutImage;
        public LayoutType Type;
        public Control Dialog;
        public Control View;
        public int ActiveTabPage;
        /// <summary>
        /// Captured once in the constructor and not updated when the controls are resized later.
        /// Each stays at Size's default of 0 by 0 when its control is null.
        /// </summary>
        Size DefaultDialogSizeVal, DefaultViewSizeVal;
        /// <summary>
        /// Starts empty for every instance, so callers can add to it without a null check.
        /// </summary>
        public List<string> DisableCommands = new List<string>();
        public enum LayoutType
        {
            Group = 1,
            Layout = 2
        }

        public REXLayoutItem(LayoutType Type, string Name, string GroupName, string Description)
            : this(Type, Name, GroupName, Description, 0L, null, null)
        {
        }

        public REXLayoutItem(LayoutType Type, string Name, string GroupName, string Description, Int64 Options)
            : this(Type, Name, GroupName, Description, Options, null, null)
        {
        }

        public REXLayoutItem(LayoutType Type, string Name, string GroupName, string Description, REXUI.SetupOptions Options)
            : this(Type, Name, GroupName, Description, (int)Options, null, null)
        {
        }

        public REXLayoutItem(LayoutType Type, string Name, string GroupName, string Description, Int64 Options, Control Dialog)
            : this(Type, Name, GroupName, Description, Options, Dialog, null)
        {
        }

        public REXLayoutItem(LayoutType Type, string Name, string GroupName, string Description, REXUI.SetupOptions Options, Control Dialog)
            : this(Type, Name, GroupName, Description, (int)Options, Dialog, null)
        {
        }

        public REXLayoutItem(LayoutType Type, string Name, string GroupName, string Description, REXUI.SetupOptions Options, Control Dialog, Control View)
            : this(Type, Name, GroupName, Description, (int)Options, Dialog, View)
        {
        }

        public REXLayoutItem(LayoutType Type, string Name, string GroupName, string Description, Int64 Options, Control Dialog, Control View)
        {
            this.Name = Name;
            this.GroupName = GroupName;
            this.Description = Description;
            this.Options = Options;
            this.Dialog = Dialog;
            this.View = View;
            this.Type = Type;
            this.Visible = true;
            this.LayoutImage = null;
            // Width and Height are read as they are set on the control. A WPF control whose size
            // was never set reports NaN for them, so the stored default is then NaN by NaN.
            if (Dialog != null) this.DefaultDialogSizeVal = new Size(Dialog.Width, Dialog.Height);
            if (View != null) this.DefaultViewSizeVal = new Size(View.Width, View.Height);
            ActiveTabPage = 0;
        }

        public REXLayoutItem(LayoutType Type, string Name, string GroupName, string Description, Int64 Options, Control Dialog, Control View, ImageSource LayoutImage)
            : this(Type, Name, GroupName, Description, Options, Dialog, View)
        {
            // This runs after the chained constructor has set LayoutImage to null, so the passed
            // image replaces that null.
            this.LayoutImage = LayoutImage;
        }

        public REXLayoutItem(LayoutType Type, string Name, string GroupName, string Description, REXUI.SetupOptions Options, Control Dialog, Control View, ImageSource LayoutImage)
            : this(Type, Name, GroupName, Description, (int)Options, Dialog, View)
        {
            this.LayoutImage = LayoutImage;
        }

        public Size DefaultDialogSize { get { return DefaultDialogSizeVal; } }
        public Size DefaultViewSize { get { return DefaultViewSizeVal; } }
    }
}
