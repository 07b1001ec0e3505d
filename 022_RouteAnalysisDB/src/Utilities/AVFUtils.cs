using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;

namespace RouteAnalysisDB.Utilities
{
    static class AVFUtils
    {
        /// <summary>
        /// Sets the property by reflection so the call still works when the API lacks it; with no
        /// such property this does nothing.
        /// </summary>
        internal static void AllowInteractiveSettings(SpatialFieldManager sfm, bool value)
        {
            // The first implementation of the Spatial Field Manager API did not allow the background results to be changed in the GUI,
            // except when they were exported by calling the API. This was done so that the background result exported could be
            // specific to the API Add-In.
            // In later versions of Revit, the background results can be changed in the GUI, and the Autodesk.Revit.DB.Analysis.SpatialFieldManager.AllowInteractiveSettings
            // property was added to control this. Unfortunately this property was not added to the Revit 2013 SP1 API.
            // As a work-around, this property can be set using reflection.
            System.Reflection.PropertyInfo pi = sfm.GetType().GetProperty("AllowInteractiveSettings");
            if (pi != null)
            {
                pi.SetValue(sfm, value);
            }
        }
        internal static AnalysisDisplayStyle getADSbyName(Document doc, string name)
        {
            //Try to get one the ADS
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            // Returns the first style whose name matches exactly, or null when none does.
            ICollection<Element> elements = collector.OfClass(typeof(AnalysisDisplayStyle)).ToElements();
            //Find ADS by name
            IEnumerable<Element> persPlan = from element in elements where element.Name == name select element;

            //return value
            AnalysisDisplayStyle returnVal = null;

            //Store the value if there is one
            if (persPlan.Count() != 0)
            {
                returnVal = persPlan.Cast<AnalysisDisplayStyle>().ElementAt(0);
            }

            return returnVal;
        }

        // add the field values to the Spatial Field Manager as a new result and return the primitive AVF result ID
        internal static int addData(SpatialFieldManager sfm, List<XYZ> points, List<VectorAtPoint> valList, int schemaIndex)
        {
            //Add a result every frame
            int resultId = sfm.AddSpatialFieldPrimitive();

            //Collect points
            FieldDomainPointsByXYZ pnts = new FieldDomainPointsByXYZ(points);

            // Collect results
            FieldValues vals = new FieldValues(valList);


            //Update the results
            sfm.UpdateSpatialFieldPrimitive(resultId, pnts, vals, schemaIndex);
            // Both input lists are emptied after upload so the caller can refill them for the next
            // primitive.
            points.Clear();
            valList.Clear();

            return resultId;
        }

        internal static int addData(SpatialFieldManager sfm, List<XYZ> points, List<ValueAtPoint> valList, int schemaIndex)
        {
            //Add a result every frame
            int resultId = sfm.AddSpatialFieldPrimitive();

            //Collect points
            FieldDomainPointsByXYZ pnts = new FieldDomainPointsByXYZ(points);

            // Collect results
            FieldValues vals = new FieldValues(valList);


            //Update the results
            sfm.UpdateSpatialFieldPrimitive(resultId, pnts, vals, schemaIndex);
            // Same contract as the vector overload: inputs are cleared and the new primitive id is
            // returned.
            points.Clear();
            valList.Clear();

            return resultId;
        }

        internal static void setADS(this View view, ElementId analysisDisplayStyleId)
        {
            // update both a parent view, if referenced, and the temporary view
            View primaryView = view.Document.GetElement(view.GetPrimaryViewId()) as View;
            if (primaryView != null)
            {
                // The primary view gets the style too, so both views agree.
                primaryView.AnalysisDisplayStyleId = analysisDisplayStyleId;
            }
            view.AnalysisDisplayStyleId = analysisDisplayStyleId;
        }

        internal static SpatialFieldManager getSFM(View view)
        {
            // Prefer to use the main SFM view if one is referenced from the temporary view when regenerating
            // this avoids exporting multiple temporary views with identical results
            View primaryView = view.Document.GetElement(view.GetPrimaryViewId()) as View;
            // Falls back to the view itself when it has no primary view; may return null if
            // neither has a manager.
            return SpatialFieldManager.GetSpatialFieldManager(primaryView != null ? primaryView : view);
        }

        internal static bool getCustomizedTemporaryViewMode(this ViewPlan view, string name)
        {
            AnalysisDisplayStyle ads = view.Document.GetElement(view.AnalysisDisplayStyleId) as AnalysisDisplayStyle;
            // True only when the temporary properties mode is on, customized, and its style name
            // matches exactly (ordinal-insensitive compare not used).
            return view.IsTemporaryViewPropertiesModeEnabled() &&
                view.TemporaryViewModes.IsCustomized() &&
                ads != null &&
                ads.Name.CompareTo(name) == 0;
        }

        internal static void cleanupCustomizedTemporaryViewMode(this View view, string name)
        {
            Document doc = view.Document;
            // The style is cleared before the customization and temporary mode are removed.
            setADS(view, ElementId.InvalidElementId);
            view.TemporaryViewModes.RemoveCustomization();
            view.EnableTemporaryViewPropertiesMode(ElementId.InvalidElementId);
            SpatialFieldManager sfm = getSFM(view);
            if (sfm != null)
            {
                // Interactive settings are re-enabled before the manager is deleted.
                AllowInteractiveSettings(sfm, true);
                doc.Delete(sfm.Id);
            }
            AnalysisDisplayStyle ads = getADSbyName(doc, name);
            // The named style is deleted only when another user does not hold it in a workshared
            // model.
            if (ads != null && WorksharingUtils.GetCheckoutStatus(doc, ads.Id) != CheckoutStatus.OwnedByOtherUser)
            {
                doc.Delete(ads.Id);
            }
        }

        internal static int initAVF(SpatialFieldManager sfm, string units = "", double multiplier = 1)
        {
            // Clears existing results so the schema registered next is the only one.
            sfm.Clear();

            // Schema name must equal StringSchemaName; setupAVF relies on it to recognise managers
            // it may replace.
            AnalysisResultSchema rs = new AnalysisResultSchema(Properties.Resources.StringSchemaName, "");

            // Units are applied only when a label is given; an empty label leaves the schema
            // unitless.
            if (units.Length > 0)
            {
                rs.SetUnits(new System.Collections.Generic.List<string> { units }, new System.Collections.Generic.List<double> { multiplier });
            }
            sfm.SetMeasurementNames(new System.Collections.Generic.List<string> { Properties.Resources.StringSchemaName });

            return sfm.RegisterResult(rs);
        }

        internal static bool setupAVF(this View view, out SpatialFieldManager sfm)
        {
            Document doc = view.Document;
            sfm = getSFM(view);
            if (sfm != null)
            {
                int prevResultId = -1;
                AnalysisResultSchema resultSchema = null;
                IList<int> resultIds = sfm.GetRegisteredResults();
                // A manager is reusable only if it holds exactly one result, id 1, with this
                // add-in's schema name; any other registered results leave it untouched and return
                // false.
                if (resultIds.Count == 1)
                {
                    prevResultId = resultIds[0];
                    resultSchema = sfm.GetResultSchema(prevResultId);
                }
                if (resultIds.Count > 0)
                {
                    if (prevResultId != 1 || resultSchema == null || resultSchema.Name.CompareTo(Properties.Resources.StringSchemaName) != 0)
                        return false;
                }
                AllowInteractiveSettings(sfm, true);
                doc.Delete(sfm.Id);
            }
            // A fresh manager with one measurement is always created once the old one is deleted
            // or absent.
            sfm = SpatialFieldManager.CreateSpatialFieldManager(view, 1);
            AllowInteractiveSettings(sfm, false);
            return true;
        }
    }
}
