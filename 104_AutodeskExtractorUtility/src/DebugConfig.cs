namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// This class is used to control the debug flags of executor client.
    /// </summary>
    public static class DebugConfig
    {
        /// <summary>
        /// Settable at run time and shared process-wide; defaults to false.
        /// </summary>
        public static bool DebugClient { get; set; }

        static DebugConfig()
        {
            DebugClient = false;
        }
    }
}
