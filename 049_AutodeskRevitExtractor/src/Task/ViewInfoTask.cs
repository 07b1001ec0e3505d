using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ViewType = Autodesk.Revit.DB.ViewType;
using ExtractorToolkitInterop;

namespace Autodesk.RevitExtractor.Task
{
    /// <summary>
    /// Extract view information from Autodesk Revit document.
    /// </summary>
    public class ViewInfoTask : AbstractTask
    {
        /// <summary>
        /// The initialized level map. The mapping key is the level element id and the value is the level number.
        /// </summary>
        private readonly Lazy<IReadOnlyDictionary<long, int>> LevelMap;

        /// <summary>
        /// The initialized project location elevation height.
        /// </summary>
        private readonly Lazy<double> ProjectBasePointElevationHeight;

        /// <summary>
        /// Add the behaviors of extracting the views node to this function.
        /// </summary>
        public ViewInfoTask(TaskContext context) : base(context, "Extract view information")
        {
            // Both values are computed on first use and then reused for every view, so the level
            // scan and base point lookup run at most once per task.
            LevelMap = new Lazy<IReadOnlyDictionary<long, int>>(() => GetLevelMap());
            ProjectBasePointElevationHeight = new Lazy<double>(() => GetProjectBasePointElevationHeight());
        }

        /// <summary>
        /// Indicates whether this task should be performed.
        /// </summary>
        public override bool IsEnabled()
        {
            // The view information feeds only the DWFx output, so the task is skipped when that
            // option is off.
            return Options.dwfx;
        }

        public override void Run()
        {
            var views = Context.Get2DViews();
            foreach (View2DInformation vi2d in views)
            {
                // Null entries in the view list are skipped rather than treated as errors.
                if (null == vi2d)
                {
                    continue;
                }

                ExtractViewInfo(vi2d);
            }
        }

        /// <summary>
        /// Extract view information (current level, transformation matrix, rendering option, camera information).
        /// </summary>
        private void ExtractViewInfo(View2DInformation vi2d)
        {
            if (null == vi2d)
            {
                throw new ArgumentNullException("vi2d");
            }

            // The view is looked up by unique id; a missing element or one that is not a View
            // throws and stops the run for the remaining views.
            using (var element = Document.GetElement(vi2d.UniqueId))
            {
                var view = element as View;
                if (null == view)
                {
                    throw new ArgumentException(string.Format("Invalid view ID {0}", vi2d.Id));
                }

                // Placement and level are extracted independently, so a failure in one still lets
                // the other be recorded.
                try
                {
                    vi2d.Placement = GetTransformMatrix(view);
                }
                catch (Exception ex)
                {
                    Log.Warn("Error occurs while extracting placement matrix for view " + view.Name, ex);
                    // A failed placement is stored as null, the same value used for sheets whose
                    // content cannot be mapped.
                    vi2d.Placement = null;
                }

                try
                {
                    var levelInfo = GetLevelInfo(view);
                    vi2d.LevelNumber = levelInfo.Key;
                    vi2d.LevelName = levelInfo.Value;
                }
                catch (Exception ex)
                {
                    Log.Warn("Error occurs while extracting level name and level number for view " + view.Name, ex);
                    vi2d.LevelName = null;
                    // On failure the level number is reset to 0, while an unresolved level from
                    // GetLevelInfo reports -1.
                    vi2d.LevelNumber = 0;

                }
            }
        }

        /// <summary>
        /// Get the view level name and level number.
        /// </summary>
        /// <returns>The level name and level number. The key is the level number and the value is level name.</returns>
        private KeyValuePair<int, string> GetLevelInfo(Autodesk.Revit.DB.View view)
        {
            if (null == view)
            {
                throw new ArgumentNullException("view");
            }

            // The default result is level number -1 with no name, returned for any view that is
            // neither a plan nor a sheet.
            var res = new KeyValuePair<int, string>(-1, null);
            if (!(view is ViewPlan || view is ViewSheet))
            {
                return res;
            }

            ViewPlan vp = null;
            if (view is ViewPlan)
            {
                vp = view as ViewPlan;
            }
            // If the view is a ViewSheet contains only one ViewPlan, we add that ViewPlan.
            else if (view is ViewSheet)
            {
                var vs = view as ViewSheet;
                var vps = new List<View>();
                foreach (ElementId vid in vs.GetAllPlacedViews())
                {
                    var iView = vs.Document.GetElement(vid) as View;
                    // Legends and schedules carry no model position, so they do not count toward
                    // the single placed view a sheet must have.
                    if (null == iView || iView.ViewType == ViewType.Legend || iView is ViewSchedule)
                    {
                        continue;   
                    }
                    
                    vps.Add(iView);
                }

                // A sheet gets a level only when exactly one qualifying view is placed on it and
                // that view is a plan; zero or several views leave the default.
                if (1 == vps.Count)
                {
                    vp = vps[0] as ViewPlan;
                }
            }

            if (null == vp)
            {
                return res;
            }

            var lvl = vp.GenLevel;
            if (null == lvl)
            {
                return res;
            }

            // Find the level number through the level map
            // return -1 if not found
            return new KeyValuePair<int, string>(
            LevelMap.Value.ContainsKey(lvl.Id.Value) ? LevelMap.Value[lvl.Id.Value] : -1,
            lvl.Name);
        }

        /// <summary>
        /// Get the transformation matrix
        /// </summary>
        /// <returns>Transformation matrix</returns>
        private double[] GetTransformMatrix(Autodesk.Revit.DB.View view)
        {
            if (null == view)
            {
                throw new ArgumentNullException("view");
            }

            // The view's right, up and view directions plus its origin form a view-to-model
            // transform.
            var vt = Transform.CreateTranslation(XYZ.Zero);
            vt.BasisX = view.RightDirection;
            vt.BasisY = view.UpDirection;
            vt.BasisZ = view.ViewDirection;
            vt.Origin = view.Origin;

            double? cutHeight;
            if (view is ViewSheet)
            {
                var vs = view as ViewSheet;
                var vps = new List<View>();
                foreach (ElementId vid in vs.GetAllPlacedViews())
                {
                    var iView = vs.Document.GetElement(vid) as View;
                    if (null == iView || iView.ViewType == ViewType.Legend || iView is ViewSchedule)
                    {
                        continue;
                    }

                    vps.Add(iView);
                }

                View v = null;
                if (1 == vps.Count)
                {
                    v = vps[0];
                }

                // A sheet holding exactly one plan, drafting or elevation view composes the sheet
                // transform with that view's transform; any other sheet content yields a null
                // matrix.
                if (null != v && (v is ViewPlan || v is ViewDrafting || v.ViewType == ViewType.Elevation))
                {
                    var v1t = Transform.CreateTranslation(XYZ.Zero);
                    v1t.BasisX = v.RightDirection;
                    v1t.BasisY = v.UpDirection;
                    v1t.BasisZ = v.ViewDirection;
                    v1t.Origin = v.Origin;
                    vt = vt.Multiply(v1t);
                }
                else
                {
                    return null;
                }
            }

            // Inverting maps model coordinates into view coordinates; the active project
            // location's inverse is then applied after it.
            vt = vt.Inverse;
            if (null != Document.ActiveProjectLocation && null != Document.ActiveProjectLocation.GetTransform())
            {
                vt = vt.Multiply(Document.ActiveProjectLocation.GetTransform().Inverse);
            }

            // For plan views the Z of the origin is replaced by the cut plane height above the
            // project base point, e.g. cut 14 ft with base point at 4 ft gives 10 ft. Sheets pass
            // null here and keep their Z.
            cutHeight = GetCutHeight(view as ViewPlan);
            if (cutHeight.HasValue)
            {
                vt.Origin = new XYZ(vt.Origin.X, vt.Origin.Y, cutHeight.Value - ProjectBasePointElevationHeight.Value);
            }

            
            // this is the default padding to fill out unused columns of affine transform matrix
            var defaultPad = 0.0;
            // Column-major 4x4 affine matrix: three basis columns and the origin, each padded to
            // four entries, with 1 in the last slot.
            return new[]
            {
                vt.BasisX.X,
                vt.BasisX.Y,
                vt.BasisX.Z,
                defaultPad,
                vt.BasisY.X,
                vt.BasisY.Y,
                vt.BasisY.Z,
                defaultPad,
                vt.BasisZ.X,
                vt.BasisZ.Y,
                vt.BasisZ.Z,
                defaultPad,
                vt.Origin.X,
                vt.Origin.Y,
                vt.Origin.Z,
                1
            };

        }

        /// <summary>
        /// Get the cut height of the view plan.
        /// </summary>
        private double? GetCutHeight(ViewPlan viewPlan)
        {
            if (null == viewPlan)
            {
                return null;
            }
            var vRange = viewPlan.GetViewRange();
            if (null == vRange)
            {
                return null;
            }

            var levelId = vRange.GetLevelId(PlanViewPlane.CutPlane);
            var offset = vRange.GetOffset(PlanViewPlane.CutPlane);
            // A cut plane level id that does not resolve to a Level gives no cut height, so the
            // origin Z is left unchanged.
            using (var lvl = viewPlan.Document.GetElement(levelId) as Level)
            {
                return null == lvl ? (double?)null : lvl.Elevation + offset;
            }
        }

        /// <summary>
        /// Create a mapping from the level element id to the level number.
        /// </summary>
        /// <returns>The created level map.</returns>
        private IReadOnlyDictionary<long, int> GetLevelMap()
        {
            // Without a document the map is null, and GetLevelInfo would then throw and fall back
            // to level number 0.
            if (null == Document)
            {
                return null;
            }

            // Collect all possible levels
            var levels = new List<Level>();
            // Only levels that are the associated level of some plan view are numbered, so levels
            // without plans get no number.
            foreach (ViewPlan vp in new FilteredElementCollector(Document).OfClass(typeof(ViewPlan)).OfType<ViewPlan>())
            {
                var level = vp.GenLevel;
                // Remove duplicate levels and sort by elevation
                if (null != level && levels.Where(lvl => lvl.Id == level.Id).Count() == 0)
                {
                    levels.Add(level);
                }
            }
            // Levels are numbered from 1 in ascending elevation, e.g. elevations 0, 12 and -3 ft
            // get numbers 2, 3 and 1.
            var index = 0;
            // Orderby elevation and assign incremental id
            return levels.OrderBy(level => level.Elevation).Select(level => level.Id.Value).ToDictionary(id => id, id => ++index);
        }

        /// <summary>
        /// Get the project base point elevation height
        /// </summary>
        private double GetProjectBasePointElevationHeight()
        {
            var elevationHeight = 0.0;
            if (null == Document)
            {
                return elevationHeight;
            }

            // Any failure reading the base point falls back to an elevation of 0.
            try
            {
                var pbp = BasePoint.GetProjectBasePoint(Document);
                if (null != pbp)
                {
                    Parameter param = pbp.get_Parameter(BuiltInParameter.BASEPOINT_ELEVATION_PARAM);
                    if (null != param)
                    {
                        elevationHeight = param.AsDouble();
                    }
                }
            }
            catch (Exception ex)
            {
               Log.Warn("Failed to get the project base point elevation height.", ex);
               elevationHeight = 0.0;
            }

            return elevationHeight;
        }
    }
}
