/*
 * Handler signature for ProgressStep events. pCancelled is an out parameter, so every handler must
 * assign it before returning.
 */
namespace Robin
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IGeoCalculationsEvents_ProgressStepEventHandler([In] IGeoCalculationsProgressType Type, [In] int step, [MarshalAs(UnmanagedType.BStr), In] string Description, [MarshalAs(UnmanagedType.Struct), In] object reserved, out bool pCancelled);
}
