/*
 * Wraps a read-only COM collection of IGeoSpanPart items: Count and the int indexer have getters
 * only. EnumeratorToEnumVariantMarshaler adapts the DispId -4 enumerator so that foreach works.
 */
namespace Robin {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((TypeLibTypeFlags)((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))))]
    [GuidAttribute("3505C615-F30B-46A1-9F33-0777CE2B8AE5")]
    public interface IGeoSpanParts : IEnumerable {
        
        [DispIdAttribute(-4)]
        [return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Custo" +
            "mMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 is the default member, so late-bound callers can index the collection without
        /// naming the property. The valid index range is set by the COM object.
        /// </summary>
        [DispIdAttribute(0)]
        IGeoSpanPart this[[InAttribute()] int Index] { [return: MarshalAsAttribute(UnmanagedType.Interface)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(0)]
        get; }

        [DispIdAttribute(1)]
        int Count { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(1)]
        get; }
    }
}
