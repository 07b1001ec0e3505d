/*
 * Creates COM components by kind and returns them as IDispatch objects, which callers cast to the
 * interface of the kind they asked for.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("D74A8A32-F9E2-4373-983E-FD09A4DC0933")]
    public interface IRobotComponentFactory
    {
        [DispId(1610743808)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Create([In] IRobotComponentType _cmpnt_type);

        /// <summary>
        /// The kind arrives here as a plain int rather than the enum, so unlike Create this call
        /// accepts numbers that no IRobotComponentType member names; _extmdl_name crosses COM as a
        /// BSTR.
        /// </summary>
        [DispId(1610743809)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateExt([In] [MarshalAs(UnmanagedType.BStr)] string _extmdl_name, [In] int _cmpnt_type);
    }
}
