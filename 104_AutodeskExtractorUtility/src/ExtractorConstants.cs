namespace Autodesk.ExtractorUtility
{
    public static class ExtractorConstants
    {
        /// <summary>
        /// WARNING: Hardcoded here and in RevitExtractor code. Revaluate for regressions if changed.
        /// </summary>
        public static string ObjectIdsJsonGz
        {
            // Other code compares against these names as literals, so changing them breaks
            // matching between processes.
            get { return @"objects_ids.json.gz"; }
        }

        /// <summary>
        /// File name of bubble.json.
        /// </summary>
        public static string BubbleName
        {
            get { return "bubble.json"; }
        }

        /// <summary>
        /// Change this according to your Extractor GUID.
        /// </summary>
        public static string ClientApplicationGUID
        {
            get { return "00000000-0000-0000-0000-000000000000"; }
        }

        /// <summary>
        /// The client application name in cloud, should the same as described in the registry of the machine.
        /// For Release version it is "RevitExtractor".
        /// </summary>
        public static string ClientApplicationName
        {
            get { return "RevitExtractor"; }
        }

        /// <summary>
        /// The extractor client name.
        /// </summary>
        public static string ExtractorClientName
        {
            get { return "RevitExtractor_Client"; }
        }

        public static string ExtractorClientFullName
        {
            // The client executable's file name, built from ExtractorClientName.
            get { return ExtractorClientName + ".exe"; }
        }

        public static string ClientApplicationVendorID
        {
            get { return "jalranix"; }
        }

        public static string Autodesk
        {
            get { return "Autodesk"; }
        }

        /// <summary>
        /// These are path prefixes for cloud locations. BIM360Path contains a space, and ACCPath is
        /// in upper case.
        /// </summary>
        public static string A360Path
        {
            get { return "A360://"; }
        }

        public static string BIM360Path
        {
            get { return "BIM 360://"; }
        }

        public static string ACCPath
        {
            get { return "AUTODESK DOCS://"; }
        }

        public static string OtherPath
        {
            get { return "Others"; }
        }
    }
}
