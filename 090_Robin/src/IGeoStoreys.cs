/*
 * Collection interface for the storeys held by the COM server. Besides enumeration, a count,
 * indexed access and Add, it offers lookup by storey number and navigation to the next or previous
 * storey. The navigation calls take a storey argument passed as a VARIANT.
 */
namespace Robin
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("866D0167-B0BB-43E2-94F8-CC3659BFCD00")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoStoreys : System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is the new-enumerator ID. The custom marshaler adapts the server's
        /// IEnumVARIANT to IEnumerator, so foreach over the collection works.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 makes the indexer the default member for late-bound callers.
        /// </summary>
        [DispId(0)]
        IGeoStorey this[[In] int Index] { [DispId(0)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// Add takes a 16-bit number, the same width as IGeoStorey.Number, and returns the storey
        /// the server creates.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeoStorey Add([In] short nNumber);
        /// <summary>
        /// C# has no named properties that take arguments, so this property getter appears as a
        /// method marked SpecialName. The number is sent as a VARIANT.
        /// </summary>
        [DispId(3)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeoStorey get_ItemByNumber([MarshalAs(UnmanagedType.Struct)] object Number);
        /// <summary>
        /// It returns the storey after the given one. Pairing it with get_IsNext lets callers check
        /// before stepping.
        /// </summary>
        [DispId(4)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IGeoStorey get_Next([MarshalAs(UnmanagedType.Struct)] object Storey);
        /// <summary>
        /// It reports as a bool whether a next storey exists for the argument.
        /// </summary>
        [DispId(5)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsNext([MarshalAs(UnmanagedType.Struct)] object Storey);
        /// <summary>
        /// This mirrors get_Next in the other direction and is paired with get_IsPrevious.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeoStorey get_Previous([MarshalAs(UnmanagedType.Struct)] object Storey);
        [DispId(7)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsPrevious([MarshalAs(UnmanagedType.Struct)] object Storey);
    }
}
