/*
 * Tests run the lightbox UI add-in against a model opened in a host session. The constructor
 * writes manifests that point at assemblies in the test's output folder, a manifest for three
 * external commands and a rules file; it then starts the session and opens a five-element model,
 * and Dispose closes it and deletes the folder. Each test sets a selection, queues the answers to
 * pick prompts and runs commands by id, then checks the association repositories, the console and
 * element geometry. The host collection keeps these tests from running in parallel with others in
 * it, since they share the console, the current host context and the rules file written beside the
 * assemblies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.LightboxDB;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Xunit;

namespace LightboxUI.Tests
{
    /// <summary>
    /// Starts the host stand-in with the lightbox DB add-in and the lightbox UI add-in (manifests naming their
    /// assemblies in this folder) on a model with a plan view, a beam and two analytical members, then runs the
    /// bound association commands with a selection and the user's picks.
    /// </summary>
    [Collection("host")]
    public class LightboxTests : IDisposable
    {
        /// <summary>
        /// Beam 10 and analytical member 11 share the same line, while member 12 runs 5 units off
        /// in y; element 7 describes a linked cloud model whose ProjectId, ItemId and Version match
        /// the reference the change test creates.
        /// </summary>
        const string Model =
            "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n" +
            "2 | OST_Views | Level 1 | 1 | Scale=100 |\n" +
            "10 | OST_StructuralFraming | Beam B1 | 1 | Structural Type=Beam | line 0,0,10 20,0,10\n" +
            "11 | OST_AnalyticalMember | Member M1 | 1 | | line 0,0,10 20,0,10\n" +
            "12 | OST_AnalyticalMember | Member M2 | 1 | | line 0,5,10 20,5,10\n" +
            "7 | ExternalData | Model A | | Server=4ba88162-e72e-4901-b446-1e25081ad74a;InstanceId=5e6f7a8b-9c0d-4e1f-a2b3-c4d5e6f7a809;" +
            "DataSource=urn:a;ProjectId=b.p1;ItemId=urn:item;Version=3 |\n";

        // the ribbon's commands (shown in a debug mode whose pane the stand-in can't show), as external commands
        static readonly string[] Commands = { "AddMMAssociationCmd", "AddSourceTargetAssociationCmd", "CmdApplyRulesOnChanges" };

        /// <summary>
        /// Each test instance gets its own folder for manifests, model and journal.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "lightbox017-" + Guid.NewGuid().ToString("N"));
        readonly TextWriter m_out = Console.Out;
        readonly StringWriter m_console = new StringWriter();
        /// <summary>
        /// Opened in the constructor and used by every step of one test.
        /// </summary>
        readonly Host.Session m_session;

        public LightboxTests()
        {
            // Installed before the session starts, so it is in place before any add-in assembly is
            // loaded.
            WpfTypeShim.Resolver.Install();
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string addins = Path.Combine(m_dir, "addins");
            Directory.CreateDirectory(addins);
            Manifest(addins, "LightboxDB.addin", bin, "000_LightboxDB.addin");
            Manifest(addins, "017_AutodeskLightboxUI.addin", bin, "017_AutodeskLightboxUI.addin");
            // One Command entry per class in Commands, named Autodesk.LightboxUI plus the class
            // name; the AddInId is built from the index plus one, so every entry gets a distinct
            // id.
            File.WriteAllText(Path.Combine(addins, "017_commands.addin"), "<RevitAddIns>" + string.Concat(Commands.Select((c, i) =>
                "<AddIn Type=\"Command\"><Assembly>" + Path.Combine(bin, "Autodesk.LightboxUI.dll") + "</Assembly><FullClassName>Autodesk.LightboxUI." + c +
                "</FullClassName><AddInId>" + new Guid(i + 1, 17, 17, 0, 0, 0, 0, 0, 0, 0, 1) + "</AddInId><VendorId>TEST</VendorId><Name>" + c + "</Name></AddIn>")) + "</RevitAddIns>");
            // an association rule of the assisted association: new analytical members go to the rule's method
            File.WriteAllText(Path.Combine(bin, LightboxDBApplication.RulesFileName),
                "<Rules><Rule><Id>5d1f3c2a-1111-4c9e-9a55-0a1b2c3d4e5f</Id><Name>Assisted association</Name><Type>Addin</Type>" +
                "<Trigger>RevitElementCreated</Trigger><Filters><Filter Name=\"RevitCategory\"><Value>OST_AnalyticalMember</Value></Filter></Filters>" +
                "<Action>AddAssociationAccordingToRules</Action><ActionParameters /><Context><Assembly>Autodesk.LightboxUI</Assembly>" +
                "<FullClassName>Autodesk.LightboxUI.AssistedAssociationActionMethods</FullClassName></Context></Rule>" +
                // a change rule: a moved element of a linked model moves its associated element
                "<Rule><Id>7a2e4b6c-2222-4d0e-8b66-1b2c3d4e5f60</Id><Name>Follow moves</Name><Type>Addin</Type><Trigger>ElementModified</Trigger>" +
                "<Action>PropagatePositionOffset</Action><Context><Assembly>Autodesk.LightboxUI</Assembly>" +
                "<FullClassName>Autodesk.LightboxUI.ActionMethods</FullClassName></Context></Rule></Rules>");
            File.WriteAllText(Path.Combine(m_dir, "model.txt"), Model);
            // Redirected before Start so the startup messages checked by the start test are
            // captured.
            Console.SetOut(m_console);
            m_session = new Host.Session(Host.Options.Parse(new[]
            {
                "--addins", addins, "--user-addins", Path.Combine(m_dir, "user"), "--journal", Path.Combine(m_dir, "journal.txt")
            }));
            m_session.Start();
            m_session.OpenModel(Path.Combine(m_dir, "model.txt"));
        }

        /// <summary>
        /// Copies a manifest from the output folder into the add-ins folder, making its assembly
        /// path absolute.
        /// </summary>
        static void Manifest(string addins, string name, string bin, string target)
        {
            // the add-ins run from this folder, so the test sees the same lightbox repositories
            string text = File.ReadAllText(Path.Combine(bin, name));
            // The text between the first <Assembly> and the next '<' is the assembly; for example
            // "<Assembly>X.dll</Assembly>" becomes "<Assembly>" + bin + "X.dll". A manifest
            // without <Assembly> throws here.
            string assembly = text.Split(new[] { "<Assembly>" }, StringSplitOptions.None)[1].Split('<')[0];
            File.WriteAllText(Path.Combine(addins, target), text.Replace("<Assembly>" + assembly, "<Assembly>" + Path.Combine(bin, assembly)));
        }

        public void Dispose()
        {
            // The session uses the folder's model and journal until it shuts down, so it closes
            // before the folder is deleted.
            m_session.CloseModel();
            m_session.Shutdown();
            Console.SetOut(m_out);
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Replaces the current selection with references to the given elements; with no ids it
        /// clears the selection.
        /// </summary>
        void Select(params long[] ids) =>
            new Selection().SetReferences(ids.Select(i => new Reference(m_session.Document.GetElement(new ElementId(i)))).ToList());

        /// <summary>
        /// Queued answers are used in order by the commands' pick prompts: "#id" picks that
        /// element, "finish" ends a multiple pick.
        /// </summary>
        void Pick(params string[] picks)
        {
            foreach (string p in picks) HostContext.Current.Picks.Enqueue(p);
        }

        /// <summary>
        /// GetOrCreate gives the document's lightbox project id, making one on first use.
        /// </summary>
        IList<LightboxCore.Model.Association> Associations() =>
            LightboxCore.Engine.GetAssociationsRepository(RevitRepoStorageHelper.GetOrCreateLightboxProjectId(m_session.Document)).ToList();

        [Fact]
        public void Start_BindsTheRelationCommands_AndRegistersTheRuleUpdater()
        {
            string console = m_console.ToString();
            Assert.Contains("LightboxUI (Autodesk.LightboxUI.Main) Application: OnStartup -> Succeeded", console);
            Assert.Contains("[Binding] ID_COORDINATION_ADD_LOCAL_ASSOCIATION", console);
            Assert.Contains("[Binding] ID_COORDINATION_REMOVE_ASSOCIATION", console);
            Assert.Contains("[Binding] ID_COORDINATION_HIGHLIGHT_ASSOCIATIONS", console);
            Assert.Contains("[Updater] registered Assisted Association Updater", console);
            // Commands of the debug mode must not be bound on a normal start.
            Assert.DoesNotContain("[Binding] ID_COORDINATION_CHECK_CHANGES", console);   // debug-mode command
        }

        [Fact]
        public void AddLocalAssociation_PhysicalPickedForTheSelectedAnalyticalMember()
        {
            Select(11);
            // Member 12 is refused because it isn't physical, and the beam is taken next; the
            // association stores the physical element locally and the analytical member
            // externally.
            Pick("#12", "#10");   // the other analytical member is no physical element: refused

            Assert.True(m_session.RunCommand("ID_COORDINATION_ADD_LOCAL_ASSOCIATION"));

            var a = Assert.Single(Associations());
            Assert.Equal("10", a.LocalId);
            Assert.Equal("11", a.ExternalId);
            Assert.Contains("[Pick]   #12 refused", m_console.ToString());
            // an associated analytical member can't be associated again
            Select(11);
            // Member 11 already has an association, so the command can't run for it again.
            Assert.False(m_session.RunCommand("ID_COORDINATION_ADD_LOCAL_ASSOCIATION"));
        }

        [Fact]
        public void HighlightCounterparts_HighlightsTheAnalyticalMember_ClearingTheSelectionResetsIt()
        {
            Select(11);
            Pick("#10");
            m_session.RunCommand("ID_COORDINATION_ADD_LOCAL_ASSOCIATION");

            // The beam's counterpart is member 11, so that is the element highlighted.
            Select(10);
            Assert.True(m_session.RunCommand("ID_COORDINATION_HIGHLIGHT_ASSOCIATIONS"));
            Assert.Contains("[Highlight] 11", m_console.ToString());
            Assert.Contains("[Lightbox] highlighted 1 reference(s)", m_console.ToString());

            // Clearing the selection alone, without running a command, is expected to remove the
            // highlight and its temporary overrides.
            Select();
            Assert.Contains("[Lightbox] highlighted 0 reference(s)", m_console.ToString());
            Assert.False(TemporaryElementGraphicsOverrides.HasAnyTemporaryGraphicsOverridesWithSelectionColor(m_session.Document));
        }

        [Fact]
        public void RemoveAssociation_RemovesIt_ThenTheCommandIsDisabled()
        {
            Select(11);
            Pick("#10");
            m_session.RunCommand("ID_COORDINATION_ADD_LOCAL_ASSOCIATION");

            // Member 12 has no association, so only the beam's is removed, and only the beam stays
            // selected.
            Select(10, 12);
            Assert.True(m_session.RunCommand("ID_COORDINATION_REMOVE_ASSOCIATION"));
            Assert.Empty(Associations());
            Assert.Equal(new long[] { 10 }, new Selection().GetElementIds().Select(i => i.Value));   // only elements that had one stay selected

            // Nothing selected has an association now, so the command can't run.
            Assert.False(m_session.RunCommand("ID_COORDINATION_REMOVE_ASSOCIATION"));
        }
    
        [Fact]
        public void AddManyToManyAssociation_GroupsTheAnalyticalMembers()
        {
            // The first multiple pick takes the beam and ends; the second takes both members and
            // ends.
            Pick("#10", "finish", "#11", "#12", "finish");

            Assert.True(m_session.RunCommand("Autodesk.LightboxUI.AddMMAssociationCmd"));

            string proj = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(m_session.Document);
            var a = Assert.Single(Associations());
            Assert.True(a.IsLocalGroup);
            Assert.Equal("10", a.ExternalId);
            // LocalId holds the number of the group made from the two members.
            Assert.Equal(new[] { "11", "12" }, LightboxCore.Engine.GetElementsGroupsRepository(proj).FindByGroupId(int.Parse(a.LocalId)).ElementIds);
            // Member 12 counts as associated through its group.
            Assert.True(LightboxCore.AssociationsRepoHelper.HasAnyAssociation(proj, "12", LightboxCore.ReferencesRepoHelper.GetLocalProjectReferenceId(proj)));
        }

        [Fact]
        public void AddSourceTargetAssociation_UnderASetOfTheFirstRule()
        {
            // Member 11 is picked as the source and the beam as the target.
            Pick("#11", "#10");

            Assert.True(m_session.RunCommand("Autodesk.LightboxUI.AddSourceTargetAssociationCmd"));

            var a = Assert.Single(Associations());
            Assert.Equal(("10", "11"), (a.LocalId, a.ExternalId));
            string proj = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(m_session.Document);
            // The association's rules set holds only the first rule of the rules file.
            Assert.Equal(new[] { LightboxCore.Engine.RulesManager.GetRulesIds()[0] }, LightboxCore.Engine.GetRulesSetRepository(proj).FindById(a.RulesSetId).Rules);
        }

        [Fact]
        public void AssistedAssociation_FollowsTheActionParametersOfEachCall()
        {
            string proj = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(m_session.Document);
            // Builds one call's parameters: FilterCategories as "[source category][target
            // category]" and a bounding box inflated by 1.
            var rules = new Func<string, List<LightboxCore.Model.ActionParameter>>(target => new List<LightboxCore.Model.ActionParameter>
            {
                new LightboxCore.Model.ActionParameter { Name = "FilterCategories", Values = { "[OST_AnalyticalMember][" + target + "]" } },
                new LightboxCore.Model.ActionParameter { Name = "InflateBoundingBox", Values = { "1" } }
            });
            var methods = new Autodesk.LightboxUI.AssistedAssociationActionMethods();

            // No wall in the model overlaps member 11, so the call fails and nothing is stored;
            // with framing as target the beam overlapping it is found.
            Assert.Equal(LightboxCore.ErrorCode.EXTERNAL_ERROR, methods.AddAssociationAccordingToRules(proj, new ElementId(11L), rules("OST_Walls")));
            Assert.Equal(LightboxCore.ErrorCode.SUCCESS, methods.AddAssociationAccordingToRules(proj, new ElementId(11L), rules("OST_StructuralFraming")));
            var a = Assert.Single(Associations());
            Assert.Equal(("10", "11"), (a.LocalId, a.ExternalId));
        }

        [Fact]
        public void ApplyRulesOnChanges_MovesTheElementAssociatedWithAMovedLinkObject()
        {
            // the link's reference, an association of the beam with object E1 of the link, and the cloud's change of E1
            string proj = RevitRepoStorageHelper.GetOrCreateLightboxProjectId(m_session.Document);
            // The reference to the linked model uses the same project, item and version as element
            // 7.
            var link = LightboxCore.Engine.GetReferencesRepository(proj).Add(new LightboxCore.Model.Reference { ProjectId = "b.p1", LineageId = "urn:item", LastKnownVersion = 3 });
            LightboxCore.AssociationsRepoHelper.AddAssociation(proj, new LightboxCore.Model.Association("10", link.Id, "E1", -1, 3));
            // box(x) is a unit cube starting at x, so the change from box(0) to box(5) moves E1 by
            // 5 along x.
            var box = new Func<double, LightboxCore.Model.BoundingBox>(x => new LightboxCore.Model.BoundingBox(
                new LightboxCore.Model.BoundingBox.Point(x, 0, 0), new LightboxCore.Model.BoundingBox.Point(x + 1, 1, 1)));
            LightboxCore.Engine.GetChangesRepository(proj).Add(new LightboxCore.Model.ChangeInfo(link.Id, "E1", LightboxCore.Model.ChangeTypeEnum.ElementModified)
            {
                GeomChange = new KeyValuePair<LightboxCore.Model.BoundingBox, LightboxCore.Model.BoundingBox>(box(0), box(5))
            });
            // The beam is refused and the external instance 7 is picked.
            Pick("#10", "#7");   // only an external instance can be picked

            Assert.True(m_session.RunCommand("Autodesk.LightboxUI.CmdApplyRulesOnChanges"));

            var beam = (LocationCurve)m_session.Document.GetElement(new ElementId(10L)).Location;
            Assert.Equal(5.0, beam.Curve.GetEndPoint(0).X, 6);
            // The beam's ends move from x 0 and 20 to 5 and 25, checked to 6 decimal places.
            Assert.Equal(25.0, beam.Curve.GetEndPoint(1).X, 6);
        }
    }
}
