/*
 * Exposes a COM case combination through three extern calls. Two read and write its analysis
 * parameters as IDispatch objects, and the third sets a nature value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	///<summary>
	/// Combination of cases
	///</summary>
    [ComImport,
    Guid("e9d1f6b2-badb-4ca9-a836-c4c26115fc62"),
    ClassInterface(ClassInterfaceType.None)]
    public class RobotCaseCombinationClass : IRobotCaseCombination, RobotCaseCombination
    {
        [DispId(0x6013000A)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetAnalysisParams();
        /// <summary>
        /// The parameters cross as an IDispatch pointer, such as an object read with
        /// GetAnalysisParams and changed. The bool result is whatever the native call reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6013000B)]
        public virtual extern bool SetAnalysisParams([In, MarshalAs(UnmanagedType.IDispatch)] object _params);
        /// <summary>
        /// The int is handed to native code unchecked.
        /// </summary>
        [DispId(0x6013000F)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetNatureExt([In] int _rgl_action);
    }

}
