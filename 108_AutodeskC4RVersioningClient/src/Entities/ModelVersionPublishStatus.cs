namespace Autodesk.C4R.Versioning.Client.Entities
{
    /// <summary>
    /// A job status moves from Pending through InProgress to Completed.
    /// </summary>
    public enum ModelVersionPublishStatus
    {
        Pending,
        InProgress,
        Completed
    }
}
