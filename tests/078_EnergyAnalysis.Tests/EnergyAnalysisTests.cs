/*
 * Tests the energy analysis add-in through a host session that opens a small text model. Each test
 * writes a level, a project information element carrying the analysis mode and a room, optionally
 * followed by extra element lines. It then runs host command ids and checks the console, the
 * document and RunCommand's result. Task dialogs appear on the console under their ids, and
 * --answer picks the reply. Dispose shuts the session down, signs out, restores the console,
 * clears HOST_DEBUG_MODES and deletes the temp folder.
 */
extern alias shim;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using EnergyAnalysis.Dialogs;
using Xunit;

namespace EnergyAnalysis.Tests
{
    /// <summary>
    /// Starts the host stand-in with the energy analysis add-in, which binds four of the host's command ids,
    /// and runs them on a small model. The analysis dialogs are WPF and do not run here (Mono's WPF types
    /// come from the test shim): the commands' checks before them do.
    /// </summary>
    public class EnergyAnalysisTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "ea-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();
        private Host.Session m_session;

        public EnergyAnalysisTests()
        {
            shim::WpfTypeShim.Resolver.Install();
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "EnergyAnalysis.dll", "078_EnergyAnalysis.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            m_session?.Shutdown();
            Autodesk.Revit.AdWebServicesBase.SignOut();
            Console.SetOut(m_out);
            // Cleared because the cloud results test sets it for the whole process; left set, it
            // would change what later tests see.
            Environment.SetEnvironmentVariable("HOST_DEBUG_MODES", null);
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Same model with no extra element lines.
        /// </summary>
        private void Open(string analysisMode, params string[] extra) => OpenWith("", analysisMode, extra);

        private void OpenWith(string elements, string analysisMode, params string[] extra)
        {
            // The analysis mode is the only varying part of the project information line, and it
            // decides which check the systems analysis command hits first.
            File.WriteAllText(Path.Combine(m_dir, "model.txt"),
                "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n" +
                "2 | OST_ProjectInformation | Project | | EnergyAnalysisMode=" + analysisMode + " |\n" +
                "10 | OST_Rooms | Office | 1 | Number=101 | box 0,0,0 20,10,9\n" + elements);
            List<string> args = new List<string> { "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"), "--journal", Path.Combine(m_dir, "journal.txt") };
            args.AddRange(extra);
            m_session = new Host.Session(Host.Options.Parse(args.ToArray()));
            m_session.Start();
            // The model is opened after Start, so the add-in's startup and bindings are already
            // done when the document arrives.
            m_session.OpenModel(Path.Combine(m_dir, "model.txt"));
        }

        [Fact]
        public void HostStart_BindsTheCommands_MassModeWithoutMassesCancels()
        {
            Open("ConceptualMasses");
            // RunCommand returns true even though the command stops at the missing mass dialog, so
            // true means the command ran, not that an analysis happened.
            bool ran = m_session.RunCommand("ID_RUN_SYSTEMS_ANALYSIS");

            string console = m_console.ToString();
            Assert.Contains("EnergyAnalysis (EnergyAnalysis.Application) Application: OnStartup -> Succeeded", console);
            foreach (string id in new[] { "ID_CEA_OPTIMIZE", "ID_RUN_SYSTEMS_ANALYSIS", "ID_SYSTEMS_ANALYSIS_INSIGHT", "ID_SYSTEMS_ANALYSIS_RESULTS_INSIGHT" })
                Assert.Contains("[Binding] " + id, console);
            Assert.True(ran);
            Assert.Contains("(TaskDialog_SystemsAnalysis_MissingMassElement)", console);
        }

        [Fact]
        public void RunSystemsAnalysis_WithoutEnergyModel_CancelledCreatesNothing()
        {
            Open("BuildingElements");
            m_session.RunCommand("ID_RUN_SYSTEMS_ANALYSIS");

            Assert.Contains("(TaskDialog_SystemsAnalysis_RequireEAM)", m_console.ToString());
            // With the dialog left unanswered, no main energy analysis detail model exists
            // afterwards.
            Assert.Null(Autodesk.Revit.DB.Analysis.EnergyAnalysisDetailModel.GetMainEnergyAnalysisDetailModel(m_session.Document));
        }

        [Fact]
        public void RunSystemsAnalysis_OnAMassModel_TheCreateLinkAnsweredCreatesTheEnergyModel()
        {
            // the command counts the elements of the category it names by its raw id -2000185
            OpenWith("20 | -2000185 | Mass 1 | 1 | | box 0,0,0 30,20,12\n", "ConceptualMasses", "--answer", "CommandLink1");
            // --answer CommandLink1 picks the dialog's first command link, and this test shows
            // that this choice leads to an energy analysis detail model being created.
            m_session.RunCommand("ID_RUN_SYSTEMS_ANALYSIS");

            Assert.Contains("(TaskDialog_SystemsAnalysis_RequireEAM)", m_console.ToString());
            Assert.Contains("-> CommandLink1", m_console.ToString());
            var model = Autodesk.Revit.DB.Analysis.EnergyAnalysisDetailModel.GetMainEnergyAnalysisDetailModel(m_session.Document);
            // The created model's EnergyModelType is BuildingElement even though the project's
            // mode is ConceptualMasses.
            Assert.Equal("BuildingElement", m_session.Document.GetElement(model.Id).LookupParameter("EnergyModelType").AsString());
        }

        [Fact]
        public void CloudResults_HiddenWithoutTheDebugMode_NoStoredRunSaysSo()
        {
            Open("BuildingElements", "--sign-in", "local.user:token-1");
            // Without the debug mode the command does not run, and RunCommand returns false.
            Assert.False(m_session.RunCommand("ID_SYSTEMS_ANALYSIS_RESULTS_INSIGHT"));

            // Setting the variable mid-test is enough for the same command to run, so it is read
            // when the command runs, not at start-up.
            Environment.SetEnvironmentVariable("HOST_DEBUG_MODES", "ShowInsightXTools");
            Assert.True(m_session.RunCommand("ID_SYSTEMS_ANALYSIS_RESULTS_INSIGHT"));
            Assert.Contains("There are no simulation results available. Please submit one.", m_console.ToString());
        }

        [Fact]
        public void ReportName_EmptyTooLongOrBadCharacters_IsRefused()
        {
            ReportNameValidator validator = new ReportNameValidator();
            Assert.False(validator.Validate("   ", CultureInfo.InvariantCulture).IsValid);
            Assert.False(validator.Validate(new string('a', 81), CultureInfo.InvariantCulture).IsValid);
            Assert.False(validator.Validate("a/b", CultureInfo.InvariantCulture).IsValid);
            // Surrounding spaces are trimmed before the 80 character limit applies: 82 characters
            // with the spaces pass, 81 letters fail, and a name of only spaces counts as empty.
            Assert.True(validator.Validate(" " + new string('a', 80) + " ", CultureInfo.InvariantCulture).IsValid);
        }
    }
}
