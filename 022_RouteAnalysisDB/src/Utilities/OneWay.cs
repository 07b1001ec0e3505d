/*
 * Finds family instances in a view that act as one-way signs and passes each to the Simulex engine
 * as a link placed at the sign's plan position. GetContent collects the qualifying instances, and
 * AddContentData later turns them into links. Both call getOneWaySignWidth, so an instance becomes
 * a link only if it still has a positive width when AddContentData runs. Widths and coordinates
 * are converted to meters.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using SimulexNet;
using RouteAnalysisDB.Calculation;

namespace RouteAnalysisDB.Utilities
{
  class OneWay
  {
    static Guid OWI_parameter_GUID = new Guid("60092d6d-386f-4ae4-95fe-3f180caf76cb"); //V:20

    /// <summary>
    /// Reads only the first parameter with this name and converts it to meters; returns 0 when
    /// there is none or it does not store a double.
    /// </summary>
    private static float getSignWidth(FamilyInstance inst, string paramName)
    {
      var param_list = inst.GetParameters(paramName);
      if (param_list.Count > 0 && param_list[0].StorageType == StorageType.Double)
      {
        return Util.GetValInMeters(param_list[0].AsDouble());
      }
      return 0;
    }

    private static bool getOneWaySignWidth(Document doc, FamilyInstance inst, out float width)
    {
      width = 0;

      //Check shared param
      var param = inst.get_Parameter(OWI_parameter_GUID);
      // The shared parameter wins when it is positive; a missing, non-double, zero or negative
      // value falls through to the generic model check.
      if (param != null && param.StorageType == StorageType.Double && MathComparisonUtils.IsGreaterThan(param.AsDouble(), 0.0))
      {
        width = Util.GetValInMeters(param.AsDouble()); //V:20
        return true;
      }

      //Traditional if we have generic model.
      Element type = doc.GetElement(inst.GetTypeId());
      if (inst != null && inst.Category.Id == ViewUtils.OST_GenericModelId)
      {
        // A type parameter under any of the three names marks a sign; the width is then read from
        // the instance, trying "Width" before the resource name.
        if (type.GetParameters("OneWaySign").Count > 0 || type.GetParameters(Properties.Resources.OneWaySign).Count > 0 || type.GetParameters(Properties.Resources.OneWaySignNoSpace).Count > 0)
        {
          width = getSignWidth(inst, "Width");
          if (!MathComparisonUtils.IsGreaterThan(width, 0.0))
            width = getSignWidth(inst, Properties.Resources.Width);
          if (MathComparisonUtils.IsGreaterThan(width, 0.0))
            return true;
        }
      }
      return false;
    }

    internal static List<FamilyInstance> GetContent(Autodesk.Revit.DB.View view)
    {
      var doc = view.Document;
      FilteredElementCollector collector = new FilteredElementCollector(doc, view.Id);
      collector.OfClass(typeof(FamilyInstance));
      List<FamilyInstance> retVal = new List<FamilyInstance>();
      foreach (FamilyInstance finst in collector.ToElements())
      {
        float temp; //not needed here.
        if (getOneWaySignWidth(doc, finst, out temp))
          retVal.Add(finst);
      }
      return retVal;
    }

    internal static void AddContentData(Autodesk.Revit.DB.View view, List<FamilyInstance> instances)
    {
      foreach (var inst in instances)
      {
        float width;
        if (getOneWaySignWidth(view.Document, inst, out width))
        {
          XYZ orig = (inst.Location as LocationPoint).Point;
          POINT3D pt = new POINT3D(Util.GetValInMeters(orig.X), Util.GetValInMeters(orig.Y), 0);

          XYZ dir = inst.FacingOrientation.Normalize();
          double rot = dir.AngleOnPlaneTo(XYZ.BasisX, -XYZ.BasisZ);
          // AngleOnPlaneTo gives a value in [0, 2π); shifting values above π maps the result into
          // (-π, π], so 3π/2 becomes -π/2.
          if (rot > Math.PI) rot -= Math.PI * 2;

          int numLinks = Simulex.GetNumLinks();
          ushort[] attrs = new ushort[50];
          LINK link = new LINK("PoT-" + numLinks, 0, pt.X, pt.Y, (float)rot, -1, 0, 0, 0, width, attrs, 0);

          Simulex.AddLink(ref link, 0);
        }
      }
    }
  }
} 
