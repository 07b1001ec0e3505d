namespace KernelOM {
    using System.Runtime.InteropServices;
    
    
    /// <remarks/>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("CF18947A-75F2-472D-A023-EA5F70DB6920")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    public interface IRobotReactionServer {
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData Value([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int case_num);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData Local([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int case_num);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DDC([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int case_num);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DDCLocal([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int case_num);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData Sum([System.Runtime.InteropServices.InAttribute()] int case_num);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DDCSum([System.Runtime.InteropServices.InAttribute()] int case_num);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData SumForce([System.Runtime.InteropServices.InAttribute()] int case_num);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData ValueEx([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int case_num, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.DefaultParameterValue(1)] int case_cmpnt);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData LocalEx([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.DefaultParameterValue(1)] int case_cmpnt);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DDCEx([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.DefaultParameterValue(1)] int case_cmpnt);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DDCLocalEx([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.DefaultParameterValue(1)] int case_cmpnt);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData SumEx([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.DefaultParameterValue(1)] int case_cmpnt);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DDCSumEx([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.DefaultParameterValue(1)] int case_cmpnt);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743821)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData SumForceEx([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.DefaultParameterValue(1)] int case_cmpnt);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DynValue([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DynLocal([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DynDDC([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743825)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DynDDCLocal([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743826)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DynSum([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743827)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DynDDCSum([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DynSumForce([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] int mode_num);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DynCombValue([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743830)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DynCombLocal([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DynCombDDC([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743832)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DynCombDDCLocal([System.Runtime.InteropServices.InAttribute()] int node_num, [System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743833)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DynCombSum([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743834)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DynCombDDCSum([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743835)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        RobotReactionData DynCombSumForce([System.Runtime.InteropServices.InAttribute()] int _case, [System.Runtime.InteropServices.InAttribute()] IRobotModeCombinationType mode_cmb);
    }
}
