/*
 * Runs the host program with the space naming add-in against a three-element model and answers the
 * add-in's dialog from a WinForms timer. The tests check that a click is journaled, that a
 * played-back click or combo box entry answers a form, and that an add-in's JournalWriter calls
 * reach the host journal. Each test gets its own temporary folder, which Dispose deletes. The
 * console output is discarded, and Dispose restores the original writer.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AddInJournalClient.Tests
{
    /// <summary>
    /// The journal client as the host joins it: at the host stand-in's start the host initializes the
    /// client; a window an add-in shows (part 050's WinForms dialog) is handed to the client to record,
    /// and the add-in events of a played back journal are handed to it to replay.
    /// </summary>
    public class JournalClientTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "jrn-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;

        /// <summary>
        /// A level, a room and a space. The playback test expects the space to come back in the
        /// saved model with the room's name and number.
        /// </summary>
        private const string Model =
            "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n" +
            "10 | OST_Rooms | Office | 1 | Number=101 | box 0,0,0 20,10,9\n" +
            "20 | OST_MEPSpaces | Space | 1 | Number=1 | pt 5,5,1\n";

        /// <summary>
        /// The journal form of a click on butOk in the ChoseLev dialog. The recording and playback
        /// tests both compare against it.
        /// </summary>
        private const string OkClick = "WinformWindow(ChoseLev,Space Naming).WinformButton(0,butOk).Click()";

        public JournalClientTests()
        {
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "SpaceNaming.dll", "050_SpaceNaming.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            File.WriteAllText(Path.Combine(m_dir, "model.txt"), Model);
            // Host output is discarded; Dispose restores the writer saved in m_out.
            Console.SetOut(new StringWriter());
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        private string Journal => Path.Combine(m_dir, "journal.txt");

        /// <summary>Runs the space naming command; once the dialog has been open for answerAfter ms, answer(form) runs.</summary>
        private string[] RunHost(int answerAfter, Action<Form> answer, params string[] options)
        {
            // The host writes the model here through --save, and the caller gets its lines back.
            string saved = Path.Combine(m_dir, "saved.txt");
            DateTime? shownAt = null;
            // A WinForms timer's ticks come through this thread's message loop. They fire while
            // the add-in's modal dialog is pumping messages, which lets the lambda find and act on
            // that dialog.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "ChoseLev" && f.Visible);
                if (dialog == null) return;
                // The first tick that sees the dialog records the time, and answerAfter counts
                // from then. With 300 and 100 ms ticks, the answer comes about three ticks after
                // the dialog first appears.
                shownAt = shownAt ?? DateTime.Now;
                if ((DateTime.Now - shownAt.Value).TotalMilliseconds < answerAfter) return;
                // The timer is stopped before answering, so answer runs only once.
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
            // Extra options go after the fixed arguments, and the command name always comes last.
            int failed = Host.Program.Main(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Journal, "--model", Path.Combine(m_dir, "model.txt"), "--save", saved
            }.Concat(options).Concat(new[] { "ID_MEP_SPACE_NAMING_UTILITY" }).ToArray());
            timer.Dispose();
            Assert.Equal(0, failed);
            return File.ReadAllLines(saved);
        }

        [Fact]
        public void AClickInAnAddInDialog_IsJournaledAsAnAddInEvent()
        {
            // About 300 ms after the dialog opens, clicks its OK button.
            RunHost(300, form => ((Button)form.Controls.Find("butOk", true).Single()).PerformClick());

            string[] journal = File.ReadAllLines(Journal);
            // The click must appear twice in the journal: as a replayable add-in event and as a UI
            // comment line.
            Assert.Contains("Jrn.AddInEvent \"AddInJournaling\" \"" + OkClick + "\"", journal);
            Assert.Contains("' UI: WinFormEvent WinformWindow ChoseLev WinformButton butOk Click()", journal);
        }

        [Fact]
        public void APlayedBackClick_AnswersTheDialog()
        {
            string playback = Path.Combine(m_dir, "playback.txt");
            File.WriteAllLines(playback, new[] { "' recorded", "Jrn.AddInEvent \"AddInJournaling\" \"" + OkClick + "\"" });

            // The 10 s wait is only a fallback. The played-back click is expected to answer the
            // dialog first; otherwise the form is closed unanswered and the saved space would keep
            // its old name.
            string[] saved = RunHost(10000, form => form.Close(), "--playback", playback);

            // The space has taken the room's name and number.
            Assert.Contains(saved, l => l.StartsWith("20 | OST_MEPSpaces | Office | 1 | Number=101 |"));
            Assert.Contains("' playback: " + OkClick, File.ReadAllLines(Journal));
        }

        /// <summary>An editable combo box's typed text that matched no item (recorded as index -1), played into an add-in's form.</summary>
        [Fact]
        public void APlayedBackTextMatchingNoItem_IsPutIntoTheComboBox()
        {
            string playback = Path.Combine(m_dir, "playback.txt");
            // Index -1 with the text Roof is the recorded form of typed text that matches no item.
            File.WriteAllLines(playback, new[] { "Jrn.AddInEvent \"AddInJournaling\" \"WinformWindow(Pick,Pick).WinformComboBox(0,cboLevel).SelectItem(-1,Roof)\"" });
            // A session started directly, with an add-ins folder that is never created. The
            // playback then goes to the form this test shows itself.
            var session = new Host.Session(Host.Options.Parse(new[]
            {
                "--addins", Path.Combine(m_dir, "none"), "--user-addins", Path.Combine(m_dir, "user"), "--journal", Journal, "--playback", playback
            }));
            session.Start();
            int index = 0;
            string text = null;
            var box = new ComboBox { Name = "cboLevel" };
            box.Items.AddRange(new object[] { "Level 1", "Level 2" });
            // Starting on item 0 means the assertions show that playback changed both the index
            // and the text.
            box.SelectedIndex = 0;
            using (var form = new Form { Name = "Pick", Text = "Pick" })
            using (var timer = new Timer { Interval = 2000 })
            {
                form.Controls.Add(box);
                // After 2 s the tick reads the box and closes the form, which ends ShowDialog.
                timer.Tick += (s, e) => { index = box.SelectedIndex; text = box.Text; form.Close(); };
                timer.Start();
                form.ShowDialog();
            }
            session.Shutdown();

            Assert.Equal(-1, index);
            Assert.Equal("Roof", text);
        }

        [Fact]
        public void AnAddInsJournalWrites_LandInTheHostJournal()
        {
            // A session with no add-ins and no playback; only the add-in journal writes are
            // checked.
            var session = new Host.Session(Host.Options.Parse(new[]
            {
                "--addins", Path.Combine(m_dir, "none"), "--user-addins", Path.Combine(m_dir, "user"), "--journal", Journal
            }));
            session.Start();
            JournalWriter.WriteComment("{0} loaded {1} families", "Content", 3);
            JournalWriter.WriteAsyncEvent("Download finished", () => { });
            // The format arguments are filled in before the line is written, as 6000 in the
            // expected journal line shows.
            JournalWriter.WriteAddInEvent("AddInJournaling.Sleep({0})", false, 6000);
            session.Shutdown();

            string[] journal = File.ReadAllLines(Journal);
            Assert.Contains("' Content loaded 3 families", journal);
            Assert.Contains("Jrn.AddInAsyncEvent \"Download finished\"", journal);
            Assert.Contains("Jrn.AddInEvent \"AddInJournaling\" \"AddInJournaling.Sleep(6000)\"", journal);
        }
    }
}
