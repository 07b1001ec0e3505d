/*
 * A managed COM wrapper for a view object. Every member is an extern InternalCall stub, so the
 * runtime forwards each call through the implemented interfaces to the native object, and no
 * managed code runs. Creating an instance with new activates the COM class identified by the Guid
 * attribute. The DispId on each member is the identifier that late-bound IDispatch callers use to
 * reach it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace KernelOM
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so callers reach these members
    /// through IRobotViewInfluenceLines or RobotViewInfluenceLines, not through the class itself.
    /// </summary>
    [ComImport, Guid("A4181D8A-0EC4-40A6-85E7-D2768F690129"), ClassInterface(ClassInterfaceType.None)]
    public class RobotViewInfluenceLinesClass : IRobotViewInfluenceLines, RobotViewInfluenceLines
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020009)]
        public virtual extern void Redraw([In] int force_init_zoom);
        /// <summary>
        /// Results come back only through the two out parameters. They are in the same
        /// width-then-height order that SetSize takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000a)]
        public virtual extern void GetSize(out double width_in_mm, out double height_in_mm);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000b)]
        public virtual extern void SetSize([In] double width_in_mm, [In] double height_in_mm);
        /// <summary>
        /// The four bounds are written in left, top, right, bottom order, which is the same order
        /// SetZoom takes.
        /// </summary>
        [DispId(0x6002000c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetZoom(out double left, out double top, out double right, out double bottom);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000d)]
        public virtual extern void SetZoom([In] double left, [In] double top, [In] double right, [In] double bottom);
        /// <summary>
        /// FHidden marks this method and SetVisibilityStatus as hidden in the type library, so
        /// object browsers do not list them, although they stay callable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020018), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern IRobotViewVisibilityStatusValue GetVisibilityStatus([In] IRobotViewVisibilityStatusType status_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020019), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetVisibilityStatus([In] IRobotViewVisibilityStatusType status_id, [In] IRobotViewVisibilityStatusValue status_value);
        /// <summary>
        /// The scale is picked by a plain int id rather than an enum, so nothing on the managed
        /// side limits which ids may be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001a)]
        public virtual extern double GetScale([In] int scale_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001b)]
        public virtual extern void SetScale([In] int scale_id, [In] double val);
        /// <summary>
        /// The result is an int, not a bool, so callers test it themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001c)]
        public virtual extern int IsLocal();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002001d)]
        public virtual extern void SetGlobal();
        /// <summary>
        /// Each of the three points crosses as a COM interface pointer, and the int result comes
        /// straight from the native call.
        /// </summary>
        [DispId(0x6002001e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetLocal([MarshalAs(UnmanagedType.Interface), In] RobotGeoPoint3D _p1, [MarshalAs(UnmanagedType.Interface), In] RobotGeoPoint3D _p2, [MarshalAs(UnmanagedType.Interface), In] RobotGeoPoint3D _p3);
        /// <summary>
        /// The returned interface pointer reaches managed code wrapped in a runtime-callable
        /// wrapper typed as RobotGeoPoint3D.
        /// </summary>
        [DispId(0x6002001f), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotGeoPoint3D GetRotationPoint();
        [DispId(0x60020020), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRotationPoint([MarshalAs(UnmanagedType.Interface), In] RobotGeoPoint3D rot_point);
        [DispId(0x60020021), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotGeoPoint3D GetWorkPoint();
        /// <summary>
        /// The point is marshaled as an interface pointer, like the points in SetRotationPoint and
        /// SetLocal.
        /// </summary>
        [DispId(0x60020022), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetWorkPoint([MarshalAs(UnmanagedType.Interface), In] RobotGeoPoint3D Point);
        [DispId(0x60020023), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CopyToClipboard();
        /// <summary>
        /// The axis is passed as an IRobotGeoCoordinateAxis value and the angle as a double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020024)]
        public virtual extern void Rotate([In] IRobotGeoCoordinateAxis axis, [In] double _angle);
        /// <summary>
        /// Its DispId sits in the 0x6004 block, not 0x6002 like the others, and differs from the
        /// one RobotViewPanelCutsClass gives its MakeScreenCapture.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040001)]
        public virtual extern void MakeScreenCapture([MarshalAs(UnmanagedType.Interface), In] RobotViewScreenCaptureParams _sc_params);
    }
}
