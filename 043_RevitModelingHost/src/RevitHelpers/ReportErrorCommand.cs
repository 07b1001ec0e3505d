/*
 * Browser command holding a warning's instruction and an optional content text, which is empty by
 * default. execute hands both to the error event handler, which drops the request if an identical
 * one is already pending.
 */
using PnIDModeler;


namespace RevitModelingHost.RevitHelpers
{
    internal class ReportErrorCommand : BrowserCommand
    {
        public ReportErrorCommand(string mainInstruction, string mainContent = "")
        {
            this.MainInstruction = mainInstruction ;
            this.MainContent = mainContent;
        }
        #region Public methods

        public string MainInstruction { get; set; }

        public string MainContent { get; set; }

        public void execute()
        {
            ReportErrorEventHandler.raiseNewEvent(MainInstruction, MainContent);            
        }

        #endregion
    }
}
