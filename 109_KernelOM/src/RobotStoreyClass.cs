/*
 * Gives managed access to a COM storey object, with two setters for its top level and its height,
 * each taking an optional flag that defaults to true.
 */
namespace KernelOM
{

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("AC383014-E983-41F8-9C5D-0F51EEDDBEB7")]
    public class RobotStoreyClass : IRobotStorey, RobotStorey
    {
        /// <summary>
        /// _affect_geometry is optional with default true, so SetTopLevel(3.5) called from C#
        /// passes true. Pass false explicitly to turn the flag off.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743822)]
        public virtual extern void SetTopLevel([System.Runtime.InteropServices.In] double _top_level, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)] bool _affect_geometry);

        /// <summary>
        /// Uses the same optional flag and default true as SetTopLevel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743823)]
        public virtual extern void SetHeight([System.Runtime.InteropServices.In] double _height, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)] bool _affect_geometry);
    }
}
