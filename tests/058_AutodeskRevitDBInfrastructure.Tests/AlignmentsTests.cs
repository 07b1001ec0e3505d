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
/// </summary>
public class AlignmentsTests : IDisposable
{
    private const string Model =
        "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n" +
        "100 | OST_Alignments | Main Road | | ALIGNMENT_START_STATION_PARAM=0;ALIGNMENT_END_STATION_PARAM=500 |\n" +
        "201 | OST_SpotElevAlignmentTags | Label A | | Host=100;ALIGNMENT_LABEL_DISTANCE=100;Pinned=1 | pt 0,0,0\n" +
        "202 | OST_SpotElevAlignmentTags | Label B | | Host=100;ALIGNMENT_LABEL_DISTANCE=400 | pt 0,0,0\n" +
        "300 | OST_SpotElevations | Station Label | | StyleType=AlignmentStation |\n";

    private readonly string m_dir = Path.Combine(Path.GetTempPath(), "aln-" + Guid.NewGuid().ToString("N"));
    private readonly TextWriter m_out = Console.Out;
    private readonly StringWriter m_console = new StringWriter();
    private readonly Host.Session m_session;

    public AlignmentsTests()
    {
        string addins = Path.Combine(m_dir, "addins");
        Directory.CreateDirectory(addins);
        string bin = AppDomain.CurrentDomain.BaseDirectory;
        foreach (string file in new[] { "Autodesk.Revit.DB.Infrastructure.dll", "Gardenia.dll", "058_AutodeskRevitDBInfrastructure.addin" })
            File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
        File.WriteAllText(Path.Combine(m_dir, "model.txt"), Model);
        Console.SetOut(m_console);
        m_session = new Host.Session(Host.Options.Parse(new[] { "--addins", addins, "--user-addins", Path.Combine(m_dir, "user"),
            "--journal", Path.Combine(m_dir, "journal.txt") }));
        m_session.Start();
        m_session.OpenModel(Path.Combine(m_dir, "model.txt"));
    }

    public void Dispose()
    {
        m_session.CloseModel();
        m_session.Shutdown();
        Console.SetOut(m_out);
        Directory.Delete(m_dir, true);
    }

    private Document Doc => m_session.Document;

    private IAlignmentServer Server =>
        (IAlignmentServer)ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.AlignmentService).GetServer(AlignmentServerId.AlignmentServerGUID);

    [Fact]
    public void Startup_RegistersUpdatersAndServer_ShorterAlignmentDeletesLabelsBeyondIt()
    {
        string console = m_console.ToString();
        Assert.Contains("[Updater] registered Update or delete alignment station labels.", console);
        Assert.Contains("[Updater] registered Update alignment depending on units.", console);
        Assert.Contains("[Service] AlignmentService: server added: Alignment server", console);

        using (Transaction t = new Transaction(Doc, "shorten"))
        {
            t.Start();
            Doc.GetElement(new ElementId(100)).get_Parameter(BuiltInParameter.ALIGNMENT_END_STATION_PARAM).Set(300.0);
            t.Commit();
        }

        Assert.Null(Doc.GetElement(new ElementId(202)));           // station 400 is past the new end
        Element kept = Doc.GetElement(new ElementId(201));
        Assert.Equal(100.0, kept.get_Parameter(BuiltInParameter.ALIGNMENT_LABEL_DISTANCE).AsDouble());
        Assert.True(kept.Pinned);                                    // unpinned for the move, pinned again
        Assert.Contains("[Updater] running Update or delete alignment station labels.", m_console.ToString());
        Assert.Contains("[Failure]", m_console.ToString());           // the labels to check are reported
    }

    [Fact]
    public void DefaultLabelSetType_MadeOnce_ThenFound_InSessionDefaultOnlyForLabelTypes()
    {
        var data = new AlignmentServiceData(Doc, ElementId.InvalidElementId);
        using (Transaction t = new Transaction(Doc, "types"))
        {
            t.Start();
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
        Assert.Equal(AlignmentServiceStatus.NotPerformed, data.Status);
        data.DefaultLabelSetTypeId = made;
        Server.SetInSessionDefaultLabelSetTypeId(data);
        Assert.Equal(AlignmentServiceStatus.Succeeded, data.Status);
        data.DefaultLabelSetTypeId = ElementId.InvalidElementId;
        Server.GetInSessionDefaultLabelSetTypeId(data);
        Assert.Equal(made, data.DefaultLabelSetTypeId);
    }

    [Fact]
    public void AlignmentWithoutStoredData_IsNotListed_AndItsQueriesAreRefused()
    {
        Assert.Empty(Alignment.GetAlignments(Doc));
        var data = new AlignmentServiceData(Doc, new ElementId(100)) { Point = new XYZ(10, 0, 0) };
        Assert.Throws<Autodesk.Revit.Exceptions.ArgumentNullException>(() => Server.GetValuesByPoint(data));
        Assert.Equal(AlignmentServiceStatus.NotPerformed, data.Status);
    }
}
