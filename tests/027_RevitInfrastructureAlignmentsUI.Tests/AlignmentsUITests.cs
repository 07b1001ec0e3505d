using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Xunit;

/// <summary>
/// The alignments UI add-in from the host stand-in's start: its OnStartup binds the create and update alignment
/// commands; running one asks for a JSON file and hands it to the alignments DB add-in, whose native alignment
/// engine is not here, so the command ends in its error path and the model stays as it was.
/// </summary>
public class AlignmentsUITests : IDisposable
{
    private readonly string m_dir = Path.Combine(Path.GetTempPath(), "alnui-" + Guid.NewGuid().ToString("N"));
    private readonly TextWriter m_out = Console.Out;
    private readonly StringWriter m_console = new StringWriter();
    private Host.Session m_session;

    public AlignmentsUITests()
    {
        string addins = Path.Combine(m_dir, "addins");
        Directory.CreateDirectory(addins);
        string bin = AppDomain.CurrentDomain.BaseDirectory;
        foreach (string file in new[] { "Revit.Infrastructure.AlignmentsUI.dll", "027_RevitInfrastructureAlignmentsUI.addin",
                                        "Autodesk.Revit.DB.Infrastructure.dll", "Gardenia.dll", "058_AutodeskRevitDBInfrastructure.addin" })
            File.Copy(Path.Combine(bin, file), Path.Combine(addins, file));
        File.WriteAllText(Path.Combine(m_dir, "model.txt"), "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n");
        File.WriteAllText(Path.Combine(m_dir, "road.json"), "{ \"alignment\": \"Main Road\" }");
        Console.SetOut(m_console);
    }

    private void Start(params string[] picks)
    {
        m_session = new Host.Session(Host.Options.Parse(new[] { "--addins", Path.Combine(m_dir, "addins"),
            "--user-addins", Path.Combine(m_dir, "user"), "--journal", Path.Combine(m_dir, "journal.txt") }
            .Concat(picks.SelectMany(p => new[] { "--pick", p })).ToArray()));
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
    public void Startup_BindsCommands_CreateAlignment_EndsWithoutEngine_ModelUnchanged()
    {
        Start(Path.Combine(m_dir, "road.json"));
        m_session.OpenModel(Path.Combine(m_dir, "model.txt"));
        Assert.Contains("[Binding] ID_INFRASTRUCTURE_CREATE_ALIGNMENT", m_console.ToString());
        Assert.Contains("[Binding] ID_INFRASTRUCTURE_UPDATE_ALIGNMENT", m_console.ToString());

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
        Start();
        m_session.OpenModel(Path.Combine(m_dir, "model.txt"));

        Assert.True(m_session.RunCommand("ID_INFRASTRUCTURE_UPDATE_ALIGNMENT"));
        Assert.Contains("[FileOpenDialog]   cancelled", m_console.ToString());
        Assert.DoesNotContain("failed", m_console.ToString());
    }

    [Fact]
    public void Commands_WithoutOpenModel_CannotExecute()
    {
        Start(Path.Combine(m_dir, "road.json"));

        Assert.False(m_session.RunCommand("ID_INFRASTRUCTURE_CREATE_ALIGNMENT"));
        Assert.Contains("ID_INFRASTRUCTURE_CREATE_ALIGNMENT cannot execute now", m_console.ToString());
        Assert.DoesNotContain("[FileOpenDialog]", m_console.ToString());
    }
}
