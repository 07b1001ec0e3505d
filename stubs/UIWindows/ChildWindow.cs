// Stands in for the maker's WPF window library (Autodesk.UI.Windows.ChildWindow): the base window of the
// host's dialogs. It is owned by the host's main window, sends F1 (the Help command) to OnContextHelp, and
// applies its window settings when loaded and saves them when closed.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Autodesk.UI.Windows.Settings;

namespace Autodesk.UI.Windows
{
    public class ChildWindow : Window
    {
        private WindowSettings m_settings;

        public ChildWindow()
        {
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, (s, e) => e.Handled = OnContextHelp()));
            Loaded += (s, e) =>
            {
                m_settings = InitializeWindowSettings();
                m_settings?.Apply();
            };
        }

        /// <summary>Makes the window a child of the host window with this handle.</summary>
        public void SetParent(IntPtr parent)
        {
            new WindowInteropHelper(this).Owner = parent;
        }

        /// <summary>Help asked for (F1); true when the window handled it.</summary>
        protected virtual bool OnContextHelp() => false;

        /// <summary>The settings kept for this window between sessions; none by default.</summary>
        protected virtual WindowSettings InitializeWindowSettings() => null;

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!e.Cancel) m_settings?.SaveSettings();
        }
    }
}
