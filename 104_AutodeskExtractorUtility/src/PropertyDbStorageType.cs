namespace Autodesk.ExtractorUtility
{
    public enum PropertyDbStorageType
    {
        /// <summary>
        /// Zero means no property storage, so an unset value falls back to it.
        /// </summary>
        None = 0,
        Sqlite ,
        AIM
    }
}
