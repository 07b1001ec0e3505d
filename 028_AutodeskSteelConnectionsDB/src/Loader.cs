/*
 * Declares native entry points: Kernel32's LoadLibrary and GetProcAddress, which load a library
 * and resolve an exported symbol by name, and two functions from ASRealDWGLoaderMgd.dll that load
 * Advance Steel and set up the environment for Revit.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
namespace Autodesk.SteelConnectionsDB
{

    class Loader
    {
        [DllImport("Kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
        private static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpFileName);

        [DllImport("Kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);


        /// <summary>
        /// Both imports rely on default marshalling, so the managed bool becomes a four-byte Win32
        /// BOOL, and the int results are passed back unchecked.
        /// </summary>
        [DllImport("ASRealDWGLoaderMgd.dll")]
        internal static extern int                                LoadAdvanceSteel(bool bSetupHostApp);

        [DllImport("ASRealDWGLoaderMgd.dll")]
        internal static extern int                                SetupEnvironmentForRevit();
    }

}
