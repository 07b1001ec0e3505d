/*
 * Runs the partitions view model against a document opened by a host session that has loaded the
 * numbering add-in. The constructor installs the WPF type resolver, copies the add-in into a fresh
 * add-ins folder, writes the model, redirects console output and opens the model. Dispose undoes
 * these steps. Each test opens a view model and edits names, start numbers, digits, gap closing or
 * the search filter, then calls Save. It reads results back through Numbers, or by opening a new
 * view model on the same document. Bindings and task dialogs show up as lines in the captured
 * console text, which the tests search.
 */
extern alias shim;
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using BIM.Numbering.UI.Partitioning;
using Xunit;

namespace BIM.Numbering.UI.Tests
{
    /// <summary>
    /// Starts the host stand-in with the numbering add-in (it binds ID_NUMBERING_REINF_PARTITIONS), opens a
    /// model with rebar, a fabric sheet and a coupler in numbering partitions, and runs the partitions dialog's
    /// view model on it (the WPF window does not run here; Mono's WPF types come from the test shims).
    /// </summary>
    public class ReinfPartitionsViewModelTests : IDisposable
    {
        /// <summary>
        /// Partition A holds rebar 1–3 and fabric 5, B holds rebar 1 and 3 (a gap at 2), and C
        /// holds only a coupler numbered 2. Every expected number below derives from these lines.
        /// </summary>
        private const string Model =
            "1 | OST_Rebar | Bar | | Partition=A;Rebar Number=1 |\n" +
            "2 | OST_Rebar | Bar | | Partition=A;Rebar Number=2 |\n" +
            "3 | OST_Rebar | Bar | | Partition=A;Rebar Number=3 |\n" +
            "4 | OST_Rebar | Bar | | Partition=B;Rebar Number=1 |\n" +
            "5 | OST_Rebar | Bar | | Partition=B;Rebar Number=3 |\n" +
            "6 | OST_FabricReinforcement | Sheet | | Partition=A;Rebar Number=5 |\n" +
            "7 | OST_Coupler | Coupler | | Partition=C;Rebar Number=2 |\n";

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, console
        /// capture and session.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "rnum-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can restore the console after capture.
        /// </summary>
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();
        private readonly Host.Session m_session;

        public ReinfPartitionsViewModelTests()
        {
            shim::WpfTypeShim.Resolver.Install();
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Placing the add-in and its manifest in the add-ins folder is what makes the session
            // load it; the binding line is checked in the first test.
            foreach (string file in new[] { "BIMNumberingUI.dll", "070_BIMNumberingUI.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            File.WriteAllText(Path.Combine(m_dir, "model.txt"), Model);
            // Redirected before Start so the binding line printed while loading add-ins is
            // captured.
            Console.SetOut(m_console);
            m_session = new Host.Session(Host.Options.Parse(new[]
            {
                "--addins", addins, "--user-addins", Path.Combine(m_dir, "user"), "--journal", Path.Combine(m_dir, "journal.txt")
            }));
            m_session.Start();
            m_session.OpenModel(Path.Combine(m_dir, "model.txt"));
        }

        public void Dispose()
        {
            // The session is shut down before its journal's folder is deleted.
            m_session.Shutdown();
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Each call reads the document afresh, which lets tests see what Save wrote.
        /// </summary>
        private ReinfPartitionsViewModel Open() => new ReinfPartitionsViewModel(m_session.Document);

        /// <summary>
        /// Single throws if the name is missing or repeated.
        /// </summary>
        private static ReinforcementPartition Partition(ReinfPartitionsViewModel vm, string name) => vm.Partitions.Single(p => p.Name == name);

        /// <summary>Partition and number of each element, e.g. "1:A1 2:A2".</summary>
        private string Numbers(params int[] ids) => string.Join(" ", ids.Select(id =>
        {
            // For example, after B merges into A, element 5 gives "5:A6". Both parameters are read
            // as strings.
            Element e = m_session.Document.GetElement(new ElementId(id));
            return id + ":" + e.LookupParameter("Partition").AsString() + e.LookupParameter("Rebar Number").AsString();
        }));

        [Fact]
        public void Load_ListsThePartitionsWithTheirNumbers()
        {
            Assert.Contains("[Binding] ID_NUMBERING_REINF_PARTITIONS", m_console.ToString());

            ReinfPartitionsViewModel vm = Open();

            Assert.Equal(new[] { "A", "B", "C" }, vm.Partitions.Select(p => p.Name));
            // Used numbers are listed as first-last ranges joined by ", ". A's 1,2,3 gives "1-3";
            // B's 1 and 3 gives "1-1, 3-3".
            Assert.Equal("1-3", Partition(vm, "A").Rebar.UsedNumberDetails);
            Assert.Equal("5-5", Partition(vm, "A").Fabric.UsedNumberDetails);
            Assert.Equal("1-1, 3-3", Partition(vm, "B").Rebar.UsedNumberDetails);
            // C holds only the coupler, so its rebar group has no numbers.
            Assert.False(Partition(vm, "C").Rebar.HasNumbers);
            Assert.True(vm.HasGaps);
            Assert.False(vm.IsDirty);
        }

        [Fact]
        public void Save_RenamesAndAppendsOntoAnExistingPartition()
        {
            ReinfPartitionsViewModel vm = Open();
            // "A " with its trailing space still lands on the existing A, so B is merged into it.
            Partition(vm, "B").NewName = "A ";
            Partition(vm, "C").NewName = "D";
            Assert.True(vm.IsDirty);

            Assert.True(vm.Save());

            // B's numbers follow A's highest; the merge was confirmed in a task dialog
            Assert.Equal("3:A3 4:A4 5:A6 7:D2", Numbers(3, 4, 5, 7));
            Assert.Contains("[TaskDialog] Partition Merge", m_console.ToString());
            Assert.Equal(new[] { "A", "D" }, Open().Partitions.Select(p => p.Name));
        }

        [Fact]
        public void Save_MergesPartitionsRenamedToOneNewName()
        {
            ReinfPartitionsViewModel vm = Open();
            Partition(vm, "A").NewName = "X";
            Partition(vm, "B").NewName = "X";

            Assert.True(vm.Save());

            // A keeps 1 and 3, B is shifted by 3 to 4 and 6, and the fabric sheet keeps 5 in its
            // own group.
            Assert.Equal("1:X1 3:X3 4:X4 5:X6 6:X5", Numbers(1, 3, 4, 5, 6));
        }

        [Fact]
        public void Save_ShiftsStartNumbersAndKeepsTheDigits()
        {
            ReinfPartitionsViewModel vm = Open();
            // Only A's rebar start changes: 1→10 and 3→12. The fabric's 5 stays, and the stored
            // numbers stay unpadded while the schema records 3 digits.
            Partition(vm, "A").Rebar.NewStartNumber = "10";
            vm.NewMinimumNumberOfDigits = 3;
            Assert.True(vm.IsDirty);

            Assert.True(vm.Save());

            Assert.Equal("1:A10 3:A12 6:A5", Numbers(1, 3, 6));
            Assert.Equal(3, NumberingSchema.GetMinimumNumberOfDigits(m_session.Document));
        }

        [Fact]
        public void Save_LeavesAnInvalidStartNumberAndSavesTheOtherEdits()
        {
            ReinfPartitionsViewModel vm = Open();
            // "x" is not a number, so A is left as it was. Save still returns true and B's rename
            // is written.
            Partition(vm, "A").Rebar.NewStartNumber = "x";
            Partition(vm, "B").NewName = "D";

            Assert.True(vm.Save());

            Assert.Equal("1:A1 4:D1", Numbers(1, 4));
        }

        [Fact]
        public void ClosingAllGaps_RenumbersOnlyPartitionsWithGaps()
        {
            ReinfPartitionsViewModel vm = Open();
            // Setting the flag marks only partitions with gaps: B (1,3) but not A (1,2,3). Closing
            // then turns B's 3 into 2.
            vm.IsClosingAllGaps = true;

            Assert.True(Partition(vm, "B").IsClosingGaps);
            Assert.False(Partition(vm, "A").IsClosingGaps);
            Assert.True(vm.Save());

            Assert.Equal("4:B1 5:B2", Numbers(4, 5));
        }

        [Fact]
        public void Save_WritesEditsOfPartitionsHiddenByTheSearch()
        {
            ReinfPartitionsViewModel vm = Open();
            Partition(vm, "A").Rebar.NewStartNumber = "10";
            // The filter "b" matches B only, hiding A; Save still writes A's edit.
            vm.SearchFilter = "b";
            Assert.Equal(new[] { "B" }, vm.Partitions.Select(p => p.Name));

            Assert.True(vm.Save());

            Assert.Equal("1:A10 3:A12", Numbers(1, 3));
        }

        [Fact]
        public void IsDirty_StaysWhenTheSearchHidesTheEditedPartition()
        {
            ReinfPartitionsViewModel vm = Open();
            Partition(vm, "A").NewName = "D";
            vm.SearchFilter = "b";

            Assert.True(vm.IsDirty);
        }

        [Fact]
        public void SwappedNames_WithOneHiddenByTheSearch_AreRefused()
        {
            ReinfPartitionsViewModel vm = Open();
            // The swap is detected even though A is hidden by the time B is renamed.
            Partition(vm, "A").NewName = "B";
            vm.SearchFilter = "b";
            Partition(vm, "B").NewName = "A";

            Assert.False(vm.Save());

            Assert.Contains("[TaskDialog] Illegal Partition Rename Title", m_console.ToString());
        }

        [Fact]
        public void SwappedNames_AreRefusedAndNothingChanges()
        {
            ReinfPartitionsViewModel vm = Open();
            Partition(vm, "A").NewName = "B";
            Partition(vm, "B").NewName = "A";

            // A refused Save returns false and leaves both the numbers and the document's modified
            // flag untouched.
            Assert.False(vm.Save());

            Assert.Contains("[TaskDialog] Illegal Partition Rename Title", m_console.ToString());
            Assert.Equal("1:A1 4:B1", Numbers(1, 4));
            Assert.False(m_session.Document.IsModified);
        }
    }
}
