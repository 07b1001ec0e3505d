/*
 * A COM wrapper whose extern members forward to a native manager object. Some create or fetch
 * tables and views, and the results come back as interface pointers, an IDispatch object or a
 * VARIANT.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace KernelOM
{
    [ComImport, Guid("276BDD4A-2DD1-4897-95C2-6DB1E3D1346B"), ClassInterface(ClassInterfaceType.None)]
    public class RobotViewMngrClass : IRobotViewMngr, RobotViewMngr
    {
        // Methods
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotTable CreateTable([In] IRobotTableType tt, [In] IRobotTableDataType tdt);
        /// <summary>
        /// This returns the IRobotView interface, while GetView below returns RobotView by index.
        /// </summary>
        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRobotView CreateView([In] IRobotViewType vt);
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotRtfView CreateRtfView();
        /// <summary>
        /// The name crosses as a BSTR, and the result is an untyped IDispatch object that the
        /// caller must cast or call late-bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateFromSc([In, MarshalAs(UnmanagedType.BStr)] string sc_name);
        [DispId(0x60020009), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotView GetView([In] int _view_idx);
        [DispId(0x6002000a), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotTableFrame GetTable([In] int _table_idx);
        /// <summary>
        /// Both trailing arguments are optional, defaulting to 0 and true. The result is marshaled
        /// as a VARIANT into an object.
        /// </summary>
        [DispId(0x6002000f), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ShowDialog([In] IRobotDialogId _dlg_id, [In, Optional, DefaultParameterValue(0)] int _parent_wnd, [In, Optional, DefaultParameterValue(true)] bool _modal);
    }
}
