/*
 * A managed COM wrapper with the same view member set, where every extern member forwards to the
 * native object through the implemented interfaces. Creating it with new activates the COM class
 * named by its Guid attribute. Late-bound callers reach each member by its DispId, and these match
 * the other view wrapper except for MakeScreenCapture.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace KernelOM
{
    /// <summary>
    /// ClassInterfaceType.None means the members are reached through IRobotViewPanelCuts or
    /// RobotViewPanelCuts.
    /// </summary>
    [ComImport, Guid("AC2552C3-706B-4EAD-B745-A2061F0C3065"), ClassInterface(ClassInterfaceType.None)]
    public class RobotViewPanelCutsClass : IRobotViewPanelCuts, RobotViewPanelCuts
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020009)]
        public virtual extern void Redraw([In] int force_init_zoom);
        [DispId(0x6002000a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSize(out double width_in_mm, out double height_in_mm);
        /// <summary>
        /// The width and height go in the same order that GetSize returns them.
        /// </summary>
        [DispId(0x6002000b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSize([In] double width_in_mm, [In] double height_in_mm);
        [DispId(0x6002000c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetZoom(out double left, out double top, out double right, out double bottom);
        /// <summary>
        /// The bounds are given left, top, right, bottom, matching what GetZoom writes out.
        /// </summary>
        [DispId(0x6002000d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetZoom([In] double left, [In] double top, [In] double right, [In] double bottom);
        /// <summary>
        /// This method and SetVisibilityStatus are flagged FHidden in the type library, so they do
        /// not show in object browsers but still work.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020018), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern IRobotViewVisibilityStatusValue GetVisibilityStatus([In] IRobotViewVisibilityStatusType status_id);
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x60020019)]
        public virtual extern void SetVisibilityStatus([In] IRobotViewVisibilityStatusType status_id, [In] IRobotViewVisibilityStatusValue status_value);
        /// <summary>
        /// The scale id is an untyped int, so the range of valid ids is not checked on the managed
        /// side.
        /// </summary>
        [DispId(0x6002001a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetScale([In] int scale_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001b)]
        public virtual extern void SetScale([In] int scale_id, [In] double val);
        /// <summary>
        /// This reports an int rather than a bool.
        /// </summary>
        [DispId(0x6002001c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsLocal();
        [DispId(0x6002001d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetGlobal();
        /// <summary>
        /// The three points are each marshaled as COM interface pointers, and the native int result
        /// is returned unchanged.
        /// </summary>
        [DispId(0x6002001e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetLocal([In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D _p1, [In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D _p2, [In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D _p3);
        /// <summary>
        /// The returned pointer is wrapped as a RobotGeoPoint3D runtime-callable wrapper.
        /// </summary>
        [DispId(0x6002001f), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotGeoPoint3D GetRotationPoint();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020020)]
        public virtual extern void SetRotationPoint([In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D rot_point);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020021)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotGeoPoint3D GetWorkPoint();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020022)]
        public virtual extern void SetWorkPoint([MarshalAs(UnmanagedType.Interface), In] RobotGeoPoint3D Point);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020023)]
        public virtual extern void CopyToClipboard();
        /// <summary>
        /// This takes an axis enum value and a double angle.
        /// </summary>
        [DispId(0x60020024), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Rotate([In] IRobotGeoCoordinateAxis axis, [In] double _angle);
        /// <summary>
        /// DispId 0x60040000 here differs from the 0x60040001 used by the same method in
        /// RobotViewInfluenceLinesClass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040000)]
        public virtual extern void MakeScreenCapture([MarshalAs(UnmanagedType.Interface), In] RobotViewScreenCaptureParams _sc_params);
    }
}
