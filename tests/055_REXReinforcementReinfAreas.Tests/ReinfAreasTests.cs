/*
 * Saves and loads reinforcement-area module data on elements of a model opened through a host
 * session, without going through Main. The constructor installs the type resolver, starts the
 * session, opens a two-element model and keeps its Document. Each test writes data with SaveToHost
 * on one object, then reads it with LoadFromHost into a fresh object, so the values must come from
 * the element. The tests also check the extension IDs an element lists, and what load and remove
 * report when no data is present.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using REX.Common.Revit.Storage;
using REX.Reinforcement.ReinfAreas;
using REX.Reinforcement.ReinfAreas.CalculationPoints;
using Xunit;

namespace REX.Reinforcement.ReinfAreas.Tests
{
    public class ReinfAreasTests
    {
        private readonly Document document;

        public ReinfAreasTests()
        {
            // The storage header holds the module class, whose fields are WPF types: Mono has none.
            WpfTypeShim.Resolver.Install();
            // A unique folder serves as the add-ins folder, the user add-ins folder and the home
            // of the journal and model.
            string dir = Path.Combine(Path.GetTempPath(), "rex055-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Element 7 is structural framing and element 8 is a floor; the tests use them as beam
            // or column host and as slab host.
            File.WriteAllText(Path.Combine(dir, "model.txt"), "7 | OST_StructuralFraming | B1 | | | pt 0,0,0\n8 | OST_Floors | S1 | | | pt 0,0,0\n");
            Host.Session session = new Host.Session(new Host.Options { AddInsFolder = dir, UserAddInsFolder = dir, JournalPath = Path.Combine(dir, "journal.txt") });
            // The session must be started before OpenModel, and Document is read only after the
            // model is open.
            session.Start();
            session.OpenModel(Path.Combine(dir, "model.txt"));
            document = session.Document;
        }

        private Element Get(long id) => document.GetElement(new ElementId(id));

        // A beam's reinforcement areas are saved on its element and loaded into a new object; the element then lists the module.
        [Fact]
        public void Beam_areas_are_kept_on_the_beam_element()
        {
            REXReinfAreasBeam areas = new REXReinfAreasBeam(document.Application);
            // Areas at positions 0.0 and 2.5; the test expects the third constructor value to come
            // back as ReinfAlongBottom.
            areas.ReinfAreasList.Add(new ReinfAreaBeam(0.0, 4.5e-4, 6.2e-4));
            areas.ReinfAreasList.Add(new ReinfAreaBeam(2.5, 3.1e-4, 8.0e-4));
            Assert.True(areas.SaveToHost(Get(7)));

            REXReinfAreasBeam read = new REXReinfAreasBeam(document.Application);
            Assert.True(read.LoadFromHost(Get(7)));
            Assert.Equal(new[] { 0.0, 2.5 }, read.ReinfAreasList.Select(a => a.Position));
            Assert.Equal(8.0e-4, read.ReinfAreasList[1].ReinfAlongBottom);
            // After the load, VersionLoad is expected to equal VersionCurrent, the version that
            // was just written.
            Assert.Equal(REXReinfAreas.VersionCurrent, REXReinfAreas.VersionLoad);

            List<Element> hosts = new List<Element>();
            // Element 7 is expected to list exactly one extension, the beam module's
            // ExtensionName.
            Assert.Equal(new[] { REXReinfAreasBeam.ExtensionName }, new REXStorage().GetExtensionsIdFromElement(Get(7), ref hosts));
        }

        // A slab's mesh keeps results only for its nodes; the mesh comes back from the element.
        [Fact]
        public void Slab_mesh_results_are_kept_for_its_nodes_only()
        {
            REXReinfAreasSlab slab = new REXReinfAreasSlab(document.Application);
            slab.Structure.AddNode(1, 0, 0, 0);
            slab.Structure.AddNode(2, 1, 0, 0);
            slab.Structure.AddFiniteElem(new FiniteElement(10, new List<int> { 1, 2 }));
            slab.AddAreaTopAXResult(1, 5.0e-4);
            slab.AddAreaBottomAYResult(2, 2.0e-4);
            // Node 99 is not in the mesh; after reloading, only nodes 1 and 2 have results.
            slab.AddAreaTopAXResult(99, 1.0);
            Assert.True(slab.SaveToHost(Get(8)));

            REXReinfAreasSlab read = new REXReinfAreasSlab(document.Application);
            Assert.True(read.LoadFromHost(Get(8)));
            Assert.Equal(new[] { 1, 2 }, read.Structure.Nodes.Keys.OrderBy(k => k));
            Assert.Equal(new[] { 1, 2 }, read.Structure.FiniteElems[10].NodeIds);
            Assert.Equal(5.0e-4, read.Structure.MeshResults[1].Results[eResultName.REINF_AX_TOP]);
            Assert.False(read.Structure.MeshResults.ContainsKey(99));
        }

        // An element without the module's data loads nothing; removed data is gone, and a second removal fails.
        [Fact]
        public void Data_removed_from_an_element_no_longer_loads()
        {
            REXReinfAreasColumn column = new REXReinfAreasColumn(document.Application);
            // The test instance and its model are new, so element 7 holds no column data before
            // this save.
            Assert.False(column.LoadFromHost(Get(7)));
            Assert.True(column.SaveToHost(Get(7)));

            Assert.True(column.RemoveFromHost(Get(7)));
            Assert.False(new REXReinfAreasColumn(document.Application).LoadFromHost(Get(7)));
            // Once the data has been removed, both a fresh load and a second removal return false.
            Assert.False(column.RemoveFromHost(Get(7)));
        }
    }
}
