/*
 * Opens a fixed web page through Process.Start as a Revit external command and records the outcome
 * with the add-in's analytics logger. Execute assumes success, switches to Failed only if starting
 * the page throws, then logs one user event whose text depends on the final result before handing
 * that result back to Revit.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

namespace FormItConverter
{
    /// <summary>
    /// This external command opens the FormIt Add-In page.
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual),
     RegenerationAttribute(RegenerationOption.Manual),
     JournalingAttribute(JournalingMode.NoCommandData)]
    class FormItLink : IExternalCommand
    {
        /// <summary>
        /// implement the Autodesk.Revit.DB.IExternalCommand.Execute method
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The result starts as Succeeded, so reaching the logging branches without an
            // exception reports the page as loaded.
            Result result = Result.Succeeded;
            try
            {
                result = Result.Succeeded;

                // Any exception from starting the process is caught below, so Revit gets a Failed
                // result instead of an unhandled error.
                System.Diagnostics.Process.Start("http://formit.example/Revit");
            }
            catch (Exception exception)
            {
                result = Result.Failed;
                // The exception is logged on its own here, so a failed launch leaves two analytics
                // records: this exception and the failure event below.
                FormItConversionAnalytics.FormItAddInAnalytics.logException(exception);
            }
            if (result == Result.Succeeded)
            {
                // The success text embeds the same address that was opened, joined by string
                // concatenation.
                FormItConversionAnalytics.FormItAddInAnalytics.logEvent(FormItConversionAnalytics.FormItAddInAnalytics.EventCategoryTypes.UserEvent,
                                                                        FormItConversionAnalytics.FormItAddInAnalytics.EventActionTypes.About,
                                                                        "About FormIt Add-In (" + "http://formit.example/Revit" + ") loaded.");
            }
            else if (result == Result.Failed)
            {
                FormItConversionAnalytics.FormItAddInAnalytics.logEvent(FormItConversionAnalytics.FormItAddInAnalytics.EventCategoryTypes.UserEvent,
                                                                        FormItConversionAnalytics.FormItAddInAnalytics.EventActionTypes.About,
                                                                        "Failed to load FormIt Add-In page.");
            }
            else if (result == Result.Cancelled)
            {
                FormItConversionAnalytics.FormItAddInAnalytics.logEvent(FormItConversionAnalytics.FormItAddInAnalytics.EventCategoryTypes.UserEvent,
                                                                        FormItConversionAnalytics.FormItAddInAnalytics.EventActionTypes.About,
                                                                        "Cancelled loading FormIt Add-In page.");
            }
            // The message argument is never set, so on Failed Revit has no extra explanation text
            // from this command.
            return result;
        }
    }
}
