/*
 * Runs the host program with the converter add-in on a two-element model. On startup the add-in
 * must create the ribbon panel and button, bind the link commands and register the about command.
 * An import button appears only when HOST_DEBUG_MODES names the import command. Running FormItLink
 * with no program to open a web page fails and sends two analytics posts. Dispose clears the
 * debug-mode variable, then releases the host run.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Xunit;

namespace FormItConverter.Tests
{
    public class FormItConverterTests : IDisposable
    {
        /// <summary>
        /// A level and a floor plan view element, enough for the add-in to start.
        /// </summary>
        private const string Model = "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n2 | OST_Views | Level 1 | 1 | ViewType=FloorPlan |\n";
        private readonly HostRun m_host = new HostRun();

        public void Dispose()
        {
            // Cleared so the debug mode one test sets does not carry into the next; setting null
            // removes the variable.
            Environment.SetEnvironmentVariable("HOST_DEBUG_MODES", null);
            m_host.Dispose();
        }

        [Fact]
        public void Startup_MakesThePanelBindsTheLinkCommandsAndRegistersTheAboutCommand()
        {
            Assert.Equal(0, m_host.Run(Model));

            string console = m_host.Console_;
            Assert.Contains("FormItConverter (FormItConverter.Ribbon) Application: OnStartup -> Succeeded", console);
            Assert.Contains("[Ribbon] Add-Ins / Formit Converter Panel Title / Convert RFA Button Name \"Convert RFA Button Text1\nConvert RFA Button Text2\" -> RFAToAXMAddon.RFAToAXMCommand", console);
            // Without the debug mode there is no import button.
            Assert.DoesNotContain("Import AXM Button Name", console);
            Assert.Contains("[Binding] ID_LAUNCH_FORMIT", console);
            Assert.Contains("[Binding] ID_EDIT_IN_FORMIT", console);
            Assert.Contains("[Command] FormItLink (FormItConverter.FormItLink)", console);
        }

        [Fact]
        public void Startup_InTheImportDebugMode_AddsTheImportButton()
        {
            Environment.SetEnvironmentVariable("HOST_DEBUG_MODES", "EnableImportFormItCommand");
            Assert.Equal(0, m_host.Run(Model));

            Assert.Contains("/ Import AXM Button Name \"Import AXM Button Text1\nImport AXM Button Text2\" -> AXMImportorAddon.AXMImportorCommand", m_host.Console_);
        }

        [Fact]
        public void FormItLink_WithoutAUrlOpener_FailsAndReportsTheFailure()
        {
            // the machine has no program to open a web page with (no xdg-open), so opening the add-in page throws
            Assert.Equal(1, m_host.Run(Model, "FormItLink"));
            // Both posts are awaited, and Contains checks each one without depending on which
            // arrived first.
            List<NameValueCollection> posts = new List<NameValueCollection> { m_host.ReceivePost(), m_host.ReceivePost() };

            Assert.Contains("FormItConverter.FormItLink: Failed", m_host.Console_);
            Assert.Contains(posts, p => p["ec"] == "ConvertFileException" && p["ea"] == "Exception");
            Assert.Contains(posts, p => p["ec"] == "UserEvent" && p["ea"] == "About" && p["el"] == "Failed to load FormIt Add-In page.");
        }
    }
}
