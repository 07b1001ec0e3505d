namespace KernelOM {
    /// <remarks/>
    public enum IRobotPushOverLoadDefinitionMethod {
        /// <remarks/>
        I_POLDM_ACCELERATION = 0,
        
        /// <remarks/>
        I_POLDM_USER_DEFINED = 2,
        
        /// <remarks/>
        I_POLDM_MAIN_MODE = 1,
    }
}
