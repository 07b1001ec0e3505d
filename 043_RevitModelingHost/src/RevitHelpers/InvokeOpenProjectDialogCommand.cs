/*
 * Browser command that keeps a flag from its constructor and, when execute is called, passes it to
 * the event handler's raiseNewEvent. That handler opens the project selection dialog later, inside
 * the external event. The flag can still be changed through the property before execute runs.
 */
using PnIDModeler;
namespace RevitModelingHost.RevitHelpers
{
    internal class InvokeOpenProjectDialogCommand : BrowserCommand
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

        /// <summary>
        /// This command is to invoke PnIDModeler client's project open dialog.
        /// </summary>
        public InvokeOpenProjectDialogCommand(bool bOpenAssociatedProject)
        {
            OpenAssociatedProject = bOpenAssociatedProject;
        }

        #region Public methods

        public void execute()
        {
            InvokeOpenProjectDialogEventHandler.raiseNewEvent(OpenAssociatedProject);
        }
        #endregion
    }
}
