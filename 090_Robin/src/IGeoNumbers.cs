/*
 * Wraps a COM collection of integers, which can be counted, read by integer position, walked with
 * foreach and extended with Add.
 */
namespace Robin
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("C1EE530F-19BF-418E-9B98-2C64A4A3CA0E"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoNumbers : IEnumerable
    {
        /// <summary>
        /// DispId -4 marks the COM new-enum member, and the marshaller adapts the returned
        /// IEnumVARIANT to an IEnumerator, so foreach yields the items typed as object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        new IEnumerator GetEnumerator();
        [DispId(0)]
        int this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In] int newVal);
    }
}
