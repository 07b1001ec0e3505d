/*
 * External event worker that opens the project selection dialog when the event is run.
 * raiseNewEvent builds a fresh handler for each request, copies the flag onto it and hands it to
 * the event manager singleton. Execute later forwards that flag to the interop call and does
 * nothing when no UI application is supplied.
 */
using PnIDModeler;
namespace RevitModelingHost.RevitHelpers
{
    /// <summary>
    /// This class handles invoke open project dialog event.
    /// </summary>
    internal class InvokeOpenProjectDialogEventHandler : IExternalEventWorker
    {
        #region Public properties
        private bool _OpenAssociatedProject;
        public bool OpenAssociatedProject { 
            get
            {
                return _OpenAssociatedProject;
            } 
            set
            {
                _OpenAssociatedProject = value;
            }
        }
        #endregion

        #region IExternalEventWorker

        public string GetName()
        {
            return "InvokeOpenProjectDialogEventHandler";
        }

        public void Execute(Autodesk.Revit.UI.UIApplication app)
        {
            if (app == null)
                return;

            PnIDInterop.invokePnIdProjectSelectionDialog(OpenAssociatedProject);
        }

        internal static void raiseNewEvent(bool bOpenAssociatedProject)
        {
            // A new instance per raise keeps each request's flag separate, so a later request
            // cannot overwrite an earlier one that is still queued.
            InvokeOpenProjectDialogEventHandler handler = new InvokeOpenProjectDialogEventHandler();
            handler.OpenAssociatedProject = bOpenAssociatedProject;
            PnIDExternalEventHandlerManager.Instance.RaiseEvent(handler);
        }
        #endregion
    }
}
