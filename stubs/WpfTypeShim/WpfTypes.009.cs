// Stands in for WPF's PresentationFramework and PresentationCore under Mono, for tests only (see
// WpfTypes.cs): the virtual members a dialog of the host's window library overrides (closing, key up)
// and the key event, so that a class holding such a dialog (the link topography page interop, part 009)
// can be loaded. No window is made.
namespace System.Windows
{
    public partial class UIElement
    {
        protected virtual void OnKeyUp(Input.KeyEventArgs e) { }
    }

    public partial class Window
    {
        protected virtual void OnClosing(ComponentModel.CancelEventArgs e) { }
    }
}

namespace System.Windows.Input
{
    public enum Key { None = 0, Escape = 13 }

    public class KeyEventArgs : EventArgs
    {
        public Key Key { get; set; }
    }
}
