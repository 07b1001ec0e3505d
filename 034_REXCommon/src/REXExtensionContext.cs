// The common library's extension-side context and small contracts (REX.Common), missing from its
// sources: the run context a module is started with, the contract of objects that reach their
// module, and the option enums the module base classes pass to their overridables.
using System.Windows;
using Autodesk.REX.Framework;

namespace REX.Common
{
    /// <summary>
    /// Extension context: how the module was started (run context, user interface, API call).
    /// </summary>
    public class REXExtensionContext
    {
        public enum REXStandardRunContext { None, RCad, Robot, ESOP, CBS, Revit, OperationClear, OperationUpdate, OperationEditTemplate, Other, REXStandardRunPreferences }

        public enum REXLevelType { Standard, RSA }

        public class REXFlags
        {
            /// <summary>True when UserInterface was set explicitly (not derived from the run context).</summary>
            public bool UserInterface;
        }

        public class REXControl
        {
            public REXStandardRunContext StandardRunContext = REXStandardRunContext.None;
            public string RunContext = "";
            public bool APIContext;
            public bool UserInterface = true;
            public bool NoUI;
            public bool VerifySelection;
            public bool ShowErrorsDialog = true;
            public bool ForceHideManager;
            public bool InteractiveCommand;
            public bool LanguagesSupport;
            public bool RegionalSettingsSupport;
            public REXLevelType LevelType = REXLevelType.Standard;
            public REXFlags Flags = new REXFlags();
        }

        public REXControl Control = new REXControl();
    }

    /// <summary>
    /// An object that belongs to a module: reaches its extension, application and context.
    /// </summary>
    public interface IREXThisExtension
    {
        REXExtension ThisExtension { get; set; }
        REXApplication ThisApplication { get; }
        REXContext ThisContext { get; }
    }

    /// <summary>Why a module is asked whether it can close.</summary>
    public enum REXCanCloseType { Check, OK, Close, ExitOnly }

    /// <summary>Which name of the module is asked for.</summary>
    public enum REXExtensionNameContext { Name, Description, Icon, ContextProject }

    /// <summary>
    /// Sizes of the controls of a module window, computed by the layout and applied when the window loads.
    /// </summary>
    public struct REXSetFormStruct
    {
        public long Options;
        public Size AllControlsSize;
        public Size BottomAllControlsSize;
    }
}
