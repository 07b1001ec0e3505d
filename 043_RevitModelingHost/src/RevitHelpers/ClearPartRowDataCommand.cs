using PnIDModeler;

namespace RevitModelingHost.RevitHelpers
{
    /// <summary>
    /// This command class is the host for clear PartRow from Revit element symbol.
    /// </summary>
    internal class ClearPartRowDataCommand : BrowserCommand
    {
        /// <summary>
        /// Keeps the placing handler so the clear request applies to the same placement session.
        /// </summary>
        public ClearPartRowDataCommand(PnIdPlacingEventHandler pnIdPlacingEventHandler)
        {
            PlacingEventHandler = pnIdPlacingEventHandler;
        }

        public PnIdPlacingEventHandler PlacingEventHandler { get; private set; }

        #region Public methods

        /// <summary>
        /// Queues the clear work through ClearPartRowDataEventHandler instead of changing the
        /// element here.
        /// </summary>
        public void execute()
        {
            ClearPartRowDataEventHandler.raiseNewEvent(PlacingEventHandler);
        }
        #endregion
    }
}
