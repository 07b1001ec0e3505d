// Stands in for WPF's PresentationFramework and PresentationCore under Mono, for tests only: Mono has
// no WPF, and a WPF program's classes (an Application, a Window, a class holding a Window) can't even
// be loaded there. These are the bare base types, with no members, so that the jobs of such a program
// that run below its window can be tested. Nothing of WPF runs: no window, no rendering, no XAML.
// A test hooks it with WpfTypeShim.Resolver.Install(); the programs themselves build against real WPF.
namespace System.Windows
{
    public partial class Application : System.Windows.Threading.DispatcherObject { }
    public class Visual : DependencyObject { }
    public partial class UIElement : Visual { }
    public partial class FrameworkElement : UIElement { }
    public partial class Window : System.Windows.Controls.ContentControl { }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement { }
    public partial class ContentControl : Control { }
}
