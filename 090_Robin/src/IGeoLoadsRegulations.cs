/*
 * Holds load regulation settings on a COM object: the list of subnatures, a way to add one for a
 * nature, checks and defaults for subnature names, a factor per predefined subnature, and the
 * AutoGenerateSelfWeight switch.
 */
#pragma warning disable 1591

namespace Robin
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    [ComImport]
    [Guid("8FFD9DF5-8702-4798-9590-4517802CAE58")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoLoadsRegulations
    {
        
        /// <summary>
        /// AddSubnature takes the nature first and the name second; the name goes as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void AddSubnature([In()] Robin.IGeoLoadNature Nature, [In()] [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        bool IsMainSubnatureName([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [DispId(3)]
        Robin.IGeoLoadSubnatures Subnatures
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// IndexerName gives this indexer the metadata name PredefinedFactor. C# code reads and
        /// writes it as regulations[subnature], while other languages see a PredefinedFactor
        /// property. It is keyed by an IGeoPredefinedSubnature value, not by an int position.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("PredefinedFactor")]
        [DispId(4)]
        double this[[In()] Robin.IGeoPredefinedSubnature Subnature]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The parameter is named Subnature but is typed IGeoLoadNature, so callers pass a nature
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultSubnatureName([In()] Robin.IGeoLoadNature Subnature);
        
        [DispId(6)]
        bool AutoGenerateSelfWeight
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In()]
            set;
        }
    }
}

#pragma warning restore 1591
