using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	///<summary>
	/// Class encapsulates combination items
	///</summary>
    [ComImport,
    Guid("7401243c-94a0-4b28-8385-c66a397359bf"),
    ClassInterface(ClassInterfaceType.None)]
    public class RobotCodeCmbGroupClass : IRobotCodeCmbGroup, RobotCodeCmbGroup
    {
		///<summary>
		/// Adds a new case to group
		///</summary>
		///<param name="case_num"> 
		/// Case number
		///</param>
		///<returns>
		/// Returns TRUE if case has been successfully added to group, FALSE otherwise
		///</returns>
        [DispId(0x60120004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Add([In] int case_num);
        /// <summary>
        /// Adds every case in one call. Add also reports success per case, but this method returns
        /// no result.
        /// </summary>
        [DispId(0x60120005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddAll();
        /// <summary>
        /// Lets callers stop adding cases once the group can take no more.
        /// </summary>
        [DispId(0x60120006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsFull();
   }

}
