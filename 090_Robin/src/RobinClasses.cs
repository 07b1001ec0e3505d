/*
 * Declares four COM-imported classes whose methods have no managed bodies: the runtime routes each
 * call to the underlying COM object through the interfaces each class implements. Methods are
 * matched to the COM side by their DispId, not by name or order. RobinViewClass also exposes an
 * event, which the runtime connects to the COM object's outgoing event interface.
 */
namespace Robin
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComSourceInterfaces names the outgoing event interface as a null-separated list ending in a
    /// double null, and this is what lets the ObjectShined event below be subscribed.
    /// ClassInterface none means no class interface is generated, so callers reach the object
    /// through the listed interfaces.
    /// </summary>
    [ComImport, TypeLibType((short) 2), Guid("DF7761AD-5E07-4F89-AC07-B6B1A5FA1136"), ComSourceInterfaces("Robin._IRobinViewEvents\0\0"), ClassInterface((short) 0)]
    public class RobinViewClass : IRobinView, RobinView, _IRobinViewEvents_Event
    {
        /// <summary>
        /// The DispId values must match the dispatch numbers in the COM type. The jump from 13 to
        /// 0x10 follows that numbering and must not be closed up by renumbering.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void VisibleObjectsSet(int Type, bool bResetExisting);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern bool VisibleObjectsCheck(int Type);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern int VisibleObjectsGet();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void SelectObject(int UniqueNumber, bool deselectExisting);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern bool MakeScreenShot([MarshalAs(UnmanagedType.BStr), In] string path);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void SelectOneObject(int UniqueNumber, bool deselectExisting);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void GroupSelection();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        public virtual extern void UngroupSelection();
        /// <summary>
        /// The runtime implements adding and removing handlers by subscribing through the event
        /// interface named in the class attributes. Each handler receives the Number argument of
        /// _IRobinViewEvents.ObjectShined.
        /// </summary>
        public virtual extern event _IRobinViewEvents_ObjectShinedEventHandler ObjectShined;
    }

    [ComImport, Guid("51F41D53-EEEB-439D-AE09-2F6DD2C5A4CE"), ClassInterface((short) 0), TypeLibType((short) 2)]
    public class RobinViewDisplayClass : IRobinViewDisplay, RobinViewDisplay
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void ShowObjectsCollection([MarshalAs(UnmanagedType.Interface), In] IGeoObjects collection, [In] bool negative);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void ShowObjectsAndShadows([MarshalAs(UnmanagedType.Interface), In] IGeoObjects Objects, [MarshalAs(UnmanagedType.Interface), In] IGeoObjects shadows);
    }

    [ComImport, Guid("952E4F96-7364-41F8-BFF5-30065182F003"), TypeLibType((short) 2), ClassInterface((short) 0)]
    public class RobinViewLoadsDisplayClass : IRobinViewLoadsDisplay, RobinViewLoadsDisplay
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void ShowAllNatures();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void ShowNature([In] IGeoLoadNature Nature, [MarshalAs(UnmanagedType.BStr), In] string subnatureName);
    }

    [ComImport, TypeLibType((short) 2), ClassInterface((short) 0), Guid("0816640F-588D-47FE-8DCB-4EEE070E4E47")]
    public class RobinViewResultsDisplayClass : IRobinViewResultsDisplay, RobinViewResultsDisplay
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Animate();
    }
}
