// Stands in for WPF's PresentationFramework and PresentationCore under Mono, for tests only (see WpfTypes.cs):
// for the P&ID modeling add-in (part 043): loading a component's XAML (nothing is loaded: no XAML runs here),
// an element's enabled state, which the add-in sets, and closing a window (the page base class, modal showing and
// the owner helper are in WpfTypes.017.cs and WpfTypes.034.cs).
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

namespace System.Windows
{
    public partial class Window
    {
        /// <summary>No window opens here: the dialog closes at once without a result.</summary>
        public void Close() { }
    }
}

