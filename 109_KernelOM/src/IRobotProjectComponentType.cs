namespace KernelOM {
    /// <remarks/>
    public enum IRobotProjectComponentType {
        /// <remarks/>
        I_PCT_BEAM = 3,
        
        /// <remarks/>
        I_PCT_COLUMN = 4,
        
        /// <remarks/>
        I_PCT_FOOT = 5,
        
        /// <remarks/>
        I_PCT_JOINT = 6,
        
        /// <remarks/>
        I_PCT_DRAWING = 7,
        
        /// <remarks/>
        I_PCT_BWALL = 8,
        
        /// <remarks/>
        I_PCT_SLAB = 9,
        
        /// <remarks/>
        I_PCT_RETAINING_WALL = 10,
        
        /// <remarks/>
        I_PCT_CONTINUOUS_FOOT = 11,
        
        /// <remarks/>
        I_PCT_CONCRETE_JOINT = 12,
        
        /// <remarks/>
        I_PCT_WALL = 13,
    }
}
