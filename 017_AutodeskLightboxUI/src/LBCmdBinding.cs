/*
 * Binds a built-in Revit command id to add-in handlers: the constructor looks up the id, creates
 * the binding and sends the CanExecute and Executed events to the abstract methods that subclasses
 * implement. An unknown id or a null application leaves CommandBinding null, and no handlers are
 * attached.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace Autodesk.LightboxUI
{
    public abstract class LBCmdBinding
    {
        protected abstract void ExecuteImpl(object obj, ExecutedEventArgs args);
        protected abstract void CanExecuteImpl(object obj, CanExecuteEventArgs args);

        protected AddInCommandBinding CommandBinding { get; }

        protected LBCmdBinding(UIControlledApplication application, string cmdId)
        {
            RevitCommandId val = RevitCommandId.LookupCommandId(cmdId);
            if (null != val)
            {
                // The null-conditional call leaves CommandBinding null when application is null,
                // so the events are not wired.
                CommandBinding = application?.CreateAddInCommandBinding(val);
                if (null != CommandBinding)
                {
                    CommandBinding.CanExecute += new System.EventHandler<CanExecuteEventArgs>(CanExecute);
                    CommandBinding.Executed += new System.EventHandler<ExecutedEventArgs>(Execute);
                }
            }
        }

        protected void CanExecute(object obj, CanExecuteEventArgs args)
        {
            CanExecuteImpl(obj, args);
        }

        protected void Execute(object obj, ExecutedEventArgs args)
        {
            ExecuteImpl(obj, args);
        }
    }
}
