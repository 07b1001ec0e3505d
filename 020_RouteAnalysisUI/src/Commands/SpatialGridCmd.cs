/*
 * Creates spatial grids in rooms the user picks. A settings dialog is seeded with the stored
 * spacing and pattern type, and the chosen values are stored. The user then picks rooms, with this
 * class acting as the selection filter, and a grid is built for each room inside one transaction
 * group merged into a single undo step. Cancelling the pick is caught and ends the command
 * quietly.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;
using RouteAnalysisDB.Grid;
using RouteAnalysisUI.Settings;
using System;
using System.Collections.Generic;

namespace RouteAnalysisUI.Commands
{
  class SpatialGridCmd : AnalysisCmdBinding, ISelectionFilter
  {
    internal SpatialGridCmd(UIControlledApplication application) : base(application, "ID_SPATIAL_GRID")
    {
    }

    public bool AllowElement(Element element)
    {
      return (element is Room);
    }

    /// <summary>
    /// No reference passes, so only whole elements accepted by AllowElement, that is rooms, can be
    /// picked.
    /// </summary>
    public bool AllowReference(Reference refer, XYZ point)
    {
      return false;
    }

    override protected void ExecuteImpl(ExecutedEventArgs args)
    {
      try
      {
        var uiDoc = new UIDocument(args.ActiveDocument);
        var doc = uiDoc.Document;
        var view = uiDoc.ActiveView as ViewPlan;

        var useSquarePattern = (SpatialGrid.GridPatternType == SpatialGridPatternType.Square);
        SpatialGridSettingsDialog dlg = new SpatialGridSettingsDialog(doc, SpatialGrid.GetGridSpacing(doc), useSquarePattern);

        // Customize
        var success = dlg.ShowDialog();
        if (success != true)
        {
          return;
        }

        SpatialGrid.SetGridSpacing(doc, dlg.GridSpacingValue);

        SpatialGridPatternType squarePatternValue = (dlg.SquarePatternValue) ? SpatialGridPatternType.Square : SpatialGridPatternType.RoomBased;
        SpatialGrid.GridPatternType = squarePatternValue;

        using (TransactionGroup tg = new TransactionGroup(doc, Properties.Resources.SpatialGridCreate))
        {
          tg.Start();

          IList<Reference> selectedRoomsRef = uiDoc.Selection.PickObjects(ObjectType.Element, this, Properties.Resources.SpatialGridSelectRooms);

          foreach (Reference roomRef in selectedRoomsRef)
          {
            var room = doc.GetElement(roomRef) as Room;

            var segments = room.GetBoundarySegments(new SpatialElementBoundaryOptions());
            // A room without boundary segments ends the whole command; the return skips
            // Assimilate, so the disposed group rolls back grids already made for earlier rooms.
            if (segments == null || segments.Count == 0)
            {
              return;
            }

            SpatialGrid.CreateSpatialGridFromRoom(view, room, SpatialGrid.GridPatternType, SpatialGrid.GetGridSpacing(doc));
          }

          tg.Assimilate();
        }

      }
      catch (Autodesk.Revit.Exceptions.OperationCanceledException)
      {
      }
    }
  }
}
