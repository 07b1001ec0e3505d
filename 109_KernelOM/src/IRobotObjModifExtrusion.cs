/*
 * Declares the extrusion modification as a COM interface deriving from IRobotObjModification.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    [ComImport, TypeLibType((short) 0x1040), Guid("033B0906-240D-4E6A-B13A-F656A82F674B")]
    public interface IRobotObjModifExtrusion : IRobotObjModification
    {
        /// <summary>
        /// Clear and Add are redeclared with new because a COM import does not inherit base vtable
        /// slots. They must stay first and in the base order.
        /// </summary>
        [DispId(0x60020006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Clear();
        [DispId(0x60020007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Add([In, MarshalAs(UnmanagedType.Interface)] IRobotObjOperation operation);
    }
}
