/*
 * Wraps a combination component whose single extern Get returns a factor by index.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	///<summary>
	/// Class encapsulates combination components
	///</summary>
    [ComImport,
    Guid("cd4f41ed-3516-4ddb-940a-087268b0a8b0"),
    ClassInterface(ClassInterfaceType.None)]
    public class RobotCodeCmbComponentClass : IRobotCodeCmbComponent, RobotCodeCmbComponent
    {
        /// <summary>
        /// The factor is marshalled as a native interface pointer, so callers get a typed
        /// RobotCodeCmbFactor without casting.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60120001)]
        public virtual extern RobotCodeCmbFactor Get([In] int idx);
   }

}
