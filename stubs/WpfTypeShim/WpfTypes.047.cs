// Stands in for WPF's PresentationCore and PresentationFramework under Mono, for tests only (see WpfTypes.cs):
// the image type the ribbon stand-in's items hold (047, 082), the bitmap the cloud render add-in (082) makes of
// its icon for them, and a window's modal show, which the family content add-in's command names beside its
// not-a-subscriber branch (nothing is shown: the dialog is cancelled).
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

namespace System.Windows.Media.Imaging
{
    public class BitmapSource : ImageSource { }

    public class BitmapSizeOptions
    {
        public static BitmapSizeOptions FromEmptyOptions() => new BitmapSizeOptions();
    }
}

namespace System.Windows.Interop
{
    public static class Imaging
    {
        /// <summary>The ribbon image the cloud render add-in (082) makes of its icon: a bare image.</summary>
        public static System.Windows.Media.Imaging.BitmapSource CreateBitmapSourceFromHBitmap(IntPtr bitmap, IntPtr palette, Int32Rect sourceRect, System.Windows.Media.Imaging.BitmapSizeOptions sizeOptions)
            => new System.Windows.Media.Imaging.BitmapSource();
    }
}
