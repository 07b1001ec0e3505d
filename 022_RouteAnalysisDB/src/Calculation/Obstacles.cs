/*
 * Draws obstacle segments from SmartPathCalculationServer as arrows in an analysis vector field on
 * a plan view. setRevealObsctaclesMode toggles a customized temporary view mode. When turning it
 * on, it rejects wireframe views, sets up the field, fetches the obstacle points and passes them
 * to revealObstacles, which fills the field and returns the named display style. The view's custom
 * colour is then read back from that style's maximum colour. MultiplePaths.GetExistingPaths runs
 * before this setup and MultiplePaths.Cleanup after it.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.UI;
using System;
using RouteAnalysisDB.Properties;
using RouteAnalysisDB.Utilities;
using System.Collections.Generic;

namespace RouteAnalysisDB.Calculation
{
    public static class Obstacles
    {
        private static ElementId revealObstacles(
          SpatialFieldManager sfm,
          ViewPlan view,
          IList<XYZ> obstacles)
        {
            int nValueSetId = AVFUtils.initAVF(sfm, "", 1.0);
            // Vectors are start minus end divided by scale / 12. At scale 96 the divisor is 8, so
            // a 16-unit segment gives an arrow of length 2 placed at its start point.
            double vectorDivisor = view.Scale / 12.0;
            List<XYZ> positions = new List<XYZ>();
            List<VectorAtPoint> valuesAtPoints = new List<VectorAtPoint>();
            List<XYZ> vectors = new List<XYZ>();
            // Running maxima start at -10000 and end at the largest X and Y of all points, where
            // the legend is placed; every point sits at z 10000.
            double maxX = -10000.0;
            double maxY = -10000.0;
            double z = 10000.0;
            // The list is read as consecutive start/end pairs: the loop header and the ++index in
            // the body advance two points per segment, so points 0 and 1 form the first arrow and
            // 2 and 3 the second.
            for (int index = 0; index < obstacles.Count; ++index)
            {
                XYZ start = new XYZ(obstacles[index].X, obstacles[index].Y, z);
                XYZ end = new XYZ(obstacles[index + 1].X, obstacles[index + 1].Y, z);
                maxX = Math.Max(Math.Max(maxX, start.X), end.X);
                maxY = Math.Max(Math.Max(maxY, start.Y), end.Y);
                positions.Add(start);
                vectors.Clear();
                vectors.Add((start - end) / vectorDivisor);
                valuesAtPoints.Add(new VectorAtPoint(vectors));
                ++index;
                if (positions.Count >= 1000)
                    AVFUtils.addData(sfm, positions, valuesAtPoints, nValueSetId);
            }
            if (positions.Count > 0)
                AVFUtils.addData(sfm, positions, valuesAtPoints, nValueSetId);
            sfm.LegendPosition = new XYZ(maxX, maxY, z);
            AnalysisDisplayStyle analysisDisplayStyle = AVFUtils.getADSbyName(view.Document, Resources.StringRevealObstaclesModeADSName);
            AnalysisDisplayColorSettings analysisDisplayColorSettings = new AnalysisDisplayColorSettings();
            // Both ends of the colour range take the alert colour, and these settings go to a
            // newly created style and to an existing one of the same name alike.
            analysisDisplayColorSettings.MaxColor = analysisDisplayColorSettings.MinColor = Autodesk.Revit.DB.ColorOptions.GetColorOptions().AlertColor;
            if (analysisDisplayStyle == null)
            {
                AnalysisDisplayVectorSettings displayVectorSettings = new AnalysisDisplayVectorSettings();
                displayVectorSettings.VectorOrientation = AnalysisDisplayStyleVectorOrientation.Orientation90;
                displayVectorSettings.ArrowheadScale = AnalysisDisplayStyleVectorArrowheadScale.Large;
                displayVectorSettings.ArrowLineWeight = 4;
                displayVectorSettings.VectorTextType = AnalysisDisplayStyleVectorTextType.ShowAll;
                AnalysisDisplayLegendSettings legendSettings = new AnalysisDisplayLegendSettings();
                legendSettings.ShowLegend = false;
                analysisDisplayStyle = AnalysisDisplayStyle.CreateAnalysisDisplayStyle(view.Document, Resources.StringRevealObstaclesModeADSName, displayVectorSettings, analysisDisplayColorSettings, legendSettings);
            }
            else
                analysisDisplayStyle.SetColorSettings(analysisDisplayColorSettings);
            return analysisDisplayStyle.Id;
        }

        public static bool getRevealObstaclesMode(ViewPlan view)
        {
            return view.getCustomizedTemporaryViewMode(Resources.StringRevealObstaclesModeADSName);
        }

        public static PathOfTravelCalculationStatus setRevealObsctaclesMode(
          ViewPlan view,
          bool newMode)
        {
            // Requesting the current state returns Success without changes.
            if (getRevealObstaclesMode(view) == newMode)
                return PathOfTravelCalculationStatus.Success;
            Document document = view.Document;
            if (!newMode)
                view.cleanupCustomizedTemporaryViewMode(Resources.StringRevealObstaclesModeADSName);
            else
            {
                MultiplePaths.GetExistingPaths(view);
                if (view.DisplayStyle == DisplayStyle.Wireframe)
                    return PathOfTravelCalculationStatus.WireFrameViewIsNotSupported;
                if (!view.setupAVF(out SpatialFieldManager sfm))
                    return PathOfTravelCalculationStatus.AVFSetupFailed;
                List<XYZ> obstacles = SmartPathCalculationServer.GetObstacles(view);
                view.EnableTemporaryViewPropertiesMode(view.Id);
                view.TemporaryViewModes.RemoveCustomization();
                view.TemporaryViewModes.CustomTitle = Resources.StringRevealObstaclesModeTitle;
                ElementId analysisDisplayStyleId = Obstacles.revealObstacles(sfm, view, obstacles);
                view.setADS(analysisDisplayStyleId);
                // The style is read back through the view's AnalysisDisplayStyleId, so setADS must
                // already have applied it.
                AnalysisDisplayStyle element = document.GetElement(view.AnalysisDisplayStyleId) as AnalysisDisplayStyle;
                view.TemporaryViewModes.CustomColor = element.GetColorSettings().MaxColor;
                view.halftone();
                MultiplePaths.Cleanup(view);
            }
            return PathOfTravelCalculationStatus.Success;
        }
    }
}
