/*
 * Wraps the COM collection of materials, which callers count, index or enumerate. SelectUsed and
 * SelectAll are forwarded to the COM object, and Add creates an entry from a type and a name and
 * returns the new material.
 */
namespace Robin
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("E42B1860-E905-48F7-8E40-FD56761220D2")]
    public interface IGeoMaterials : IEnumerable
    {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// The index travels as a VARIANT, so any value can be given and the COM object decides how
        /// it is matched; DispId 0 makes this indexer the default member for late-bound callers.
        /// </summary>
        [DispId(0)]
        IGeoMaterial this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void SelectUsed();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void SelectAll();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeoMaterial Add([In] IGeoMaterialType Type, [In, MarshalAs(UnmanagedType.BStr)] string Name);
    }
}
