using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.CoordinationModelDB
{
    public static class Constants
    {
        /// <summary>The category of coordination model link handles (the link types) and their placed instances.</summary>
        public const BuiltInCategory NavisworksServerFakeCoordinationModelBuiltInCategory = BuiltInCategory.OST_Coordination_Model;

        /// <summary>The parameter of a placed instance that names its handle.</summary>
        public const string HandleParameterName = "Handle";

        /// <summary>The parameter of a handle telling whether the link is loaded ("1") or unloaded.</summary>
        public const string LoadedParameterName = "Loaded";
    }

    /// <summary>
    /// A coordination model link of a document: its handle element (the saved path in
    /// INVALID_PROGRESS_PARAM, the loaded state), the placed instances of the handle, and the file it
    /// has loaded.
    /// </summary>
    public class NavisworksServer
    {
        internal NavisworksServer(Document document, Element handle, string savedPath)
        {
            Document = document;
            Handle = handle;
            HandleId = handle?.Id ?? ElementId.InvalidElementId;
            SavedPath = savedPath;
            Loaded = handle == null || CoordinationModelDBManagement.IsHandleLoaded(handle);
            LoadedFilePath = Loaded ? PathUtilities.MakeAbsolutePathFromDocument(document, savedPath) : null;
        }

        public Document Document { get; }
        public Element Handle { get; }
        public ElementId HandleId { get; }
        public string SavedPath { get; private set; }
        public bool Loaded { get; private set; }
        public string LoadedFilePath { get; private set; }
        public bool IsDestroyed { get; private set; }
        public IList<ElementId> Instances { get; internal set; } = new List<ElementId>();
        public int InstanceCount => Instances.Count;

        /// <summary>True when the handle element is gone from the document (or the server has none).</summary>
        public bool IsHandleInvalid => HandleId == ElementId.InvalidElementId || Document.GetElement(HandleId) == null;

        public void DestroyServer()
        {
            IsDestroyed = true;
            Loaded = false;
            LoadedFilePath = null;
        }

        public void Reload(string savedPath, string absolutePath, bool notify)
        {
            SavedPath = savedPath;
            LoadedFilePath = absolutePath;
            Loaded = true;
        }

        public void Unload(string savedPath, bool notify)
        {
            SavedPath = savedPath;
            LoadedFilePath = null;
            Loaded = false;
        }
    }

    /// <summary>The coordination model servers of each open document.</summary>
    public static class NavisworksServerManagement
    {
        private static readonly Dictionary<Document, List<NavisworksServer>> s_servers = new Dictionary<Document, List<NavisworksServer>>();

        public static List<NavisworksServer> GetListOfServers(Document doc)
        {
            lock (s_servers)
            {
                return s_servers.TryGetValue(doc, out var list) ? new List<NavisworksServer>(list) : new List<NavisworksServer>();
            }
        }

        private static void Add(Document doc, NavisworksServer server)
        {
            lock (s_servers)
            {
                if (!s_servers.TryGetValue(doc, out var list)) s_servers[doc] = list = new List<NavisworksServer>();
                list.Add(server);
            }
        }

        /// <summary>A server for every handle of the document, with its placed instances.</summary>
        public static void CreateServersFromDocument(Document doc)
        {
            foreach (Element handle in new FilteredElementCollector(doc).OfCategory(Constants.NavisworksServerFakeCoordinationModelBuiltInCategory)
                         .Where(e => e.Id.IsANavisworksServerHandle(doc, out _)).ToList())
            {
                if (!GetListOfServers(doc).Any(s => s.HandleId == handle.Id)) CreateServerFromHandle(doc, handle);
            }
            RefreshInstanceCounts(doc);
        }

        /// <summary>
        /// A server for every file listed (one path a line) in the list file beside the document, when
        /// there is one and no server has that path yet. Returns how many were made.
        /// </summary>
        public static int CreateServersFromFileList(Document doc, string listFileName)
        {
            string dir = string.IsNullOrEmpty(doc.PathName) ? null : Path.GetDirectoryName(Path.GetFullPath(doc.PathName));
            string listPath = dir == null ? null : Path.Combine(dir, listFileName);
            if (listPath == null || !File.Exists(listPath)) return 0;
            int made = 0;
            foreach (string line in File.ReadAllLines(listPath).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith(";")))
            {
                if (GetListOfServers(doc).Any(s => PathUtilities.AreThosePathsEquivalent(doc, s.SavedPath, line))) continue;
                Add(doc, new NavisworksServer(doc, null, line));
                made++;
            }
            return made;
        }

        public static NavisworksServer CreateServerFromHandle(Document doc, Element handle)
        {
            if (doc == null || handle == null) return null;
            string savedPath = handle.get_Parameter(BuiltInParameter.INVALID_PROGRESS_PARAM)?.AsString();
            if (string.IsNullOrEmpty(savedPath)) return null;
            var server = new NavisworksServer(doc, handle, savedPath);
            Add(doc, server);
            return server;
        }

        public static void RemoveActiveServer(Document doc, NavisworksServer server)
        {
            lock (s_servers)
            {
                if (s_servers.TryGetValue(doc, out var list)) list.Remove(server);
            }
        }

        public static void RemoveServersForDocument(Document doc)
        {
            foreach (NavisworksServer server in GetListOfServers(doc)) server.DestroyServer();
            lock (s_servers)
            {
                s_servers.Remove(doc);
            }
        }

        /// <summary>Recounts the placed instances of every server from the document.</summary>
        public static void RefreshInstanceCounts(Document doc)
        {
            ReassignInstances(GetListOfServers(doc), CoordinationModelDBManagement.GetHandleInstancesFromDocument(doc));
        }

        /// <summary>True when a modified instance now names another handle than the server it was counted for.</summary>
        public static bool DetectInstanceModification(Document doc, ICollection<Element> modifiedInstances)
        {
            var servers = GetListOfServers(doc);
            foreach (Element instance in modifiedInstances)
            {
                ElementId handleId = CoordinationModelDBManagement.GetHandleIdOfInstance(instance);
                NavisworksServer counted = servers.FirstOrDefault(s => s.Instances.Contains(instance.Id));
                if (counted == null || counted.HandleId != handleId) return true;
            }
            return false;
        }

        public static void ReassignInstances(IList<NavisworksServer> servers, IDictionary<ElementId, IList<ElementId>> instancesByHandle)
        {
            foreach (NavisworksServer server in servers)
            {
                server.Instances = instancesByHandle.TryGetValue(server.HandleId, out var ids) ? new List<ElementId>(ids) : new List<ElementId>();
            }
        }

        /// <summary>Counts newly placed instances to the servers of their handles.</summary>
        public static void AdjustInstanceCount(Document doc, ICollection<Element> addedInstances)
        {
            var servers = GetListOfServers(doc);
            foreach (Element instance in addedInstances)
            {
                ElementId handleId = CoordinationModelDBManagement.GetHandleIdOfInstance(instance);
                NavisworksServer server = servers.FirstOrDefault(s => s.HandleId == handleId);
                if (server != null && !server.Instances.Contains(instance.Id)) server.Instances.Add(instance.Id);
            }
        }
    }

    public static class CoordinationModelDBManagement
    {
        public static bool IsHandleLoaded(Element handle) => handle?.LookupParameter(Constants.LoadedParameterName)?.AsString() != "0";

        /// <summary>True when the handle's saved path or loaded state differs from what its server has.</summary>
        public static bool IsHandleModified(Element handle, NavisworksServer server)
        {
            string savedPath = handle.get_Parameter(BuiltInParameter.INVALID_PROGRESS_PARAM)?.AsString();
            return savedPath != server.SavedPath || IsHandleLoaded(handle) != server.Loaded;
        }

        internal static ElementId GetHandleIdOfInstance(Element instance)
        {
            string text = instance?.LookupParameter(Constants.HandleParameterName)?.AsString();
            return long.TryParse(text, out long id) ? new ElementId(id) : ElementId.InvalidElementId;
        }

        /// <summary>The placed instances of the document by the id of their handle.</summary>
        public static IDictionary<ElementId, IList<ElementId>> GetHandleInstancesFromDocument(Document doc)
        {
            var result = new Dictionary<ElementId, IList<ElementId>>();
            foreach (Element e in new FilteredElementCollector(doc).OfCategory(Constants.NavisworksServerFakeCoordinationModelBuiltInCategory).ToList())
            {
                if (!e.Id.IsANavisworksServerHandleInstance(doc, out _)) continue;
                ElementId handleId = GetHandleIdOfInstance(e);
                if (!result.TryGetValue(handleId, out var list)) result[handleId] = list = new List<ElementId>();
                list.Add(e.Id);
            }
            return result;
        }
    }

    public static class PathUtilities
    {
        /// <summary>A relative path is taken from the folder of the document's file.</summary>
        public static string MakeAbsolutePathFromDocument(Document doc, string path)
        {
            if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path)) return path;
            string dir = string.IsNullOrEmpty(doc?.PathName) ? Directory.GetCurrentDirectory() : Path.GetDirectoryName(Path.GetFullPath(doc.PathName));
            return Path.GetFullPath(Path.Combine(dir, path));
        }

        public static bool AreThosePathsEquivalent(Document doc, string path1, string path2) =>
            string.Equals(MakeAbsolutePathFromDocument(doc, path1), MakeAbsolutePathFromDocument(doc, path2), StringComparison.OrdinalIgnoreCase);
    }

    public static class ElementIdExtensions
    {
        /// <summary>A handle is an element of the coordination model category that names no handle itself.</summary>
        public static bool IsANavisworksServerHandle(this ElementId id, Document doc, out Element handle)
        {
            handle = Get(id, doc);
            if (handle != null && handle.LookupParameter(Constants.HandleParameterName)?.AsString() == null) return true;
            handle = null;
            return false;
        }

        /// <summary>A placed instance is an element of the coordination model category that names its handle.</summary>
        public static bool IsANavisworksServerHandleInstance(this ElementId id, Document doc, out Element instance)
        {
            instance = Get(id, doc);
            if (instance != null && instance.LookupParameter(Constants.HandleParameterName)?.AsString() != null) return true;
            instance = null;
            return false;
        }

        private static Element Get(ElementId id, Document doc)
        {
            Element e = doc?.GetElement(id);
            return e?.Category?.BuiltInCategory == Constants.NavisworksServerFakeCoordinationModelBuiltInCategory ? e : null;
        }
    }

    /// <summary>The add-in's document updater; it only needs the add-in's id here.</summary>
    public static class CoordinationModelDBUpdater
    {
        public static AddInId AddInId { get; private set; }

        public static void Init(AddInId addInId)
        {
            AddInId = addInId ?? throw new ArgumentNullException(nameof(addInId));
        }
    }
}
