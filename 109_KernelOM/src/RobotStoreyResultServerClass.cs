/*
 * Gives managed access to a COM server for per-storey results. Values, Displacements and
 * ReducedForces each take a storey number and a case number and return their own result interface.
 * Storeys are addressed by int here, whereas RobotSelectionFactory.CreateByStorey names them with
 * a string.
 */
namespace KernelOM
{


    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("A669CFD4-FC00-49A4-984F-2D59763F3B49")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotStoreyResultServerClass : IRobotStoreyResultServer, RobotStoreyResultServer
    {
        /// <summary>
        /// The storey comes first and the case second. Both are int, so swapping them still
        /// compiles but queries another pair, for example (2, 5) instead of (5, 2).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743808)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotStoreyValues Values([System.Runtime.InteropServices.In] int _storey, [System.Runtime.InteropServices.In] int _case);

        /// <summary>
        /// Same argument order as Values, returning a displacement interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotStoreyDisplacements Displacements([System.Runtime.InteropServices.In] int _storey, [System.Runtime.InteropServices.In] int _case);

        /// <summary>
        /// Same argument order as Values, returning a reduced-force interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743810)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern RobotStoreyReducedForces ReducedForces([System.Runtime.InteropServices.In] int _storey, [System.Runtime.InteropServices.In] int _case);
    }
}
