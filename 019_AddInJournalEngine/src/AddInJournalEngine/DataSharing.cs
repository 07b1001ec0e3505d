namespace AddInJournalEngine
{
    /// <summary>
    /// Data the journal engine shares with its clients; the members live in the native half.
    /// </summary>
    public partial class DataSharing
    {
    }
}
