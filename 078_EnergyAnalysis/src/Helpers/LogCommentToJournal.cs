/*
 * Writes messages into Revit's journal, each prefixed with "[EnergyAnalysis]: " through
 * preTagInfo. LogInfo and LogException format and write identically and differ only by name.
 */
using Autodesk.Revit.UI;

namespace EnergyAnalysis.Helpers
{
    public class LogCommentToJournal
    {
        private UIApplication _uiApp;
        string preTagInfo = "[EnergyAnalysis]: {0}";
        public LogCommentToJournal(UIApplication uiApplication)
        {
            _uiApp = uiApplication;
        }

        public void LogInfo(string infoMessage)
        {
            _uiApp.Application.WriteJournalComment(string.Format(preTagInfo, infoMessage), true);
        }

        public void LogException(string exceptionMessage)
        {
            _uiApp.Application.WriteJournalComment(string.Format(preTagInfo, exceptionMessage), true);
        }
    }
}
