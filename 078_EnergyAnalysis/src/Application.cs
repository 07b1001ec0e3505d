/*
 * Hooks add-in handlers onto four built-in Revit commands and decides when each one is enabled.
 * OnStartup reads two flags, records the Revit version and binds the Executed and CanExecute
 * events for each command id. Every CanExecute handler enables its command only when a
 * UIApplication sender has an active document that is not modifiable. The two cloud commands also
 * require showInsightXTools. The Insight 360 viewer is created on first use, reused by later calls
 * and disposed in OnShutdown.
 */
using System;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using EnergyAnalysis.Dialogs;
using EnergyAnalysis.Helpers;
using EnergyAnalysis.Properties;

namespace EnergyAnalysis
{
    public class Application : IExternalApplication
    {
        #region Fields

        /// <summary>
        /// Created the first time the Insight 360 command runs and kept for the session, so later
        /// runs call Show on the same instance.
        /// </summary>
        private ShowInsight360 _insightViewer;
        /// <summary>
        /// Set to false by initTechPreviewFlag during OnStartup and not changed anywhere else in
        /// this class.
        /// </summary>
        private bool m_insightx_techPreview;
        /// <summary>
        /// Read once at startup from the Revit configuration; when true, showInsightXTools returns
        /// false whatever else is set.
        /// </summary>
        private bool m_insightx_hiddenByConfig;

        #endregion

        #region Properties

        /// <summary>
        /// Filled in OnStartup from the host's version number and sent by GenerateInsight as the
        /// X-Client-Version header; it is null before startup runs.
        /// </summary>
        public static string RevitVersion { get; private set; }

        #endregion

        #region Methods

        public Result OnShutdown(UIControlledApplication application)
        {
            // The null-conditional call is needed because the viewer exists only if the Insight
            // 360 command ran during the session.
            _insightViewer?.Dispose();

            return Result.Succeeded;
        }

        public Result OnStartup(UIControlledApplication application)
        {
            // Both flags are set before any binding is created, so the CanExecute handlers that
            // Revit calls afterwards read settled values.
            initTechPreviewFlag();
            initHiddenByConfigFlag();

            RevitVersion = application.ControlledApplication.VersionNumber;

            // Each LookupCommandId names a built-in Revit command. CreateAddInCommandBinding makes
            // Revit run the Executed handler attached here in its place, and the CanExecute result
            // decides whether the command is enabled.
            var optCmdId = RevitCommandId.LookupCommandId("ID_CEA_OPTIMIZE");
            var cmdBinding = application.CreateAddInCommandBinding(optCmdId);
            cmdBinding.Executed += executedShowInsight360Cmd;
            cmdBinding.CanExecute += canExecuteShowInsight360Cmd;

            var runEnergyAnalysis = RevitCommandId.LookupCommandId("ID_RUN_SYSTEMS_ANALYSIS");
            var runEnergyAnalysisBinding = application.CreateAddInCommandBinding(runEnergyAnalysis);
            runEnergyAnalysisBinding.Executed += executeRunEnergyAnalysis;
            runEnergyAnalysisBinding.CanExecute += canExecuteRunEnergyAnalysis;

            var runSystemAnalysisInsightId = RevitCommandId.LookupCommandId("ID_SYSTEMS_ANALYSIS_INSIGHT");
            var runAnalysisInsightCmdBinding = application.CreateAddInCommandBinding(runSystemAnalysisInsightId);
            runAnalysisInsightCmdBinding.Executed += executeSystemAnalysisCloud;
            runAnalysisInsightCmdBinding.CanExecute += canExecuteSystemAnalysisCloud;

            var runSystemAnalysisResultsInsightId = RevitCommandId.LookupCommandId("ID_SYSTEMS_ANALYSIS_RESULTS_INSIGHT");
            var showAnalysisResultsCmdBinding = application.CreateAddInCommandBinding(runSystemAnalysisResultsInsightId);
            showAnalysisResultsCmdBinding.Executed += executeSystemAnalysisResultsCloud;
            showAnalysisResultsCmdBinding.CanExecute += canExecuteSystemAnalysisResultsCloud;
            return Result.Succeeded;
        }

        private void initTechPreviewFlag()
        {
            m_insightx_techPreview = false;
        }

        private bool isTechPreview()
        {
            return m_insightx_techPreview;
        }

        private void initHiddenByConfigFlag()
        {
            m_insightx_hiddenByConfig = RevitConfigReader.HideInsightXTools();
        }

        private bool isHiddenByConfig()
        {
            return m_insightx_hiddenByConfig;
        }

        private void canExecuteShowInsight360Cmd(object sender, CanExecuteEventArgs e)
        {
            // A sender that is not a UIApplication disables the command, since the document checks
            // below need it.
            if (!(sender is UIApplication uiApp))
            {
                e.CanExecute = false;
                return;
            }

            if (uiApp.ActiveUIDocument != null)
            {
                // IsModifiable is true while a transaction is open, so the command stays disabled
                // during an edit; every binding in this class applies the same test.
                if (uiApp.ActiveUIDocument.Document.IsModifiable)
                {
                    e.CanExecute = false;
                    return;
                }
                e.CanExecute = true;
                return;
            }

            e.CanExecute = false;
        }

        private void executedShowInsight360Cmd(object sender, ExecutedEventArgs e)
        {
            // The same guards are repeated here because Executed gets its own sender, and the
            // viewer needs an active document to read model info from.
            if (!(sender is UIApplication revitApp) || revitApp.ActiveUIDocument == null)
            {
                return;
            }

            var revitApiHelper = new RevitApiHelper(revitApp);
            int? modelId;
            Guid? modelGuid = null;
            // RevitApiHelper fills both values from the active document; either may be null, and
            // both are passed to Show unchanged.
            revitApiHelper.GetModelInfo(out modelId, out modelGuid);
            if (_insightViewer == null)
            {
                _insightViewer = new ShowInsight360();
            }
            _insightViewer.Show(modelId, modelGuid);
        }

        private void canExecuteRunEnergyAnalysis(object sender, CanExecuteEventArgs e)
        {
            if (!(sender is UIApplication revitApp))
            {
                e.CanExecute = false;
                return;
            }

            if (revitApp.ActiveUIDocument != null)
            {
                if (revitApp.ActiveUIDocument.Document.IsModifiable)
                {
                    e.CanExecute = false;
                    return;
                }
                e.CanExecute = true;
                return;
            }

            e.CanExecute = false;
        }

        private void executeRunEnergyAnalysis(object sender, ExecutedEventArgs e)
        {
            var doc = e.ActiveDocument;
            if (doc == null)
            {
                return;
            }
            
            var energyDataSettings = EnergyDataSettings.GetFromDocument(doc);
            var analysisTypeMode = energyDataSettings.AnalysisType;

            // Do not run energy analysis if there's no building
            if (analysisTypeMode == AnalysisMode.ConceptualMasses)
            {
                // Only the conceptual-masses mode gets this check. The elements of the category
                // built from the cast number are counted, and a count of zero shows an explanatory
                // dialog and stops the command.
                var collector = new FilteredElementCollector(doc);
                collector.WherePasses(new ElementCategoryFilter((BuiltInCategory)(-2000185)));
                if (collector.GetElementCount() <= 0)
                {
                    var taskDialog = new TaskDialog(Resources.StringAnalysisCancelled);
                    taskDialog.Id = "TaskDialog_SystemsAnalysis_MissingMassElement";
                    taskDialog.MainInstruction = Resources.StringNoMassingElement;
                    taskDialog.FooterText = string.Format("<a href=\"#\">{0}</a>", Resources.StringMissingEAMHelpTxt);
                    taskDialog.TitleAutoPrefix = false;
                    taskDialog.Show();
                    return;
                }
            }

            // A null result means the document has no main detail model, so the user is asked
            // before one is created.
            var energyAnalysisDetailModel = EnergyAnalysisDetailModel.GetMainEnergyAnalysisDetailModel(doc);
            bool modelExists = energyAnalysisDetailModel != null;
            if (!modelExists)
            {
                var taskDialogId = "TaskDialog_SystemsAnalysis_RequireEAM";
                var taskDialog = new TaskDialog(Resources.StringMissingEAMTitle);
                taskDialog.Id = taskDialogId;
                taskDialog.TitleAutoPrefix = false;
                taskDialog.MainInstruction = Resources.StringMissingEAMMainInstruction;
                taskDialog.CommonButtons = TaskDialogCommonButtons.Cancel;
                taskDialog.FooterText = string.Format("<a href=\"#\">{0}</a>", Resources.StringMissingEAMHelpTxt);
                taskDialog.EnableDoNotShowAgain(taskDialogId, true, Resources.StringMissingEAMChkBoxTxt);
                taskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, Resources.StringMissingEAMOptionTxt);

                var taskDialogResult = taskDialog.Show();

                // Only Cancel ends the command; any other result goes on to create the model
                // below.
                if (taskDialogResult == TaskDialogResult.Cancel)
                {
                    return;
                }
            }

            // The model is created inside a transaction. CanExecute enabled the command only while
            // the document was not modifiable, so no other transaction is open when this one
            // starts. The model type is BuildingElement, whatever analysis mode was read above.
            if (!modelExists)
            {
                var transaction = new Transaction(doc, "Create Energy Analysis Model");
                transaction.Start();
                var emOptions = new EnergyAnalysisDetailModelOptions();
                emOptions.EnergyModelType = EnergyModelType.BuildingElement;

                var newEnergyModel = EnergyAnalysisDetailModel.Create(doc, emOptions);
                
                transaction.Commit();
            }

            // The dialog is shown modally, so this handler returns only after it closes, and by
            // then a detail model exists or has just been created.
            var dialog = new SystemAnalysisDialog(doc);
            dialog.ShowDialog();
        }

        private void canExecuteSystemAnalysisResultsCloud(object sender, CanExecuteEventArgs e)
        {
            if (!(sender is UIApplication revitApp))
            {
                e.CanExecute = false;
                return;
            }

            if (revitApp.ActiveUIDocument != null)
            {
                if (revitApp.ActiveUIDocument.Document.IsModifiable)
                {
                    e.CanExecute = false;
                    return;
                }
                // Beyond the document checks, the cloud results command is enabled only when
                // showInsightXTools returns true.
                if (showInsightXTools())
                {
                    e.CanExecute = true;
                    return;
                }
                e.CanExecute = false;
                return;
            } 

            e.CanExecute = false;
        }


        private void executeSystemAnalysisResultsCloud(object sender, ExecutedEventArgs e)
        {
            var revitApp = sender as UIApplication;

            // A new ShowInsightX is made on every run; unlike the Insight 360 viewer, nothing is
            // kept between calls.
            var showInsightX= new ShowInsightX();
            showInsightX.showResults(revitApp);
        }
        
        private void canExecuteSystemAnalysisCloud(object sender, CanExecuteEventArgs e)
        {
            if (!(sender is UIApplication revitApp))
            {
                e.CanExecute = false;
                return;
            }

            if (revitApp.ActiveUIDocument != null)
            {
                if (revitApp.ActiveUIDocument.Document.IsModifiable)
                {
                    e.CanExecute = false;
                    return;
                }
                // The same gate as the results command applies, so both cloud commands are enabled
                // or disabled together.
                if (showInsightXTools())
                {
                    e.CanExecute = true;
                    return;
                }
                e.CanExecute = false;
                return;
            } 

            e.CanExecute = false;
        }

        private void executeSystemAnalysisCloud(object sender, ExecutedEventArgs e)
        {
            var revitApp = sender as UIApplication;

            // A new GenerateInsightX is made per call and given the application from the sender.
            var generateInsightX = new GenerateInsightX();
            generateInsightX.sendToInsightX(revitApp);
        }

        /// <summary>
        /// Checks run in order: the config hide flag wins, then the ShowInsightXTools debug mode,
        /// then the tech-preview flag. Because startup sets the tech-preview flag to false, the
        /// result is true only when the tools are not hidden and that debug mode is set.
        /// </summary>
        private bool showInsightXTools()
        {
            if (isHiddenByConfig())
            {
                return false;
            }

            if (Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet("ShowInsightXTools"))
            {
                return true;
            }

            if (isTechPreview())
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
