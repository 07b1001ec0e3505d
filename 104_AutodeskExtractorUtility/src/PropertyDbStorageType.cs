namespace Autodesk.ExtractorUtility
{
    public enum PropertyDbStorageType
    {
        /// <summary>
        /// Zero means no property storage, so an unset value falls back to it.
        /// </summary>
        None = 0,
        Sqlite ,
        AIM,
        // read by the extractor programs (parts 049, 095)
        CompactMeshMappingFile,
        SDB,
        SDBVIRTUAL
    }
}
