// Stand-in for the host's UI framework services (UIFrameworkServices.JournalService, ADPInformation):
// journal comments go to the host stand-in's journal; there is no analytics session.
namespace UIFrameworkServices
{
    public static class JournalService
    {
        public static void outputComment(string comment)
        {
            Autodesk.Revit.HostContext.Current?.WriteJournal(comment, false);
        }
    }

    public static class ADPInformation
    {
        /// <summary>The analytics session id; empty: the stand-in host starts no analytics session.</summary>
        public static string SessionId() => "";
    }
}
