/*
 * Has the same shape as the span-part collection but holds IGeoSpan items. Each of those exposes
 * its own IGeoSpanParts, so a caller walks the spans and then each span's SpanParts to reach the
 * parts.
 */
namespace Robin {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((TypeLibTypeFlags)((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))))]
    [GuidAttribute("C1EBEE5B-6C9B-4EB0-86F8-97E699E5E6EE")]
    public interface IGeoSpans : IEnumerable {
        
        /// <summary>
        /// Marked new so that foreach binds to this marshaled member and not to the inherited
        /// IEnumerable.GetEnumerator.
        /// </summary>
        [DispIdAttribute(-4)]
        [return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Custo" +
            "mMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
new System.Collections.IEnumerator GetEnumerator();

        [DispIdAttribute(0)]
        IGeoSpan this[[InAttribute()] int Index] { [return: MarshalAsAttribute(UnmanagedType.Interface)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(0)]
        get; }

        [DispIdAttribute(1)]
        int Count { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(1)]
        get; }
    }
}
