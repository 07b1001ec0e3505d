// Stands in for the P&ID modeler engine's cloud document service client (namespace PnIDModeler.Web). The
// stand-in serves P&ID projects from a local folder instead of the cloud: the folder named by the
// environment variable PNID_CLOUD_DATA holds one JSON file per project, <projectId>.json (see ProjectData).
// Like the cloud service, it answers only a signed-in user (sign-in of the host's stand-in).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.ProcessPower.P360.Data;
using Newtonsoft.Json;
using PnIDModeler.Models;
using PnIDModeler.ViewModels;

namespace PnIDModeler.Web
{
    /// <summary>A project file of the stand-in's data folder.</summary>
    public class ProjectData
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Region { get; set; }
        public List<ProjectItemInfo> Items { get; set; } = new List<ProjectItemInfo>();
        public List<Table> Classes { get; set; } = new List<Table>();
        public List<string> PropertyNames { get; set; } = new List<string>();
        public Dictionary<string, string> ServiceNames { get; set; } = new Dictionary<string, string>();
        public List<DrawingData> Drawings { get; set; } = new List<DrawingData>();
        public List<LineEndData> LineEnds { get; set; } = new List<LineEndData>();
    }

    public class DrawingData
    {
        public string DrawingId { get; set; }
        public string DrawingName { get; set; }
        public List<LineData> Lines { get; set; } = new List<LineData>();
    }

    public class LineData
    {
        public string LineId { get; set; }
        public string LineTag { get; set; }
        public List<PartData> Parts { get; set; } = new List<PartData>();
    }

    public class PartData
    {
        public string PartId { get; set; }
        public PartRowType RowType { get; set; }
        public string PartTag { get; set; }
        public PartInfoViewModel.PartEndType EndType { get; set; } = PartInfoViewModel.PartEndType.undefined;
        public bool IsBranch { get; set; }
        public Dictionary<string, object> Properties { get; set; } = new Dictionary<string, object>();
    }

    public class LineEndData
    {
        public string Id { get; set; }
        public Dictionary<string, int?> Properties { get; set; } = new Dictionary<string, int?>();
    }

    /// <summary>The cloud document service: projects, their items, drawings, lines and parts.</summary>
    public static class CloudDocumentService
    {
        public const string FILEITEM = "items:autodesk.core:File";
        public const string SYMBOLFILENAME = "Substitution.xml";

        /// <summary>The data folder (environment variable PNID_CLOUD_DATA).</summary>
        public static string DataFolder => Environment.GetEnvironmentVariable("PNID_CLOUD_DATA");

        public static ProjectData GetProject(string region, string projectId)
        {
            if (!Autodesk.Revit.AdWebServicesBase.GetInstance().IsLoggedIn())
                throw new UnauthorizedAccessException("The cloud document service answers signed-in users only.");
            string folder = DataFolder;
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                throw new IOException("The cloud document service cannot be reached.");
            string file = Path.Combine(folder, projectId + ".json");
            if (!File.Exists(file))
                return null;
            ProjectData data = JsonConvert.DeserializeObject<ProjectData>(File.ReadAllText(file));
            if (data == null || (!string.IsNullOrEmpty(region) && !string.IsNullOrEmpty(data.Region) && !string.Equals(region, data.Region, StringComparison.OrdinalIgnoreCase)))
                return null;
            return data;
        }

        private static ProjectData Require(string region, string projectId)
        {
            return GetProject(region, projectId) ?? throw new FileNotFoundException("No P&ID project " + projectId + " in region " + region + ".");
        }

        public static List<ProjectItemInfo> GetPlantItemInfo(string region, string projectId) => GetProject(region, projectId)?.Items;

        /// <summary>An item of a project by type and name; null when there is none.</summary>
        public static ProjectItemInfo GetProjectItem(string region, string projectId, string itemType, string name)
        {
            return Require(region, projectId).Items.FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Downloads an item to a local file (the stand-in writes the item's name and sequence).</summary>
        public static void DownloadPlantItem(CloudDocProject project, ProjectItemInfo item, string fileName, bool overwrite, bool createFolder)
        {
            if (createFolder) Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            if (!overwrite && File.Exists(fileName)) return;
            File.WriteAllText(fileName, item.Name + " " + item.Sequence);
        }

        public static IEnumerable<Table> GetTables(string region, string projectId) => Require(region, projectId).Classes;

        public static IEnumerable<DrawingInfoViewModel> GetDrawings(string region, string projectId)
        {
            return Require(region, projectId).Drawings.Select(d => new DrawingInfoViewModel { DrawingId = d.DrawingId, DrawingName = d.DrawingName });
        }

        public static IEnumerable<LineInfoViewModel> GetLines(string region, string projectId, string drawingId)
        {
            DrawingData drawing = Require(region, projectId).Drawings.FirstOrDefault(d => d.DrawingId == drawingId);
            return drawing == null ? Enumerable.Empty<LineInfoViewModel>() : drawing.Lines.Select(l => new LineInfoViewModel { LineId = l.LineId, LineTag = l.LineTag });
        }

        public static IEnumerable<PartInfoViewModel> GetParts(string region, string projectId, string drawingId, string lineId)
        {
            LineData line = Require(region, projectId).Drawings.Where(d => d.DrawingId == drawingId).SelectMany(d => d.Lines).FirstOrDefault(l => l.LineId == lineId);
            if (line == null) return Enumerable.Empty<PartInfoViewModel>();
            return line.Parts.Select((p, i) => new PartInfoViewModel
            {
                PartRow = new Row { Id = p.PartId, Properties = new Dictionary<string, object>(p.Properties) },
                RowType = p.RowType,
                PartId = p.PartId,
                LineId = line.LineId,
                PartTag = p.PartTag,
                Index = i,
                IsBranch = p.IsBranch,
                EndType = p.EndType,
            }).ToList();
        }
    }

    /// <summary>Asks the service for every line group and end part of a project.</summary>
    public class GetAllLineGroupsAndEndPartsRequest
    {
        private readonly string _region;
        private readonly string _projectId;

        public GetAllLineGroupsAndEndPartsRequest(string region, string projectId)
        {
            _region = region;
            _projectId = projectId;
        }

        public object GetResponse()
        {
            ProjectData data = CloudDocumentService.GetProject(_region, _projectId);
            if (data == null) return null;
            return new GetAllLineGroupsAndEndPartsResponse { JsonResult = JsonConvert.SerializeObject(data.LineEnds) };
        }
    }

    public class GetAllLineGroupsAndEndPartsResponse
    {
        /// <summary>The line ends as JSON: [{ "Id": ..., "Properties": { "ConnectedPart": n, "PipeLineGroup": n } }].</summary>
        public string JsonResult { get; set; }
    }
}
