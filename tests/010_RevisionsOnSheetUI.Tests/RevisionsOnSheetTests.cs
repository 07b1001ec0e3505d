using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using RevisionsOnSheetUI.Settings;
using Xunit;

namespace RevisionsOnSheetUI.Tests
{
    /// <summary>
    /// Starts the host stand-in with the add-in (its server becomes the active revisions-on-sheet UI server
    /// once the application is initialized), opens a model with revisions, sheets and a revision cloud, and
    /// runs the dialog's binding on the selected sheets (the WPF dialog itself does not run here).
    /// </summary>
    public class RevisionsOnSheetTests : IDisposable
    {
        private const string Model =
            "1 | OST_Revisions | Rev A | | Sequence=1;Date=01.02 |\n" +
            "2 | OST_Revisions | Rev B | | Sequence=2;Date=03.04 |\n" +
            "3 | OST_Revisions | Rev C | | Sequence=3;Date=05.06 |\n" +
            "10 | OST_Sheets | A101 | | Additional Revisions=1 |\n" +
            "11 | OST_Sheets | A102 | | Additional Revisions=1,3 |\n" +
            "20 | OST_RevisionClouds | Cloud | | Revision=2;View=10 |\n";

        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "ros-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();
        private readonly Host.Session m_session;

        public RevisionsOnSheetTests()
        {
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "RevisionsOnSheetUI.dll", "010_RevisionsOnSheetUI.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            File.WriteAllText(Path.Combine(m_dir, "model.txt"), Model);
            Console.SetOut(m_console);
            m_session = new Host.Session(Host.Options.Parse(new[]
            {
                "--addins", addins, "--user-addins", Path.Combine(m_dir, "user"), "--journal", Path.Combine(m_dir, "journal.txt"),
                "--pick", "#10", "--pick", "#11"   // the selected sheets
            }));
            m_session.Start();
            m_session.OpenModel(Path.Combine(m_dir, "model.txt"));
        }

        public void Dispose()
        {
            m_session.Shutdown();
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        private RevisionsOnSheetSettingsBinding Open() => new RevisionsOnSheetSettingsBinding(m_session.Document,
            new List<ViewSheet> { (ViewSheet)m_session.Document.GetElement(new ElementId(10)), (ViewSheet)m_session.Document.GetElement(new ElementId(11)) });

        private string Additional(int sheet) => string.Join(",", ((ViewSheet)m_session.Document.GetElement(new ElementId(sheet))).GetAdditionalRevisionIds().Select(i => i.ToString()));

        [Fact]
        public void HostCommand_ReachesTheServersDialog_SaveChangesSetsTheSelectedSheetsAdditionalRevisions()
        {
            // the host asks the add-in's server, made active at the start, to show its dialog for the selected
            // sheets; the dialog is WPF and ends the command here: its binding runs below on the same sheets
            Assert.False(m_session.RunCommand("HOST_REVISIONS_ON_SHEET"));
            Assert.Contains("[RevisionsOnSheet] Revisions on Sheet: dialog for 10, 11\n  HOST_REVISIONS_ON_SHEET failed: ", m_console.ToString().Replace("\r", ""));
            Assert.Contains("PresentationFramework", m_console.ToString());

            RevisionsOnSheetSettingsBinding binding = Open();
            Assert.Equal(new[] { "Rev A", "Rev B", "Rev C" }, binding.Revisions.Select(r => r.Name));
            Assert.Equal(new bool?[] { true, null, null }, binding.Revisions.Select(r => r.IsRevisionOnSheet));

            binding.Revisions[0].IsRevisionOnSheet = false;   // Rev A off both sheets
            binding.Revisions[2].IsRevisionOnSheet = true;    // Rev C on both
            binding.SaveChanges();

            Assert.Equal("3", Additional(10));
            Assert.Equal("3", Additional(11));
            Assert.Contains("[Analytics]", m_console.ToString());
        }

        [Fact]
        public void RevisionOfACloud_IsNotAddedToTheSheetWithTheCloud()
        {
            RevisionsOnSheetSettingsBinding binding = Open();
            RevisionWrapper revB = binding.Revisions[1];
            Assert.True(revB.CloudsForceIndeterminate);
            Assert.True(revB.CanManuallyAddRevision);   // only one of the two sheets has its cloud

            revB.IsRevisionOnSheet = true;
            binding.SaveChanges();

            Assert.Equal("1", Additional(10));
            Assert.Equal("1,3,2", Additional(11));
        }

        [Fact]
        public void Unchanged_OpensNoTransaction()
        {
            Open().SaveChanges();

            Assert.False(m_session.Document.IsModified);
        }
    }
}
