/*
 * Copies the two server assemblies and the manifest into each test's own add-ins folder, runs the
 * host's Main with HOST_PRESSURE_DROP on a one-line-per-element model, and reads the saved lines
 * back. Each fitting or accessory line picks a calculation server through its Server parameter,
 * and table-based servers look up KFactorTable or AshraeTable lines by part type. The tests check
 * the Coefficient and Pressure Drop values written at the end of each line, the exit code kept in
 * m_failed, and the console message when a calculation fails.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace FittingAndAccessoryCalculationServers.Tests
{
    /// <summary>
    /// Runs the host stand-in's start with the part's manifest; on HOST_PRESSURE_DROP the host asks the server
    /// each fitting names for its loss coefficient and writes Coefficient and Pressure Drop (coefficient x
    /// velocity pressure) into the saved model.
    /// </summary>
    public class PressureDropServerTests : IDisposable
    {
        /// <summary>
        /// GUID strings that the model lines pass as their Server= value.
        /// </summary>
        private const string PipeNotDefined = "61E7B8E1-16D1-4FE4-82F0-327AF736323F";
        private const string PipeKFactorTable = "51DD5E98-A9DD-464B-B286-4A37953610BF";
        private const string PipeSpecificCoefficient = "32D58662-B467-4F7B-B728-F6AD7B7BA5E3";
        private const string PipeSpecificLoss = "16F4F7BE-0AC0-461D-A9A4-1D3511CD280E";
        private const string DuctNotDefined = "76EFF5DA-2E71-45F7-B940-CC5716328BA0";
        private const string DuctAshraeTable = "871DECEB-403C-4957-BC2A-1D15727E84A4";
        private const string DuctSpecificCoefficient = "19ACC04B-22C3-4A19-B702-CB7D059EFEA2";
        private const string DuctSpecificLoss = "FD7B53F1-D27C-49C2-8C24-EC01E1D36DA5";

        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "pdrop-" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();
        /// <summary>
        /// The result of the last Main call; RunHost keeps it rather than asserting, so a test can
        /// expect 0 or 1.
        /// </summary>
        private int m_failed;

        public PressureDropServerTests()
        {
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Only these three files go into the add-ins folder; File.Copy throws if any of them
            // is missing from the bin folder.
            foreach (string file in new[] { "FittingAndAccessoryCalculationServers.dll", "FittingAndAccessoryCalculationManaged.dll", "054_FittingAndAccessoryCalculationSe.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            Console.SetOut(m_console);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        private string[] RunHost(string model)
        {
            string modelPath = Path.Combine(m_dir, "model.txt");
            string savedPath = Path.Combine(m_dir, "saved.txt");
            File.WriteAllText(modelPath, model);
            m_failed = Host.Program.Main(new[]
            {
                "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
                "--journal", Path.Combine(m_dir, "journal.txt"), "--model", modelPath, "--save", savedPath, "HOST_PRESSURE_DROP"
            });
            // The saved model is read even when Main reports a failure; the failing-table test
            // depends on the file still being written.
            return File.ReadAllLines(savedPath);
        }

        private static string Line(string[] saved, int id) => saved.Single(l => l.StartsWith(id + " |"));

        [Fact]
        public void PipeServers_GiveTheirCoefficients()
        {
            // A gives 0.5 × 12 = 6. B has no KFactor. C gives 30 / 12 = 2.5. D uses the Elbow
            // table, interpolating halfway between 1:0.5 and 2:1 at diameter 1.5 to get 0.75, so
            // 7.5. The Tee table does not match D's part type.
            string[] saved = RunHost(
                "50 | PipeFitting | A | | Server=" + PipeSpecificCoefficient + ";KFactor=0,5;Velocity Pressure=12 | \n" +
                "51 | PipeFitting | B | | Server=" + PipeSpecificCoefficient + ";Velocity Pressure=12 | \n" +
                "52 | PipeAccessory | C | | Server=" + PipeSpecificLoss + ";PressureLoss=30;Velocity Pressure=12 | \n" +
                "53 | PipeFitting | D | | Server=" + PipeKFactorTable + ";Part Type=Elbow;Diameter=1.5;Velocity Pressure=10 | \n" +
                "54 | PipeFitting | E | | Server=" + PipeNotDefined + ";Velocity Pressure=10 | \n" +
                "60 | KFactorTable | Tee table | | Part Type=Tee;Table=1:9 | \n" +
                "61 | KFactorTable | Elbow table | | Part Type=Elbow;Table=1:0.5,2:1 | \n");

            Assert.Equal(0, m_failed);
            // The written value 0,5 is left as it is in KFactor but is read as the coefficient
            // 0.5; Coefficient and then Pressure Drop are added after the existing parameters.
            Assert.EndsWith("KFactor=0,5;Velocity Pressure=12;Coefficient=0.5;Pressure Drop=6 |", Line(saved, 50).TrimEnd());
            // A missing KFactor is written as 0.0, which gives a coefficient of 0.
            Assert.EndsWith("Velocity Pressure=12;KFactor=0.0;Coefficient=0;Pressure Drop=0 |", Line(saved, 51).TrimEnd());
            Assert.EndsWith("Coefficient=2.5;Pressure Drop=30 |", Line(saved, 52).TrimEnd());
            // The chosen table's name is recorded in the line before the results.
            Assert.EndsWith("KFactorTableName=Elbow table;Coefficient=0.75;Pressure Drop=7.5 |", Line(saved, 53).TrimEnd());
            Assert.EndsWith("Coefficient=0;Pressure Drop=0 |", Line(saved, 54).TrimEnd());
        }

        [Fact]
        public void DuctServers_GiveTheirCoefficients()
        {
            // A gives 1.25 × 4 = 5. B gives 2.5 / 5 = 0.5, so 2.5. C, at diameter 3 between 2:0.5
            // and 4:1.5, gives 1, so 1 × 2 = 2. D gets 0.
            string[] saved = RunHost(
                "70 | DuctFitting | A | | Server=" + DuctSpecificCoefficient + ";SpecificCoefficient=1.25;Velocity Pressure=4 | \n" +
                "71 | DuctAccessory | B | | Server=" + DuctSpecificLoss + ";PressureLoss=2.5;Velocity Pressure=5 | \n" +
                "72 | DuctFitting | C | | Server=" + DuctAshraeTable + ";Part Type=Transition;Diameter=3;Velocity Pressure=2 | \n" +
                "73 | DuctFitting | D | | Server=" + DuctNotDefined + ";Velocity Pressure=2 | \n" +
                "80 | AshraeTable | SR4-1 | | Part Type=Transition;Table=2:0.5,4:1.5 | \n");

            Assert.Equal(0, m_failed);
            Assert.EndsWith("Coefficient=1.25;Pressure Drop=5 |", Line(saved, 70).TrimEnd());
            Assert.EndsWith("Coefficient=0.5;Pressure Drop=2.5 |", Line(saved, 71).TrimEnd());
            Assert.EndsWith("AshraeTableName=SR4-1;Coefficient=1;Pressure Drop=2 |", Line(saved, 72).TrimEnd());
            Assert.EndsWith("Coefficient=0;Pressure Drop=0 |", Line(saved, 73).TrimEnd());
        }

        [Fact]
        public void SpecificLoss_AtZeroVelocityPressure_GivesZeroCoefficient()
        {
            // The test expects a coefficient of 0 here, not PressureLoss divided by a velocity
            // pressure of 0.
            string[] saved = RunHost("52 | PipeAccessory | C | | Server=" + PipeSpecificLoss + ";PressureLoss=30;Velocity Pressure=0 | \n");

            Assert.EndsWith("Coefficient=0;Pressure Drop=0 |", Line(saved, 52).TrimEnd());
        }

        [Fact]
        public void KFactorTable_WithoutTableOfThePartType_FailsAndKeepsAnEmptyTableName()
        {
            // The only table is for Elbow, so part type Cross finds none.
            string[] saved = RunHost(
                "53 | PipeFitting | D | | Server=" + PipeKFactorTable + ";Part Type=Cross;Diameter=1.5;Velocity Pressure=10 | \n" +
                "61 | KFactorTable | Elbow table | | Part Type=Elbow;Table=1:0.5,2:1 | \n");

            // The host's result becomes 1, and no Coefficient or Pressure Drop is added; only an
            // empty KFactorTableName is written.
            Assert.Equal(1, m_failed);
            Assert.Contains("'D' (53) by Pipe K Factor Table: not calculated", m_console.ToString());
            Assert.EndsWith("Velocity Pressure=10;KFactorTableName= |", Line(saved, 53).TrimEnd());
        }
    }
}
