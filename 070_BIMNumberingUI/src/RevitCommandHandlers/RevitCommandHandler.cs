/*
 * Base for handlers that take over an existing Revit command. Register looks up the command id,
 * binds Executed to ExecuteCommand and CanExecute to CanExecuteCommand, and Unregister removes the
 * binding. Register must run first, and Unregister only acts when a binding was created.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace BIM.Numbering.UI.RevitCommandHandlers
{
    public abstract class RevitCommandHandler
    {
        private RevitCommandId m_revitCommand;
        private string m_cmdId;

        protected abstract void ExecuteCommand(UIApplication uiApp);

        public RevitCommandHandler(string cmdId)
        {
            m_cmdId = cmdId;
        }

        public void Register(UIControlledApplication application)
        {
            // An unknown id gives null, and nothing is bound.
            m_revitCommand = RevitCommandId.LookupCommandId(m_cmdId);
            if (m_revitCommand != null)
            {
                AddInCommandBinding binding = null;
                try
                {
                    binding = application.CreateAddInCommandBinding(m_revitCommand);
                }
                catch { binding = null; }

                if (binding != null)
                {
                    binding.Executed += (s, e) =>
                    {
                        // The sender is expected to be the UIApplication, and any other sender is
                        // ignored.
                        var uiApp = s as UIApplication;
                        if (uiApp != null)
                        {
                            ExecuteCommand(uiApp);
                        }
                    };

                    binding.CanExecute += (s, e) =>
                    {
                        var uiApp = s as UIApplication;
                        // Subclasses only see calls that have an active document. The default
                        // check allows everything.
                        e.CanExecute = uiApp != null && uiApp.ActiveUIDocument != null && CanExecuteCommand(uiApp);
                    };
                }
                else
                    m_revitCommand = null;
            }
        }

        public void Unregister(UIControlledApplication application)
        {
            if (m_revitCommand != null)
            {
                application.RemoveAddInCommandBinding(m_revitCommand);
            }
        }

        protected virtual bool CanExecuteCommand(UIApplication uiApp)
        {
            return true;
        }
    }
}
