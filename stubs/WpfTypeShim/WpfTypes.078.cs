// Stands in for WPF controls (PresentationFramework) under Mono, for tests only (see WpfTypes.cs): the
// types of the named controls of part 078's dialogs, so that the commands holding the dialogs load.
namespace System.Windows.Controls
{
    public partial class Button : ContentControl { }
    public partial class TextBox : Control { }
    public partial class ListView : Control { }
}

namespace System.Windows.Documents
{
    public partial class Hyperlink { }
}
