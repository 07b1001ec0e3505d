/*
 * Declares the base COM interface for object modifications: Clear takes nothing, and Add takes one
 * IRobotObjOperation.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    /// <summary>
    /// The extrusion, lathe and pyramid interfaces derive from this one and repeat its two members
    /// with the same DispIds.
    /// </summary>
    [ComImport, Guid("5952DCB6-F92A-4D80-B44F-2DFF578AD9A5"), TypeLibType((short) 0x1040)]
    public interface IRobotObjModification
    {
        [DispId(0x60020006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clear();
        [DispId(0x60020007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IRobotObjOperation operation);
    }
}
