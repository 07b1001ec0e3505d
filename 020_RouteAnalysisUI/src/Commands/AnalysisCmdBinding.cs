/*
 * Base class for commands that override Revit built-in commands. The constructor looks up a
 * command by its string id. When both the id and the application exist, it binds the CanExecute
 * and Executed events to this object. Subclasses supply ExecuteImpl and may replace
 * IsCommandAvailable, which by default needs an active plan view.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace RouteAnalysisUI.Commands
{
  abstract class AnalysisCmdBinding
  {
    protected AddInCommandBinding CommandBinding { get; }

    protected AnalysisCmdBinding(UIControlledApplication application, string cmdId)
    {
      var id = RevitCommandId.LookupCommandId(cmdId);
      if (id != null)
      {
        // application can be null for manual commands.
        CommandBinding = application?.CreateAddInCommandBinding(id);
        if (CommandBinding != null)
        {
          CommandBinding.CanExecute += CanExecute;
          CommandBinding.Executed += Execute;
        }
      }
    }

    protected void CanExecute(object obj, CanExecuteEventArgs args)
    {
      args.CanExecute = IsCommandAvailable(args);
    }

    protected void Execute(object obj, ExecutedEventArgs args)
    {
      ExecuteImpl(args);
    }

    protected abstract void ExecuteImpl(ExecutedEventArgs args);

    virtual protected bool IsCommandAvailable(CanExecuteEventArgs args)
    {
      // A null ActiveDocument makes the whole expression null, so no open document means the
      // command is unavailable.
      return (args.ActiveDocument?.ActiveView as ViewPlan) != null;
    }
  }
}
