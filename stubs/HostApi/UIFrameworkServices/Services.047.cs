// Stand-in for more of the host's UI framework services (UIFrameworkServices): the visibility filter's
// check that the add-ins' subscription gate asks (the stand-in host has no such entitlement: always false)
// and the journal playback hand-over of external commands (written to the host's journal).
namespace UIFrameworkServices
{
    public static class VisibleFilterService
    {
        public static bool usingSkedpk39x2JDkngdnfll() => false;
    }

    public static class ExternalCommandHelper
    {
        public static void onJournalPlayback(string journalString)
        {
            Autodesk.Revit.HostContext.Current?.WriteJournal(journalString, false);
        }
    }
}
