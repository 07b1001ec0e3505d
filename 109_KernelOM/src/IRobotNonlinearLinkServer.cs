/*
 * Exposes a native COM object that holds RobotNonlinearLink objects, addressed by integer index or
 * looked up by name, and lets callers create and remove them. Names cross as BSTR strings, and
 * links come back as COM interface pointers.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [ComImport, Guid("3AAD8FFF-BE41-41FD-A0E3-9F28727013D4"), TypeLibType((short) 0x1040)]
    public interface IRobotNonlinearLinkServer
    {
        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotNonlinearLink Get([In] int _idx);
        /// <summary>
        /// Create and Find both take the name as a BSTR, so a .NET null string arrives as a null
        /// BSTR.
        /// </summary>
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotNonlinearLink Create([In, MarshalAs(UnmanagedType.BStr)] string _name);
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Find([In, MarshalAs(UnmanagedType.BStr)] string _name);
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In] int _idx);
    }
}
