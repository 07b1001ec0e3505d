// Stand-in for the structural modules' framework library: REX.Common.Import.CREXSystem (the host process's
// main window) and HelpInterop.HHInterop (the HTML Help viewer call, absent here).
using System;
using System.Diagnostics;

namespace REX.Common.Import
{
    public static partial class CREXSystem
    {
        /// <summary>The main window handle of this process (IntPtr.Zero when it has none).</summary>
        public static IntPtr ProcessMainWindow()
        {
            try { return Process.GetCurrentProcess().MainWindowHandle; }
            catch (Exception) { return IntPtr.Zero; }
        }
    }
}

namespace HelpInterop
{
    public static partial class HHInterop
    {
        /// <summary>The HTML Help viewer is a Windows component: no window is opened here, the call gives 0.</summary>
        public static int HtmlHelp_DisplayTOC(int hwndCaller, string file)
        {
            return 0;
        }
    }
}
