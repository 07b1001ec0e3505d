namespace Autodesk.ExtractorUtility
{
    public static class MessageType
    {
        public const string None = "";
        /// <summary>
        /// Holds string constants that tag message kinds, such as extractor metrics.
        /// </summary>
        public const string EXTRACTORMETRIC   = "[[extractor-metrics]]:";
        public const string VIEWABLEID      = "viewable id";
    }    
}
