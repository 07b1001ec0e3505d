/*
 * Lets the user pick a systems analysis workflow, name the report and start the analysis on the
 * open document. The constructor restores the last workflow and report names from saved settings,
 * fills the workflow list from the Revit application, and shows the reports folder from the
 * document's energy data settings. m_prevName carries the chosen workflow from the list to
 * RunAnalysis_Click. That method saves the names, closes the dialog, then prepares a temp output
 * folder, a cached weather file and the workflow file, and finally creates a report view in a
 * transaction that requests the analysis. Failures in those steps show a task dialog and stop
 * quietly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

using Autodesk.UI.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using EnergyAnalysis.Exceptions;

namespace EnergyAnalysis.Dialogs
{
    /// <summary>
    /// Interaction logic for SystemAnalysisDialog.xaml
    /// </summary>
    public partial class SystemAnalysisDialog : ChildWindow
    {
        /// <summary>
        /// Holds the workflows root path from the application, or the add-in folder if that path
        /// does not exist; refreshSimulationList checks it only for emptiness.
        /// </summary>
        string m_prevPath;
        /// <summary>
        /// Name of the chosen workflow. It starts as the saved OSWLastName, is replaced by the
        /// selected entry's name, and keys both the workflow dictionary and the temp output folder.
        /// </summary>
        string m_prevName;
        Document m_doc = null;
        /// <summary>
        /// Last valid list index, used to restore the selection when the list reports none; it is
        /// -1 when no workflows exist.
        /// </summary>
        int m_selectedIndex = -1;

        public SystemAnalysisDialog(Document doc)
        {
            InitializeComponent();
            Autodesk.Revit.UI.UIApplication uiApp = new Autodesk.Revit.UI.UIApplication(doc.Application);
            this.SetParent(uiApp.MainWindowHandle);
            m_prevPath = doc.Application.SystemsAnalysisWorkfilesRootPath;
            m_prevName = EnergyAnalysis.Properties.Settings.Default.OSWLastName;

            if (!Directory.Exists(m_prevPath))
            {
                m_prevPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }

            m_doc = doc;

            // Must run after m_doc is set, since the workflow names come from m_doc.Application.
            refreshSimulationList();

            ReportName.Text = EnergyAnalysis.Properties.Settings.Default.SAReportName;

            // A blank or whitespace-only saved name falls back to the localized default report
            // name.
            if (string.IsNullOrEmpty(ReportName.Text.Trim()))
                ReportName.Text = EnergyAnalysis.Properties.Resources.StringAnalysisReportDefaultName;

            refreshReportsFolderPath();
        }

        private void OnHelpClick(object sender, RoutedEventArgs e)
        {
            OnContextHelp();
        }

        protected override bool OnContextHelp()
        {
            Autodesk.Revit.UI.ContextualHelp help = new Autodesk.Revit.UI.ContextualHelp(Autodesk.Revit.UI.ContextualHelpType.ChmFile, "HDialog_SystemAnalysis");
            help.Launch();
            return true;
        }

        /// <summary>
        /// Shows a Revit task dialog with the given title and no automatic title prefix; the
        /// details line appears only when msgDetails is non-empty.
        /// </summary>
        private void displayError(string title, string errorMsg, string msgDetails)
        {
            TaskDialog theDialog = new TaskDialog(title);
            theDialog.MainInstruction = errorMsg;
            theDialog.TitleAutoPrefix = false;
            if (!string.IsNullOrEmpty(msgDetails))
                theDialog.MainContent = msgDetails;
            theDialog.Show();
        }

        private void refreshReportsFolderPath()
        {
            // If the document has no energy data settings, the text box keeps its current value.
            var settings = Autodesk.Revit.DB.Analysis.EnergyDataSettings.GetFromDocument(m_doc);

            if (settings != null)
            {
                ReportsFolder.Text = settings.GetReportsFolderParsed();
            }
        }

        private void refreshSimulationList()
        {
            if (string.IsNullOrEmpty(m_prevPath))
            {
                displayError(EnergyAnalysis.Properties.Resources.StringSystemsAnalysis,
                             EnergyAnalysis.Properties.Resources.StringInvalidPath, null);
                return;
            }

            // Reuses the list already bound to the control when there is one, clearing it before
            // refilling it.
            System.Collections.Generic.List<Simulation> simulations = this.SimulationList.ItemsSource as System.Collections.Generic.List<Simulation>;
            if (simulations == null)
            {
                simulations = new System.Collections.Generic.List<Simulation>();
            }
            simulations.Clear();

            // Defaults to the first workflow; a case-insensitive match with m_prevName moves it to
            // that entry, and if names repeat the last match wins. Example: with saved "Default"
            // and names ["A", "default"], index 1 is selected.
            int selectIndex = 0;
            IList<string> workflowStrs = m_doc.Application.GetSystemsAnalysisWorkflowNames();
            foreach (string str in workflowStrs)
            {
                Simulation simulation = new Simulation(str);
                simulations.Add(simulation);
                if (string.Compare(m_prevName, simulation.Name,
                                   StringComparison.CurrentCultureIgnoreCase) == 0)
                    selectIndex = simulations.Count - 1;
            }

            bool enableGUI = true;
            // With no workflows, both the Run button and the list are disabled and the selection
            // stays unset.
            if (simulations.Count == 0)
            {
                enableGUI = false;
                m_selectedIndex = -1;
            }

            RunAnalysis.IsEnabled = enableGUI;
            SimulationList.IsEnabled = enableGUI;

            // ItemsSource is reset to null first because assigning the same List instance again
            // would not make the control re-read it, and List raises no change notifications
            // itself.
            this.SimulationList.ItemsSource = null;
            this.SimulationList.ItemsSource = simulations;
            if (enableGUI)
            {
                this.SimulationList.SelectedIndex = selectIndex;
                m_selectedIndex = selectIndex;
                // Normalizes m_prevName to the listed spelling, so later dictionary and folder
                // lookups use that exact name.
                m_prevName = simulations[selectIndex].Name;
            }
        }

        private string GetOutputFolderPath()
        {
            string tempPath = Path.GetTempPath(); // use temp folder
            tempPath = Path.Combine(tempPath, m_prevName); // add simulation name so each simulation has its own folder

            // Creating or emptying the folder can throw. In that case the error is shown and an
            // empty string returned, which RunAnalysis_Click treats as a stop.
            try
            {
                if (!Directory.Exists(tempPath))
                    Directory.CreateDirectory(tempPath);
                else
                    CleanupFolder(tempPath);  // clean up previous sizing results
            }
            catch (Exception e)
            {
                displayError(EnergyAnalysis.Properties.Resources.StringAnalysisCancelled, e.Message, null);
                return string.Empty;
            }

            return tempPath;
        }

        // grab the user-defined analysis name. 
        private string GetAnalysisReportName()
        {
            return ReportName.Text.Trim();
        }

        /// <summary>
        /// Deletes every file, then every subfolder recursively, but keeps folderPath itself; a
        /// missing folder is a no-op.
        /// </summary>
        private void CleanupFolder(string folderPath)
        {
            if (!Directory.Exists(folderPath))
                return;

            DirectoryInfo di = new DirectoryInfo(folderPath);
            foreach (FileInfo file in di.EnumerateFiles())
            {
                file.Delete();
            }
            foreach (DirectoryInfo dir in di.EnumerateDirectories())
            {
                dir.Delete(true);
            }
        }

        private string GetWeatherFile()
        {
            // Check if the weather cache folder exists and otherwise create it
            string weatherPath = Path.Combine(Path.GetTempPath(), "RevitWeatherFilesCache");

            if (!Directory.Exists(weatherPath))
                Directory.CreateDirectory(weatherPath);

            // The cache is keyed by the site's weather station name, with one subfolder per
            // station.
            SiteLocation location = m_doc.SiteLocation;

            string weatherFileName = location.WeatherStationName;
            weatherPath = Path.Combine(weatherPath, weatherFileName);

            if (Directory.Exists(weatherPath))
            {
                // reuse previously downloaded weather data, get the epw path and return it
                DirectoryInfo di = new DirectoryInfo(weatherPath);

                // Only a file whose extension is exactly ".epw", compared case-sensitively,
                // counts; the first one found is returned.
                foreach (FileInfo file in di.EnumerateFiles())
                {
                    if (file.Extension == ".epw")
                    {
                        weatherPath = file.FullName;
                        return weatherPath;
                    }
                }
                // empty the folder and download it again (if it wasn't downloaded successfully last time)
                CleanupFolder(weatherPath);
            }

            // Reached for a new station or after a cache without an .epw was emptied; the folder
            // is recreated before the download writes into it.
            Directory.CreateDirectory(weatherPath);

            try
            { // This will trigger a server request.
                location.DownloadWeatherFile(weatherPath);
            }
            catch (Autodesk.Revit.Exceptions.InvalidOperationException e)
            {
                // Each Revit exception type maps to its own message, and all of them return an
                // empty path so the caller stops.
                displayError(EnergyAnalysis.Properties.Resources.StringAnalysisCancelled,
                             EnergyAnalysis.Properties.Resources.StringNetworkConnectionError,
                             e.Message);
                return string.Empty;
            }
            catch (Autodesk.Revit.Exceptions.ArgumentsInconsistentException e)
            {
                string message = e.Message;
                displayError(EnergyAnalysis.Properties.Resources.StringAnalysisCancelled,
                    EnergyAnalysis.Properties.Resources.StringDownloadWeatherError, null);
                return String.Empty;
            }
            catch (Autodesk.Revit.Exceptions.ApplicationException e)
            {
                displayError(EnergyAnalysis.Properties.Resources.StringAnalysisCancelled,
                            e.Message, null);
                return String.Empty;
            }

            // A download that raised no exception but left no .epw file also yields an empty
            // string.
            DirectoryInfo weatherDi = new DirectoryInfo(weatherPath);

            foreach (FileInfo file in weatherDi.EnumerateFiles())
            {
                if (file.Extension == ".epw")
                {
                    weatherPath = file.FullName;
                    return weatherPath;
                }
            }
            return string.Empty;
        }

        private bool validateSettings()
        {
            // validate all settings in the dialog

            BindingExpression be = ReportName.GetBindingExpression(System.Windows.Controls.TextBox.TextProperty);

            // Reads the validation state of the ReportName Text binding; with no binding, or no
            // error, the settings count as valid.
            if (be != null && be.HasValidationError) // check is validation rule works
            {
                ValidationError ve = be.ValidationError;
                // The cast expects string error content, which is what ReportNameValidator
                // supplies.
                string errorMsg = (string)ve.ErrorContent;

                displayError(EnergyAnalysis.Properties.Resources.StringInvalidSetting, errorMsg, null);
                ReportName.Focus();
                return false;
            }

            return true;
        }

        private void RunAnalysis_Click(object sender, RoutedEventArgs e)
        {
            if (!validateSettings())
                return;

            // Settings are assigned before Close so that the Closing handler's Save writes them.
            EnergyAnalysis.Properties.Settings.Default.OSWLastName = m_prevName;

            EnergyAnalysis.Properties.Settings.Default.SAReportName = GetAnalysisReportName();
            // The dialog closes before the analysis steps below. The rest of this method still
            // runs after Close returns, and later errors are reported through task dialogs.
            this.DialogResult = true;
            this.Close();

            #region Parse Arguments for Analysis

            // The output folder comes first, so an existing folder for this workflow is emptied
            // even if a later step stops the run.
            string outputFolderPath = GetOutputFolderPath();

            if (string.IsNullOrEmpty(outputFolderPath))
                return;

            string weatherFile = GetWeatherFile();

            if (string.IsNullOrEmpty(weatherFile))
                return;

            IDictionary<string, string> workflows = m_doc.Application.GetSystemsAnalysisWorkflows();
            if (workflows.Count == 0)
            {
                displayError(EnergyAnalysis.Properties.Resources.StringAnalysisCancelled, EnergyAnalysis.Properties.Resources.StringMissingWorkflows, null);
                return;
            }

            // Looks up the workflow file by the chosen name, which refreshSimulationList
            // normalized to the application's spelling.
            string workflowFile = workflows[m_prevName];
            if (string.IsNullOrEmpty(workflowFile))
            {
                displayError(EnergyAnalysis.Properties.Resources.StringAnalysisCancelled, EnergyAnalysis.Properties.Resources.StringMissingWorkflow, null);
                return;
            }

            // The file path itself is passed as details, so the user sees which file is missing.
            if (!File.Exists(workflowFile))
            {
                displayError(EnergyAnalysis.Properties.Resources.StringAnalysisCancelled, EnergyAnalysis.Properties.Resources.StringMissingWorkflow, workflowFile);
                return;
            }
            #endregion

            string analysisReportName = GetAnalysisReportName();

            try
            {// AnalyticalSystemsData is already well defined in the model before we run System Analysis

                Autodesk.Revit.DB.Analysis.SystemsAnalysisOptions options = new Autodesk.Revit.DB.Analysis.SystemsAnalysisOptions();
                options.WeatherFile = weatherFile;
                options.WorkflowFile = workflowFile;
                options.OutputFolder = outputFolderPath;

                // create a View element to hold the results
                TransactionStatus ret = TransactionStatus.Pending;
                ElementId viewElementId = ElementId.InvalidElementId;
                // The report view is created and the analysis requested inside one transaction;
                // Commit's status decides whether cleanup is needed.
                using (Transaction t = new Transaction(m_doc, "Systems analysis"))
                {
                    t.Start();
                    Autodesk.Revit.DB.Analysis.ViewSystemsAnalysisReport view = Autodesk.Revit.DB.Analysis.ViewSystemsAnalysisReport.Create(m_doc, analysisReportName);
                    // The id is kept outside the using block so that the cleanup below can reach
                    // the view if the commit rolls back.
                    viewElementId = view.Id;
                    view.RequestSystemsAnalysis(options);
                    ret = t.Commit();
                }

                // clean up the View element if the transaction above was cancelled.
                if (ret == TransactionStatus.RolledBack && viewElementId != ElementId.InvalidElementId)
                    Autodesk.Revit.DB.Analysis.ViewSystemsAnalysisReport.CancelSystemsAnalysis(m_doc, viewElementId);
            }
            catch (Autodesk.Revit.Exceptions.ArgumentException ex)
            {
                // Only Revit's ArgumentException and InvalidOperationException are caught here;
                // each shows its message under the cancelled title.
                displayError(EnergyAnalysis.Properties.Resources.StringAnalysisCancelled, ex.Message, null);
                return;
            }
            catch (Autodesk.Revit.Exceptions.InvalidOperationException ex)
            {
                displayError(EnergyAnalysis.Properties.Resources.StringAnalysisCancelled, ex.Message, null);
                return;
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void ReportsFolder_Click(object sender, RoutedEventArgs e)
        {
            // Changes made in Revit's energy data dialog are picked up by re-reading the reports
            // folder right after it returns.
            Autodesk.Revit.UI.ElemAttribDialogUtil.ShowEnergyDataSettingsDialog(m_doc, false);
            refreshReportsFolderPath();
        }


        /// <summary>
        /// Every way of closing (Run, Cancel or the window itself) saves settings, so values
        /// assigned before Close persist.
        /// </summary>
        private void Dialog_Closing(object sender, CancelEventArgs e)
        {
            EnergyAnalysis.Properties.Settings.Default.Save();
        }

        private void SimulationList_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // When the list reports no selection, the last valid index is restored, so a workflow
            // stays selected; setting SelectedIndex raises this handler again with that index.
            if (this.SimulationList.SelectedIndex == -1)
            {
                this.SimulationList.SelectedIndex = m_selectedIndex;
                return;
            }

            m_selectedIndex = this.SimulationList.SelectedIndex;
            Simulation simulation = this.SimulationList.SelectedItem as Simulation;
            if (simulation != null)
            {
                m_prevName = simulation.Name;
            }
        }
    }

    /// <summary>
    /// One list entry holding a workflow name.
    /// </summary>
    public class Simulation
    {
        public Simulation(string sName)
        {
            this.Name = sName;
        }

        public string Name { get; set; }
    }

    public class ReportNameValidator : ValidationRule
    {
        /// <summary>
        /// Checks the trimmed text in order: empty, longer than 80 characters, then any character
        /// invalid in a file name; the first failing check's message is returned. Example: "
        /// Report A  " trims to 8 characters and passes, while "a/b" fails on '/'.
        /// </summary>
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            String reportName = value.ToString().Trim();

            if (String.IsNullOrEmpty(reportName))
            {
                return new ValidationResult(false, EnergyAnalysis.Properties.Resources.StringReportNameEmpty);
            }

            if (reportName.Length > 80)
            {
                return new ValidationResult(false, string.Format(EnergyAnalysis.Properties.Resources.StringReportNameLength, 80));
            }

            char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();

            if (reportName.IndexOfAny(invalidChars) >= 0)
            {
                return new ValidationResult(false, EnergyAnalysis.Properties.Resources.StringReportNameSpecialCharacter);
            }
            // No issue.
            return new ValidationResult(true, null);
        }
    }
}
