// The common library's module window and module control (REX.Common), missing from its sources: the
// WPF window a module shows (with the status the engine asks for) and the control a module embeds.
using System.Windows;
using System.Windows.Controls;
using Autodesk.REX.Framework;

namespace REX.Common
{
    /// <summary>The main window of a module.</summary>
    public class REXExtensionWindow : Window
    {
        /// <summary>The status the engine reads through the module's Status command.</summary>
        public REXStatusType WindowStatus { get; set; }
    }

    /// <summary>The main control of a module shown inside a host window (or a control of the module).</summary>
    public class REXExtensionControl : UserControl, IREXThisExtension
    {
        public REXExtensionControl() { }

        public REXExtensionControl(REXExtension Ext)
        {
            ThisExtension = Ext;
        }

        public REXExtension ThisExtension { get; set; }
        public REXApplication ThisApplication { get { return ThisExtension == null ? null : ThisExtension.ThisApplication; } }
        public REXContext ThisContext { get { return ThisApplication == null ? null : ThisApplication.Context2; } }
    }
}
