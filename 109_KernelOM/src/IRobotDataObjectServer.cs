/*
 * Serves numbered data objects over COM in three forms: one object by number, a group by
 * RobotSelection, or all objects at once. Deletion and label changes come in the single and
 * selection forms. Get returns an IRobotDataObject, while GetMany and GetAll return an
 * IRobotCollection whose elements come back untyped.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    /// <summary>
    /// In a dual interface, early-bound calls map to vtable slots in the order declared and
    /// late-bound calls map to the DispIds. Reordering or renumbering members therefore breaks
    /// calls.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("95768CAF-6986-477E-93CB-CC876C57EE41")]
    public interface IRobotDataObjectServer
    {
        /// <summary>
        /// Returns an int rather than a bool. A caller can test it before calling Get, but the
        /// server defines what each value means.
        /// </summary>
        [DispId(1610743808)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int Exist([In] int obj_num);

        [DispId(1610743809)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRobotDataObject Get([In] int obj_num);

        [DispId(1610743810)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRobotCollection GetMany([In] [MarshalAs(UnmanagedType.Interface)] RobotSelection obj_sel);

        [DispId(1610743811)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRobotCollection GetAll();

        [DispId(1610743812)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Delete([In] int obj_num);

        [DispId(1610743813)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DeleteMany([In] [MarshalAs(UnmanagedType.Interface)] RobotSelection obj_sel);

        /// <summary>
        /// Selection counterpart of IRobotDataObject.SetLabel, taking obj_sel in place of a single
        /// object.
        /// </summary>
        [DispId(1610743814)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetLabel([In] [MarshalAs(UnmanagedType.Interface)] RobotSelection obj_sel, [In] IRobotLabelType lab_type, [In] [MarshalAs(UnmanagedType.BStr)] string lab_name);

        [DispId(1610743815)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveLabel([In] [MarshalAs(UnmanagedType.Interface)] RobotSelection obj_sel, [In] IRobotLabelType lab_type);
    }
}
