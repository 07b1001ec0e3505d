// Stands in for WPF's PresentationFramework and PresentationCore under Mono (see WpfTypes.cs): the types
// the modules' common library (034) holds in its module classes' fields and signatures (a style
// dictionary, an image source, message box answers, a window handle), the message box, the icon
// conversion (WpfTypes.039.cs) and the wait cursor its module creation uses. They keep the values set on them; nothing is shown.
namespace System.Windows
{
    public class ResourceDictionary { }

    public enum MessageBoxButton { OK = 0, OKCancel = 1, YesNoCancel = 3, YesNo = 4 }
    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }
    public enum MessageBoxImage { None = 0, Error = 16, Question = 32, Warning = 48, Information = 64 }

    /// <summary>No message box is shown: every question is answered with None.</summary>
    public static class MessageBox
    {
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button) => MessageBoxResult.None;
        public static MessageBoxResult Show(Window owner, string text, string caption, MessageBoxButton button) => MessageBoxResult.None;
        public static MessageBoxResult Show(Window owner, string text, string caption, MessageBoxButton button, MessageBoxImage icon) => MessageBoxResult.None;
    }

    public partial class Window
    {
        public System.Windows.Media.ImageSource Icon { get; set; }
        public Window Owner { get; set; }
        public bool? ShowDialog() => null;
    }

    public partial class UIElement
    {
        public void UpdateLayout() { }
    }

    public class RoutedEventArgs : EventArgs { }
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public partial class FrameworkElement
    {
        public event RoutedEventHandler Loaded;
    }
}

namespace System.Windows.Input
{
    public class Cursor { }

    public static class Cursors
    {
        public static Cursor Wait { get; } = new Cursor();
    }

    public static class Mouse
    {
        public static Cursor OverrideCursor { get; set; }
    }
}

namespace System.Windows.Interop
{
    public partial class WindowInteropHelper
    {
        public WindowInteropHelper(Window window) { }
        public IntPtr Owner { get; set; }
    }

    public interface IWin32Window
    {
        IntPtr Handle { get; }
    }
}
