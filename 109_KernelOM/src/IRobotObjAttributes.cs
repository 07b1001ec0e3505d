/*
 * Exposes attribute settings held by a native COM object: labels keyed by IRobotLabelType, the
 * definition of a local x direction, and read-outs of the local coordinate system. Each label call
 * takes the label type as its key, so every call addresses the label of one type. Geometry results
 * go into caller-supplied RobotGeoPoint3D objects rather than being returned.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    [ComImport, Guid("B3EA156E-B440-4189-9C9A-5236E54647E3"), TypeLibType((short) 0x1040)]
    public interface IRobotObjAttributes
    {
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetLabel([In] IRobotLabelType lab_type, [In, MarshalAs(UnmanagedType.BStr)] string lab_name);
        [DispId(0x60020005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int HasLabel([In] IRobotLabelType lab_type);
        [DispId(0x60020006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLabelName([In] IRobotLabelType lab_type);
        [DispId(0x60020007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveLabel([In] IRobotLabelType lab_type);
        [DispId(0x60020008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRobotCollection GetLabels();
        /// <summary>
        /// SetDirX takes the definition kind with three doubles. GetDirX returns the kind as its
        /// result and the three doubles through out parameters.
        /// </summary>
        [DispId(0x60020009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetDirX([In] IRobotObjLocalXDirDefinitionType def_type, [In] double _x, [In] double _y, [In] double _z);
        [DispId(0x6002000a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IRobotObjLocalXDirDefinitionType GetDirX(out double _x, out double _y, out double _z);
        /// <summary>
        /// The method returns nothing and the points are passed in, so the caller must supply
        /// existing RobotGeoPoint3D objects for it to work on.
        /// </summary>
        [DispId(0x6002000b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetLCS([In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D _x, [In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D _y, [In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D _z);
        /// <summary>
        /// As with GetLCS, the point is an input object, so it must exist before the call.
        /// </summary>
        [DispId(0x6002000c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetLCSDisplayPosition([In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D _pt);
    }
}
