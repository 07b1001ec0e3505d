/*
 * Drives the alignments add-in through a full host session. The constructor copies the add-in
 * assemblies and manifests into a private add-ins folder and writes a small model and an alignment
 * JSON. It then starts the session and opens the model, so every test begins from a freshly loaded
 * document. Console output is captured before start-up, so registration, updater and failure
 * messages can be asserted. Tests reach the add-in's server through the external service registry
 * and pass requests and results in AlignmentServiceData objects, whose Status reports the outcome.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.DB.Infrastructure;
using Xunit;

/// <summary>
/// The alignments DB add-in from the host stand-in's start: its OnStartup registers the station label and units
/// updaters and adds its server to the alignment service; the host runs the updaters when a transaction commits.
/// An alignment is made by the UI add-in's create command (027) from a JSON of the alignment engine's stand-in.
/// </summary>
public class AlignmentsTests : IDisposable
{
    /// <summary>
    /// Alignment 100 runs from station 0 to 500. Label 201 sits at distance 100 and is pinned, and
    /// label 202 sits at 400; the first test moves the alignment's end so that 400 falls beyond it.
    /// </summary>
    private const string Model =
        "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n" +
        "100 | OST_Alignments | Main Road | | ALIGNMENT_START_STATION_PARAM=0;ALIGNMENT_END_STATION_PARAM=500 |\n" +
        "201 | OST_SpotElevAlignmentTags | Label A | | Host=100;ALIGNMENT_LABEL_DISTANCE=100;Pinned=1 | pt 0,0,0\n" +
        "202 | OST_SpotElevAlignmentTags | Label B | | Host=100;ALIGNMENT_LABEL_DISTANCE=400 | pt 0,0,0\n" +
        "300 | OST_SpotElevations | Station Label | | StyleType=AlignmentStation |\n";

    /// <summary>
    /// Each test instance gets a unique folder, so runs never share add-ins, model or journal;
    /// Dispose deletes it.
    /// </summary>
    private readonly string m_dir = Path.Combine(Path.GetTempPath(), "aln-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Holds the real console writer, so Dispose can restore it after output has been redirected to
    /// m_console.
    /// </summary>
    private readonly TextWriter m_out = Console.Out;
    private readonly StringWriter m_console = new StringWriter();
    private readonly Host.Session m_session;

    public AlignmentsTests()
    {
        string addins = Path.Combine(m_dir, "addins");
        Directory.CreateDirectory(addins);
        string bin = AppDomain.CurrentDomain.BaseDirectory;
        foreach (string file in new[] { "Autodesk.Revit.DB.Infrastructure.dll", "Gardenia.dll", "058_AutodeskRevitDBInfrastructure.addin",
                                        "Revit.Infrastructure.AlignmentsUI.dll", "027_RevitInfrastructureAlignmentsUI.addin" })
            File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
        File.WriteAllText(Path.Combine(m_dir, "model.txt"), Model);
        // The alignment is in feet: it goes east 300 from (0,0) to (300,0), then north 400 to
        // (300,400), rising to elevation 20, and starts at station 1000, so its stations run from
        // 1000 to 1700.
        File.WriteAllText(Path.Combine(m_dir, "road.json"), "{ \"name\": \"Ring Road\", \"guid\": \"0c9e7f52-58a1-4b7e-9d0e-3a4f5b6c7d8e\", " +
            "\"units\": \"feet\", \"startStation\": 1000, \"points\": [[0, 0], [300, 0], [300, 400, 20]] }");
        // Output is redirected before Start, so the registration lines written during add-in
        // start-up land in m_console.
        Console.SetOut(m_console);
        // --pick names road.json; the alignment built by the create command in the last test
        // carries that file's name and stations.
        m_session = new Host.Session(Host.Options.Parse(new[] { "--addins", addins, "--user-addins", Path.Combine(m_dir, "user"),
            "--journal", Path.Combine(m_dir, "journal.txt"), "--pick", Path.Combine(m_dir, "road.json") }));
        // Start loads the add-ins and runs their OnStartup before the model is opened, so the
        // updaters are registered before any transaction on the document.
        m_session.Start();
        m_session.OpenModel(Path.Combine(m_dir, "model.txt"));
    }

    public void Dispose()
    {
        // The model is closed and the session shut down while output is still captured; only then
        // is the console restored and the folder removed.
        m_session.CloseModel();
        m_session.Shutdown();
        Console.SetOut(m_out);
        Directory.Delete(m_dir, true);
    }

    private Document Doc => m_session.Document;

    /// <summary>
    /// Looked up on every access by the alignment service id and the server's GUID; the cast
    /// matches the server the add-in adds at start-up.
    /// </summary>
    private IAlignmentServer Server =>
        (IAlignmentServer)ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.AlignmentService).GetServer(AlignmentServerId.AlignmentServerGUID);

    [Fact]
    public void Startup_RegistersUpdatersAndServer_ShorterAlignmentDeletesLabelsBeyondIt()
    {
        // At this point only start-up has written to the console, so these lines show that both
        // updaters and the server were registered.
        string console = m_console.ToString();
        Assert.Contains("[Updater] registered Update or delete alignment station labels.", console);
        Assert.Contains("[Updater] registered Update alignment depending on units.", console);
        Assert.Contains("[Service] AlignmentService: server added: Alignment server", console);

        using (Transaction t = new Transaction(Doc, "shorten"))
        {
            t.Start();
            // Cutting the end station from 500 to 300 inside a transaction makes the station label
            // updater run when the transaction commits.
            Doc.GetElement(new ElementId(100)).get_Parameter(BuiltInParameter.ALIGNMENT_END_STATION_PARAM).Set(300.0);
            t.Commit();
        }

        Assert.Null(Doc.GetElement(new ElementId(202)));           // station 400 is past the new end
        // Label A, at distance 100, is still within 0 to 300, so it survives with its distance
        // unchanged.
        Element kept = Doc.GetElement(new ElementId(201));
        Assert.Equal(100.0, kept.get_Parameter(BuiltInParameter.ALIGNMENT_LABEL_DISTANCE).AsDouble());
        Assert.True(kept.Pinned);                                    // unpinned for the move, pinned again
        Assert.Contains("[Updater] running Update or delete alignment station labels.", m_console.ToString());
        Assert.Contains("[Failure]", m_console.ToString());           // the labels to check are reported
    }

    [Fact]
    public void DefaultLabelSetType_MadeOnce_ThenFound_InSessionDefaultOnlyForLabelTypes()
    {
        // InvalidElementId is passed as the alignment: the label set type calls here work on the
        // document alone.
        var data = new AlignmentServiceData(Doc, ElementId.InvalidElementId);
        using (Transaction t = new Transaction(Doc, "types"))
        {
            t.Start();
            // The first call creates the type and its arrowhead, so it runs inside an open
            // transaction.
            Server.GetOrCreateDefaultLabelSetType(data);
            t.Commit();
        }
        ElementId made = data.DefaultLabelSetTypeId;
        Element type = Doc.GetElement(made);
        Assert.Equal("Alignment station label set", type.Name);
        Assert.Equal(1, type.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_SHOWFULLLABEL).AsInteger());
        Element arrow = Doc.GetElement(type.get_Parameter(BuiltInParameter.ALIGNMENT_STATION_LABEL_INNER_SYMBOL).AsElementId());
        Assert.Equal("Heavy end tick mark arrowhead", arrow.Name);
        Assert.Equal(7, arrow.get_Parameter(BuiltInParameter.TICK_MARK).AsInteger());

        Server.GetOrCreateDefaultLabelSetType(data);                // found now: no transaction needed
        Assert.Equal(made, data.DefaultLabelSetTypeId);

        data.DefaultLabelSetTypeId = new ElementId(100);             // the alignment is no label type
        Server.SetInSessionDefaultLabelSetTypeId(data);
        // A non-label-type id is refused through Status NotPerformed rather than an exception; the
        // created type's id then succeeds.
        Assert.Equal(AlignmentServiceStatus.NotPerformed, data.Status);
        data.DefaultLabelSetTypeId = made;
        Server.SetInSessionDefaultLabelSetTypeId(data);
        Assert.Equal(AlignmentServiceStatus.Succeeded, data.Status);
        // The id is cleared first, so the next assertion proves that
        // GetInSessionDefaultLabelSetTypeId writes the stored default back into data.
        data.DefaultLabelSetTypeId = ElementId.InvalidElementId;
        Server.GetInSessionDefaultLabelSetTypeId(data);
        Assert.Equal(made, data.DefaultLabelSetTypeId);
    }

    [Fact]
    public void AlignmentWithoutStoredData_IsNotListed_AndItsQueriesAreRefused()
    {
        // Element 100 came from the text model with parameters only and no alignment data, so
        // GetAlignments lists nothing.
        Assert.Empty(Alignment.GetAlignments(Doc));
        var data = new AlignmentServiceData(Doc, new ElementId(100)) { Point = new XYZ(10, 0, 0) };
        // A point query on such an element throws and leaves Status at NotPerformed.
        Assert.Throws<Autodesk.Revit.Exceptions.ArgumentNullException>(() => Server.GetValuesByPoint(data));
        Assert.Equal(AlignmentServiceStatus.NotPerformed, data.Status);
    }

    [Fact]
    public void CreatedAlignment_AnswersStationPointAndCurveEndQueries()
    {
        // Runs the UI add-in's create command; RunCommand returns true when the command succeeds.
        Assert.True(m_session.RunCommand("ID_INFRASTRUCTURE_CREATE_ALIGNMENT"));
        Alignment road = Alignment.GetAlignments(Doc).Single();
        Assert.Equal("Ring Road", road.Name);
        Assert.Equal(1000.0, road.StartStation, 6);                              // the file is in feet
        Assert.Equal(1700.0, road.EndStation, 6);
        Assert.Equal(1400.0, road.GetClosestStation(new XYZ(320, 100, 0)), 6);   // 300 east, then 100 north
        // (320,100) projects onto the northbound leg at (300,100). That is 100 of the leg's 400,
        // so the elevation is a quarter of the way from 0 to 20, giving 5.
        Assert.True(road.GetClosestPoint(new XYZ(320, 100, 0)).IsAlmostEqualTo(new XYZ(300, 100, 5)));
        // Station 1100 is 100 along the eastbound leg, so the tangent is +X. Station 1500 is 200
        // up the northbound leg, where the expected normal is -X.
        Assert.True(road.GetHCurveTangentAtStation(1100).IsAlmostEqualTo(XYZ.BasisX));
        Assert.True(road.GetHCurveNormalAtStation(1500).IsAlmostEqualTo(-XYZ.BasisX));

        // There is one endpoint per curve boundary: the start at 1000, the corner at 1000 + 300 =
        // 1300 and the end at 1700. The first has no previous curve, hence Unknown.
        var ends = road.GetDisplayedHorizontalCurveEndpoints();
        Assert.Equal(new[] { 1000.0, 1300.0, 1700.0 }, ends.Select(e => Math.Round(e.Station, 6)));
        Assert.Equal(new[] { HorizontalCurveType.Unknown, HorizontalCurveType.Line, HorizontalCurveType.Line }, ends.Select(e => e.PreviousCurveType).ToArray());
        Assert.Equal(HorizontalCurveType.Line, ends[1].NextCurveType);

        // Distance is measured from the start, so 800 exceeds the alignment's length of 700.
        var data = new AlignmentServiceData(Doc, road.Element.Id) { Distance = 800 };
        Server.GetValuesByDistance(data);
        Assert.Equal(AlignmentServiceStatus.DistanceOutOfRange, data.Status);  // past the end (700)
        // Station 1650 converts back to distance 1650 - 1000 = 650.
        data.Station = 1650;
        Server.GetValuesByStation(data);
        Assert.Equal(AlignmentServiceStatus.Succeeded, data.Status);
        Assert.Equal(650.0, data.Distance, 6);
        // 1800 lies past EndStation 1700. A direct alignment call throws here, unlike the server
        // calls, which report through Status.
        Assert.Throws<Autodesk.Revit.Exceptions.ArgumentException>(() => road.GetPointAtStation(1800));
    }
}
