namespace Autodesk.ExtractorUtility
{
    /// <summary>
    /// information types of document structure
    /// </summary>
    public static class DocumentStructureMsg
    {
        /// <summary>
        /// the prefix of special information in document structure
        /// </summary>
        public const string TAG = "DSM_";

        /// <summary>
        /// Generic information
        /// </summary>
        public const string GENERICINFO = "DSM_GenericInformation";

        /// <summary>
        /// the string representation of current document
        /// </summary>
        public const string DOCINFO = "DSM_DocumentInformation";

        /// <summary>
        /// the string representation of current view
        /// </summary>
        public const string VIEWINFO = "DSM_ViewInformation";

        /// <summary>
        /// the string representation of document resources(e.g.. Link files, images, fonts)
        /// </summary>
        public const string DOCRESINFO = "DSM_DocumentResource";

        /// <summary>
        /// the string representation of document resources group(e.g.. Link files, images, fonts) -used to group all the links
        /// </summary>
        public const string DOCRESINFOGROUP = "DSM_DocumentResource_GROUP";

        /// <summary>
        /// Every value here begins with TAG, so a prefix test on TAG matches all of them.
        /// DOCRESINFOGROUP also begins with DOCRESINFO, so only an exact comparison tells those two
        /// apart.
        /// </summary>
        public const string ERRORINFO = "DSM_ErrorMessage";

        /// <summary>
        /// Neither this value nor ERRORINFO is a prefix of the other.
        /// </summary>
        public const string INTERNALERRORINFO = "DSM_InternalErrorMessage";

        /// <summary>
        /// the string representation of thumbnail information
        /// </summary>
        public const string THUMBNAILINFO = "DSM_ThumbnailInformation";

        /// <summary>
        /// Initial Bubble information
        /// </summary>
        public const string INITIALBUBBLEINFO = "DSM_InitialBubbleInformation";

      
    }
}
