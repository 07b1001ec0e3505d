/*
 * Wraps a COM collection whose one member returns an element by index as a late-bound IDispatch
 * object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	///<summary>
	/// Collection of cases
	///</summary>
    [ComImport,
    Guid("f40f3a8b-90d2-4b03-9eed-bcb87fe94eef"),
    ClassInterface(ClassInterfaceType.None)]
    public class RobotCaseCollectionClass : IRobotCaseCollection, RobotCaseCollection
    {
        /// <summary>
        /// The result is typed as object, so callers cast it to the case interface they need.
        /// </summary>
        [DispId(0x00000002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Get([In] int idx);
    }

}
