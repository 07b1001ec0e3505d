namespace KernelOM {
    using System.Runtime.InteropServices;
    
    
    /// <remarks/>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F50875E6-3927-47AF-8E6A-E367EA24911D")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    public interface IRobotResultRow {
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsAvailable([System.Runtime.InteropServices.InAttribute()] int _result_id);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IRobotUniversalResultType GetValueType([System.Runtime.InteropServices.InAttribute()] int _result_id);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetValue([System.Runtime.InteropServices.InAttribute()] int _result_id);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetParam([System.Runtime.InteropServices.InAttribute()] IRobotResultParamType _result_param_id);
    }
}
