/*
 * Converts WPF controls to the text paths the journal stores, and back again. PathNameFromControl
 * writes a window part holding the encoded name and title and, for other controls, a second part
 * holding "WPF" plus the type name and the control's id. It returns null when a later lookup would
 * have nothing to match on. ControlFromPathName finds the thread's window by name, or by title
 * when the name is empty, then searches its visual tree depth first for the first control with
 * that id.
 */
using AddInJournalEngine;
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media;

namespace AddInJournalClient
{
    /// <summary>
    /// Builds and parses WPF control paths like WPFWindow(name,title).WPFButton(okButton): the window
    /// by its name (else its title), the control by its journaling id.
    /// </summary>
    internal static class WPFNamingHelper
    {
        /// <summary>
        /// Every Window subclass gets this one class name, and Playback checks for it to claim a
        /// line.
        /// </summary>
        internal const string WindowClass = "WPFWindow";

        public static string GetControlClass(Type myType)
        {
            if (typeof(Window).IsAssignableFrom(myType))
            {
                return WindowClass;
            }
            // For example, Button gives "WPFButton"; only the short type name is used, without its
            // namespace.
            return "WPF" + myType.Name;
        }

        /// <summary>The control's name, else its automation id; empty when it has neither.</summary>
        public static string GetControlJournalingId(Control control)
        {
            if (!string.IsNullOrEmpty(control.Name))
            {
                return control.Name;
            }
            // A set Name wins over the automation id.
            return AutomationProperties.GetAutomationId(control) ?? string.Empty;
        }

        public static string PathNameFromControl(Control control)
        {
            // Window.GetWindow gives null for a control that is not in any window.
            Window window = control as Window ?? Window.GetWindow(control);
            if (window == null || (string.IsNullOrEmpty(window.Name) && string.IsNullOrEmpty(window.Title)))
            {
                return null;
            }

            // Both fields are always written, and one may be empty: a window named "main" with the
            // title "Main" gives "WPFWindow(main,Main)".
            string windowPath = string.Format("{0}({1},{2})", WindowClass, JournalParser.Encode(window.Name ?? string.Empty), JournalParser.Encode(window.Title ?? string.Empty));
            if (control == window)
            {
                return windowPath;
            }

            string id = GetControlJournalingId(control);
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            return string.Format("{0}.{1}({2})", windowPath, GetControlClass(control.GetType()), JournalParser.Encode(id));
        }

        public static Control ControlFromPathName(string pathName)
        {
            var splits = JournalParser.SplitWithDot(pathName);
            var windowParas = JournalParser.GetMethodParameters(splits[0]);
            string windowName = windowParas[0];
            string windowTitle = windowParas.Count > 1 ? windowParas[1] : string.Empty;

            ThreadWindows threadWindows = new ThreadWindows();
            // The name is preferred, and the title is used only when the name is empty, matching
            // the writer, which needs at least one of them.
            IntPtr hwnd = string.IsNullOrEmpty(windowName) ? threadWindows.FindWPFWindowByTitle(windowTitle) : threadWindows.FindWPFWindowByName(windowName);
            if (hwnd == IntPtr.Zero)
            {
                JournalWriter.WriteFatalError("Can't find WPF window: " + splits[0]);
                return null;
            }

            Window window = WindowUtil.GetWPFWindow(hwnd);
            // A one-part path names the window itself.
            if (splits.Count == 1)
            {
                return window;
            }

            // Only the id in the second part is used: the class name there is ignored, and any
            // further parts are not read.
            string id = JournalParser.GetMethodParameters(splits[1])[0];
            Control control = FindById(window, id);
            if (control == null)
            {
                JournalWriter.WriteFatalError("Can't find control with id:" + id);
            }
            return control;
        }

        private static Control FindById(DependencyObject parent, string id)
        {
            for (int i = 0, count = VisualTreeHelper.GetChildrenCount(parent); i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                Control control = child as Control;
                // Each child is tested before its subtree, so with duplicate ids the first match
                // in child order wins. The root itself is never compared.
                if (control != null && GetControlJournalingId(control) == id)
                {
                    return control;
                }
                Control found = FindById(child, id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
