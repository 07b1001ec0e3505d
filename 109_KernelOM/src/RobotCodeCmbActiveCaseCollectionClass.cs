/*
 * Exposes the active cases of a code combination as a COM collection that implements the general
 * IRobotCollection interface.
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
    Guid("72c2bc0d-09b8-443f-b243-887661890247"),
    ClassInterface(ClassInterfaceType.None)]
    public class RobotCodeCmbActiveCaseCollectionClass : IRobotCollection, RobotCodeCmbActiveCaseCollection
    {
        /// <summary>
        /// The element is marshalled as IDispatch and typed as object, so callers cast it to the
        /// case interface they expect.
        /// </summary>
        [DispId(0x00000002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Get([In] int idx);
    }

}
