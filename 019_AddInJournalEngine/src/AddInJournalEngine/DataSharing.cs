namespace AddInJournalEngine
{
    /// <summary>
    /// Empty public class with no members, so it holds no shared state of its own.
    /// </summary>
    public class DataSharing
    {
    }
}
