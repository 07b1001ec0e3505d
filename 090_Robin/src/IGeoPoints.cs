/*
 * Declares the COM dual interface for a point collection, with enumeration, indexed access to
 * IGeoPoint items, a count and an Add that takes three coordinates.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Robin
{
    [ComImport]
    [Guid("77D14BF5-88B0-46FF-939E-8DB93435029F")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoPoints : IEnumerable
    {
        #region GetEnumerator
        /// <summary>
        /// DispId -4 is the COM enumerator slot, which the marshaler adapts to IEnumerator.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();
        #endregion
        #region Elements
        [DispId(0)]
        IGeoPoint this[[In] int Index] { [return: MarshalAs(UnmanagedType.Interface)][DispId(0)]get; }
        #endregion
        #region Count
        [DispId(1)]
        int Count { [DispId(1)]get; [DispId(1)]set; }
        #endregion
        #region Add
        /// <summary>
        /// Returns an int, not an IGeoPoint object; points themselves are read through the indexer.
        /// </summary>
        [DispId(2)]
        int Add([In] double X, [In] double Y, [In] double Z);
        #endregion
    }
}
