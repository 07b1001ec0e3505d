using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SpaceNaming.Tests
{
    /// <summary>
    /// Runs the host stand-in's start with the part's manifest in a temp add-ins folder, runs the bound
    /// command ID_MEP_SPACE_NAMING_UTILITY on a small model, answers the dialog through its own controls
    /// and reads the saved model.
    /// </summary>
    public class SpaceNamingTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "snu-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();

        public SpaceNamingTests()
        {
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "SpaceNaming.dll", "050_SpaceNaming.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        private const string Levels =
            "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n" +
            "2 | OST_Levels | Level 2 | | Elevation=10 | pt 0,0,10\n";

        /// <summary>Runs the host on the model; while the dialog is open, answer(form) drives it.</summary>
        private string[] RunHost(string model, Action<Form> answer)
        {
            string modelPath = Path.Combine(m_dir, "model.txt");
            string savedPath = Path.Combine(m_dir, "saved.txt");
            File.WriteAllText(modelPath, model);

            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "ChoseLev" && f.Visible);
                if (dialog == null) return;
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
            int failed = Host.Program.Main(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Path.Combine(m_dir, "journal.txt"),
                "--model", modelPath, "--save", savedPath, "ID_MEP_SPACE_NAMING_UTILITY"
            });
            timer.Dispose();
            Assert.Equal(0, failed);
            return File.ReadAllLines(savedPath);
        }

        private static T Control<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        private static string Line(string[] saved, int id) => saved.Single(l => l.StartsWith(id + " |"));

        [Fact]
        public void Ok_NamesAndNumbersSpacesAfterTheirRooms()
        {
            string[] saved = RunHost(Levels +
                "10 | OST_Rooms | Office | 1 | Number=101 | box 0,0,0 20,10,9\n" +
                "11 | OST_Rooms | Lobby | 1 | Number=102 | box 20,0,0 30,10,9\n" +
                "20 | OST_MEPSpaces | Space | 1 | Number=1 | pt 5,5,1\n" +
                "21 | OST_MEPSpaces | Space | 1 | Number=2 | pt 15,5,1\n" +
                "22 | OST_MEPSpaces | Space | 1 | Number=3 | pt 25,5,1\n",
                form => Control<Button>(form, "butOk").PerformClick());

            Assert.StartsWith("20 | OST_MEPSpaces | Office-1 | 1 | Number=101-1 |", Line(saved, 20));
            Assert.StartsWith("21 | OST_MEPSpaces | Office-2 | 1 | Number=101-2 |", Line(saved, 21));
            Assert.StartsWith("22 | OST_MEPSpaces | Lobby | 1 | Number=102 |", Line(saved, 22));
            Assert.DoesNotContain("[TaskDialog]", m_console.ToString());
        }

        [Fact]
        public void SpacesWithoutRoom_AreLeftAndWarned()
        {
            string[] saved = RunHost(Levels +
                "10 | OST_Rooms | Office | 1 | Number=101 | box 0,0,0 20,10,9\n" +
                "20 | OST_MEPSpaces | Space | 2 | Number=7 | pt 5,5,11\n",
                form => Control<Button>(form, "butOk").PerformClick());

            Assert.StartsWith("20 | OST_MEPSpaces | Space | 2 | Number=7 |", Line(saved, 20));
            Assert.Contains("[TaskDialog] Warning", m_console.ToString());
        }

        [Fact]
        public void SpecificLevelAndNumberOnly_RenumbersOnlyThatLevel()
        {
            string[] saved = RunHost(Levels +
                "10 | OST_Rooms | Office | 1 | Number=101 | box 0,0,0 20,10,20\n" +
                "20 | OST_MEPSpaces | Space | 1 | Number=1 | pt 5,5,1\n" +
                "21 | OST_MEPSpaces | Space | 2 | Number=2 | pt 5,5,11\n",
                form =>
                {
                    Control<RadioButton>(form, "radNumber").PerformClick();
                    Control<RadioButton>(form, "radSpecLevel").Checked = true;
                    ListBox levels = Control<ListBox>(form, "listLev");
                    levels.SetSelected(levels.Items.IndexOf("Level 2"), true);
                    Control<Button>(form, "butOk").PerformClick();
                });

            Assert.StartsWith("20 | OST_MEPSpaces | Space | 1 | Number=1 |", Line(saved, 20));
            Assert.StartsWith("21 | OST_MEPSpaces | Space | 2 | Number=101 |", Line(saved, 21));
        }
    }
}
