/*
 * Places the component named PeopleContent into the active document by passing a new UIDocument,
 * the name and two resource strings to ComponentPlacer.Place. Availability follows the base rule,
 * which requires an active plan view.
 */
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace RouteAnalysisUI.Commands
{
  class PeopleContentCmd : AnalysisCmdBinding
  {
    private const string PeopleContentComponentName = "PeopleContent";

    internal PeopleContentCmd(UIControlledApplication application) : base(application, "ID_PEOPLE_CONTENT")
    {
    }

    override protected void ExecuteImpl(ExecutedEventArgs args)
    {
      UIDocument uiDoc = new UIDocument(args.ActiveDocument);
      ComponentPlacer.Place(uiDoc, PeopleContentComponentName, RouteAnalysisUI.Properties.Resources.StringNoPeopleContent, RouteAnalysisUI.Properties.Resources.StringLoadPeopleContentTransaction);
    }
  }
}
