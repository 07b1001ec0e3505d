/*
 * Submits the active Revit model to the InsightX analysis service, or reopens the dashboard of an
 * earlier run. sendToInsightX goes through a fixed chain of checks and dialogs: active document,
 * sign-in, mass elements for conceptual-mass analysis, the energy analysis model choice, first-use
 * terms and project location. A cancel at any of these returns Result.Cancelled before anything is
 * sent. It then compares the run type, user id and model name read through RevitApiHelper with the
 * current ones. A mismatch or unsaved changes trigger a gbXML export and an InsightClient Simulate
 * call, and the returned dashboard path is stored back on the model.
 */
using Autodesk.Revit.UI;
using EnergyAnalysis.Helpers;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Xml;
using Autodesk.Revit;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.UI.Events;
using EnergyAnalysis.Dialogs;
using EnergyAnalysis.Properties;

namespace EnergyAnalysis
{
    public class GenerateInsightX
    {
        /// <summary>
        /// Created fresh on each sendToInsightX call from m_log once every cancel point has passed;
        /// its Simulate call performs the upload.
        /// </summary>
        private InsightClient m_insightClient;
        /// <summary>
        /// User id from the web services base, read on each call; it decides whether an earlier run
        /// can be reused and is stored with a new result.
        /// </summary>
        private string m_currentJalranixGuid;
        /// <summary>
        /// Journal logger built before the try block, so both the server-error branch and the
        /// general catch can write to it.
        /// </summary>
        private LogCommentToJournal m_log;

        /// <summary>
        /// One serializer shared by all instances; here it only turns the Simulate response string
        /// into a dynamic object.
        /// </summary>
        public static JavaScriptSerializer JsonConvert { get; } = new JavaScriptSerializer();

        /// Helper function to generate a TaskDialog based on user input.
        private void displayError(string title, string errorMsg, string msgDetails)
        {
            TaskDialog td = new TaskDialog(title);
            td.MainInstruction = errorMsg;
            // Turning the auto prefix off keeps the caption exactly as passed, without the add-in
            // name Revit would otherwise put in front of it.
            td.TitleAutoPrefix = false;
            // Provide details iff present
            if ((null != msgDetails) && (!string.IsNullOrEmpty(msgDetails)))
            {
                td.MainContent = msgDetails;
            }
            td.Show();
        }

        /// <summary>
        /// Returns Cancelled at the first dialog the user cancels, when creating the energy model
        /// does not commit, or on a Revit argument error; otherwise Succeeded, including after the
        /// general failure dialog.
        /// </summary>
        public Autodesk.Revit.UI.Result sendToInsightX(Autodesk.Revit.UI.UIApplication uiApp)
        {
            Constants.InsightRunType runType;
            string oauthToken;
            // Check to see if the document is valid i.e. contains elements in it.
            Document doc = uiApp.ActiveUIDocument.Document;
            // Stops early, without any dialog, when there is no document to work on.
            if (null == doc)
            {
                return Result.Cancelled;
            }

            //Verify if the document is signed into Autodesk
            if (AdWebServicesBase.GetInstance().IsLoggedIn().Equals(false))
            {
                //Default login prompt will appear
                AdWebServicesBaseUI.GetInstance().Login();
            }

            // Check to see if the Mass instance is present in the template or not.
            AnalysisMode analysisMode = EnergyDataSettings.GetFromDocument(doc).AnalysisType;

            // Only conceptual-mass analysis needs mass elements; every other analysis mode skips
            // this count.
            if (analysisMode == AnalysisMode.ConceptualMasses)
            {
                var massInstanceCollector = new FilteredElementCollector(doc);
                massInstanceCollector.WherePasses(new ElementCategoryFilter(BuiltInCategory.OST_Mass));

                // A count of zero leaves nothing to analyse, so the command stops with an
                // explanatory dialog.
                if (massInstanceCollector.GetElementCount() <= 0)
                {
                    TaskDialog td = new TaskDialog(Properties.Resources.StringAnalysisCancelled);
                    td.Id = "TaskDialog_SystemsAnalysis_MissingMassElement";
                    td.MainInstruction = Properties.Resources.StringNoMassingElement;
                    td.FooterText = $"<a href=\"#\">{Properties.Resources.StringMissingEAMHelpTxt}</a>";
                    td.TitleAutoPrefix = false;
                    td.Show();
                    return Result.Cancelled;
                }
            }

            // Verify if EAM exists or not
            bool createEAM = false;
            EnergyAnalysisDetailModel existingEAM = EnergyAnalysisDetailModel.GetMainEnergyAnalysisDetailModel(doc);
            bool eamExists = (existingEAM != null);

            // Without a model, Cancel ends the command and the command link asks to create one;
            // any other result leaves createEAM false and continues without creating.
            if (!eamExists)
            {
                string taskId = "TaskDialog_SystemsAnalysis_RequireEAM";
                TaskDialog alertUser = new TaskDialog(Properties.Resources.StringMissingEAMTitle);
                alertUser.Id = taskId;
                alertUser.TitleAutoPrefix = false;
                alertUser.MainInstruction = Properties.Resources.StringMissingEAMMainInstruction;

                alertUser.CommonButtons = TaskDialogCommonButtons.Cancel;
                alertUser.FooterText = $"<a href=\"#\">{Properties.Resources.StringMissingEAMHelpTxt}</a>";
                alertUser.EnableDoNotShowAgain(taskId, true, Properties.Resources.StringMissingEAMChkBoxTxt);
                alertUser.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, Properties.Resources.StringMissingEAMOptionTxt);

                TaskDialogResult result = alertUser.Show();
                if (result == TaskDialogResult.Cancel)
                {
                    return Result.Cancelled;
                }
                else if (result == TaskDialogResult.CommandLink1)
                {
                    createEAM = true;
                }

            }
            else
            {
                // With a model present, the first link keeps it, the second rebuilds it, and
                // Cancel ends the command.
                string taskId = "TaskDialog_SystemsAnalysis_ExistingEAM";
                TaskDialog alertUser = new TaskDialog(Properties.Resources.StringExistingEAMTitle);
                alertUser.Id = taskId;
                alertUser.MainInstruction = Properties.Resources.StringExistingEAMMainInstruction;
                alertUser.FooterText = $"<a href=\"#\">{Properties.Resources.StringExistingEAMHelpTxt}</a>";
                alertUser.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, Properties.Resources.StringInsightUseExistingEAM, Properties.Resources.StringInsightUseExistingEAMSupportingText);
                alertUser.AddCommandLink(TaskDialogCommandLinkId.CommandLink2, Properties.Resources.StringInsightUpdateExistingEAM, Properties.Resources.StringInsightUpdateExistingEAMSupportingText);
                alertUser.CommonButtons = TaskDialogCommonButtons.Cancel;
                alertUser.TitleAutoPrefix = false;

                TaskDialogResult result = alertUser.Show();
                if (result == TaskDialogResult.Cancel)
                {
                    return Result.Cancelled;
                }
                else if (result == TaskDialogResult.CommandLink1)
                {
                    createEAM = false;
                }
                else if (result == TaskDialogResult.CommandLink2)
                {
                    createEAM = true;
                }
            }

            if (createEAM)
            {
                //Create a new EAM if not existing or user forced it
                Transaction trans = new Transaction(doc, "Create Energy Analysis Model");
                // Creating the energy analysis model changes the document, so it must happen
                // inside a started transaction that is then committed.
                trans.Start();

                var options = new EnergyAnalysisDetailModelOptions();
                // SpatialElement builds the energy model from rooms or spaces rather than from
                // building elements.
                options.EnergyModelType = EnergyModelType.SpatialElement;
                var EAModel = EnergyAnalysisDetailModel.Create(doc, options);

                TransactionStatus eamTransStatus = trans.Commit();
                // Any status other than Committed, such as RolledBack, cancels before the
                // completion dialog appears.
                if (eamTransStatus != TransactionStatus.Committed)
                {
                    return Result.Cancelled;
                }

                String taskEamCompleteId = "TaskDialog_CompleteEAM";

                TaskDialog alertUser = new TaskDialog(Properties.Resources.StringCompleteEAMTitle);
                alertUser.Id = taskEamCompleteId;
                alertUser.TitleAutoPrefix = false;
                alertUser.MainInstruction = Properties.Resources.StringCompleteEAMText;
                alertUser.CommonButtons = TaskDialogCommonButtons.Ok | TaskDialogCommonButtons.Cancel;
                alertUser.DefaultButton = TaskDialogResult.Ok;
                alertUser.FooterText = $"<a href=\"#\">{Properties.Resources.StringCompleteEAMHelpTxt}</a>";
                alertUser.EnableDoNotShowAgain(taskEamCompleteId, true, Properties.Resources.StringCompleteEAMChkBoxTxt);

                // Cancelling here keeps the newly committed model in the document; only the
                // submission is skipped.
                TaskDialogResult results = alertUser.Show();
                if(results == TaskDialogResult.Cancel)
                {
                    return Result.Cancelled;
                }
            }
          
            // Terms of Use page
            if (Properties.Settings.Default.FirstExperience)
            {
                InsightFirstExperienceDialog welcomeDialog = new InsightFirstExperienceDialog(doc);
                bool? welcomeDialogResult = welcomeDialog.ShowDialog();
                // Only an explicit false cancels; a null result lets the command go on, and the
                // same rule holds for the location dialog below.
                if (welcomeDialogResult == false)
                {
                    return Result.Cancelled;
                }
            }

            //Select the project location
            Dialogs.ProjectLocation projLocationDialog = new Dialogs.ProjectLocation(doc);
            bool? projLocationDialogResult = projLocationDialog.ShowDialog();
            if (projLocationDialogResult == false)
            {
                return Result.Cancelled;
            }

            m_log = new LogCommentToJournal(uiApp);
            m_insightClient = new InsightClient(m_log);
            // Taken after the dialogs so it reflects any sign-in done at the prompt above.
            m_currentJalranixGuid = AdWebServicesBase.GetInstance().GetUserId();

            // The document title serves as the model name that is compared against, and stored
            // with, the last submission.
            string modelName = doc.Title;
            try
            {
                // consolidated here all the RevitAPI interaction deliberately in order to minimize complexity
                RevitApiHelper helper = new RevitApiHelper(uiApp);

                // access token
                oauthToken = AdWebServicesBase.GetInstance().GetOAuth2AccessToken();

                // for now only submit one type of job: Annual, Multi Upgrades
                runType = Constants.InsightRunType.Annual;

                // These three are compared with the same kinds of values that StoreResultPath
                // receives after a submission below: run type, user id and model name.
                int LatestRunTypeSubmitted = helper.GetLatestRunTypeSubmitted();
                string LatestRunSubmittedJalranixGuid = helper.GetResultJalranixGuid();
                string LatestModelSubmittedName = helper.GetResultModelName();

                // Compare the Latest selected, submitted values with the current model's values
                bool LatestRunTypeEqualToCurrentRunType = LatestRunTypeSubmitted.Equals((int)runType);
                bool LatestUserEqualToCurrentUser = m_currentJalranixGuid.Equals(LatestRunSubmittedJalranixGuid);
                bool LatestModelEqualToCurrentModel = modelName.Equals(LatestModelSubmittedName);
                bool currentDocumentIsModified = doc.IsModified;

                // Any mismatch or unsaved change forces a fresh export and submission. For
                // example, the same user and run type on a renamed but unedited model gives a
                // different title and resubmits, while a match on all three with no edits falls to
                // the branch below.
                if ((!(LatestRunTypeEqualToCurrentRunType && LatestUserEqualToCurrentUser && LatestModelEqualToCurrentModel)) || currentDocumentIsModified)
                {
                    //generate gbxml & upload it to the IsBx bucket
                    string gbxmlPath = "";
                    // The export fills gbxmlPath through the ref argument; that file path, not the
                    // returned XmlDocument, is what Simulate receives.
                    XmlDocument gbxmlDoc = helper.ExportGbxml(uiApp, "Exporting GBXML", modelName, ref gbxmlPath);

                    // Simulate is awaited on a thread-pool task while the calling thread blocks
                    // until it finishes; GetAwaiter().GetResult() rethrows its exception
                    // unwrapped, so network failures reach the general catch below.
                    Task<string> simulateTask = Task.Run(async () =>
                                                        {
                                                            string jobResponseStr = null;
                                                            jobResponseStr = await m_insightClient.Simulate(gbxmlPath, runType, oauthToken);
                                                            return jobResponseStr;
                                                        });
                    simulateTask.GetAwaiter().GetResult();
                    // The task has already completed here, so reading Result does not block again.
                    var jobResponseJSON = JsonConvert.Deserialize<dynamic>(simulateTask.Result);

                    if (jobResponseJSON != null)
                    {
                        // dashboardPath is both stored on the model and appended to the configured
                        // base URL when the user asks to view status.
                        string postedResultPath = jobResponseJSON["dashboardPath"];
                        if (postedResultPath != null)
                        {
                            //As soon as the submission occurs, the Insight selection used will be stored on the model.
                            helper.StoreResultPath(uiApp, runType, postedResultPath, m_currentJalranixGuid, modelName);
                            TaskDialog successDialog = new TaskDialog(Properties.Resources.StringGenerateInsights);
                            successDialog.MainContent = Properties.Resources.StringInsightSuccessfulSubmission;
                            successDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, Properties.Resources.StringInsightViewStatusButtonText);
                            successDialog.CommonButtons = TaskDialogCommonButtons.Close;
                            successDialog.DefaultButton = TaskDialogResult.Close;
                            successDialog.TitleAutoPrefix = false;
                            TaskDialogResult result = successDialog.Show();
                            // Only the view-status link opens the browser; Close simply ends the
                            // command.
                            if (TaskDialogResult.CommandLink1 == result)
                            {
                                // Open the web browser based on dashboard path from the POST response body
                                string dashboardBaseURL = Config.instance.InsightXUrl;
                                // Plain concatenation: a base B and a path P give BP, so any
                                // separator between them must already be part of one of the two
                                // strings.
                                string dashboardURLConcat = dashboardBaseURL + postedResultPath;
                                Process.Start(dashboardURLConcat);
                            }
                        }
                    }
                    else
                    {
                        // handles case when InsightX responds a 500/4xx error
                        if (jobResponseJSON.errorMessage != null)
                        {
                            m_log.LogException("InsightX Server Error Message: " + jobResponseJSON.errorMessage);
                        }
                        // Same retry dialog as the general catch, shown after any server message
                        // has been logged.
                        TaskDialog submitFailedDialog = new TaskDialog(Properties.Resources.StringInsightFailedRetryTitle);
                        submitFailedDialog.MainInstruction = Properties.Resources.StringInsightFailedSubmission;
                        submitFailedDialog.MainContent = Properties.Resources.StringInsightFailedRetryText;
                        submitFailedDialog.CommonButtons = TaskDialogCommonButtons.Close;
                        submitFailedDialog.TitleAutoPrefix = false;
                        submitFailedDialog.Show();
                    }
                }
                else if (LatestRunTypeEqualToCurrentRunType && LatestUserEqualToCurrentUser)
                {
                    string resultPath = helper.GetResultPath();
                    TaskDialog existingRunDialog = new TaskDialog(Properties.Resources.StringGenerateInsights);
                    existingRunDialog.MainContent = Properties.Resources.StringInsightExistingRun;
                    existingRunDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, Properties.Resources.StringInsightViewStatusButtonText);
                    existingRunDialog.CommonButtons = TaskDialogCommonButtons.Close;
                    existingRunDialog.DefaultButton = TaskDialogResult.Close;
                    existingRunDialog.TitleAutoPrefix = false;
                    TaskDialogResult result = existingRunDialog.Show();
                    if (TaskDialogResult.CommandLink1 == result)
                    {
                        // Open the web browser based on dashboard path from a previously successful POST response
                        string dashboardBaseURL = Config.instance.InsightXUrl;
                        string dashboardURLConcat = dashboardBaseURL + resultPath;
                        Process.Start(dashboardURLConcat);
                    }
                }
            }
            catch (Autodesk.Revit.Exceptions.ArgumentException ex)
            {
                displayError(Properties.Resources.StringAnalysisCancelled, ex.Message, null);
                return Result.Cancelled;
            }
            catch (Exception ex)
            {
                // Message and stack trace go to the journal before the generic retry dialog; the
                // method then falls through to Succeeded.
                m_log.LogException(ex.Message);
                m_log.LogException(ex.StackTrace);

                TaskDialog submitFailedDialog = new TaskDialog(Properties.Resources.StringInsightFailedRetryTitle);
                submitFailedDialog.MainInstruction = Properties.Resources.StringInsightFailedSubmission;
                submitFailedDialog.MainContent = Properties.Resources.StringInsightFailedRetryText;
                submitFailedDialog.CommonButtons = TaskDialogCommonButtons.Close;
                submitFailedDialog.TitleAutoPrefix = false;
                submitFailedDialog.Show();
            }

            return Result.Succeeded;
        }
    }
}
