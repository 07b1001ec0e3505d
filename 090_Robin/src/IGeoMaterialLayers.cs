/*
 * Wraps a COM collection of IGeoMaterialLayer items, which can be counted, indexed by integer,
 * walked with foreach, added to and cleared.
 */
namespace Robin
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("8ECFC565-398E-4B5C-A11C-31762D0B4350"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoMaterialLayers : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM new-enum member, and the custom marshaller turns the
        /// IEnumVARIANT it returns into a .NET IEnumerator, which is what lets foreach walk the
        /// layers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
        [DispId(0)]
        IGeoMaterialLayer this[[In] int Index] { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Add takes its material as a VARIANT, so any object can be passed and the COM side
        /// decides what it accepts; the call returns the layer it created.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        IGeoMaterialLayer Add([In, MarshalAs(UnmanagedType.Struct)] object Material);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void RemoveAll();
    }
}
