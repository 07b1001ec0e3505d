/*
 * Read-only COM collection of IGeoLoadSubnature objects, returned by
 * IGeoLoadsRegulations.Subnatures. It can be counted, indexed by int and walked with foreach, but
 * it has no Add.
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
    [Guid("1E58FEFE-84A9-4158-81EA-42887AAC612D")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoLoadSubnatures : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// DispId -4 marks the COM enumerator member, and the custom marshaler wraps the returned
        /// IEnumVARIANT so foreach sees an IEnumerator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispId(0)]
        Robin.IGeoLoadSubnature this[[In()] int Index]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Count is a call to the server rather than a cached number, so each read crosses into
        /// COM.
        /// </summary>
        [DispId(1)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
    }
}

#pragma warning restore 1591
