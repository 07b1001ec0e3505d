/*
 * Declares a read-only COM collection of IGeoProfileBase items with enumeration, an indexer and a
 * count; it offers no Add, unlike the point and point-load collections.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Robin
{
    [ComImport]
    [Guid("F09890EE-0A2A-46E2-A0AC-3822BC25EB29")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoProfileBases : IEnumerable
    {
        #region GetEnumerator
        /// <summary>
        /// DispId -4 is the COM enumerator slot, bridged to IEnumerator by the marshaler.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();
        #endregion
        #region Elements
        [DispId(0)]
        IGeoProfileBase this[[In] int Index] { [return: MarshalAs(UnmanagedType.Interface)][DispId(0)]get; }
        #endregion
        #region Count
        [DispId(1)]
        int Count { [DispId(1)]get; }
        #endregion
    }
}
