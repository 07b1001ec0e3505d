// Stands in for WPF's Page (PresentationFramework) under Mono, for tests only (see WpfTypes.cs): the base
// type of part 076's panel, so that the classes holding the panel load.
namespace System.Windows.Controls
{
    public partial class Page : FrameworkElement { }
}
