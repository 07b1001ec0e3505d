/*
 * Wraps a COM component that keeps double, int and string values under an integer param_id, with
 * get, set, clear and validity calls for each of the three types. Every method is extern with
 * InternalCall, so the runtime forwards the call to the COM object behind this class, and any
 * result comes straight back from the component. Getters fill an out parameter and also return an
 * int from the component. Setters and IsValid calls take the value in. Clear takes no id, while
 * the typed clear calls take one param_id.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FCanCreate marks the class as creatable in the type library. ClassInterfaceType.None means
    /// no class interface is generated, so callers reach these members through IRBestResults or
    /// RBestResults.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("C333FFC3-C974-4944-AA09-6EF9753878D0"), ClassInterface(ClassInterfaceType.None)]
    public class RBestResultsClass : IRBestResults, RBestResults
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        public virtual extern int GetDouble([In] int param_id, out double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        public virtual extern int GetInteger([In] int param_id, out int _value);
        /// <summary>
        /// The interop marshaler converts the component's BSTR into the managed string placed in
        /// _value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        public virtual extern int GetString([In] int param_id, [MarshalAs(UnmanagedType.BStr)] out string _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
        public virtual extern int SetDouble([In] int param_id, [In] double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        public virtual extern int SetInteger([In] int param_id, [In] int _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
        public virtual extern int SetString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020006)]
        public virtual extern void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)]
        public virtual extern void ClearInteger([In] int param_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)]
        public virtual extern void ClearDouble([In] int param_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020009)]
        public virtual extern void ClearString([In] int param_id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000a)]
        public virtual extern int IsValidDouble([In] int param_id, [In] double _value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000b)]
        public virtual extern int IsValidInteger([In] int param_id, [In] int _value);
        /// <summary>
        /// The candidate string goes out as a BSTR, like SetString, and the int result is whatever
        /// the component returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000c)]
        public virtual extern int IsValidString([In] int param_id, [In, MarshalAs(UnmanagedType.BStr)] string _value);
    }
}
