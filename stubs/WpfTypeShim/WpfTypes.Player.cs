// Stands in for WPF's PresentationFramework and PresentationCore under Mono (see WpfTypes.cs): the
// members the graph player's command-line mode uses to build its hidden 3D view window (window size,
// position, visibility, content; a grid holding the view; a user control; data context) and the command
// requery of the player add-ins. They keep the values set on them; nothing is shown or rendered.
using System.Collections.Generic;

namespace System.Windows
{
    public enum Visibility { Visible, Hidden, Collapsed }
    public enum HorizontalAlignment { Left, Center, Right, Stretch }
    public enum VerticalAlignment { Top, Center, Bottom, Stretch }

    public partial class UIElement
    {
        public Visibility Visibility { get; set; }
    }

    public partial class FrameworkElement
    {
        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public object DataContext { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Stretch;
        public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Stretch;
    }

    public partial class Window
    {
        public double Left { get; set; }
        public bool ShowInTaskbar { get; set; } = true;
        public bool IsShown { get; private set; }
        public void Show() { IsShown = true; }
    }
}

namespace System.Windows.Controls
{
    public partial class ContentControl
    {
        public object Content { get; set; }
    }

    public class UserControl : ContentControl { }

    public partial class UIElementCollection
    {
        private readonly List<UIElement> items = new List<UIElement>();
        public int Count => items.Count;
        public int Add(UIElement element)
        {
            items.Add(element);
            return items.Count - 1;
        }
    }

    public class Panel : FrameworkElement
    {
        public UIElementCollection Children { get; } = new UIElementCollection();
    }

    public class Grid : Panel { }
}

namespace System.Windows.Input
{
    /// <summary>Asks bound commands to query their CanExecute again; there are no WPF commands here.</summary>
    public static class CommandManager
    {
        public static void InvalidateRequerySuggested() { }
    }
}
