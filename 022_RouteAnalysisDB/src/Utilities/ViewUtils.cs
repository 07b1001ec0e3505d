using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using RouteAnalysisDB.Properties;

namespace RouteAnalysisDB.Utilities
{
  static class ViewUtils
  {
    internal static readonly ElementId OST_CurtainWallPanelsId = new ElementId(BuiltInCategory.OST_CurtainWallPanels);
    internal static readonly ElementId OST_DoorsId = new ElementId(BuiltInCategory.OST_Doors);
    internal static readonly ElementId OST_FaceSplitterId = new ElementId(BuiltInCategory.OST_FaceSplitter);
    internal static readonly ElementId OST_FloorsId = new ElementId(BuiltInCategory.OST_Floors);
    internal static readonly ElementId OST_GenericModelId = new ElementId(BuiltInCategory.OST_GenericModel);
    internal static readonly ElementId OST_RasterImagesId = new ElementId(BuiltInCategory.OST_RasterImages);
    internal static readonly ElementId OST_WallsId = new ElementId(BuiltInCategory.OST_Walls);

    /// <summary>
    /// Locate the user-specified plan view boundaries to determine whether objects are visible in the given view.
    /// </summary>
    internal static List<UV> GetViewCropRect(View view)
    {
      List<UV> corners = new List<UV>();
      BoundingBoxXYZ bb_view = view.CropBox;
      Transform trf = bb_view.Transform;
      XYZ corner0 = trf.OfPoint(new XYZ(bb_view.Max.X, bb_view.Max.Y, 0.0));
      XYZ corner1 = trf.OfPoint(new XYZ(bb_view.Max.X, bb_view.Min.Y, 0.0));
      XYZ corner2 = trf.OfPoint(new XYZ(bb_view.Min.X, bb_view.Min.Y, 0.0));
      XYZ corner3 = trf.OfPoint(new XYZ(bb_view.Min.X, bb_view.Max.Y, 0.0));
      corners.Add(new UV(corner0.X, corner0.Y));
      corners.Add(new UV(corner1.X, corner1.Y));
      corners.Add(new UV(corner2.X, corner2.Y));
      corners.Add(new UV(corner3.X, corner3.Y));

      return corners;
    }

    /// <summary>
    /// Collects only the start point of each straight edge across all crop loops; non-linear edges
    /// add no point.
    /// </summary>
    internal static List<UV> GetViewCropPolygon(View view)
    {
      ///polygon view crop
      List<UV> corners = new List<UV>();
      IList<CurveLoop> viewPolygon = view.GetCropRegionShapeManager().GetCropShape();

      foreach (CurveLoop loop in viewPolygon)
      {
        //1. Represent an edge in a Curve object.
        CurveLoopIterator i = loop.GetCurveLoopIterator();
        while (i.MoveNext())
        {
          Line edge = i.Current as Line;
          ///verifyMP - distant plan BB may be good for performance.
          if (edge != null)
          {
            //some edges may not be linear
            XYZ point = edge.GetEndPoint(0);
            corners.Add(new UV(point.X, point.Y));
          }
        }
      }
      return corners;
    }

    /// <summary>
    /// Categories that are always excluded are returned every time; the ignored categories and the
    /// import flag only apply when EnableIgnoredCategoryIds is set.
    /// </summary>
    internal static void GetIgnoredSettings(Autodesk.Revit.DB.Analysis.RouteAnalysisSettings ras, out HashSet<ElementId> categoriesToIgnore, out bool bIgnoreImports)
    {
      //Collect the IDs of categories excluded in Settings
      bIgnoreImports = false;
      categoriesToIgnore = new HashSet<ElementId>(ras.GetExcludedCategoryIds());

      if (ras.EnableIgnoredCategoryIds)
      {
        //Settings can be used to enable exclusion of categories
        bIgnoreImports = ras.IgnoreImports;
        categoriesToIgnore.UnionWith(ras.GetIgnoredCategoryIds());
      }
    }

    /// <summary>
    /// Common method to check quick reject.
    /// </summary>
    /// <param name="currentElement"></param>
    /// <returns></returns>
    internal static bool QuickReject(
        Element currentElement,
        bool bIgnoreImportinstances,
        HashSet<ElementId> ignoredCategories,
        ElementId viewPhase,
        double zoneTop,
        double zoneBottom,
        Transform linkTrf,

        out ElementId elementCategory,
        out ElementId elementSubCategory,
        out BoundingBoxXYZ bb)
    {
      // The out values stay null on every early rejection, and bb stays null for floors and face
      // splitters.
      elementCategory = elementSubCategory = null;
      bb = null;

      if (currentElement == null)
        return true; //quick reject

      if (currentElement.ViewSpecific)
        return true; //quick reject

      if (currentElement.DemolishedPhaseId != ElementId.InvalidElementId && currentElement.DemolishedPhaseId == viewPhase)
        return true; //quick reject

      if (bIgnoreImportinstances && currentElement is ImportInstance)
        return true; //quick reject. // not rendering imports, if linkwalkdepth is non-zero.

      Category elemCategory = currentElement.Category;
      if (elemCategory == null || elemCategory.Id == ElementId.InvalidElementId)
        return true; //quick reject

      // Negative ids are built-in categories; ones the API does not recognise are rejected.
      if (elemCategory.Id < ElementId.InvalidElementId && !Autodesk.Revit.DB.Category.IsBuiltInCategoryValid(elemCategory.BuiltInCategory))
        return true; //quick reject

      //only model elements, problem with face splitter, it doesn't belong to model but still takes arguable part in simulation.
      if (elemCategory.CategoryType != CategoryType.Model && elemCategory.Id != ViewUtils.OST_FaceSplitterId)
        return true; //quick reject


      //By default, we consider ourselves just handling category, not a subcategory.
      elementCategory = elementSubCategory = elemCategory.Id;
      // A subcategory is matched under its parent, and the exclusion test checks both ids.
      Category parentCategory = elemCategory.Parent;
      if (parentCategory != null)
      {
        elementCategory = parentCategory.Id;
        elemCategory = parentCategory;
      }

      //If the category or subcategory have been excluded.
      if (ignoredCategories.Contains(elementCategory) || ignoredCategories.Contains(elementSubCategory))
        return true; //quick reject

      // Floors and face splitters are never rejected for height, because their bounding box is not
      // checked.
      if (elementCategory == OST_FloorsId ||
          elementCategory == OST_FaceSplitterId)
        return false;

      bb = currentElement.get_BoundingBox(null);
      if (bb == null)
        return false; //This is not a rejection, since it has no 3D profile, but wouldn't be rendered yet.

      if (linkTrf != null)
      {
        // Bounding boxes of linked elements are moved into host coordinates before comparing them
        // with the zone.
        bb.Transform = bb.Transform.Multiply(linkTrf);
        bb.Min = bb.Transform.OfPoint(bb.Min);
        bb.Max = bb.Transform.OfPoint(bb.Max);
      }

      //element above the zone has a higher min than the zone top.
      //element below the zone has a lower max than the zone bottom.

      //to take BB into account - verifyMP - check it for linear objecs.
      if (MathComparisonUtils.IsGreaterThanOrAlmostEqual(bb.Min.Z < bb.Max.Z ? bb.Min.Z : bb.Max.Z, zoneTop) ||
          MathComparisonUtils.IsLessThanOrAlmostEqual(bb.Min.Z > bb.Max.Z ? bb.Min.Z : bb.Max.Z, zoneBottom))
        return true; //quick reject

      return false; //not rejected
    }

    /// <summary>
    /// Visible categories that can be overridden are shown halftone; the others, and raster images,
    /// are hidden where that is allowed. Categories already hidden are left alone.
    /// </summary>
    internal static void halftone(this View view)
    {
      //hide revit categories
      foreach (Category cat in view.Document.Settings.Categories)
      {
        if (view.GetCategoryHidden(cat.Id))
          continue;

        if (cat.Id != ViewUtils.OST_RasterImagesId && view.IsCategoryOverridable(cat.Id))
        {
          OverrideGraphicSettings settings = view.GetCategoryOverrides(cat.Id);
          if (!settings.Halftone)
          {
            view.SetCategoryOverrides(cat.Id, settings.SetHalftone(true));
          }
        }
        else if (view.CanCategoryBeHidden(cat.Id))
        {
          view.SetCategoryHidden(cat.Id, true);
        }
      }
    }

    internal static void hideCategory(this View view, BuiltInCategory cat)
    {
      ElementId elemId = new ElementId(cat);
      if (false == view.GetCategoryHidden(elemId))
      {
        view.SetCategoryHidden(elemId, true);
      }
    }

  }
} 
