/*
 * Browser command that keeps the Revit document given to its constructor. When executed, it queues
 * UpdateInstanceEventHandler for that document, so the mapping update runs later inside the
 * external event.
 */
using Autodesk.Revit.DB;
using PnIDModeler;
using PnIDModeler.Models;
using RevitModelingHost.Resources;


namespace RevitModelingHost.RevitHelpers
{
    internal class UpdateInstanceMappingCommand : BrowserCommand
    {
        public Document m_doc;
        public UpdateInstanceMappingCommand( Document doc)
        {
            m_doc = doc;
        }

        #region Public methods

        public void execute()
        {
            UpdateInstanceEventHandler.raiseNewEvent(m_doc);
        }
        #endregion
    }
}
