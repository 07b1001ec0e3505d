/*
 * Collection interface for staircases held by the COM server, exposed through IGeoStorey.Stairs.
 * It offers enumeration, indexed access, a count and an Add method that returns the staircase it
 * creates.
 */
namespace Robin
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("22EFAF8F-2289-4C11-93D2-CA1847F72E34")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoStairs : System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard ID for a new enumerator. The custom marshaler wraps the
        /// server's IEnumVARIANT as a managed IEnumerator so foreach works, and new replaces the
        /// inherited IEnumerable.GetEnumerator.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 marks the indexer as the default member, so late-bound callers can index the
        /// collection object directly.
        /// </summary>
        [DispId(0)]
        IGeoStaircase this[[In] int Index] { [DispId(0)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// The optional argument is sent as a VARIANT. If the caller omits it, the declared default
        /// value is passed in its place.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeoStaircase Add([In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.Struct)] object Storey);
    }
}
