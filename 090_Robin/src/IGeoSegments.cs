/*
 * Wraps a COM collection of segments. It has an int indexer at DispId 0, an enumerator at DispId
 * -4 that the custom marshaler adapts for foreach, and a Count property.
 */
namespace Robin {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((TypeLibTypeFlags)((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))))]
    [GuidAttribute("DD8D2344-05B4-492D-A3D3-A3A73A6B4914")]
    public interface IGeoSegments : IEnumerable {
        
        [DispIdAttribute(-4)]
        [return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Custo" +
            "mMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
new System.Collections.IEnumerator GetEnumerator();

        [DispIdAttribute(0)]
        IGeoSegment this[[InAttribute()] int Index] { [return: MarshalAsAttribute(UnmanagedType.Interface)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(0)]
        get; }

        /// <summary>
        /// Unlike the other collections in these files, Count here has a setter, so callers can
        /// assign it through the interface. What a new value does to the stored segments is decided
        /// by the COM object.
        /// </summary>
        [DispIdAttribute(1)]
        int Count { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(1)]
        get; [param: InAttribute()]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(1)]
        set; }
    }
}
