namespace KernelOM {
    /// <remarks/>
    public enum IRobotResultParamType {
        /// <remarks/>
        I_RPT_LOAD_CASE = 1,
        
        /// <remarks/>
        I_RPT_LOAD_CASE_CMPNT = 2,
        
        /// <remarks/>
        I_RPT_NODE = 3,
        
        /// <remarks/>
        I_RPT_BAR = 4,
        
        /// <remarks/>
        I_RPT_BAR_DIV_COUNT = 5,
        
        /// <remarks/>
        I_RPT_BAR_DIV_POINT = 6,
        
        /// <remarks/>
        I_RPT_BAR_RELATIVE_POINT = 7,
        
        /// <remarks/>
        I_RPT_MODE = 8,
        
        /// <remarks/>
        I_RPT_MODE_CMB = 9,
        
        /// <remarks/>
        I_RPT_PANEL = 10,
        
        /// <remarks/>
        I_RPT_ELEMENT = 11,
        
        /// <remarks/>
        I_RPT_LAYER = 12,
        
        /// <remarks/>
        I_RPT_LAYER_ARBITRARY_VALUE = 13,
        
        /// <remarks/>
        I_RPT_REINFORCE_CALC_METHOD = 14,
        
        /// <remarks/>
        I_RPT_REDUCED_CUT_POS = 15,
        
        /// <remarks/>
        I_RPT_STOREY = 16,
        
        /// <remarks/>
        I_RPT_CALC_POINT = 17,
        
        /// <remarks/>
        I_RPT_LINEAR_SUPPORTS = 18,
        
        /// <remarks/>
        I_RPT_DIR_X = 19,
        
        /// <remarks/>
        I_RPT_PANEL_PART = 20,
        
        /// <remarks/>
        I_RPT_MAX_BUFFER_SIZE = 21,
        
        /// <remarks/>
        I_RPT_MULTI_THREADS = 22,
        
        /// <remarks/>
        I_RPT_BUFFER_CHUNK_SIZE = 23,
        
        /// <remarks/>
        I_RPT_THREAD_COUNT = 24,
        
        /// <remarks/>
        I_RPT_DIR_X_DEFTYPE = 25,
        
        /// <remarks/>
        I_RPT_SMOOTHING = 26,
        
        /// <remarks/>
        I_RPT_ITERATE_LOAD_CASES = 27,
        
        /// <remarks/>
        I_RPT_BAR_ELEMENT = 28,
        
        /// <remarks/>
        I_RPT_BAR_ELEMENT_DIV_COUNT = 29,
        
        /// <remarks/>
        I_RPT_BAR_ELEMENT_DIV_POINT = 30,
        
        /// <remarks/>
        I_RPT_RESULT_POINT_COORDINATES = 31,
        
        /// <remarks/>
        I_RPT_BAR_ELEMENT_DIV_DISCONTINUITY = 32,
        
        /// <remarks/>
        I_RPT_BAR_ELEMENT_DIV_DISCONTINUITY_OFFSET = 33,
    }
}
