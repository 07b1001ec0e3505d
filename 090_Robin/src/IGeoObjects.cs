/*
 * Wraps the COM collection of model objects, which callers count, index by integer or enumerate
 * with foreach. The Select methods hand the COM object a criterion such as a type, section,
 * material, storey, material type, carrying flag, section type or selection flag. RemoveAll and
 * Add change the contents, and two lookups fetch a single object by global id or by unique number.
 */
namespace Robin
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("25A24D52-7174-47FA-BF1D-6DC95D746C9A")]
    public interface IGeoObjects : IEnumerable
    {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        new IEnumerator GetEnumerator();
        [DispId(0)]
        IGeoObject this[[In] int Index] { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void SelectType([In] IGeoObjectType Type);
        /// <summary>
        /// The Section, Material and Index parameters are VARIANTs, so a caller may pass any value
        /// and the COM object decides how to read it.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void SelectSection([In, MarshalAs(UnmanagedType.Struct)] object Section);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void SelectMaterial([In, MarshalAs(UnmanagedType.Struct)] object Material);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void SelectStorey([In, MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// Unlike the methods around them, SelectMaterialType, SelectCarrying and SelectSectionType
        /// carry no [In] attribute, but their by-value parameters are still passed in only.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void SelectMaterialType(IGeoMaterialType nType);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void SelectCarrying(bool carrying);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void SelectAll();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void SelectSectionType(IGeoSectionType sectionType);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void SelectSelected([In] bool selected);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAll();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.Struct), In] object @object);

        /// <summary>
        /// SpecialName marks these as the getters of COM parameterized properties, which C# cannot
        /// declare, so callers invoke get_ItemByGlobalId and get_ItemByUniqueNumber as ordinary
        /// methods.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeoObject get_ItemByGlobalId([MarshalAs(UnmanagedType.BStr), In] string val);

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeoObject get_ItemByUniqueNumber([In] int val);
    }
}
