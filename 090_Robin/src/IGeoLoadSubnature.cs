/*
 * Describes one load subnature as a COM object with a name, the nature it belongs to and a factor,
 * all readable and writable; each access goes to the server.
 */
#pragma warning disable 1591

namespace Robin
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    [ComImport]
    [Guid("07EA4011-CDC3-4FE0-AF5F-890156DBC240")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoLoadSubnature
    {
        
        /// <summary>
        /// Name is a BSTR string, the same type IGeoLinearLoad.Subnature uses to refer to a
        /// subnature by text.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(2)]
        Robin.IGeoLoadNature Nature
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Factor is a double with no range enforced by this interface; any value, including zero
        /// or a negative number, is passed straight to the server.
        /// </summary>
        [DispId(3)]
        double Factor
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In()]
            set;
        }
    }
}

#pragma warning restore 1591
