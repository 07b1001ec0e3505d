// Stands in for WPF's PresentationFramework and PresentationCore under Mono, for tests only (see WpfTypes.cs):
// what the module engine's system (099) names beside its WinForms path, so that its About can run there:
// the window handle it reads when it looks for a dialog's parent (no window is made here, so a window has
// no handle yet: zero, as a WPF window not yet shown) and the bitmap frame its engine icon makes for WPF
// (it keeps the file or the stream it was made from; nothing is decoded).
using System.IO;

namespace System.Windows.Interop
{
    public partial class WindowInteropHelper
    {
        public IntPtr Handle => IntPtr.Zero;
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapFrame : BitmapSource
    {
        private BitmapFrame() : base(IntPtr.Zero) { }
        public Uri Source { get; private set; }
        public Stream Stream { get; private set; }
        public static BitmapFrame Create(Uri source) => new BitmapFrame { Source = source };
        public static BitmapFrame Create(Stream stream) => new BitmapFrame { Stream = stream };
    }
}
