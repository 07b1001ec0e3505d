// Stand-in for more of the host's UI framework services (UIFrameworkServices): the journal playback hand-over of external commands (written to the host's journal).
namespace UIFrameworkServices
{
    public static class ExternalCommandHelper
    {
        public static void onJournalPlayback(string journalString)
        {
            Autodesk.Revit.HostContext.Current?.WriteJournal(journalString, false);
        }
    }
}
