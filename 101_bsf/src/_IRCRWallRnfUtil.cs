/*
 * Imports a dual COM interface whose object can be initialised from an IStream and can open a
 * shape library from a file name passed as a BSTR.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;


namespace bsf
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("A9257DF5-5FE7-467B-86B1-0D0358BF15DC")]
    public interface _IRCRWallRnfUtil
    {
        /// <summary>
        /// The source stream is passed inward only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(unchecked((int)0x60010000))]
        void InitFromStream([In, MarshalAs(UnmanagedType.Interface)] IStream pSource);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OpenShapeLibrary([In, MarshalAs(UnmanagedType.BStr)] string fileName);
    }
}
