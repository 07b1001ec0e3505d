/*
 * Holds the path segments and query parameter names from which request URLs to the versioning
 * service are built.
 */
namespace Autodesk.C4R.Versioning.Client
{
    public static class UriNames
    {
        public const string ProjectsPath = "projects";
        public const string ModelsPath = "models";
        public const string History = "history";
        public const string Submitters = "submitters";
        public const string StartTime = "startTime";
        public const string EndTime = "endTime";
        public const string OrderBy = "orderBy";
        public const string Offset = "offset";
        public const string Limit = "limit";
        public const string Versions = "versions";
        /// <summary>
        /// Unlike every other value here, this one begins with a hyphen, so it cannot stand in for
        /// Latest.
        /// </summary>
        public const string ToLatest = "-latest";
        public const string Publish = "publish";
        public const string Jobs = "jobs";
        public const string Latest = "latest";
        public const string Public = "public";
        public const string All = "all";
    }
}
