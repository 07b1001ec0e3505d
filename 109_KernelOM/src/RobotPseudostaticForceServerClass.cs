/*
 * Reads force results through a COM object. Both methods take a node number and a case number and
 * return a RobotForcesData interface. They differ only in the third argument, which is either a
 * single mode number or a mode-combination choice.
 */
#pragma warning disable 1591

namespace KernelOM
{  
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("44DA0978-BDDB-4F29-8A84-AA67747193A6")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotPseudostaticForceServerClass : IRobotPseudostaticForceServer, RobotPseudostaticForceServer
    {
        
        /// <summary>
        /// mode_num selects one mode, and the RobotForcesData result reaches the caller as a
        /// runtime callable wrapper over a COM interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotForcesData Value([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        /// <summary>
        /// Takes the same node and case arguments as Value, with an IRobotModeCombinationType value
        /// in place of the mode number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern RobotForcesData CombValue([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb);
    }
}
