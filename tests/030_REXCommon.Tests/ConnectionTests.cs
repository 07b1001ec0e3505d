using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using REX.Common.Geometry;
using REX.Common.Revit.Geometry;
using REX.Common.Revit.Steel.Connections;
using REX.Common.Steel.Connections;
using Xunit;

namespace REXCommonSteel.Tests
{
    /// <summary>Plate parameters of a connection, saved by member lists that depend on the data version.</summary>
    public class PlateParameters : REXSerializableObject
    {
        public double Thickness;
        public int Bolts;
        public string Grade = "";
        public List<double> Holes = new List<double>();
        public DateTime Checked;

        protected override List<string> GetMembersStringList(long Version)
        {
            var list = new List<string> { "Thickness", "Bolts" };
            if (Version >= 2) list.AddRange(new[] { "Grade", "Holes", "Checked" });
            return list;
        }

        protected override bool SaveSpecialMember(string member, ref BinaryWriter Data, long Version)
        {
            if (member != "Holes") return false;
            SaveDblList(Holes, ref Data);
            return true;
        }

        protected override bool LoadSpecialMember(string member, ref BinaryReader Data, long Version)
        {
            if (member != "Holes") return false;
            Holes = LoadDblList(ref Data);
            return true;
        }
    }

    public class ConnectionTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rex030-" + Guid.NewGuid().ToString("N"));

        public ConnectionTests() { Directory.CreateDirectory(dir); }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("temp", null);
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static PlateParameters RoundTrip(PlateParameters p, long writeVersion, long readVersion)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            Assert.True(p.OnSave(ref writer, writeVersion));
            var reader = new BinaryReader(new MemoryStream(stream.ToArray()));
            var read = new PlateParameters();
            Assert.True(read.OnLoad(ref reader, readVersion));
            return read;
        }

        // Connection parameters are saved member by member (by the data version's list) and read back.
        [Fact]
        public void Connection_parameters_round_trip_by_version()
        {
            var p = new PlateParameters { Thickness = 0.012, Bolts = 4, Grade = "S355", Holes = new List<double> { 0.022, 0.022 }, Checked = new DateTime(2020, 1, 2) };
            PlateParameters read = RoundTrip(p, 2, 2);
            Assert.Equal(0.012, read.Thickness);
            Assert.Equal(4, read.Bolts);
            Assert.Equal("S355", read.Grade);
            Assert.Equal(new[] { 0.022, 0.022 }, read.Holes);
            // A field of a type the reflective path does not know is neither written nor read.
            Assert.Equal(default(DateTime), read.Checked);

            // An older version saves only its own members.
            PlateParameters old = RoundTrip(p, 1, 1);
            Assert.Equal(4, old.Bolts);
            Assert.Equal("", old.Grade);
        }

        private static ExternalCommandData CommandData(Document doc)
        {
            var data = (ExternalCommandData)FormatterServices.GetUninitializedObject(typeof(ExternalCommandData));
            data.Application = new UIApplication(doc.Application);
            return data;
        }

        private static REXContour Rectangle(double w, double h, REXxyz location)
        {
            var c = new REXContour { Location = location, Normal = new REXxyz(0, 0, 1) };
            var pts = new[] { new REXxyz(0, 0, 0), new REXxyz(w, 0, 0), new REXxyz(w, h, 0), new REXxyz(0, h, 0) };
            for (int i = 0; i < 4; i++) c.ElemList.Add(new ContourLine(pts[i], pts[(i + 1) % 4]));
            return c;
        }

        // The solids of a connection become a family (a plate extrusion with a hole cut from it), which is
        // saved and loaded into the project; the type of the given name is the connection's symbol.
        [Fact]
        public void Connection_solids_become_a_family_loaded_into_the_project()
        {
            Environment.SetEnvironmentVariable("temp", dir);
            Document project = HostModel.Open(dir, "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n");
            string template = Path.Combine(dir, "REXConnection.rfa");
            File.WriteAllText(template, "template");

            var plate = new REXExtrusion { Contour = Rectangle(0.3, 0.2, new REXxyz()), Thickness = 0.02 };
            var hole = new REXExtrusion { Contour = Rectangle(0.02, 0.02, new REXxyz(0.1, 0.1, 0)), Thickness = 0.02, Hole = true, Parent = plate };
            var compound = new REXCompoundSolid();
            compound.Solids.Add(plate);
            compound.Solids.Add(hole);

            var factory = new REXFamilyFactory(CommandData(project));
            int steps = 0;
            factory.EventGenerationStep += () => steps++;
            Assert.Equal(2, factory.GetStepsCount(new List<REXSolid> { compound }));

            FamilySymbol symbol;
            using (var t = new Transaction(project, "connection"))
            {
                t.Start();
                symbol = factory.GenerateConnectionFamily(new List<REXSolid> { compound }, template, "Plate 300x200", "End plate");
                t.Commit();
            }

            Assert.NotNull(symbol);
            Assert.Equal("Plate 300x200", symbol.Name);
            Assert.Equal("End plate", symbol.Family.Name);
            Assert.Equal(2, steps);
            // The hole (a void form) is combined with the plate's form; the combination replaces the plate's element.
            var combination = Assert.IsType<GeomCombination>(plate.Element);
            Assert.Equal(2, combination.AllMembers.Size);
            Assert.Null(hole.Element);
        }

        // A family generated to be kept is saved beside its template under the family's name; the template stays.
        [Fact]
        public void A_kept_family_is_saved_beside_its_template()
        {
            Environment.SetEnvironmentVariable("temp", dir);
            Document project = HostModel.Open(dir, "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n");
            string template = Path.Combine(dir, "REXConnection.rfa");
            File.WriteAllText(template, "template");
            var plate = new REXExtrusion { Contour = Rectangle(0.3, 0.2, new REXxyz()), Thickness = 0.02 };

            FamilySymbol symbol;
            using (var t = new Transaction(project, "connection"))
            {
                t.Start();
                symbol = new REXFamilyFactory(CommandData(project)).GenerateConnectionFamily(new List<REXSolid> { plate }, template, "Plate 300x200", "End plate", true);
                t.Commit();
            }

            Assert.Equal("Plate 300x200", symbol.Name);
            Assert.Equal("template", File.ReadAllText(template));
            Assert.Contains("TYPE Plate 300x200", File.ReadAllLines(Path.Combine(dir, "End plate.rfa")));
        }

        // A family that can't be saved is closed and no symbol is given; one whose solid can't be drawn is
        // closed and the failure reaches the caller.
        [Fact]
        public void A_family_that_fails_is_closed()
        {
            Environment.SetEnvironmentVariable("temp", dir);
            Document project = HostModel.Open(dir, "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n");
            string template = Path.Combine(dir, "REXConnection.rfa");
            File.WriteAllText(template, "template");
            var factory = new REXFamilyFactory(CommandData(project));

            factory.SetDocument(template);
            Document family = factory.GetFamilyDocument();
            Assert.Null(factory.GetConnectionFamily("Plate 300x200", "End plate", Path.Combine(dir, "missing", "plate.rfa")));
            Assert.True(family.IsClosed);

            // A plate of no width: its contour has an edge of no length.
            var plate = new REXExtrusion { Contour = Rectangle(0, 0.2, new REXxyz()), Thickness = 0.02 };
            Assert.ThrowsAny<Exception>(() => factory.GenerateConnectionFamily(new List<REXSolid> { plate }, template, "Plate 300x200", "End plate"));
            Assert.Null(factory.GetFamilyDocument());
        }

        // A member's box centre line: along x for a column's box, through the box centre; a beam's along z.
        [Fact]
        public void Center_line_of_a_member_box_follows_its_type()
        {
            var analyzer = new RexRevitConnectionAnalyzer(null);
            var column = new REXElement { typeElement = REXElementType.Column, dblBox = new[] { 0.0, -1, -2, 3, 1, 2 } };
            analyzer.GetCenterBoxLine(column, out REXxyz st, out REXxyz end, RexRevitConnectionAnalyzer.ELCS.element);
            Assert.Equal(new[] { 0.0, 0, 0 }, st.getDblArray());
            Assert.Equal(new[] { 3.0, 0, 0 }, end.getDblArray());

            var beam = new REXElement { typeElement = REXElementType.Beam, dblBox = new[] { 0.0, -1, -2, 3, 1, 2 } };
            analyzer.GetCenterBoxLine(beam, out st, out end, RexRevitConnectionAnalyzer.ELCS.element);
            Assert.Equal(new[] { 1.5, 0, -2 }, st.getDblArray());
            Assert.Equal(new[] { 1.5, 0, 2 }, end.getDblArray());
        }

        // A vector keeps its length and direction between a member's and the connection's systems; only points move by the origins.
        [Fact]
        public void Vectors_between_member_and_connection_systems_ignore_the_origins()
        {
            var analyzer = new RexRevitConnectionAnalyzer(null);
            analyzer.SetConnectionLCS(new REXxyz(1, 0, 0), new REXxyz(0, 1, 0), new REXxyz(0, 0, 1), new REXxyz(10, 0, 0));
            var beam = new REXElement { typeElement = REXElementType.Beam };
            beam.dblTransform.Origin = new[] { 0.0, 5, 0 };

            Assert.Equal(new[] { 1.0, 0, 0 }, analyzer.TransformXYZ(beam, new[] { 1.0, 0, 0 }, RexRevitConnectionAnalyzer.ELCS.element, RexRevitConnectionAnalyzer.ELCS.connection, true));
            Assert.Equal(new[] { -9.0, 5, 0 }, analyzer.TransformXYZ(beam, new[] { 1.0, 0, 0 }, RexRevitConnectionAnalyzer.ELCS.element, RexRevitConnectionAnalyzer.ELCS.connection));
        }

        // Segments that miss each other cross once both are extended (lines), not as segments.
        [Fact]
        public void Lines_cross_when_extended_but_segments_do_not()
        {
            var analyzer = new RexRevitConnectionAnalyzer(null);
            REXxyz a1 = new REXxyz(0, 0, 0), a2 = new REXxyz(1, 0, 0), b1 = new REXxyz(3, -1, 0), b2 = new REXxyz(3, 1, 0);
            Assert.False(analyzer.IsLineCrossingLine(a1, a2, b1, b2, true));
            Assert.True(analyzer.IsLineCrossingLine(a1, a2, b1, b2, false));
        }
    }

    /// <summary>A model opened by the host stand-in (no add-ins).</summary>
    internal static class HostModel
    {
        public static Document Open(string dir, string model)
        {
            string path = Path.Combine(dir, "model.txt");
            File.WriteAllText(path, model);
            var session = new Host.Session(new Host.Options { AddInsFolder = dir, UserAddInsFolder = dir, JournalPath = Path.Combine(dir, "journal.txt") });
            session.Start();
            session.OpenModel(path);
            return session.Document;
        }
    }
}
