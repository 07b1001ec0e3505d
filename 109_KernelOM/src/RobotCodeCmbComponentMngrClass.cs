using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	///<summary>
	/// Combination component manager used to obtain component for active case or for selected combination index
	///</summary>
    [ComImport,
    Guid("5f7d1f0d-d847-4f62-b490-fa54a6527dfc"),
    ClassInterface(ClassInterfaceType.None)]
    public class RobotCodeCmbComponentMngrClass : IRobotCodeCmbComponentMngr, RobotCodeCmbComponentMngr
    {
        /// <summary>
        /// Takes a combination index, matching the indices used by RobotCodeCmbCombs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120001)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotCodeCmbComponent Get([In] int cmb_idx);
   }

}
