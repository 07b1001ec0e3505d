namespace Autodesk.RevitExtractor
{
    /// <summary>
    /// Export commands to be executed for the active view at the time of executing the RevitExtractor
    /// </summary> 
    [System.Flags]
    public enum VIEW_EXPORT_OPTION
    {
        /// <summary>
        /// Export nothing
        /// </summary> 
        EXPORT_NOTHING = 0,
        /// <summary>
        /// Export DWFx per 2D view
        /// </summary> 
        EXPORT_DWFX_2D = 0x01,
        /// <summary>
        /// Export PNG per 2D view
        /// </summary> 
        EXPORT_PNG = 0x02,
        /// <summary>
        /// Export DWG per 2D view
        /// </summary> 
        EXPORT_DWG = 0x04,
        /// <summary>
        /// Export SVF (3D)
        /// </summary> 
        EXPORT_SVF_3D = 0x08,

    }
}
