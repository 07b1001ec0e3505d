/*
 * Exposes a COM collection of sections that can be counted, indexed, enumerated with foreach, and
 * extended by Add or AddProfile. It also offers SelectUsed, SelectAll and the SectionBases
 * property. Every call forwards to the COM object, and the collection's contents stay on that
 * side.
 */
namespace Robin {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((TypeLibTypeFlags)((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))))]
    [GuidAttribute("105EEF1A-B843-4EC8-834F-EA2427EE2F42")]
    public interface IGeoSections : IEnumerable {

        /// <summary>
        /// DispId -4 marks the COM enumerator member. The custom marshaler turns the IEnumVARIANT
        /// it returns into an IEnumerator, and new hides IEnumerable.GetEnumerator so that foreach
        /// uses this slot.
        /// </summary>
        [DispIdAttribute(-4)]
        [return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Custo" +
            "mMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 makes this the default member. Index is marshaled as a VARIANT, so the
        /// parameter type does not restrict it to numbers, and which values are accepted is up to
        /// the COM object.
        /// </summary>
        [DispIdAttribute(0)]
        IGeoSection this[[InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object Index] { [return: MarshalAsAttribute(UnmanagedType.Interface)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(0)]
        get; }

        [DispIdAttribute(1)]
        int Count { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(1)]
        get; }

        [DispIdAttribute(2)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SelectUsed();

        [DispIdAttribute(3)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SelectAll();

        /// <summary>
        /// Type is sent as its enum's integer value and Name as a BSTR. The result is typed only as
        /// IGeoSection, so a caller that needs a kind-specific interface such as IGeoSectionT must
        /// cast, which performs a QueryInterface.
        /// </summary>
        [DispIdAttribute(4)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IGeoSection Add([InAttribute()] IGeoSectionType Type, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// Both strings cross as BSTRs, and the result comes back already typed as
        /// IGeoSectionProfile, so no cast is needed.
        /// </summary>
        [DispIdAttribute(5)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IGeoSectionProfile AddProfile([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Name, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string database);

        [DispIdAttribute(6)]
        IGeoProfileBases SectionBases { [return: MarshalAsAttribute(UnmanagedType.Interface)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
[DispIdAttribute(6)]
        get; }
    }
}
