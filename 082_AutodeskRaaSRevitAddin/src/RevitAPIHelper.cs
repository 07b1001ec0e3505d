/*
 * Queries the active Revit document through the UIApplication passed to the constructor. It names
 * the active 3D view if that view is renderable, lists all renderable 3D views by name, and flags
 * sun-and-shadow studies, with CheckView as the filter both lists share. The static helpers read a
 * view's crop-box size from the SPD exporter and scale it proportionally toward the range Minimum
 * to Maximum.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Diagnostics;
#endregion

namespace Autodesk.RaaS.RevitAddin
{
    class RevitAPIHelper
    {
        /// <summary>
        /// Bounds that AdjustImageSize applies to both sides of the output image.
        /// </summary>
        private const int Minimum = 108;
        private const int Maximum = 4000;

        UIApplication mApp;

        internal RevitAPIHelper(UIApplication app)
        {
            mApp = app;
        }
        /// <summary>
        /// Null when the active view is not a 3D view or fails CheckView, so callers must cope with
        /// no default view.
        /// </summary>
        internal string ActiveRevit3DView
        {
            get
            {
                View3D v = mApp.ActiveUIDocument.Document.ActiveView as View3D;
                if (v != null)
                {
                    if (CheckView(ref v))
                    {
                        return v.Name;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Get the printable 3D views of the active document, keyed by view name
        /// </summary>
        /// <returns> a dictionary of 3D views</returns>
        internal IDictionary<string, ViewNameID> GetAll3DViews()
        {
            Dictionary<string, ViewNameID> a = new Dictionary<string, ViewNameID>();
            List<Element> views = new List<Element>();
            using (FilteredElementCollector fec = new FilteredElementCollector(mApp.ActiveUIDocument.Document))
            {
                views.AddRange(fec.OfClass(typeof(View3D)).ToElements());
            }

            List<Element> assemblies = new List<Element>();
            using (FilteredElementCollector fec = new FilteredElementCollector(mApp.ActiveUIDocument.Document))
            {
                assemblies.AddRange(fec.OfClass(typeof(AssemblyType)).ToElements());
            }
            // Assembly types exist only when the document has assemblies; only then are views tied
            // to an assembly instance left out.
            int assemblyCount = assemblies.Count;

            for (int i = 0; i < views.Count; ++i)
            {
                View3D v = views[i] as View3D;
                if (v != null)
                {
                    if (CheckView(ref v))
                    {
                        bool bIgnore = false;
                        if (assemblyCount > 0)
                        {
                            // A view bound to an assembly instance is excluded from the list.
                            if (v.AssociatedAssemblyInstanceId != ElementId.InvalidElementId)
                            {
                                bIgnore = true;
                            }
                        }
                        if (!bIgnore)
                        {
                            ViewNameID vnid = new ViewNameID(v.Id, v.Name);
                            if (CheckSolarStudy(ref v))
                            {
                                vnid.IsSolarStudy = true;
                            }
                            // Indexer assignment means two views with the same name keep the later
                            // one, where Add would throw on the duplicate.
                            a[vnid.ViewName] = vnid;
                        }
                    }
                }
            }
            return a;
        }
        private static bool CheckView(ref View3D v)
        {
            // A view counts as renderable when it is not a template, can be printed and is not a
            // walkthrough.
            return !v.IsTemplate && v.CanBePrinted && (v.ViewType != ViewType.Walkthrough);
        }
        private static bool CheckSolarStudy(ref View3D v)
        {
            SunAndShadowType t = SunAndShadowType.StillImage;
            // Views without sun settings are not studies; only one-day and multi-day studies are
            // flagged, and still images are not.
            if (v.SunAndShadowSettings != null)
            {
                t = v.SunAndShadowSettings.SunAndShadowType;
                return (t == SunAndShadowType.OneDayStudy || t == SunAndShadowType.MultiDayStudy)
                    ? true : false;
            }
            return false;
        }
        /// <summary>
        /// Reads the view's crop-box size and adjusts it only when both sides are positive. Returns
        /// true even when the size is not positive, and false only if the exporter throws.
        /// </summary>
        internal static bool getViewImage(ElementId id, ref int width, ref int height)
        {
            try
            {
                Autodesk.Revit.DB.SPD.SPDExporter.GetCropBoxOutline(id, ref width, ref height);
                Trace.WriteLine(string.Format("getViewImage: {0:d}  {1:d} {2:d}", width, height, id));
                if (width > 0 && height > 0)
                {
                    RevitAPIHelper.AdjustImageSize(ref width, ref height);
                }
                return true;
            }
            catch (System.Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// output image size should be greater than 108, and less than 4000
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        internal static void AdjustImageSize(ref int width, ref int height)
        {
            // Too small: the shorter side becomes Minimum and the longer side is scaled by the
            // aspect ratio, then truncated. Example 50 by 100: height is larger, times = 2, giving
            // width 108 and height 216.
            if (height < RevitAPIHelper.Minimum || width < RevitAPIHelper.Minimum)
            {
                if (width >= height)
                {
                    float times = (float)width / (float)height;
                    height = RevitAPIHelper.Minimum;
                    width = (int)(RevitAPIHelper.Minimum * times);
                }
                else
                {
                    float times = (float)height / (float)width;
                    width = RevitAPIHelper.Minimum;
                    height = (int)(RevitAPIHelper.Minimum * times);
                }
            }
            // Too large: the longer side becomes Maximum and the shorter side scales down. Example
            // 8000 by 2000: times = 0.25, giving width 4000 and height 1000.
            if (height > RevitAPIHelper.Maximum || width > RevitAPIHelper.Maximum)
            {
                if (width >= height)
                {
                    float times = (float)height / (float)width;
                    width = RevitAPIHelper.Maximum;
                    height = (int)(RevitAPIHelper.Maximum * times);
                }
                else
                {
                    float times = (float)width / (float)height;
                    height = RevitAPIHelper.Maximum;
                    width = (int)(RevitAPIHelper.Maximum * times);
                }
            }
        }
    }
}
