/*
 * The UI and DB alignment add-ins, their engine assembly and both manifests are copied into a
 * temporary folder and started by a Host.Session, whose --pick arguments answer the file-open
 * dialogs in turn. Each test starts the session with its picks, opens a one-level model, runs the
 * create or update command, and then checks the console, the document's alignments or the saved
 * model. Dispose closes the model and shuts the session down before it restores the console and
 * deletes the folder. The road files give stations and points in meters, and the assertions
 * convert them to feet.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Xunit;

/// <summary>
/// The alignments UI add-in from the host stand-in's start: its OnStartup binds the create and update alignment
/// commands; running one asks for a JSON file and hands it to the alignments DB add-in, which reads it through the
/// alignment engine's stand-in (an alignment of straight segments in plan through the file's points).
/// </summary>
public class AlignmentsUITests : IDisposable
{
    private readonly string m_dir = Path.Combine(Path.GetTempPath(), "alnui-" + Guid.NewGuid().ToString("N"));
    private readonly TextWriter m_out = Console.Out;
    private readonly StringWriter m_console = new StringWriter();
    /// <summary>
    /// This is null until Start runs; Dispose uses ?. so a test that fails before Start still
    /// cleans up.
    /// </summary>
    private Host.Session m_session;

    public AlignmentsUITests()
    {
        string addins = Path.Combine(m_dir, "addins");
        Directory.CreateDirectory(addins);
        string bin = AppDomain.CurrentDomain.BaseDirectory;
        // The UI add-in hands the file to the DB add-in, so both assemblies, the engine assembly
        // Gardenia.dll and both manifests have to be present.
        foreach (string file in new[] { "Revit.Infrastructure.AlignmentsUI.dll", "027_RevitInfrastructureAlignmentsUI.addin",
                                        "Autodesk.Revit.DB.Infrastructure.dll", "Gardenia.dll", "058_AutodeskRevitDBInfrastructure.addin" })
            File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
        File.WriteAllText(Path.Combine(m_dir, "model.txt"), "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n");
        // Points are [x, y] or [x, y, z] in meters: the road runs 300 east, then 400 north and
        // climbs to 12, so from station 1000 it ends at 1700.
        File.WriteAllText(Path.Combine(m_dir, "road.json"), Road(1000, "[0, 0], [300, 0], [300, 400, 12]"));
        // The update starts at station 500 and has segments of 300 and 600, so it ends at 500 +
        // 900 = 1400.
        File.WriteAllText(Path.Combine(m_dir, "road2.json"), Road(500, "[50, 20], [350, 20], [350, 620, 12]"));
        // This JSON has no name, points or station, and it is used to make create fail.
        File.WriteAllText(Path.Combine(m_dir, "other.json"), "{ \"alignment\": \"Main Road\" }");
        Console.SetOut(m_console);
    }

    /// <summary>
    /// startStation is joined to the text using the current culture's number format; the values
    /// used are whole numbers, so no decimal separator appears.
    /// </summary>
    private static string Road(double startStation, string points) =>
        "{ \"name\": \"Main Road\", \"guid\": \"6f1c2a3e-0b1d-4e5f-8a9b-1c2d3e4f5a6b\", \"units\": \"meters\", \"startStation\": " +
        startStation + ", \"points\": [" + points + "] }";

    private void Start(params string[] picks)
    {
        // Each pick becomes a --pick pair after the fixed options, and the first pick answers the
        // first dialog. There is no --model option, so the tests open the model after Start.
        m_session = new Host.Session(Host.Options.Parse(new[] { "--addins", Path.Combine(m_dir, "addins"),
            "--user-addins", Path.Combine(m_dir, "user"), "--journal", Path.Combine(m_dir, "journal.txt") }
            .Concat(picks.SelectMany(p => new[] { "--pick", p })).ToArray()));
        // Start runs the add-ins' OnStartup, which prints the [Binding] lines checked later.
        m_session.Start();
    }

    public void Dispose()
    {
        m_session?.CloseModel();
        m_session?.Shutdown();
        Console.SetOut(m_out);
        Directory.Delete(m_dir, true);
    }

    [Fact]
    public void Startup_BindsCommands_CreateFromThePoints_UpdateMovesIt()
    {
        Start(Path.Combine(m_dir, "road.json"), Path.Combine(m_dir, "road2.json"));
        m_session.OpenModel(Path.Combine(m_dir, "model.txt"));
        Assert.Contains("[Binding] ID_INFRASTRUCTURE_CREATE_ALIGNMENT", m_console.ToString());
        Assert.Contains("[Binding] ID_INFRASTRUCTURE_UPDATE_ALIGNMENT", m_console.ToString());
        // This is feet per meter, because the document works in feet; for example, 1000 m becomes
        // 1000 / 0.3048 ≈ 3280.84 ft.
        const double ft = 1 / 0.3048;

        // Create reads road.json, the first pick, and makes the document's only alignment.
        Assert.True(m_session.RunCommand("ID_INFRASTRUCTURE_CREATE_ALIGNMENT"));
        Autodesk.Revit.DB.Infrastructure.Alignment road = Autodesk.Revit.DB.Infrastructure.Alignment.GetAlignments(m_session.Document).Single();
        Assert.Equal("Main Road", road.Name);
        Assert.Equal(1000 * ft, road.DisplayedStartStation, 6);
        Assert.Equal(1700 * ft, road.DisplayedEndStation, 6);             // 300 m east, then 400 m north
        // Station 1500 is 500 m past the start: 300 m along the first segment, then 200 m up the
        // second, giving (300, 200). The height is 6, half way to the end's 12.
        Assert.True(road.GetPointAtStation(1500 * ft).IsAlmostEqualTo(new XYZ(300 * ft, 200 * ft, 6 * ft)));

        // Update reads road2.json, the second pick, and changes the same alignment, so the
        // reference held in road shows the new stations.
        Assert.True(m_session.RunCommand("ID_INFRASTRUCTURE_UPDATE_ALIGNMENT"));
        Assert.Equal(500 * ft, road.DisplayedStartStation, 6);
        Assert.Equal(1400 * ft, road.DisplayedEndStation, 6);
        // The start station maps to the first point (50, 20), which has no z and so sits at height
        // 0.
        Assert.True(road.GetPointAtStation(500 * ft).IsAlmostEqualTo(new XYZ(50 * ft, 20 * ft, 0)));
        Assert.Single(Autodesk.Revit.DB.Infrastructure.Alignment.GetAlignments(m_session.Document));

        m_session.SaveModel(Path.Combine(m_dir, "saved.txt"));
        // The saved start station is 500 m in feet: 500 / 0.3048 = 1640.41994750656.
        Assert.Contains("ALIGNMENT_NAME=Main Road;ALIGNMENT_DESCRIPTION=;ALIGNMENT_DISPLAYED_START_STATION=1640.41994750656",
            File.ReadAllText(Path.Combine(m_dir, "saved.txt")));
    }

    [Fact]
    public void CreateAlignment_FileNotSuchJson_IsRefused_ModelUnchanged()
    {
        Start(Path.Combine(m_dir, "other.json"));
        m_session.OpenModel(Path.Combine(m_dir, "model.txt"));

        // other.json carries no alignment data, so the command fails with
        // InvalidOperationException. No alignment is created, and the document is left with no
        // open transaction.
        Assert.False(m_session.RunCommand("ID_INFRASTRUCTURE_CREATE_ALIGNMENT"));

        string console = m_console.ToString();
        Assert.Contains("[FileOpenDialog] Open JSON file (JSON files (*.json)|*.json)", console);
        Assert.Contains("ID_INFRASTRUCTURE_CREATE_ALIGNMENT failed: InvalidOperationException: Internal error getting alignment.", console);
        Assert.Empty(new FilteredElementCollector(m_session.Document).OfCategory(BuiltInCategory.OST_Alignments).ToElements());
        Assert.False(m_session.Document.IsModifiable);
    }

    [Fact]
    public void UpdateAlignment_DialogCancelled_DoesNothing()
    {
        // With no picks the file dialog is cancelled, and the command still returns true without
        // printing a failure.
        Start();
        m_session.OpenModel(Path.Combine(m_dir, "model.txt"));

        Assert.True(m_session.RunCommand("ID_INFRASTRUCTURE_UPDATE_ALIGNMENT"));
        Assert.Contains("[FileOpenDialog]   cancelled", m_console.ToString());
        Assert.DoesNotContain("failed", m_console.ToString());
    }

    [Fact]
    public void Commands_WithoutOpenModel_CannotExecute()
    {
        // A pick is supplied but no model is opened, so the command is refused before any dialog
        // appears.
        Start(Path.Combine(m_dir, "road.json"));

        Assert.False(m_session.RunCommand("ID_INFRASTRUCTURE_CREATE_ALIGNMENT"));
        Assert.Contains("ID_INFRASTRUCTURE_CREATE_ALIGNMENT cannot execute now", m_console.ToString());
        Assert.DoesNotContain("[FileOpenDialog]", m_console.ToString());
    }
}
