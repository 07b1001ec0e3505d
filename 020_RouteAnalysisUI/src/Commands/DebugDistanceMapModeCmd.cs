/*
 * Toggles a debug distance map mode for rooms in the active floor plan view. When the mode is on,
 * it offers to turn it off. When it is off, it asks whether every door or hand-picked points
 * should be destinations, then gathers those points. It then turns the mode on inside a
 * transaction and lets the view's spatial field manager accept interactive settings. Door points
 * come from doors in the host view and from all doors of each loaded linked document. Each linked
 * element is paired with its link instance so its location can be moved into host coordinates.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;
using System.Windows;
using RouteAnalysisDB.Utilities;

using RouteAnalysisDB.Calculation;

namespace RouteAnalysisUI.Commands
{
  class DebugDistanceMapModeCmd : AnalysisCmdBinding
  {
    internal DebugDistanceMapModeCmd(UIControlledApplication application) : base(application, "ID_DEBUG_PATH_OF_TRAVEL_DISTANCE_MAP_MODE")
    { }

    override protected void ExecuteImpl(ExecutedEventArgs args)
    {
      var view = args.ActiveDocument.ActiveView;

      if (DistanceMap.DebugIsInDistanceMapModeForRooms(view))
      {
        TaskDialogResult result = TaskDialog.Show("Path of Travel Distance Map Mode is ON", "Turn Distance Map Mode OFF?", TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No);

        if (TaskDialogResult.Yes == result)
        {
          using (Transaction t = new Transaction(view.Document, "Turn OFF Path of Travel Distance Map Mode"))
          {
            t.Start();

            // Turn off
            bool success = DistanceMap.DebugSetDistanceMapModeForRooms(view, false, new List<XYZ>());

            // The change is committed only when the mode switch reports success; otherwise the
            // started transaction is disposed uncommitted, which rolls it back.
            if (success)
            {
              t.Commit();
            }
          }
        }
      }
      else
      {
        TaskDialogResult result = TaskDialog.Show("Path of Travel Distance Map Mode is OFF", "Turn Distance Map Mode ON?", TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No);

        if (TaskDialogResult.Yes == result)
        {
          // Get destination points
          List<XYZ> destinationPoints = null;

          if (TaskDialogResult.Yes == TaskDialog.Show("Getting destination points", "Do you want ALL doors to be destination points?", TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No))
          {
            destinationPoints = GetDestinationPointsAllDoors(view);
          }
          else
          {
            UIDocument uiDoc = new UIDocument(view.Document);
            destinationPoints = GetDestinationPointsManually(uiDoc);
          }

          // Both gathering routes return a list, possibly empty, so an empty result stops here
          // before any transaction is started.
          if (destinationPoints.Count == 0)
          {
            TaskDialog.Show("Error", "No destination points found");
            return;
          }

          using (Transaction t = new Transaction(view.Document, "Turn ON Path of Travel Distance Map Mode"))
          {
            t.Start();

            // Turn on
            bool success = DistanceMap.DebugSetDistanceMapModeForRooms(view, true, destinationPoints);

            // The spatial field manager is changed inside the same transaction, so this setting is
            // kept only if success leads to a commit; a view without a manager is skipped.
            SpatialFieldManager sfm = SpatialFieldManager.GetSpatialFieldManager(view);
            if (sfm != null)
            {
              sfm.AllowInteractiveSettings = true;
            }

            if (success)
            {
              t.Commit();
            }
          }
        }
      }
    }

    /// <summary>
    /// The base check runs first, so ActiveView is known to be a non-null plan view before its
    /// ViewType is compared with FloorPlan.
    /// </summary>
    override protected bool IsCommandAvailable(CanExecuteEventArgs args)
    {
      return (base.IsCommandAvailable(args) && args.ActiveDocument.ActiveView.ViewType == ViewType.FloorPlan);
    }

    /// <summary>
    /// Returns host elements of the category found in the view, followed by the Instance elements
    /// of that category from each loaded link in the view. elementLinks runs parallel to the
    /// result: it holds null for each host element and the owning link for each linked one, so
    /// index i in both lists describes the same element.
    /// </summary>
    private IList<Element> GetElementsOfCategory(View view, BuiltInCategory cat, out List<RevitLinkInstance> elementLinks)
    {
      elementLinks = new List<RevitLinkInstance>();

      IList<Element> elementsHost = new FilteredElementCollector(view.Document, view.Id)
             .OfCategory(cat).ToElements();

      // One null placeholder per host element keeps elementLinks aligned with elementsHost before
      // linked elements are appended.
      foreach(Element e in elementsHost)
      {
        elementLinks.Add(null);
      }

      // Find the revit link instances of the view
      IList<Element> elementLinkInstances = new FilteredElementCollector(view.Document, view.Id)
             .OfCategory(BuiltInCategory.OST_RvtLinks).ToElements();

      foreach (Element linkEl in elementLinkInstances)
      {
        // Links whose document is not loaded give a null link document and are skipped.
        if (!(linkEl is RevitLinkInstance link) || link.GetLinkDocument() == null)
        {
          continue;
        }
        IList<Element> elements = new FilteredElementCollector(link.GetLinkDocument())
               .OfCategory(cat).ToElements();
        int count = 0;
        foreach (Element elem in elements)
        {
          // Only Instance elements are appended, so element types of the category are left out.
          if (elem is Instance)
          {
            ++count;
            elementsHost.Add(elem);
            elementLinks.Add(link);
          }
        }
      }

      return elementsHost;
    }

    /// <summary>
    /// Collects picked points until picking ends. Any exception, including the one PickObject
    /// throws when ESC is pressed, is swallowed as the normal end of the loop, and the points
    /// gathered so far are returned.
    /// </summary>
    private List<XYZ> GetDestinationPointsManually(UIDocument uiDoc)
    {
      TaskDialog.Show("Destination Points", "Select destination points and then press ESC");

      var destinationPoints = new List<XYZ>();

      try
      {
        Autodesk.Revit.DB.Reference picked = null;
        while (true)
        {
          // Repeats the pick while no reference comes back, so only real picks add points.
          while (picked == null)
          {
            picked = uiDoc.Selection.PickObject(ObjectType.PointOnElement, "Select point(s) of destination and then press ESC");
          }

          destinationPoints.Add(picked.GlobalPoint);
          picked = null;
        }
      }
      catch (Exception)
      {
      }

      return destinationPoints;
    }

    /// <summary>
    /// Returns the origin of each door family instance that borders a room on either side and
    /// passes the phase test. The origin is moved into host coordinates for linked doors and kept
    /// only if it lies within 4.0 internal length units above the view's level elevation.
    /// </summary>
    private List<XYZ> GetDestinationPointsAllDoors(View view)
    {
      // Searching for the doors of the current view
      var destinationPoints = new List<XYZ>();

      // Get the phase of the view:
      var parameter = view.get_Parameter(BuiltInParameter.VIEW_PHASE);
      ElementId phase = parameter.AsElementId();

      List<RevitLinkInstance> elementLinks;
      IList<Element> elements = GetElementsOfCategory(view, BuiltInCategory.OST_Doors, out elementLinks);

      // Get only the doors that have rooms on any side
      double viewZLocation = view.GenLevel.ProjectElevation;
      for (int i = 0; i < elements.Count; i++)
      {
        if (!(elements[i] is FamilyInstance fi))
        {
          continue;
        }

        // A door is kept if it has no demolition phase or is demolished in a phase other than the
        // view's; one demolished in the view's own phase is dropped.
        if (fi.DemolishedPhaseId == ElementId.InvalidElementId || fi.DemolishedPhaseId != phase)
        {
          if (fi.FromRoom != null || fi.ToRoom != null)
          {
            var pt = fi.GetTransform().Origin;

            // elementLinks[i] is the link owning element i, and its transform maps the link-space
            // origin into host space; host doors have null here and keep their origin.
            var link = elementLinks[i];
            if (link != null)
            {
              pt = link.GetTransform().OfPoint(pt);
            }

            var ptZ = pt.Z;
            // Example: with a level elevation of 10.0, doors whose Z is from 10.0 to 14.0
            // inclusive are kept.
            if ((ptZ >= viewZLocation) && (ptZ <= viewZLocation + 4.0))
            {
              destinationPoints.Add(pt);
            }
          }
        }
      }
      return destinationPoints;
    }


  }
}
