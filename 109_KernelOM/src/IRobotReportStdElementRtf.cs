namespace KernelOM {
    using System.Runtime.InteropServices;
    
    
    /// <remarks/>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E2DDBC78-6EF5-4EB0-995E-968673474EE2")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    public interface IRobotReportStdElementRtf {
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool LoadFromFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _file_path);
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RestoreDefaults();
        
        /// <remarks/>
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool SaveToFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string _fpath, [System.Runtime.InteropServices.InAttribute()] IRobotOutputFileFormat _format);
    }
}
