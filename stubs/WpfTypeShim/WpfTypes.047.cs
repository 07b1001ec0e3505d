// Stands in for WPF's PresentationCore under Mono, for tests only (see WpfTypes.cs): the bitmap the cloud
// render add-in (082) makes of its icon for its ribbon item (the image types are in WpfTypes.039.cs, the
// window's modal show in WpfTypes.034.cs).
namespace System.Windows.Interop
{
    public static partial class Imaging
    {
        /// <summary>The ribbon image the cloud render add-in (082) makes of its icon: a bare image.</summary>
        public static System.Windows.Media.Imaging.BitmapSource CreateBitmapSourceFromHBitmap(IntPtr bitmap, IntPtr palette, Int32Rect sourceRect, System.Windows.Media.Imaging.BitmapSizeOptions sizeOptions)
            => new System.Windows.Media.Imaging.BitmapSource(bitmap);
    }
}
