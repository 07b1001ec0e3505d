namespace KernelOM {
    /// <remarks/>
    public enum IRobotReinforceCalcMethods {
        /// <remarks/>
        I_RCM_NEN = 1,
        
        /// <remarks/>
        I_RCM_WOOD_ARMER = 2,
        
        /// <remarks/>
        I_RCM_ANALYTICAL = 3,
    }
}
