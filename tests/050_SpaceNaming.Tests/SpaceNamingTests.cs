/*
 * Runs the host's Main against a small text model and checks the lines it saves after the command
 * ID_MEP_SPACE_NAMING_UTILITY. Each test gets its own temporary folder for the model, the saved
 * copy, the journal and the user add-ins; the add-ins themselves come from the "addins" folder
 * beside the test binaries. RunHost answers the dialog in one of two ways: it writes a playback
 * journal that clicks OK, or it polls with a WinForms timer for the open "ChoseLev" form and hands
 * it to the test's own callback. Console output is captured for the whole test, so tests can look
 * for "[TaskDialog]" lines, and Dispose puts the console back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SpaceNaming.Tests
{
    /// <summary>
    /// Runs the host stand-in's start with the add-ins folder that the build lays out beside the tests (the
    /// add-in, the dlls it takes along and its manifest; none of them in the tests' own folder), runs the bound
    /// command ID_MEP_SPACE_NAMING_UTILITY on a small model, answers the dialog through the playback journal
    /// or its own controls and reads the saved model.
    /// </summary>
    public class SpaceNamingTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every fact gets its own folder and no two
        /// runs share model or saved files.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "snu-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this is the console writer from
        /// before the redirect, kept for Dispose.
        /// </summary>
        private readonly TextWriter m_out = Console.Out;
        /// <summary>
        /// Takes everything the host writes during the run; the tests search it for "[TaskDialog]".
        /// </summary>
        private readonly StringWriter m_console = new StringWriter();

        public SpaceNamingTests()
        {
            Directory.CreateDirectory(m_dir);
            // The redirect has to be in place before RunHost calls Main, or the host's messages
            // would not reach m_console.
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            // The recursive delete removes the model, the saved copy, the journal, any playback
            // file and the user add-ins folder.
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Two levels with ids 1 and 2 at elevations 0 and 10; rooms and spaces below put 1 or 2 in
        /// their fourth field, and the tests expect each space to be matched only with rooms on
        /// that same level.
        /// </summary>
        private const string Levels =
            "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n" +
            "2 | OST_Levels | Level 2 | | Elevation=10 | pt 0,0,10\n";

        /// <summary>A journal whose add-in event presses the dialog's OK.</summary>
        private const string PressOk =
            "Jrn.AddInEvent \"AddInJournaling\" \"WinformWindow(ChoseLev,Space Naming).WinformButton(0,butOk).Click()\"\n";

        /// <summary>Runs the host on the model; while the dialog is open, answer(form) drives it, else the playback journal presses OK.</summary>
        private string[] RunHost(string model, Action<Form> answer = null)
        {
            // Fixed names are enough here because each test calls RunHost once in its own folder.
            string modelPath = Path.Combine(m_dir, "model.txt");
            string savedPath = Path.Combine(m_dir, "saved.txt");
            File.WriteAllText(modelPath, model);

            Exception failure = null;
            // A WinForms timer ticks through the message loop, so it fires while the host's modal
            // dialog is pumping messages; every 200 ms it checks whether the dialog has appeared.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Returns without doing anything until a form named "ChoseLev" is both open and
                // visible.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "ChoseLev" && f.Visible);
                if (dialog == null) return;
                // The timer is stopped before answer runs, so the callback runs only once even if
                // it pumps messages while clicking.
                timer.Stop();
                try
                {
                    answer(dialog);
                }
                catch (Exception ex)
                {
                    // An exception that escaped the Tick handler would surface inside the host's
                    // message loop, not in the test; it is kept here and the dialog closed, so
                    // Main can return and the exception can be rethrown afterwards.
                    failure = ex;
                    dialog.Close();
                }
            };
            if (answer != null) timer.Start();
            List<string> args = new List<string>
            {
                "--addins", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Path.Combine(m_dir, "journal.txt"),
                "--model", modelPath, "--save", savedPath, "ID_MEP_SPACE_NAMING_UTILITY"
            };
            // With no callback, a playback journal presses OK; InsertRange puts its option at the
            // front, so the command name stays the last argument.
            if (answer == null)
            {
                File.WriteAllText(Path.Combine(m_dir, "playback.txt"), PressOk);
                args.InsertRange(0, new[] { "--playback", Path.Combine(m_dir, "playback.txt") });
            }
            // The test expects a result of 0 from Main.
            int failed = Host.Program.Main(args.ToArray());
            timer.Dispose();
            // The callback's exception is rethrown before the exit-code check, so a failure while
            // driving the dialog is reported first.
            if (failure != null) throw failure;
            Assert.Equal(0, failed);
            return File.ReadAllLines(savedPath);
        }

        /// <summary>
        /// Find with searchAllChildren true also looks inside nested containers; Single throws if
        /// no control, or more than one, has the name.
        /// </summary>
        private static T Control<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// The " |" after the id keeps prefixes apart: for id 2 the prefix is "2 |", which does not
        /// match "20 | …". Single fails if the id is missing or appears twice.
        /// </summary>
        private static string Line(string[] saved, int id) => saved.Single(l => l.StartsWith(id + " |"));

        [Fact]
        public void Ok_NamesAndNumbersSpacesAfterTheirRooms()
        {
            // Office covers x 0–20 and Lobby x 20–30; spaces 20 and 21 (x 5 and 15) both fall in
            // Office, and space 22 (x 25) falls in Lobby.
            string[] saved = RunHost(Levels +
                "10 | OST_Rooms | Office | 1 | Number=101 | box 0,0,0 20,10,9\n" +
                "11 | OST_Rooms | Lobby | 1 | Number=102 | box 20,0,0 30,10,9\n" +
                "20 | OST_MEPSpaces | Space | 1 | Number=1 | pt 5,5,1\n" +
                "21 | OST_MEPSpaces | Space | 1 | Number=2 | pt 15,5,1\n" +
                "22 | OST_MEPSpaces | Space | 1 | Number=3 | pt 25,5,1\n");

            // Two spaces in one room get "-1" and "-2" added to the room's name and number, in the
            // order of their ids; a room's only space gets the name and number without a suffix.
            Assert.StartsWith("20 | OST_MEPSpaces | Office-1 | 1 | Number=101-1 |", Line(saved, 20));
            Assert.StartsWith("21 | OST_MEPSpaces | Office-2 | 1 | Number=101-2 |", Line(saved, 21));
            Assert.StartsWith("22 | OST_MEPSpaces | Lobby | 1 | Number=102 |", Line(saved, 22));
            // When every space finds a room, no task dialog is printed.
            Assert.DoesNotContain("[TaskDialog]", m_console.ToString());
        }

        [Fact]
        public void SpacesWithoutRoom_AreLeftAndWarned()
        {
            // The only room is on level 1, z 0–9; the space is on level 2 at z 11, so no room
            // matches it.
            string[] saved = RunHost(Levels +
                "10 | OST_Rooms | Office | 1 | Number=101 | box 0,0,0 20,10,9\n" +
                "20 | OST_MEPSpaces | Space | 2 | Number=7 | pt 5,5,11\n");

            Assert.StartsWith("20 | OST_MEPSpaces | Space | 2 | Number=7 |", Line(saved, 20));
            Assert.Contains("[TaskDialog] Warning", m_console.ToString());
        }

        [Fact]
        public void SpecificLevelAndNumberOnly_RenumbersOnlyThatLevel()
        {
            // This room's box reaches z 20, so it contains both points; the test expects only the
            // level-2 space to change.
            string[] saved = RunHost(Levels +
                "10 | OST_Rooms | Office | 1 | Number=101 | box 0,0,0 20,10,20\n" +
                "20 | OST_MEPSpaces | Space | 1 | Number=1 | pt 5,5,1\n" +
                "21 | OST_MEPSpaces | Space | 2 | Number=2 | pt 5,5,11\n",
                form =>
                {
                    // PerformClick on a radio button checks it; with this choice the name is
                    // expected to stay "Space" and only the number to change.
                    Control<RadioButton>(form, "radNumber").PerformClick();
                    Control<RadioButton>(form, "radSpecLevel").Checked = true;
                    ListBox levels = Control<ListBox>(form, "listLev");
                    // IndexOf returns -1 if no item has the text "Level 2", and SetSelected would
                    // then throw.
                    levels.SetSelected(levels.Items.IndexOf("Level 2"), true);
                    Control<Button>(form, "butOk").PerformClick();
                });

            Assert.StartsWith("20 | OST_MEPSpaces | Space | 1 | Number=1 |", Line(saved, 20));
            Assert.StartsWith("21 | OST_MEPSpaces | Space | 2 | Number=101 |", Line(saved, 21));
        }
    }
}
