using System;
using System.Windows.Forms;
using System.Xml;
using Autodesk.REX.Framework;

namespace REX.Common
{
  /// <summary>
  /// The owner window for the manager's dialogs (the context's parent when it is a window or a
  /// window handle, else the process's main window) and the process architecture.
  /// </summary>
  internal static class REXLibrary
  {
    public static IWin32Window GetMainWindowForParent(REXContext Context)
    {
      object parent = Context == null ? null : Context.Control.Parent;
      if (parent is IWin32Window) return (IWin32Window)parent;
      IntPtr handle = parent is IntPtr ? (IntPtr)parent : IntPtr.Zero;
      if (handle == IntPtr.Zero) handle = REX.Common.Import.CREXSystem.ProcessMainWindow();
      NativeWindow window = new NativeWindow();
      if (handle != IntPtr.Zero) window.AssignHandle(handle);
      return window;
    }

    public static string GetProcessArchitecture()
    {
      return IntPtr.Size == 8 ? "x64" : IntPtr.Size == 4 ? "x86" : "";
    }
  }
}
