/*
 * Declares a delegate for a progress notification that carries text and three ints.
 */
using System.Runtime.InteropServices;

namespace KernelOM
{
    /// <summary>
    /// The handler must assign nReturnValue, because it is an out parameter.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRConcrSlabRequiredReinfEngineEvents_ProgressNotifyEventHandler([In, MarshalAs(UnmanagedType.BStr)] string strText, [In] int nType, [In] int lParam, [In] int wParam, out int nReturnValue);
}
