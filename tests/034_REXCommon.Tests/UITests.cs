extern alias shim;
using System.Windows.Controls;
using REX.Common;
using Xunit;

namespace REXCommon.Tests
{
    /// <summary>The layout helper of a module window. No window: WPF's base types come from the test shim.</summary>
    public class UITests
    {
        public UITests()
        {
            shim::WpfTypeShim.Resolver.Install();
        }

        // The note container of a module window is a panel; the note's web browser is the one it holds.
        [Fact]
        public void Note_web_browser_is_held_in_the_note_container()
        {
            var note = new Grid { Name = REXUI.NameNote };
            var ui = new REXUI { MainControl = new REXExtensionControl { Content = note } };
            WebBrowser browser = ui.GetNoteWebBrowser();
            Assert.NotNull(browser);
            Assert.Same(browser, ui.GetNoteWebBrowser());
            Assert.Equal(1, note.Children.Count);
        }
    }
}
