/*
 * Wraps a native COM array of integers that is sized with SetSize and then read and written by
 * index through Get and Set.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    /// <summary>
    /// Member order here fixes the COM vtable slots, so reordering these declarations would call
    /// the wrong native methods.
    /// </summary>
    [ComImport, Guid("15A0C96E-34D9-47F5-88E5-A9409A710D38"), TypeLibType((short) 0x1040)]
    public interface IRobotNumbersArray
    {
        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetSize([In] int Count);
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Get([In] int idx);
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Set([In] int idx, [In] int val);
    }
}
