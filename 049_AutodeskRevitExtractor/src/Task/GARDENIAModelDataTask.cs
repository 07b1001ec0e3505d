/*
 * Writes the document's levels and link instances to a JSON file in the Resource folder and
 * registers that file as a sub bubble resource. CreateSubBubbleTask is enabled only when such
 * nodes exist, so this task has to run before it for the file to be reported.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.ExtractorUtility;
using Autodesk.Revit.DB;
using ExtractorToolkitInterop;
using Newtonsoft.Json;

namespace Autodesk.RevitExtractor.Task
{
    /// <summary>
    /// Writes the model data file (Resource/GARDENIAModelData.json): the levels with their
    /// elevations and the linked documents, and adds it to the resources of the sub bubble.
    /// </summary>
    internal class GARDENIAModelDataTask : AbstractTask
    {
        public const string FileName = "GARDENIAModelData.json";

        public GARDENIAModelDataTask(TaskContext context) : base(context, "Export the model data.") { }

        public override bool IsEnabled() => Options.gardeniaModelData;

        public override void Run()
        {
            // Levels are sorted by ascending elevation, and the anonymous objects serialize as id,
            // name and elevation.
            List<object> levels;
            using (var collector = new FilteredElementCollector(Document))
                levels = collector.OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation)
                    .Select(l => (object)new { id = l.UniqueId, name = l.Name, elevation = l.Elevation }).ToList();
            List<object> links;
            using (var collector = new FilteredElementCollector(Document))
                links = collector.OfClass(typeof(RevitLinkInstance)).Select(l => (object)new { id = l.UniqueId, name = l.Name }).ToList();

            // The Resource folder may not exist yet; creating it does nothing if it already
            // exists.
            Directory.CreateDirectory(Folders.ResourceFolder);
            string path = Path.Combine(Folders.ResourceFolder, FileName);
            File.WriteAllText(path, JsonConvert.SerializeObject(new { levels, linkedDocuments = links }, Formatting.Indented));
            // The node's name is the file name without its extension, "GARDENIAModelData".
            Context.SubBubbleResourceNodes.Add(new ResourceNodeInfomation(Path.GetFileNameWithoutExtension(path), path, "Autodesk.GARDENIA.ModelData", "application/json", true));
            ReportPartComplete(path, new KeyValuePair<string, string>("ModelData", "json"));
        }
    }
}
