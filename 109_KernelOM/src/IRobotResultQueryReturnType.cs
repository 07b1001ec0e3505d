namespace KernelOM {
    /// <remarks/>
    public enum IRobotResultQueryReturnType {
        /// <remarks/>
        I_RQRT_DONE = 1,
        
        /// <remarks/>
        I_RQRT_MORE_AVAILABLE = 2,
    }
}
