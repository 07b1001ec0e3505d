using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	///<summary>
	/// Command list
	///</summary>
    [ComImport,
    Guid("bb74455f-d385-482b-bdb0-bb097e0c65ec"),
    TypeLibType(TypeLibTypeFlags.FCanCreate),
    ClassInterface(ClassInterfaceType.None)]
    public class RobotCmdListClass : IRobotCmdList, RobotCmdList
    {
		///<summary>
		/// Adds a new command
		///</summary>
		///<param name="cmd_id"> 
		/// Command identificator
		///</param>
		///<param name="cmd_name"> 
		/// Command name
		///</param>
		///<returns>
		/// Command index
		///</returns>
        [DispId(0x60120001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int New([In] int cmd_id, [In, MarshalAs(UnmanagedType.BStr)] string cmd_name);
		///<summary>
		/// Get a command from the list
		///</summary>
		///<param name="idx"> 
		/// Command index (1-based)
		///</param>
		///<returns>
		/// Command interface
		///</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60120002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern RobotCmdInfo Get([In] int idx);
   }

}
