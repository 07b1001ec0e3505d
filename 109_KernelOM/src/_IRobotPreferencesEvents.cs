/*
 * Declares a dispatch-only event interface with one member, plus a parameterless delegate matching
 * that member for handlers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace KernelOM
{
    /// <summary>
    /// InterfaceIsIDispatch means calls on this interface arrive only through IDispatch, using the
    /// DispId below.
    /// </summary>
    [ComImport, Guid("78830DB8-7CB3-4973-B60D-B525DB93FBE6"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IRobotPreferencesEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void OnDialogOK();
    }

    /// <summary>
    /// This delegate matches the signature of OnDialogOK.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRobotPreferencesEvents_OnDialogOKEventHandler();
}
