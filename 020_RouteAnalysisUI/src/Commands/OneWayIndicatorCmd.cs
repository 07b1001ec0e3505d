/*
 * Places the component named OneWaySign into the active document by passing a new UIDocument, the
 * name and two resource strings to ComponentPlacer.Place. Availability follows the base rule,
 * which requires an active plan view.
 */
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace RouteAnalysisUI.Commands
{
  class OneWayIndicatorCmd : AnalysisCmdBinding
  {
    private const string OneWaySignComponentName = "OneWaySign";

    internal OneWayIndicatorCmd(UIControlledApplication application) : base(application, "ID_ONE_WAY_INDICATOR")
    {
    }

    override protected void ExecuteImpl(ExecutedEventArgs args)
    {
      UIDocument uiDoc = new UIDocument(args.ActiveDocument);
      ComponentPlacer.Place(uiDoc, OneWaySignComponentName, RouteAnalysisUI.Properties.Resources.StringNoOneWayContent, RouteAnalysisUI.Properties.Resources.StringLoadOneWaySignContentTransaction);
    }
  }
}
