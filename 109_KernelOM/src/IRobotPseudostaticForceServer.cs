namespace KernelOM {
    using System.Runtime.InteropServices;
    
    
    /// <remarks/>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8268A4C9-3620-4267-A821-6D353678BF03")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    public interface IRobotPseudostaticForceServer {
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotForcesData Value([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotForcesData CombValue([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb);
    }
}
