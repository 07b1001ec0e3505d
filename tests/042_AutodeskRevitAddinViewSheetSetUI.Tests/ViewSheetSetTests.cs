/*
 * Tests for the view/sheet set add-in, run against a live host session. For each test, the
 * constructor makes a fresh temp folder and copies the add-in assembly and its manifest into it.
 * It then writes the model text, redirects console output, starts the session, opens the model and
 * builds one ViewSheetSetUIData over the document. Tests change a view model's filters and current
 * set, then save through ViewSheetSetUtility and check the document's ViewSheetSet elements and
 * the stored default and in-session data. Dispose shuts the session down before it restores the
 * console and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.Addin.ViewSheetSetUI.Controller;
using Autodesk.Revit.Addin.ViewSheetSetUI.Model;
using Autodesk.Revit.Addin.ViewSheetSetUI.ViewModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace ViewSheetSetUI.Tests
{
    /// <summary>
    /// Starts the host stand-in with the add-in (its server becomes the active view/sheet set UI server once the
    /// application is initialized), opens a model with views, sheets, a saved set and two sheet organizations,
    /// and runs what the WPF dialog drives (its view model and the save) on the host's document.
    /// </summary>
    [Collection("Console")]
    public class ViewSheetSetTests : IDisposable
    {
        /// <summary>
        /// One element per line, as '|'-separated fields that start with its element id. The
        /// assertions rely on these ids: sets 30 to 32 list their views by id, and organization 41
        /// is the one marked Current.
        /// </summary>
        private const string Model =
            "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n" +
            "11 | OST_Views | Level 1 | 1 | ViewType=FloorPlan |\n" +
            "12 | OST_Views | Level 2 | 1 | ViewType=FloorPlan |\n" +
            "13 | View3D | Model | | |\n" +
            "21 | OST_Sheets | Architecture | | Sheet Number=A102 |\n" +
            "22 | OST_Sheets | Cover | | Sheet Number=A101 |\n" +
            "30 | ViewSheetSet | Set A | | Views=12,11;Automatic=0 |\n" +
            "31 | ViewSheetSet | Set C | | Views=22;Automatic=0 |\n" +
            "32 | ViewSheetSet | Set D | | Views=13;Automatic=0 |\n" +
            "40 | BrowserOrganization | By name | | Type=Sheets;Sort By=Name |\n" +
            "41 | BrowserOrganization | By number | | Type=Sheets;Sort By=Sheet Number;Current=1 |\n";

        /// <summary>
        /// A unique folder per test instance keeps runs from sharing add-in, model or journal
        /// files. Dispose removes it.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "vss-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor redirects the console, so Dispose can put the real
        /// writer back.
        /// </summary>
        private readonly TextWriter m_out = Console.Out;
        private readonly StringWriter m_console = new StringWriter();
        private readonly Host.Session m_session;
        /// <summary>
        /// The same data object is passed to every view model and to every Save. Because of that,
        /// the default set id and in-session ids that a save stores can be read back here.
        /// </summary>
        private readonly ViewSheetSetUIData m_data;

        public ViewSheetSetTests()
        {
            // The host loads add-ins from this folder, so copying the dll and manifest from the
            // test output folder is what makes the add-in start with the session.
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in new[] { "Autodesk.Revit.Addin.ViewSheetSetUI.dll", "042_AutodeskRevitAddinViewSheetSetUI.addin" })
                File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
            File.WriteAllText(Path.Combine(m_dir, "model.txt"), Model);
            // Redirected before Start, so startup output is captured as well as the command output
            // that the first test checks.
            Console.SetOut(m_console);
            m_session = new Host.Session(Host.Options.Parse(new[]
            {
                "--addins", addins, "--user-addins", Path.Combine(m_dir, "user"), "--journal", Path.Combine(m_dir, "journal.txt")
            }));
            // The session must be started before a model can be opened, and the model must be open
            // before Doc is usable.
            m_session.Start();
            m_session.OpenModel(Path.Combine(m_dir, "model.txt"));
            // Built only after OpenModel, because it wraps the session's open document.
            m_data = new ViewSheetSetUIData(Doc);
        }

        public void Dispose()
        {
            // The journal file lives in m_dir, so the session is shut down before the folder is
            // deleted.
            m_session.Shutdown();
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        private Document Doc => m_session.Document;

        private ViewSheetSetViewModel Open() => new ViewSheetSetViewModel(Doc, m_data);

        /// <summary>
        /// toSettings is true when model sets are saved. The in-session test passes false, and then
        /// only the session set is stored, the model keeps its three sets and no default id is set.
        /// </summary>
        private TransactionStatus Save(ViewSheetSetViewModel vm, bool toSettings, params ViewSheetSetEntity[] deleted)
            => ViewSheetSetUtility.SaveViewSheetSets(Doc, m_data, vm, deleted.ToList(), toSettings);

        /// <summary>
        /// Returns null when no set has exactly this name; the comparison is case-sensitive.
        /// SingleOrDefault throws if two sets share the name.
        /// </summary>
        private ViewSheetSet Set(string name) => new FilteredElementCollector(Doc).OfClass(typeof(ViewSheetSet)).Cast<ViewSheetSet>().SingleOrDefault(s => s.Name == name);

        private static long[] Ids(IEnumerable<View> views) => views.Select(v => v.Id.Value).ToArray();

        [Fact]
        public void HostCommand_ReachesTheServersDialog_NewSetOfTheSheetsIsSavedAutoSortedAndMadeCurrent()
        {
            // the host asks the add-in's server, made active at the start, to show its dialog; the dialog is WPF
            // and ends the command here: what it drives runs below on the host's document
            Assert.False(m_session.RunCommand("HOST_VIEW_SHEET_SET"));
            // Carriage returns are stripped so the expected "\n" matches whatever newline the
            // console writer used.
            Assert.Contains("[ViewSheetSet] ViewSheetSet UI: dialog\n  HOST_VIEW_SHEET_SET failed: ", m_console.ToString().Replace("\r", ""));
            // The failure text names the WPF assembly, which shows the command got as far as the
            // server's dialog before failing.
            Assert.Contains("PresentationFramework", m_console.ToString());

            ViewSheetSetViewModel vm = Open();
            // A freshly opened view model starts on the in-session set.
            Assert.True(vm.CurrentViewSheetSetEntity.InSession);
            Assert.Equal(new[] { 11L, 12L, 13L, 22L, 21L }, vm.PrintableViews.Select(v => v.Id.Value));   // by view type, then title

            // what the dialog's New button adds: an auto-sorted set with the current organizations
            var created = new NewlyCreatedViewSheetSetEntity("Set B", new List<ElementId>(), true, vm.DefaultSheetSchemaId, vm.DefaultViewSchemaId);
            // Added to the list and then made current, as the New button does. ViewIds starts
            // empty, and the filters below decide what Check All selects.
            vm.ViewSheetSets.Add(created);
            vm.CurrentViewSheetSetEntity = created;
            // With 2D and 3D views hidden, only sheets 21 and 22 remain visible, so Check All
            // selects exactly those two.
            vm.Show2DViews = false;
            vm.Show3DViews = false;
            vm.AllVisibleIncluded = true;   // Check All: the visible sheets only

            Assert.Equal(TransactionStatus.Committed, Save(vm, true));

            ViewSheetSet saved = Set("Set B");
            Assert.True(saved.IsAutomatic);
            // 41 is the organization marked Current=1 in the model, so the new auto-sorted set
            // takes it. Its Sheet Number sort puts A101 (22) before A102 (21).
            Assert.Equal(41L, saved.SheetOrganizationId.Value);
            Assert.Equal(new[] { 22L, 21L }, Ids(saved.OrderedViewList));   // by sheet number
            Assert.Equal(saved.Id, m_data.GetDefaultViewSheetSetId());
            // IsType checks the exact type, so after the commit the current entry is a plain saved
            // entity and no longer the newly created kind.
            Assert.IsType<ViewSheetSetEntity>(vm.CurrentViewSheetSetEntity);
            Assert.False(vm.Suspended);
        }

        [Fact]
        public void TypeFiltersAndSearchWords_DecideTheVisibleViews()
        {
            ViewSheetSetViewModel vm = Open();
            // HideUnCheckedViews is in effect here, so only the set's own view 22 stays visible.
            vm.CurrentViewSheetSetEntity = vm.ViewSheetSets.Single(s => s.Name == "Set C");   // hides the unchecked views
            Assert.Equal(new[] { 22L }, vm.PrintableViews.Where(v => v.Visible).Select(v => v.Id.Value));

            // With 3D hidden but 2D views and sheets still shown, Filter reports "Multiselect".
            // With only sheets left it reports "Sheets".
            vm.HideUnCheckedViews = false;
            vm.Show3DViews = false;
            Assert.Equal("Multiselect", vm.Filter);
            // Only "Level 2" (12) contains both "2" and "level". "Level 1" lacks "2", and the
            // sheets lack "level".
            vm.SearchString = "2 level";   // every word, any order, any case
            Assert.Equal(new[] { 12L }, vm.PrintableViews.Where(v => v.Visible).Select(v => v.Id.Value));
            // False because the only visible view, 12, is not in Set C.
            Assert.False(vm.AllVisibleIncluded);

            // Only sheets are shown now, the search still applies and no sheet name contains
            // "level", so nothing is visible.
            vm.Show2DViews = false;
            Assert.Equal("Sheets", vm.Filter);
            Assert.Null(vm.AllVisibleIncluded);   // nothing visible
        }

        [Fact]
        public void EditedSet_IsRenamedReorderedAndThePendingSetDeleted()
        {
            ViewSheetSetViewModel vm = Open();
            var setA = (ViewSheetSetEntity)vm.ViewSheetSets.Single(s => s.Name == "Set A");
            var setC = (ViewSheetSetEntity)vm.ViewSheetSets.Single(s => s.Name == "Set C");
            vm.CurrentViewSheetSetEntity = setA;
            setA.Name = "Plans";
            // Set A has Automatic=0, so this mixed order, with a sheet between the two plans, is
            // stored exactly as given.
            setA.ViewIds = new List<ElementId> { new ElementId(11), new ElementId(21), new ElementId(12) };
            Assert.True(setA.IsModified);

            // The rename, the new view list and the deletion of Set C are committed in the same
            // save.
            Assert.Equal(TransactionStatus.Committed, Save(vm, true, setC));

            Assert.Null(Set("Set C"));
            Assert.Null(Set("Set A"));
            Assert.Equal(new[] { 11L, 21L, 12L }, Ids(Set("Plans").OrderedViewList));   // manual order kept
            // The default is still element 30, the element that now carries the name "Plans".
            Assert.Equal(30L, m_data.GetDefaultViewSheetSetId().Value);
            // A successful commit clears the modified flag.
            Assert.False(setA.IsModified);
        }

        [Fact]
        public void RenameToAnotherSetsName_FailsAndRollsBack()
        {
            ViewSheetSetViewModel vm = Open();
            var setC = (ViewSheetSetEntity)vm.ViewSheetSets.Single(s => s.Name == "Set C");
            var setD = (ViewSheetSetEntity)vm.ViewSheetSets.Single(s => s.Name == "Set D");
            vm.CurrentViewSheetSetEntity = setC;
            // "set a" differs from "Set A" only in case, yet the save treats it as a clash.
            setC.Name = "set a";

            // The name clash fails the whole save, so Set D's deletion in the same call does not
            // happen either.
            Assert.Equal(TransactionStatus.Error, Save(vm, true, setD));

            Assert.NotNull(Set("Set D"));   // the deletion is rolled back with the rest
            Assert.NotNull(Set("Set C"));
            // After the failure, no transaction is left open on the document.
            Assert.False(Doc.IsModifiable);
            // The view model leaves its suspended state even when the save fails.
            Assert.False(vm.Suspended);
        }

        [Fact]
        public void InSessionSave_StoresTheSessionSetAndLeavesTheModelsSets()
        {
            ViewSheetSetViewModel vm = Open();
            // Hiding 2D views and sheets leaves only the 3D view 13 visible, so Check All selects
            // just that view.
            vm.Show2DViews = false;
            vm.ShowSheets = false;
            vm.AllVisibleIncluded = true;   // the 3D view

            Assert.Equal(TransactionStatus.Committed, Save(vm, false));

            Assert.Equal(new[] { 13L }, m_data.GetInSessionViewIds().Select(i => i.Value));
            // An in-session save names no model set as the default.
            Assert.Equal(ElementId.InvalidElementId, m_data.GetDefaultViewSheetSetId());
            Assert.Equal(3, new FilteredElementCollector(Doc).OfClass(typeof(ViewSheetSet)).GetElementCount());
            Assert.True(Open().CurrentViewSheetSetEntity.InSession);   // reopened: the session set is current
        }

        [Fact]
        public void SortBySchemas_OrdersByTheOrganizationAndKeepsTheSessionSet()
        {
            // A session set is stored first so the last two assertions can show that sorting
            // leaves it untouched.
            m_data.SetInSessionViewIds(new List<ElementId> { new ElementId(12) });
            ViewSheetSetViewModel vm = Open();
            IList<ElementId> ids = new[] { 11L, 22L, 21L }.Select(i => new ElementId(i)).ToList();

            // Organization 40 sorts by name, putting Architecture (21) before Cover (22).
            // Organization 41 sorts by number, putting A101 (22) before A102 (21). The sheets come
            // before plan 11 in both orders.
            Assert.Equal(new[] { 21L, 22L, 11L }, vm.SortViewIdsBySchemas(ids, new ElementId(40), ElementId.InvalidElementId).Select(i => i.Value));
            Assert.Equal(new[] { 22L, 21L, 11L }, vm.SortViewIdsBySchemas(ids, new ElementId(41), ElementId.InvalidElementId).Select(i => i.Value));
            Assert.Empty(vm.SortViewIdsBySchemas(new List<ElementId>(), new ElementId(41), ElementId.InvalidElementId));
            Assert.Equal(new[] { 12L }, m_data.GetInSessionViewIds().Select(i => i.Value));
            // Sorting neither stores ids nor switches the session set to auto-sort.
            Assert.False(m_data.GetInSessionIsAutoSortMode());
        }
    }
}
