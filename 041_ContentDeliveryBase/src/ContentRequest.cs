namespace ContentDeliveryBase
{
    /// <summary>
    /// Describes a single downloadable family file
    /// </summary>
    internal class FamilyFile
    {
        /// <summary>
        /// Passed to the download as a URI; an empty or null value makes that file's download
        /// report failure.
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// Used as the leaf file name inside the download folder, so it must not leave that folder.
        /// </summary>
        public string Title { get; set; }
        public bool Primary { get; set; }
    }

    /// <summary>
    /// Describes a content package: identifier, description and its files
    /// </summary>
    internal class ContentInfo
    {
        public string ContentId { get; set; }
        public string Description { get; set; }
        public FamilyFile[] Files { get; set; }
    }
}
