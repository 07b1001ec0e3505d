/*
 * Declares the lathe modification, a COM interface over IRobotObjModification with the same two
 * members.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [ComImport, TypeLibType((short) 0x1040), Guid("AAFAC189-0D9E-4F9A-BADE-8952E7D9F7A1")]
    public interface IRobotObjModifLathe : IRobotObjModification
    {
        /// <summary>
        /// Redeclaring Clear and Add with matching DispIds gives this interface its own vtable
        /// slots for the base members, which a ComImport interface does not get by inheritance.
        /// </summary>
        [DispId(0x60020006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Clear();
        [DispId(0x60020007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Add([In, MarshalAs(UnmanagedType.Interface)] IRobotObjOperation operation);
    }
}
