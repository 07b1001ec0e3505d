namespace Autodesk.C4R.Versioning.Client.Requests
{
    /// <summary>
    /// WithLinks is the first value and therefore the default of an unset PublishType.
    /// </summary>
    public enum PublishType
    {
        /// <summary>
        /// With Links
        /// </summary>
        WithLinks,

        /// <summary>
        /// Without Links
        /// </summary>
        WithoutLinks
    }
}
