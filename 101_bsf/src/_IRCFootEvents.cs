/*
 * Declares the outgoing event interface that a COM object raises through IDispatch, with four void
 * notifications that take no arguments. It also declares one matching .NET delegate type per
 * notification, which handlers can use to subscribe.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace bsf
{
    /// <summary>
    /// Because the interface is dispatch-only, calls arrive by DispId through IDispatch::Invoke, so
    /// the DispId values must match the type library, not the order of the members.
    /// </summary>
    [ComImport]
    [Guid("700AA217-7B3F-4C9F-A7F0-91A95CDBFF5B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRCFootEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void GeometryModified();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void LoadsModified();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void ReinforcementModified();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void ResultsModified();
    }
    /// <summary>
    /// These delegates are hidden from COM, and each one mirrors a single event signature.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRCFootEvents_GeometryModifiedEventHandler();
    [ComVisible(false)]
    public delegate void _IRCFootEvents_LoadsModifiedEventHandler();
    [ComVisible(false)]
    public delegate void _IRCFootEvents_ReinforcementModifiedEventHandler();
    [ComVisible(false)]
    public delegate void _IRCFootEvents_ResultsModifiedEventHandler();
}
