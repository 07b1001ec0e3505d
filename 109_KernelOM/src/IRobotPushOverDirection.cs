namespace KernelOM {
    /// <remarks/>
    public enum IRobotPushOverDirection {
        /// <remarks/>
        I_POD_UX_PLUS = 0,
        
        /// <remarks/>
        I_POD_UX_MINUS = 10,
        
        /// <remarks/>
        I_POD_UY_PLUS = 1,
        
        /// <remarks/>
        I_POD_UY_MINUS = 11,
        
        /// <remarks/>
        I_POD_UZ_PLUS = 2,
        
        /// <remarks/>
        I_POD_UZ_MINUS = 12,
    }
}
