/*
 * Wraps a COM collection of IGeoHole objects so .NET code can count, index, enumerate with foreach
 * and add items, with each call going straight to the COM server. Warning 1591 is off because
 * these members have no XML docs.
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
    [Guid("3FC490F3-79F9-4EFC-804D-65E58297071E")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoHoles : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// DispId -4 is the COM _NewEnum slot. The custom marshaler turns the server's IEnumVARIANT
        /// into an IEnumerator so foreach works.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispId(0)]
        IGeoHole this[[In()] int Index]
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
        /// Omitting plate sends an empty string as a VARIANT; any other object is also marshaled as
        /// a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeoHole Add([In(), Optional(), DefaultParameterValue("")] [MarshalAs(UnmanagedType.Struct)] object plate);
    }
}

#pragma warning restore 1591
