/*
 * Copies the document, file path, placement and link type id from the service data into named
 * properties, and keeps the whole data object as RawData for its flags and results.
 */
using Autodesk.Revit.DB;

namespace SiteLinker
{
    /// <summary>
    /// Store Revit insert file options.
    /// </summary>
    class SiteInsertOptions
    {
       public static SiteInsertOptions CreateFrom(SiteInsertServiceData data)
        {
            var self = new SiteInsertOptions();
            self.OriginalDocument = data.Document;
            self.FilePath = data.FilePath;
            self.Placement = data.Placement;
            //reload
            self.ExistingTopographyLinkSymbolId = data.LinkTypeId;
            self.RawData = data;
            return self;
        }
        public Document OriginalDocument { get; set; }
        public string FilePath { get; set; }
        public ImportPlacement Placement { get; set; }
        public SiteInsertServiceData RawData { get; set; }
        /// <summary>
        /// If this is InvalidElementId and no reload is asked for, CreateLinkDocument takes the
        /// new-link path.
        /// </summary>
        public ElementId ExistingTopographyLinkSymbolId { get; set; }
    }
}
