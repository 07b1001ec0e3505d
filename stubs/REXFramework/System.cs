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

namespace Autodesk.REX.UI
{
    /// <summary>Stand-in for the framework's UI namespace; the WPF errors window imports it and uses none of its types.</summary>
    internal static class NamespaceAnchor { }
}

namespace REX.Communication
{
    /// <summary>Stand-in for the framework's communication namespace; the system errors import it and use none of its types.</summary>
    internal static class NamespaceAnchor { }
}

namespace REX.Packaging
{
    /// <summary>Stand-in for the framework's packaging helper: unpacks a zip archive.</summary>
    public static partial class UnZipper
    {
        public static void UnZipTo(string file, string folder)
        {
            using (System.IO.Compression.ZipArchive zip = System.IO.Compression.ZipFile.OpenRead(file))
                foreach (System.IO.Compression.ZipArchiveEntry entry in zip.Entries)
                {
                    string target = System.IO.Path.Combine(folder, entry.FullName);
                    if (entry.Name == "") { System.IO.Directory.CreateDirectory(target); continue; }
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
                    System.IO.Compression.ZipFileExtensions.ExtractToFile(entry, target, true);
                }
        }
    }
}
