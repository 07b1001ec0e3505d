/*
 * Shows a computed distance field to the given destinations on a plan view as coloured Revit
 * analysis markers. setDistanceMapMode toggles a customized temporary view mode, prepares a
 * SpatialFieldManager and calls revealDistanceMap. revealDistanceMap runs the calculation, reads
 * the grid back from the Simulex floor map, feeds sampled cells into the field, and finds or
 * creates the named display style. The view takes that style only after success. The Debug methods
 * use Revit's PathOfTravel room distance map instead.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using SimulexNet;
using RouteAnalysisDB.Properties;
using RouteAnalysisDB.Utilities;
using System.Collections.Generic;

namespace RouteAnalysisDB.Calculation
{
    public static class DistanceMap
    {
        /// <summary>
        /// Returns the calculation status; on failure analysisDisplayStyleId stays invalid and no
        /// points are added.
        /// </summary>
        private static PathOfTravelCalculationStatus revealDistanceMap(
          SpatialFieldManager sfm,
          ViewPlan view,
          List<XYZ> destinations,
          out ElementId analysisDisplayStyleId)
        {
            analysisDisplayStyleId = ElementId.InvalidElementId;
            int nValueSetId = AVFUtils.initAVF(sfm, Resources.StringDistanceMapModeUnitsName);
            List<XYZ> positions = new List<XYZ>();
            List<ValueAtPoint> valuesAtPoints = new List<ValueAtPoint>();
            List<double> cellValue = new List<double>() { 0.0 };
            int floorIndex;
            PathOfTravelCalculationStatus calculationStatus = SmartPathCalculationServer.CalculateDistanceMap(view, null, destinations, null, out floorIndex, out double _, out int _, out List<LINE> _, out List<List<FPOINT3D>> _);
            if (!SmartPathCalculationServer.IsStatusSuccess(calculationStatus))
                return calculationStatus;
            int width = 0;
            int height = 0;
            float fx = 0.0f;
            float fy = 0.0f;
            float fz = 0.0f;
            // Fills the grid size and origin (fx, fy) and returns the side of one square tile,
            // which turns cell indices into plan coordinates.
            float xyAtTileSide = Simulex.GetFloorDistanceMapDims(0, ref width, ref height, ref fx, ref fy, ref fz);
            int length = width * height;
            int[] buffer = new int[length];
            if (length != Simulex.GetFloorMapValues(0, floorIndex, length, ref buffer[0]))
                ApplicationUtils.ReportException("revealDistanceMap: wrong map size.");
            double projectElevation = view.GenLevel.ProjectElevation;
            for (int column = 0; column < width; ++column)
            {
                for (int row = 0; row < height; ++row)
                {
                    // The buffer is read from the far end in both directions, so column = 0,
                    // row = 0 reads the last cell, (width - 1) + (height - 1) * width.
                    int num = buffer[(width - column - 1) + (height - row - 1) * width];
                    // Negative cells are skipped. Zero cells are always kept, and positive cells
                    // only where both loop indices are even, so of a 4 x 4 positive block just the
                    // four cells with row and column in {0, 2} survive.
                    if (num >= 0 && (num == 0 || row % 2 == 0) && (num == 0 || column % 2 == 0))
                    {
                        // Coordinates use the same reversed index as the buffer read: column 0 of
                        // a 50-wide grid maps to fx + 49 * xyAtTileSide.
                        float x = fx + (float)(width - column - 1) * xyAtTileSide;
                        float y = fy + (float)(height - row - 1) * xyAtTileSide;
                        XYZ pnt = new XYZ(Util.GetValInFeet((double)x), Util.GetValInFeet((double)y), projectElevation);
                        // Positive cells also need a room at their point; zero cells skip that
                        // test.
                        if (num == 0 || PathOfTravel.GetRoomForPoint(pnt, view) != null)
                        {
                            // Markers sit 10000 above the level's project elevation, and
                            // cellValue's single slot is overwritten for each point.
                            positions.Add(new XYZ(pnt.X, pnt.Y, projectElevation + 10000.0));
                            cellValue[0] = (double)num;
                            valuesAtPoints.Add(new ValueAtPoint(cellValue));
                            // At 1000 or more gathered entries the lists go to AVFUtils.addData
                            // inside the loop; non-empty lists are handed over again after it.
                            if (positions.Count >= 1000)
                                AVFUtils.addData(sfm, positions, valuesAtPoints, nValueSetId);
                        }
                    }
                }
            }
            if (positions.Count > 0)
                AVFUtils.addData(sfm, positions, valuesAtPoints, nValueSetId);
            // An existing style of this name is reused unchanged; the settings below apply only on
            // first creation.
            AnalysisDisplayStyle analysisDisplayStyle = AVFUtils.getADSbyName(view.Document, Resources.StringDistanceMapModeADSName);
            if (analysisDisplayStyle == null)
            {
                AnalysisDisplayColorSettings analysisDisplayColorSettings = new AnalysisDisplayColorSettings();
                // The gradient runs from magenta at the minimum to red at the maximum, with green
                // at the 0.1 position.
                analysisDisplayColorSettings.MaxColor = new Autodesk.Revit.DB.Color(byte.MaxValue, (byte)0, (byte)0);
                analysisDisplayColorSettings.MinColor = new Autodesk.Revit.DB.Color(byte.MaxValue, (byte)0, byte.MaxValue);
                analysisDisplayColorSettings.ColorSettingsType = AnalysisDisplayStyleColorSettingsType.GradientColor;
                List<AnalysisDisplayColorEntry> analysisDisplayColorEntryList = new List<AnalysisDisplayColorEntry>();
                analysisDisplayColorEntryList.Add(new AnalysisDisplayColorEntry(new Autodesk.Revit.DB.Color((byte)0, byte.MaxValue, (byte)0), 0.1));
                analysisDisplayColorSettings.SetIntermediateColors(analysisDisplayColorEntryList);
                AnalysisDisplayMarkersAndTextSettings markersAndTextSettings = new AnalysisDisplayMarkersAndTextSettings();
                // Marker size shrinks as scale grows: scale 100 gives num 1 and a size of 0.5 / 24
                // ≈ 0.0208, while scale 200 gives ≈ 0.0104.
                double num = view.Scale / 100.0;
                markersAndTextSettings.MarkerSize = 0.5 / 24.0 / num;
                markersAndTextSettings.MarkerType = AnalysisDisplayStyleMarkerType.Circle;
                markersAndTextSettings.TextLabelType = AnalysisDisplayStyleMarkerTextLabelType.ShowAll;
                AnalysisDisplayLegendSettings legendSettings = new AnalysisDisplayLegendSettings();
                legendSettings.ShowLegend = true;
                analysisDisplayStyle = AnalysisDisplayStyle.CreateAnalysisDisplayStyle(view.Document, Resources.StringDistanceMapModeADSName, markersAndTextSettings, analysisDisplayColorSettings, legendSettings);
            }
            analysisDisplayStyleId = analysisDisplayStyle.Id;
            return PathOfTravelCalculationStatus.Success;
        }

        public static bool getDistanceMapMode(ViewPlan view)
        {
            // Reads the customized temporary view mode keyed by the distance map style name.
            return view.getCustomizedTemporaryViewMode(Resources.StringDistanceMapModeADSName);
        }

        public static PathOfTravelCalculationStatus setDistanceMapMode(
          ViewPlan view,
          bool newMode,
          List<XYZ> destinations = null)
        {
            // Requesting the current state returns Success without touching the view.
            if (getDistanceMapMode(view) == newMode)
                return PathOfTravelCalculationStatus.Success;
            if (!newMode)
                view.cleanupCustomizedTemporaryViewMode(Resources.StringDistanceMapModeADSName);
            else
            {
                if (destinations == null || destinations.Count == 0)
                {
                    ApplicationUtils.ReportException("setDistanceMapMode: no destinations given.");
                }
                // Wireframe views and a failed AVF setup are rejected before the temporary mode is
                // customized.
                if (view.DisplayStyle == DisplayStyle.Wireframe)
                    return PathOfTravelCalculationStatus.WireFrameViewIsNotSupported;
                if (!view.setupAVF(out SpatialFieldManager sfm))
                    return PathOfTravelCalculationStatus.AVFSetupFailed;
                // The temporary properties mode is enabled on the view itself, cleared of earlier
                // customization, then titled and coloured grey (150, 150, 150).
                view.EnableTemporaryViewPropertiesMode(view.Id);
                view.TemporaryViewModes.RemoveCustomization();
                view.TemporaryViewModes.CustomTitle = Resources.StringDistanceMapModeTitle;
                view.TemporaryViewModes.CustomColor = new Autodesk.Revit.DB.Color((byte)150, (byte)150, (byte)150);
                PathOfTravelCalculationStatus calculationStatus = DistanceMap.revealDistanceMap(sfm, view, destinations, out ElementId analysisDisplayStyleId);
                // A failed calculation returns here, before the style, halftone and hidden area
                // scheme lines are applied.
                if (!SmartPathCalculationServer.IsStatusSuccess(calculationStatus))
                    return calculationStatus;
                view.setADS(analysisDisplayStyleId);
                view.halftone();
                view.hideCategory(BuiltInCategory.OST_AreaSchemeLines);
            }
            return PathOfTravelCalculationStatus.Success;
        }

        public static bool DebugIsInDistanceMapModeForRooms(View view)
        {
            return PathOfTravel.IsInDistanceMapModeForRooms(view);
        }

        public static bool DebugSetDistanceMapModeForRooms(
          View view,
          bool newState,
          IList<XYZ> destinations)
        {
            // A non-Success status yields true only for LightweightCalculation.
            PathOfTravelCalculationStatus travelCalculationStatus = PathOfTravel.SetDistanceMapModeForRooms(view, newState, destinations);
            if (travelCalculationStatus != PathOfTravelCalculationStatus.Success)
                return travelCalculationStatus == PathOfTravelCalculationStatus.LightweightCalculation;
            return true;
        }
    }
}
