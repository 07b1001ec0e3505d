// Stands in for WPF's PresentationCore under Mono, for tests only (see WpfTypes.cs): the image source a
// ribbon button holds and the interop call that makes one from an icon handle (part 039's ribbon). The
// bitmap source keeps the handle it was made from; nothing is drawn.
using System;

namespace System.Windows.Media
{
    public abstract class ImageSource : System.Windows.Threading.DispatcherObject { }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapSource : System.Windows.Media.ImageSource
    {
        internal BitmapSource(IntPtr handle) { Handle = handle; }
        public IntPtr Handle { get; }
    }

    public class BitmapSizeOptions
    {
        private BitmapSizeOptions() { }
        public static BitmapSizeOptions FromEmptyOptions() => new BitmapSizeOptions();
    }
}

namespace System.Windows.Interop
{
    public static partial class Imaging
    {
        public static System.Windows.Media.Imaging.BitmapSource CreateBitmapSourceFromHIcon(IntPtr icon, Int32Rect sourceRect, System.Windows.Media.Imaging.BitmapSizeOptions sizeOptions)
        {
            if (icon == IntPtr.Zero) throw new ArgumentNullException(nameof(icon));
            return new System.Windows.Media.Imaging.BitmapSource(icon);
        }
    }
}
