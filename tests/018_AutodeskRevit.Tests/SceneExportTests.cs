/*
 * Tests the scene exporter on a host session with a model holding a level, a brick material, a
 * wall, a desk box, two cameras and a plan view. The constructor starts the host with an empty
 * add-in setup, opens the model and calls SPDExporter.Initialize on its document before any
 * export. Export wraps Export3dViews, which writes an XML package of typed blocks plus a sidecar
 * ".data" folder of binary files. The tests read those blocks back. Dispose closes the model
 * before shutting the host down, then restores the console and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.SPD;
using Xunit;

/// <summary>
/// The scene exporter as the cloud render command calls it: on the host's open model, Initialize and then
/// Export3dViews of the chosen views into a scene package, whose blocks the test reads back.
/// </summary>
public class SceneExportTests : IDisposable
{
    private const string Model =
        "1 | OST_Levels | Level 1 | | Elevation=0 | pt 0,0,0\n" +
        "5 | OST_Materials | Brick | | Color=200,80,40 |\n" +
        "30 | OST_Walls | Wall | 1 | Material=5 | line 0,0,0 20,0,0\n" +
        "40 | OST_Furniture | Desk | 1 | | box 2,2,0 6,4,3\n" +
        "70 | OST_Cameras | {3D} | | Lighting=ExteriorArtificial;Background=Color;BackgroundColor=10,20,30;DetailLevel=Fine |\n" +
        "71 | OST_Cameras | Sun view | | Lighting=ExteriorSun;Background=OvercastDay100;SunAndShadowType=StillImage;SectionBox=1;Scale=96;CropBox=0,0 24,12 |\n" +
        "80 | OST_Views | Plan | 1 | |\n";

    private readonly string m_dir = Path.Combine(Path.GetTempPath(), "spd-" + Guid.NewGuid().ToString("N"));
    private readonly TextWriter m_out = Console.Out;
    private readonly Host.Session m_session;

    public SceneExportTests()
    {
        Directory.CreateDirectory(m_dir);
        // Host output goes to a discarded writer, and the original is kept in m_out so Dispose can
        // restore it.
        Console.SetOut(new StringWriter());
        string modelPath = Path.Combine(m_dir, "model.txt");
        File.WriteAllText(modelPath, Model);
        m_session = new Host.Session(Host.Options.Parse(new[] { "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
            "--journal", Path.Combine(m_dir, "journal.txt") }));
        m_session.Start();
        m_session.OpenModel(modelPath);
        SPDExporter.Initialize(m_session.Document, "2025");
    }

    public void Dispose()
    {
        m_session.CloseModel();
        m_session.Shutdown();
        Console.SetOut(m_out);
        Directory.Delete(m_dir, true);
    }

    /// <summary>
    /// Export turns the ids into ElementIds. It gets one name back for each exported view, and the
    /// missed-items string starts as null.
    /// </summary>
    private RaaSExportError Export(string file, out List<string> names, params long[] ids)
    {
        names = new List<string>();
        string missed = null;
        return SPDExporter.Export3dViews(Path.Combine(m_dir, file), ids.Select(i => new ElementId(i)).ToList(), ref names, ref missed);
    }

    [Fact]
    public void ViewsExport_CameraMaterialsAndMeshesInThePackage()
    {
        Assert.Equal(RaaSExportError.RAAS_SUCCESS, Export("scene.spd", out List<string> names, 70, 80));
        // The 3D camera keeps its view name, while the plan view comes back with an empty name.
        Assert.Equal(new[] { "{3D}", "" }, names);

        XElement spd = XElement.Load(Path.Combine(m_dir, "scene.spd"));
        var blocks = spd.Elements("block").ToList();
        XElement root = blocks.Single(b => (string)b.Attribute("type") == "Root");
        Assert.Equal("{3D}", (string)root.Attribute("name"));
        Assert.Equal("foot", (string)root.Attribute("unit"));
        // One mesh comes from the wall and one from the desk. The desk's box has 6 faces of 2
        // triangles each, which gives the 12 triangles asserted, and the wall gives 12 as well.
        Assert.Equal(2, blocks.Count(b => (string)b.Attribute("type") == "IndexedTriangleMesh"));
        Assert.All(blocks.Where(b => (string)b.Attribute("type") == "IndexedTriangleMesh"),
            m => Assert.Equal("12", (string)m.Elements("param").Single(p => (string)p.Attribute("name") == "triangles").Attribute("value")));
        Assert.Contains(blocks, b => (string)b.Attribute("name") == "5");
        // The mesh data is written as .bin files next to the package, in "scene.spd.data".
        Assert.True(Directory.GetFiles(Path.Combine(m_dir, "scene.spd.data"), "*.bin").Length >= 2);
        XElement brick = blocks.Single(b => (string)b.Attribute("name") == "5");
        // The brick colour 200,80,40 divided by 255 gives 0.784314 0.313726 0.156863, and alpha is
        // written as 1.
        Assert.Equal("0.784314 0.313726 0.156863 1.000000", Param(brick, "generic_diffuse"));
        // The background colour 10,20,30 of camera 70 divided by 255 gives 0.039216 0.078431
        // 0.117647.
        Assert.Equal("0.039216 0.078431 0.117647 1.000000", Param(blocks.Single(b => (string)b.Attribute("type") == "BackgroundColor"), "color"));
    }

    private static string Param(XElement block, string name) =>
        (string)block.Elements("param").Single(p => (string)p.Attribute("name") == name).Attribute("value");

    [Fact]
    public void SkyLitViewWithSectionBox_SunAndSkyPresetAndUncachedNodes()
    {
        Assert.Equal(RaaSExportError.RAAS_SUCCESS, Export("sky.spd", out List<string> names, 71));
        var blocks = XElement.Load(Path.Combine(m_dir, "sky.spd")).Elements("block").ToList();
        XElement sky = blocks.Single(b => (string)b.Attribute("type") == "SunAndSky");
        // The sky block's name starts with the camera's view name, "Sun view".
        Assert.Equal("Sun viewSunAndSky-003", (string)sky.Attribute("name"));
        Assert.Equal("45", Param(sky, "Altitude"));
        Assert.Contains(blocks, b => (string)b.Attribute("type") == "SphereMap");
        // with a section box each element gets its own uncached node
        Assert.Contains(blocks, b => (string)b.Attribute("name") == "30_GRP_0");
    }

    [Fact]
    public void CropBoxOutline_PixelsAt96Dpi_OtherViewsRefused()
    {
        int width = 0, height = 0;
        Assert.Equal(RaaSExportError.RAAS_SUCCESS, SPDExporter.GetCropBoxOutline(new ElementId(71), ref width, ref height));
        Assert.Equal(288, width);   // 24 ft at 1:96 is 0.25 ft on paper
        // The 12 ft height at 1:96 is 0.125 ft, or 1.5 in, which is 144 pixels. Likewise 0.25 ft
        // is 3 in, or 288 pixels.
        Assert.Equal(144, height);
        // Plan view 80 is not a camera, so the crop box is refused.
        Assert.Equal(RaaSExportError.RAAS_INVALID_VIEW, SPDExporter.GetCropBoxOutline(new ElementId(80), ref width, ref height));
        // With no view ids, the export returns the same invalid-view error.
        Assert.Equal(RaaSExportError.RAAS_INVALID_VIEW, Export("none.spd", out List<string> names));
    }
}
