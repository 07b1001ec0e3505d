/*
 * Acts as an external-event worker that sets PartViewModel on the static
 * PnIdPlacingEventHandler.s_eHandler to null, ending the placing state that the property updaters
 * check. raiseNewEvent hands a new worker to PnIDExternalEventHandlerManager, so the clearing runs
 * later from that manager rather than inside the caller.
 */
using Autodesk.Revit.UI;
using RevitModelingHost.RevitHelpers;

namespace RevitModelingHost
{
    class ClearPartRowDataEventHandler : IExternalEventWorker
    {
        private PnIdPlacingEventHandler pnIdPlacingEventHandler;
        public ClearPartRowDataEventHandler(PnIdPlacingEventHandler pnIdPlacingEventHandler)
        {
            this.pnIdPlacingEventHandler = pnIdPlacingEventHandler;
        }

        public string GetName()
        {
            return "ClearPartRowDataEventHandler";
        }

        public void Execute(UIApplication app)
        {
            if (null == app)
            {
                return;
            }

            if (null != PnIdPlacingEventHandler.s_eHandler)
            {
                // After this, AccessoryAndEquipmentPropertyUpdater.Execute returns at its first
                // check.
                PnIdPlacingEventHandler.s_eHandler.PartViewModel = null;
            }
        }

        public static void raiseNewEvent(PnIdPlacingEventHandler pnIdPlacingEventHandler)
        {
            ClearPartRowDataEventHandler eHandler = new ClearPartRowDataEventHandler(pnIdPlacingEventHandler);
            PnIDExternalEventHandlerManager.Instance.RaiseEvent(eHandler);
        }
    }
}
