/*
 * Declares the pyramid modification: the base Clear and Add, followed by point handling through
 * AddPoint and ClearPoints.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    [ComImport, Guid("279AA4AE-8B6E-41A7-AA65-8093937A1A45"), TypeLibType((short) 0x1040)]
    public interface IRobotObjModifPyramid : IRobotObjModification
    {
        /// <summary>
        /// The redeclared base members come first so that AddPoint and ClearPoints fall in the
        /// vtable slots after them.
        /// </summary>
        [DispId(0x60020006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Clear();
        [DispId(0x60020007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Add([In, MarshalAs(UnmanagedType.Interface)] IRobotObjOperation operation);
        /// <summary>
        /// AddPoint passes two RobotGeoPoint3D objects as COM interface pointers, a point and a
        /// _factor.
        /// </summary>
        [DispId(0x60030002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddPoint([In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D Point, [In, MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D _factor);
        [DispId(0x60030003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearPoints();
    }
}
