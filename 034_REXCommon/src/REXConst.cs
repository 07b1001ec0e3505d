// The common library's constants (REX.Common), missing from its sources; the loader and preferences
// parts keep their own variants: the engine version a module is built for and the context reference
// keys of the parent windows.
namespace REX.Common
{
    public static class REXConst
    {
        /// <summary>The engine version the modules are built for.</summary>
        public static string ENG_DedicatedVersionName { get { return REXVersionControl.ENG_DedicatedVersionName; } }

        /// <summary>Context control reference: the host's main window (object or handle).</summary>
        public const string REXParent = "REX_Parent";

        /// <summary>Context control reference: the host window active when the module started.</summary>
        public const string REXParentCurrent = "REX_ParentCurrent";
    }
}
