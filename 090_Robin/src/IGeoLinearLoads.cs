/*
 * Wraps a COM collection of IGeoLinearLoad objects. Count and the integer indexer read it,
 * GetEnumerator lets foreach walk it, and Add asks the server for a new linear load, optionally
 * for a given storey.
 */
#pragma warning disable 1591

namespace Robin
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    using System.Runtime.CompilerServices;
    using System.Collections;
    
    
    [ComImport]
    [Guid("3E62961A-2365-4E4C-9996-FBDCC7267B64")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoLinearLoads : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// The new modifier replaces IEnumerable.GetEnumerator with the COM _NewEnum member (DispId
        /// -4). The custom marshaler wraps the returned IEnumVARIANT as an IEnumerator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispId(0)]
        Robin.IGeoLinearLoad this[[In()] int Index]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// Storey is sent as a VARIANT. If it is omitted, an empty string is sent; a boxed short,
        /// such as a value read from IGeoLinearLoad.Storey, goes as a numeric VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Robin.IGeoLinearLoad Add([In()] [Optional()] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.Struct)] object Storey);
    }
}

#pragma warning restore 1591
