/*
 * Manages case factors held by a COM object. New adds a case number with a factor and returns an
 * int, and Get and Delete act on a factor by index.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	///<summary>
	/// Manager of case factors
	///</summary>
    [ComImport,
    Guid("0f57518c-0296-4b0c-af6f-1fe197f1ecab"),
    ClassInterface(ClassInterfaceType.None)]
    public class RobotCaseFactorMngrClass : IRobotCaseFactorMngr, RobotCaseFactorMngr
    {
        [DispId(0x60120001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int New([In] int case_number, [In] double _factor);
        /// <summary>
        /// The factor comes back as a native interface pointer rather than IDispatch, so callers
        /// can make typed calls on it without casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60120002)]
        public virtual extern RobotCaseFactor Get([In] int index);
        /// <summary>
        /// The index is passed straight through; no range check happens in managed code.
        /// </summary>
        [DispId(0x60120003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Delete([In] int index);
   }

}
