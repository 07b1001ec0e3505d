/*
 * Manages time-history entries for load cases on a COM object. Set stores a time function name, a
 * coefficient and a shift for a case number. Find maps a case number to an index, and Get and
 * Delete then work by that index. Get returns all four stored values through out parameters.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport, Guid("D37D02BA-F6DA-40A2-B95D-E6D6717DA6DD"), ClassInterface(ClassInterfaceType.None)]
    public class RobotTimeHistoryAnalysisParamsClass : IRobotTimeHistoryAnalysisParams, RobotTimeHistoryAnalysisParams
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743818)]
        public virtual extern void Set([In] int _case_num, [In, MarshalAs(UnmanagedType.BStr)] string _time_fun, [In] double _coeff, [In] double _shift);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743819)]
        public virtual extern int Find([In] int _case_num);
        /// <summary>
        /// Delete takes an index, not a case number, so a caller who holds only the case number
        /// calls Find first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743820)]
        public virtual extern void Delete([In] int _idx);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743821)]
        public virtual extern void Get([In] int _idx, out int _case_num, [MarshalAs(UnmanagedType.BStr)] out string _time_fun, out double _coeff, out double _shift);
    }
}
