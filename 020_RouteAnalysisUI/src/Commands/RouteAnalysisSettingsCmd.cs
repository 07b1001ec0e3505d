/*
 * Opens the route analysis settings dialog for the active document and ignores its result. Unlike
 * the base rule, it is available whenever a document is active, whatever the view type.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using RouteAnalysisUI.Settings;

namespace RouteAnalysisUI.Commands
{
  class RouteAnalysisSettingsCmd : AnalysisCmdBinding
  {
    internal RouteAnalysisSettingsCmd(UIControlledApplication application) : base(application, "ID_ROUTE_ANALYSIS_SETTINGS")
    {
    }

    override protected void ExecuteImpl(ExecutedEventArgs args)
    {
      RouteAnalysisSettingsDialog dlg = new RouteAnalysisSettingsDialog(args.ActiveDocument);
      dlg.ShowDialog();
    }

    override protected bool IsCommandAvailable(CanExecuteEventArgs args)
    {
      return (args.ActiveDocument != null);
    }
  }
}
