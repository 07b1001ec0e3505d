/*
 * Declares the dispatch-only event interface a document raises for full updates, entering
 * selection mode, selection changes, single added objects and object list changes.
 */
namespace Robin
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceType 2 makes this interface IDispatch-only, so events arrive by DispId, and these
    /// numbers must match the source's.
    /// </summary>
    [ComImport, InterfaceType((short) 2), Guid("63DB87DE-5070-4D27-8DBC-65F9B4E8734C"), TypeLibType((short) 0x1040)]
    public interface _IRobinDocEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnUpdateAll();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void SelectionModeEntered();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SelectionChanged();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SingleObjectAdded([In] int Number);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ObjectListChanged();
    }
}
