/*
 * Reads and stores group relations per case nature on a COM server. Get returns the relation
 * object for a nature, and Set passes a relation definition back to the native side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	///<summary>
	/// Server for group relation between relative code combinations
	///</summary>
    [ComImport,
    Guid("8243358d-54eb-4b62-ae00-ee9a84d19ddc"),
    ClassInterface(ClassInterfaceType.None)]
    public class RobotCodeCmbGroupRelationServerClass : IRobotCodeCmbGroupRelationServer, RobotCodeCmbGroupRelationServer
    {
        /// <summary>
        /// The relation is chosen by case nature alone, so each nature maps to one relation object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120000)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RobotCodeCmbGroupRelation Get([In] IRobotCaseNature rel_nature);
        /// <summary>
        /// Takes a relation definition, such as one obtained from Get and edited through its row
        /// methods, and hands it to the native server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120001)]
        public virtual extern void Set([In, MarshalAs(UnmanagedType.Interface)] RobotCodeCmbGroupRelation rel_def);
   }

}
