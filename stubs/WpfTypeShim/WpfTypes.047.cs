// Stands in for WPF's PresentationCore and PresentationFramework under Mono, for tests only (see WpfTypes.cs):
// the image type the ribbon stand-in's items hold (047, 082) and a window's modal show, which the family
// content add-in's command names beside its not-a-subscriber branch (nothing is shown: the dialog is cancelled).
namespace System.Windows.Media
{
    public class ImageSource { }
}

namespace System.Windows
{
    public partial class Window
    {
        public bool? ShowDialog() => false;
    }
}
