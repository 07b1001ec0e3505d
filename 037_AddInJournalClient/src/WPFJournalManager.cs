/*
 * Maps WPF control types to journal adapter types, and live controls to their single adapter
 * instance, so recording and playback share one adapter per control. Initialize must run before
 * any lookup: it registers Window, then each type of this assembly that carries
 * JournalControlAttribute and derives from WPFJournalControl. Record(hwnd) walks a WPF window's
 * visual tree, creating adapters with handlers attached, and the window's Closed event walks the
 * tree again to detach and forget them. Playback parses a journal line, resolves the control
 * through WPFNamingHelper and invokes the named adapter method by reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;

namespace AddInJournalClient
{
    /// <summary>
    /// Keeps the map of WPF control types to journal control types (the classes of this assembly
    /// marked with JournalControl, the window adapter, and plug-ins' registrations) and the map of
    /// live controls to their journal controls.
    /// </summary>
    internal static class WPFJournalManager
    {
        /// <summary>
        /// Keyed by exact control type; Register overwrites, so a later Register call for the same
        /// type replaces the earlier adapter type.
        /// </summary>
        private static IDictionary<Type, Type> JournalControlTypesMap = new Dictionary<Type, Type>();
        /// <summary>
        /// Entries are removed only by RemoveEventHandlersRecursive, which runs when a recorded
        /// window closes.
        /// </summary>
        private static IDictionary<Control, WPFJournalControl> JournalControlsMap = new Dictionary<Control, WPFJournalControl>();

        public static void Initialize()
        {
            // Registered before the scan, so an attributed adapter for Window found below replaces
            // the window adapter.
            Register(typeof(Window), typeof(WPFJournalWindow));
            foreach (Type type in typeof(WPFJournalManager).Assembly.GetTypes())
            {
                JournalControlAttribute attribute = (JournalControlAttribute)Attribute.GetCustomAttribute(type, typeof(JournalControlAttribute));
                if (attribute != null && typeof(WPFJournalControl).IsAssignableFrom(type))
                {
                    Register(attribute.ControlType, type);
                }
            }
        }

        public static void Register(Type control, Type journalControl)
        {
            JournalControlTypesMap[control] = journalControl;
        }

        /// <summary>
        /// Walks the control's type chain from the most derived type upward and uses the first
        /// registered one; a Button subclass with no registration of its own gets the Button
        /// adapter. Any exception is written as a journal comment and yields null.
        /// </summary>
        public static WPFJournalControl GetOrCreateJournalControl(Control control, bool record = false)
        {
            try
            {
                WPFJournalControl journalControl;
                // A cached adapter is returned as is, even when record is true, so handlers are
                // never attached twice.
                if (JournalControlsMap.TryGetValue(control, out journalControl))
                {
                    return journalControl;
                }

                Type journalControlType = null;
                // The walk stops before FrameworkElement, so FrameworkElement and its bases are
                // never looked up.
                for (Type type = control.GetType(); type != null && !type.Equals(typeof(FrameworkElement)); type = type.BaseType)
                {
                    if (JournalControlTypesMap.TryGetValue(type, out journalControlType))
                    {
                        break;
                    }
                }
                if (journalControlType == null)
                {
                    return null;
                }

                // Passing true lets adapter classes with non-public constructors be created.
                journalControl = (WPFJournalControl)Activator.CreateInstance(journalControlType, true);
                // The map entry is added before Initialize and AddEventHandlers run, so it remains
                // even if either of them throws.
                JournalControlsMap.Add(control, journalControl);
                journalControl.Initialize(control);
                // Playback passes record false, so the adapter it creates has no handlers and
                // replayed actions are not recorded through it.
                if (record)
                {
                    journalControl.AddEventHandlers();
                }
                return journalControl;
            }
            catch (Exception ex)
            {
                JournalWriter.WriteComment(ex.ToString());
                return null;
            }
        }

        /// <summary>Claims a window hosted by WPF and hooks its controls for recording.</summary>
        public static bool Record(IntPtr hwnd)
        {
            // FromHwnd gives null for a window that WPF does not host; such a window is not
            // claimed.
            HwndSource source = HwndSource.FromHwnd(hwnd);
            if (source == null)
            {
                return false;
            }

            // A WPF root that is not a Window is still claimed, but nothing in it is hooked.
            Window window = source.RootVisual as Window;
            if (window != null)
            {
                AddEventHandlersRecursive(window);
                window.Closed += OnWindowClosed;
            }
            return true;
        }

        public static bool Playback(string journal)
        {
            // The first part must be the WPFWindow call, otherwise false tells the caller that
            // this is not a WPF line; the last part holds the method call and its arguments.
            var splits = AddInJournalEngine.JournalParser.SplitWithDot(journal);
            if (!AddInJournalEngine.JournalParser.GetMethodName(splits[0]).Equals(WPFNamingHelper.WindowClass)) return false;

            string controlPathName = AddInJournalEngine.JournalParser.CombineWithDot(splits, 0, splits.Count - 2);
            Control control = WPFNamingHelper.ControlFromPathName(controlPathName);
            // The line still counts as handled; ControlFromPathName has already written the fatal
            // error.
            if (control == null)
            {
                return true;
            }

            WPFJournalControl journalControl = GetOrCreateJournalControl(control);
            if (journalControl == null)
            {
                JournalWriter.WriteFatalError("Can't find the Journal Control with name: {0}", controlPathName);
                return true;
            }

            string methodName = AddInJournalEngine.JournalParser.GetMethodName(splits[splits.Count - 1]);
            IList<string> args = AddInJournalEngine.JournalParser.GetMethodParameters(splits[splits.Count - 1]);
            try
            {
                // A single empty argument is treated as a call with no arguments, which matches
                // Record writing "()" when it has none.
                if (args.Count == 1 && string.IsNullOrEmpty(args[0]))
                {
                    ReflectionUtil.Invoke(journalControl, methodName);
                }
                else
                {
                    // Arguments always go over as strings; the adapters' playback methods parse
                    // them themselves, as Check does with Enum.Parse.
                    string[] argsArray = new string[args.Count];
                    args.CopyTo(argsArray, 0);
                    ReflectionUtil.Invoke(journalControl, methodName, argsArray);
                }
            }
            catch (Exception ex)
            {
                // A failed invocation is logged as a fatal error, and the line still counts as
                // handled.
                JournalWriter.WriteFatalError(ex.ToString());
            }
            return true;
        }

        private static void OnWindowClosed(object sender, EventArgs e)
        {
            RemoveEventHandlersRecursive((DependencyObject)sender);
        }

        /// <summary>
        /// Only controls in the visual tree at this moment get hooked. Children are visited even
        /// when the parent is not a Control.
        /// </summary>
        private static void AddEventHandlersRecursive(DependencyObject element)
        {
            Control control = element as Control;
            if (control != null && !JournalControlsMap.ContainsKey(control))
            {
                GetOrCreateJournalControl(control, true);
            }
            for (int i = 0, count = VisualTreeHelper.GetChildrenCount(element); i < count; i++)
            {
                AddEventHandlersRecursive(VisualTreeHelper.GetChild(element, i));
            }
        }

        /// <summary>
        /// Detaches each adapter's handlers and drops its map entry, so a later recording of the
        /// same control builds a fresh adapter.
        /// </summary>
        private static void RemoveEventHandlersRecursive(DependencyObject element)
        {
            Control control = element as Control;
            WPFJournalControl journalControl;
            if (control != null && JournalControlsMap.TryGetValue(control, out journalControl))
            {
                journalControl.RemoveEventHandlers();
                JournalControlsMap.Remove(control);
            }
            for (int i = 0, count = VisualTreeHelper.GetChildrenCount(element); i < count; i++)
            {
                RemoveEventHandlersRecursive(VisualTreeHelper.GetChild(element, i));
            }
        }
    }
}
