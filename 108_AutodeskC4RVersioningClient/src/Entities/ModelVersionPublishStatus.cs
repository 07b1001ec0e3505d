namespace Autodesk.C4R.Versioning.Client.Entities
{
    /// <summary>
    /// A job status moves from Pending through InProgress to Completed; Success is a finished publish.
    /// </summary>
    public enum ModelVersionPublishStatus
    {
        Pending,
        InProgress,
        Completed,
        Success
    }
}
