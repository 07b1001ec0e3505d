/*
 * Declares the COM dual interface for a collection of point loads. It offers enumeration, indexed
 * lookup, a count, creation of a load and wind-load generation, and each member is dispatched by
 * its DispId.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Robin
{
    [ComImport]
    [Guid("69B16807-B881-4ECF-ACD8-77C6616C2194")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoPointLoads : IEnumerable
    {
        #region GetEnumerator
        /// <summary>
        /// DispId -4 is the standard COM enumerator slot; the custom marshaler wraps the returned
        /// IEnumVARIANT so foreach works on this collection.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();
        #endregion
        #region Elements
        [DispId(0)]
        IGeoPointLoad this[[In] int Index] { [return: MarshalAs(UnmanagedType.Interface)][DispId(0)]get; }
        #endregion
        #region Count
        [DispId(1)]
        int Count { [DispId(1)]get; }
        #endregion
        #region Add
        /// <summary>
        /// Storey is marshalled as a VARIANT; when the caller omits it, the declared default is
        /// sent.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeoPointLoad Add([In][Optional][MarshalAs(UnmanagedType.Struct), DefaultParameterValue("")] object Storey);
        #endregion
        #region GenerateWindLoadsOnMesh
        [DispId(3)]
        bool GenerateWindLoadsOnMesh([In][MarshalAs(UnmanagedType.BStr)] string CaseName, [In] double X, [In] double Y, [In] double Z, [In] double force, [In] bool selectedOnly, [Out] out double sum);
        #endregion
    }
}
