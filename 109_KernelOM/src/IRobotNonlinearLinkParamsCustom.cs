/*
 * Declares a COM interface, bound to its GUID, whose calls the runtime forwards to a native
 * object. Through it, RobotNonlinearLinkParamsCustom segments are read by integer index, created,
 * written back at an index, or removed.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [ComImport, Guid("3134E89F-A0C5-4281-88B3-1F629FCE12CA"), TypeLibType((short) 0x1040)]
    public interface IRobotNonlinearLinkParamsCustom : IRobotNonlinearLinkParams
    {
        [DispId(0x60030001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotNonlinearLinkParamsCustomSegment Get([In] int _idx);
        [DispId(0x60030002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotNonlinearLinkParamsCustomSegment New();
        /// <summary>
        /// The segment crosses as a COM interface pointer. Nothing in this declaration requires it
        /// to be one returned by New or Get.
        /// </summary>
        [DispId(0x60030003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Set([In] int _idx, [In, MarshalAs(UnmanagedType.Interface)] RobotNonlinearLinkParamsCustomSegment _seg);
        [DispId(0x60030004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In] int _idx);
    }
}
