// Stands in for WPF's page type (System.Windows.Controls.Page) under Mono, for tests only (see WpfTypes.cs):
// the lightbox add-in's pane helper holds a page, so its classes can load without WPF.
namespace System.Windows.Controls
{
    public class Page : FrameworkElement { }
}
