using System;
using System.Windows.Forms;
using Autodesk.REX.Framework;

namespace REX.Common
{
    /// <summary>
    /// The owner window for the dialogs: the context's parent when it is a window or a window handle,
    /// else the process's main window.
    /// </summary>
    internal static class REXLibrary
    {
        public static IWin32Window GetMainWindowForParent(REXContext Context)
        {
            object parent = Context == null ? null : Context.Control.Parent;
            if (parent is IWin32Window) return (IWin32Window)parent;
            IntPtr handle = parent is IntPtr ? (IntPtr)parent : IntPtr.Zero;
            if (handle == IntPtr.Zero) handle = REX.Common.Import.CREXSystem.ProcessMainWindow();
            NativeWindow window = new NativeWindow();
            if (handle != IntPtr.Zero) window.AssignHandle(handle);
            return window;
        }
    }

    internal static class REXUISupport
    {
        /// <summary>
        /// Hides separators that lead, trail or follow another separator among the visible items.
        /// </summary>
        public static void HideToolStripSeparators(ToolStrip Strip)
        {
            ToolStripItem last = null;
            foreach (ToolStripItem item in Strip.Items)
            {
                if (!item.Available && !(item is ToolStripSeparator)) continue;
                if (item is ToolStripSeparator)
                {
                    item.Available = last != null && !(last is ToolStripSeparator);
                    if (item.Available) last = item;
                }
                else last = item;
            }
            if (last is ToolStripSeparator) last.Available = false;
        }
    }
}
