// Stands in for the P&ID modeler engine's models (namespace PnIDModeler.Models): the per-document modeler
// context with its caches of a P&ID project's drawings, lines and parts, the keys they are cached by, the
// cloud project, and the page numbers of the engine's panel. The caches are filled from the cloud document
// service's stand-in (PnIDModeler.Web.CloudDocumentService).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.ProcessPower.P360.Data;
using PnIDModeler.ViewModels;
using PnIDModeler.Web;

namespace PnIDModeler.Models
{
    /// <summary>The pages of the engine's panel.</summary>
    public enum Pivot2IndexType { eSignIn = 0, eDashBoard = 1, eNoAccess = 2, eDrawingSelection = 3, eViewerPanel = 4 }

    /// <summary>The steps of opening a project, numbered as the panel's pages.</summary>
    public enum ViewStep { eSignIn = 0, eOpeningProject = 1, eNoAccess = 2, eProjectSpecified = 3, eModelSpecified = 4 }

    public enum ViewState { WelcomeOrMessage = 0 }

    /// <summary>A P&amp;ID project in the cloud.</summary>
    public class CloudDocProject
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Region { get; set; }
    }

    /// <summary>An item of a cloud project and its change sequence.</summary>
    public class ProjectItemInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public long Sequence { get; set; }
    }

    /// <summary>A key of the engine's caches: project, drawing, line and part ids (any may be null).</summary>
    public class PnIDKey : IEquatable<PnIDKey>
    {
        public PnIDKey() { }

        public PnIDKey(string projectId, string drawingId, string lineId = null, string partId = null, string elementId = null)
        {
            ProjectId = projectId;
            DrawingId = drawingId;
            LineId = lineId;
            PartId = partId;
            ElementId = elementId;
        }

        public string ProjectId { get; set; }
        public string DrawingId { get; set; }
        public string LineId { get; set; }
        public string PartId { get; set; }
        public string ElementId { get; set; }

        public static PnIDKey NewProjectIdKey(string projectId, PnIdModelerContext context = null) => new PnIDKey { ProjectId = projectId };

        public static PnIDKey NewLineIdKey(string lineId, PnIdModelerContext context = null) => new PnIDKey { LineId = lineId, ProjectId = context?.SelectedProject?.Id };

        public static PnIDKey NewPartIdKey(string partId, PnIdModelerContext context = null) => new PnIDKey { PartId = partId, ProjectId = context?.SelectedProject?.Id };

        public bool Equals(PnIDKey other)
        {
            if (other is null) return false;
            return ProjectId == other.ProjectId && DrawingId == other.DrawingId && LineId == other.LineId && PartId == other.PartId && ElementId == other.ElementId;
        }

        public override bool Equals(object obj) => Equals(obj as PnIDKey);

        public override int GetHashCode() => (ProjectId ?? "").GetHashCode() ^ (DrawingId ?? "").GetHashCode() * 3 ^ (LineId ?? "").GetHashCode() * 7 ^ (PartId ?? "").GetHashCode() * 11;

        public static bool operator ==(PnIDKey a, PnIDKey b) => a is null ? b is null : a.Equals(b);

        public static bool operator !=(PnIDKey a, PnIDKey b) => !(a == b);

        public override string ToString() => string.Join("/", ProjectId, DrawingId, LineId, PartId);
    }

    /// <summary>
    /// The engine's state for one host document (by the document's hash code): the opened project, what is
    /// selected in the panel, and the project's drawings, lines and parts as fetched.
    /// </summary>
    public class PnIdModelerContext
    {
        private static readonly Dictionary<int, PnIdModelerContext> s_contexts = new Dictionary<int, PnIdModelerContext>();

        private readonly Dictionary<PnIDKey, ObservableCollection<DrawingInfoViewModel>> _drawings = new Dictionary<PnIDKey, ObservableCollection<DrawingInfoViewModel>>();
        private readonly Dictionary<PnIDKey, ObservableCollection<LineInfoViewModel>> _lines = new Dictionary<PnIDKey, ObservableCollection<LineInfoViewModel>>();
        private readonly Dictionary<PnIDKey, ObservableCollection<PartInfoViewModel>> _parts = new Dictionary<PnIDKey, ObservableCollection<PartInfoViewModel>>();

        public CloudDocProject SelectedProject { get; set; }
        public DrawingInfoViewModel SelectedDrawing { get; set; }
        public LineInfoViewModel SelectedLineInfo { get; set; }
        public PartInfoViewModel SelectedPart { get; set; }
        public List<ProjectItemInfo> ProjectInfos { get; set; }

        /// <summary>P&amp;ID class name to the mapping type of its class (pipe, pipe accessory, equipment).</summary>
        public Dictionary<string, PartRowType> PnIDClassNames2MappingType { get; set; } = new Dictionary<string, PartRowType>();

        /// <summary>P&amp;ID class name to its path in the class tree.</summary>
        public Dictionary<string, string> PnIDClassNamesAndPath { get; set; } = new Dictionary<string, string>();

        /// <summary>Service names of the project and their display text.</summary>
        public Dictionary<string, string> AvailablePnIDServiceNames { get; set; } = new Dictionary<string, string>();

        public ObservableCollection<string> AvailablePnIDPropertyNames { get; set; } = new ObservableCollection<string>();

        /// <summary>The class tables of the project by name.</summary>
        public Dictionary<string, Table> Tables { get; } = new Dictionary<string, Table>();

        // Contexts by document.
        public static PnIdModelerContext createPnIDModelerContext(int docHash)
        {
            var context = new PnIdModelerContext();
            s_contexts[docHash] = context;
            return context;
        }

        public static PnIdModelerContext getPnIDModelerContext(int docHash) => s_contexts.TryGetValue(docHash, out var c) ? c : null;

        /// <summary>The context of the host's active document.</summary>
        public static PnIdModelerContext getPnIdModelerContext()
        {
            IHostApp host = ClientApp.HostApp;
            return host == null ? null : getPnIDModelerContext(host.getCurrentRevitDocHashCode());
        }

        public static void setPnIDModelerContext(int docHash, PnIdModelerContext context)
        {
            if (context == null) s_contexts.Remove(docHash);
            else s_contexts[docHash] = context;
        }

        public static void removePnIDModelerContext(int docHash) => s_contexts.Remove(docHash);

        public static void clearAllPnIDModelerContext() => s_contexts.Clear();

        /// <summary>Completes a part or line key with the opened project, as the keys the engine hands out are.</summary>
        public PnIDKey compositPartListKey(PnIDKey key)
        {
            if (key == null) return null;
            return new PnIDKey(key.ProjectId ?? SelectedProject?.Id, key.DrawingId, key.LineId, key.PartId, key.ElementId);
        }

        /// <summary>Forgets the fetched drawings, lines and parts (the selections and the project stay).</summary>
        public void reset()
        {
            _drawings.Clear();
            _lines.Clear();
            _parts.Clear();
        }

        // Caches.
        public ObservableCollection<DrawingInfoViewModel> getDrawingInfoList(PnIDKey key) => _drawings.TryGetValue(key, out var d) ? d : null;

        public ObservableCollection<DrawingInfoViewModel> createDrawingInfoListCache(string region, PnIDKey key)
        {
            var list = new ObservableCollection<DrawingInfoViewModel>(CloudDocumentService.GetDrawings(region, key.ProjectId));
            _drawings[key] = list;
            LoadProjectSettings(region, key.ProjectId);
            return list;
        }

        public ObservableCollection<LineInfoViewModel> getLineInfoList(PnIDKey key) => _lines.TryGetValue(key, out var l) ? l : null;

        public ObservableCollection<LineInfoViewModel> createLineInfoListCache(string region, PnIDKey key)
        {
            var list = new ObservableCollection<LineInfoViewModel>(CloudDocumentService.GetLines(region, key.ProjectId, key.DrawingId));
            _lines[key] = list;
            return list;
        }

        /// <summary>The parts of a line (key with project, drawing and line id).</summary>
        public ObservableCollection<PartInfoViewModel> getInlinePartList(PnIDKey key) => FindParts(key);

        public ObservableCollection<PartInfoViewModel> createPartListCache(string region, PnIDKey key)
        {
            var list = new ObservableCollection<PartInfoViewModel>(CloudDocumentService.GetParts(region, key.ProjectId, key.DrawingId, key.LineId));
            _parts[key] = list;
            return list;
        }

        /// <summary>Every cached part of a project.</summary>
        public ObservableCollection<PartInfoViewModel> getAllPartsByProject(PnIDKey key)
        {
            var parts = _parts.Where(p => key == null || key.ProjectId == null || p.Key.ProjectId == key.ProjectId).SelectMany(p => p.Value).ToList();
            return parts.Count == 0 && !_parts.Keys.Any(k => key == null || k.ProjectId == key?.ProjectId) ? null : new ObservableCollection<PartInfoViewModel>(parts);
        }

        /// <summary>The parts of the line group a key names (by line id), the line's own row first when asked.</summary>
        public ObservableCollection<PartInfoViewModel> getAllPartsByLineGroup(PnIDKey key, bool includeLineRow)
        {
            var parts = FindParts(key);
            if (parts == null) return null;
            return new ObservableCollection<PartInfoViewModel>(parts.Where(p => includeLineRow || p.RowType != PartRowType.eLine));
        }

        /// <summary>The key of the line a part row lies on.</summary>
        public PnIDKey getBranchKeyByPartInfo(PartInfoViewModel part)
        {
            if (part == null) return null;
            foreach (var pair in _parts)
            {
                if (pair.Value.Contains(part)) return pair.Key;
            }
            return new PnIDKey(SelectedProject?.Id, null, part.LineId);
        }

        /// <summary>The row at the start of a line, or of the line a part id lies on.</summary>
        public PartInfoViewModel getStartPart(PnIDKey key) => FindParts(key)?.FirstOrDefault(p => p.EndType == PartInfoViewModel.PartEndType.Start);

        public PartInfoViewModel getEndPart(PnIDKey key) => FindParts(key)?.FirstOrDefault(p => p.EndType == PartInfoViewModel.PartEndType.End);

        public ObservableCollection<PartInfoViewModel> getStartPart(string partId) => PartsOfLinesOf(partId, PartInfoViewModel.PartEndType.Start);

        public ObservableCollection<PartInfoViewModel> getEndPart(string partId) => PartsOfLinesOf(partId, PartInfoViewModel.PartEndType.End);

        /// <summary>The line a part row lies on (its line row's info).</summary>
        public LineInfoViewModel getLineInfo(PartInfoViewModel part)
        {
            if (part == null) return null;
            return _lines.Values.SelectMany(l => l).FirstOrDefault(l => l.LineId == part.LineId);
        }

        public Table GetTable(string name) => name != null && Tables.TryGetValue(name, out var t) ? t : null;

        /// <summary>The display name of a class table; the table id when it has none.</summary>
        public string GetDisplayNameByTableId(string tableId)
        {
            Table t = GetTable(tableId);
            return t != null && !string.IsNullOrEmpty(t.DisplayName) ? t.DisplayName : tableId;
        }

        private ObservableCollection<PartInfoViewModel> FindParts(PnIDKey key)
        {
            if (key == null) return null;
            if (_parts.TryGetValue(key, out var exact)) return exact;
            foreach (var pair in _parts)
            {
                if (key.LineId != null && pair.Key.LineId == key.LineId && (key.ProjectId == null || pair.Key.ProjectId == key.ProjectId))
                    return pair.Value;
            }
            return null;
        }

        private ObservableCollection<PartInfoViewModel> PartsOfLinesOf(string partId, PartInfoViewModel.PartEndType end)
        {
            var result = new ObservableCollection<PartInfoViewModel>();
            foreach (var parts in _parts.Values.Where(ps => ps.Any(p => p.PartId == partId)))
            {
                foreach (var p in parts.Where(p => p.EndType == end)) result.Add(p);
            }
            return result;
        }

        private void LoadProjectSettings(string region, string projectId)
        {
            ProjectData data = CloudDocumentService.GetProject(region, projectId);
            AvailablePnIDPropertyNames = new ObservableCollection<string>(data.PropertyNames);
            AvailablePnIDServiceNames = new Dictionary<string, string>(data.ServiceNames);
            foreach (Table table in CloudDocumentService.GetTables(region, projectId))
            {
                Tables[table.Id] = table;
                if (table.MappingType != PartRowType.eInvalid) PnIDClassNames2MappingType[table.Id] = table.MappingType;
                PnIDClassNamesAndPath[table.Id] = table.Path ?? table.Id;
            }
        }
    }
}
