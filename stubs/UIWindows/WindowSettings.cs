// Stands in for the maker's WPF window library (Autodesk.UI.Windows.Settings.WindowSettings): the user
// settings of one window (an ApplicationSettingsBase keyed by the window's class); a derived class
// copies its values to and from the window.
using System.Configuration;
using System.Windows;

namespace Autodesk.UI.Windows.Settings
{
    public abstract class WindowSettings : ApplicationSettingsBase
    {
        protected WindowSettings(Window window) : base(window.GetType().FullName)
        {
            Window = window;
        }

        public Window Window { get; }

        protected virtual void OnSaveSettings() { }

        protected virtual void OnApplySettings() { }

        internal void Apply() => OnApplySettings();

        internal void SaveSettings()
        {
            OnSaveSettings();
            Save();
        }
    }
}
