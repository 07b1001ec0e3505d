/*
 * Wraps a native COM map from int keys to int values. Set stores a pair, Find and FindGet look a
 * key up, Delete drops one, and Get walks stored pairs by position.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    [ComImport, TypeLibType((short) 0x1040), Guid("12882666-7851-4AC3-9B81-916F15C4661D")]
    public interface IRobotNumbersDictionary
    {
        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Set([In] int _key, [In] int _value);
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Find([In] int _key);
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Delete([In] int _key);
        /// <summary>
        /// Get reads by position, not by key, and hands back both key and value through out
        /// parameters.
        /// </summary>
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Get([In] int _idx, out int _key, out int _value);
        /// <summary>
        /// FindGet combines lookup with retrieval: the value arrives through the out parameter
        /// while the int result is returned separately.
        /// </summary>
        [DispId(0x60020005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FindGet([In] int _key, out int _value);
    }
}
