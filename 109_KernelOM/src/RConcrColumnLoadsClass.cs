/*
 * Exposes a COM collection of column loads. Add hands back an RConcrColumnLoad interface from the
 * component, and RemoveAll is forwarded to it unchanged.
 */
namespace KernelOM
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("E1E9972E-8029-425D-8CCF-51966DAFC0F7"), ClassInterface(ClassInterfaceType.None)]
    public class RConcrColumnLoadsClass : IRConcrColumnLoads, RConcrColumnLoads, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RConcrColumnLoad Add();
        /// <summary>
        /// DispId -4 is the standard COM new-enum identifier. The custom marshaler turns the
        /// component's IEnumVARIANT into a .NET IEnumerator, so a foreach over this class walks the
        /// COM items.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        public virtual extern void RemoveAll();
    }
}
