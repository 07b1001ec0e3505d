/*
 * Declares the dispatch-only event interface that a calculation source calls as it progresses,
 * passing a progress type, a step, a description and a cancel flag.
 */
namespace Robin
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("9174E706-CF2F-49F7-A334-65E6273F1FEE"), TypeLibType((short) 0x1040), InterfaceType((short) 2)]
    public interface _IGeoCalculationsEvents
    {
        /// <summary>
        /// pCancelled is passed by reference, so a sink can write a value back to the caller during
        /// the callback.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void ProgressStep([In] IGeoCalculationsProgressType Type, [In] int step, [MarshalAs(UnmanagedType.BStr), In] string Description, [MarshalAs(UnmanagedType.Struct), In] object reserved, ref bool pCancelled);
    }
}
