// Stands in for WPF's PresentationFramework and PresentationCore under Mono, for tests only (see WpfTypes.cs):
// the page base class of the P&ID modeling add-in's dockable pane (part 043), loading a component's XAML
// (nothing is loaded: no XAML runs here), an element's enabled state, which the add-in sets, and its dialogs' modal
// showing and owner (no window opens: a dialog closes at once without a result).
namespace System.Windows
{
    public partial class Application
    {
        public static void LoadComponent(object component, Uri resourceLocator) { }
    }

    public partial class UIElement
    {
        public bool IsEnabled { get; set; } = true;
    }
}

namespace System.Windows.Controls
{
    public class Page : FrameworkElement { }
}

namespace System.Windows
{
    public partial class Window
    {
        /// <summary>No window opens here: the dialog closes at once without a result.</summary>
        public bool? ShowDialog() => null;
        public void Close() { }
    }
}

namespace System.Windows.Interop
{
    public class WindowInteropHelper
    {
        public WindowInteropHelper(Window window) { }
        public IntPtr Owner { get; set; }
    }
}
