namespace KernelOM {
    /// <remarks/>
    public enum IRobotReportItemType {
        /// <remarks/>
        I_RIT_BLANK_PAGE = 1,
        
        /// <remarks/>
        I_RIT_PAGE_TEMPLATE = 2,
        
        /// <remarks/>
        I_RIT_VIEW = 3,
    }
}
