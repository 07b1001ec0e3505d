/*
 * Opens the InsightX dashboard of the last stored result for the signed-in user, or shows a
 * message when there is none.
 */
using System;
using System.Diagnostics;
using EnergyAnalysis.Helpers;
using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;


namespace EnergyAnalysis
{
    public class ShowInsightX
    {
        Config _config;

        public void showResults(Autodesk.Revit.UI.UIApplication uiApp)
        {

            RevitApiHelper helper = new RevitApiHelper(uiApp);
            string currentJalranixGuid = AdWebServicesBase.GetInstance().GetUserId();
            string latestRunSubmittedJalranixGuid = helper.GetResultJalranixGuid();

            // Results open only when the current user id equals the one read from the model; a
            // different or missing stored id shows the no-results message instead.
            if (currentJalranixGuid.Equals(latestRunSubmittedJalranixGuid))
            {

                //Open the web browser
                string latestResultPath = helper.GetResultPath();

                _config = Config.instance;
                string dashboardBaseURL = Config.instance.InsightXUrl;
                // Same joining as at submission: the configured base followed directly by the
                // stored path.
                string dashboardURLConcat = dashboardBaseURL + latestResultPath;
                Process.Start(dashboardURLConcat);
            }
            else
            {
                TaskDialog.Show("No Results available.", "There are no simulation results available. Please submit one.");
            }
        }
    }
}
