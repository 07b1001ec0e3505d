using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;

namespace Autodesk.CoordinationModelDB
{
  /// <summary>
  /// Fixed values of the coordination model links.
  /// </summary>
  public static class Constants
  {
    /// <summary>
    /// The category of the link handles and their placed instances.
    /// </summary>
    public const BuiltInCategory NavisworksServerFakeCoordinationModelBuiltInCategory = BuiltInCategory.OST_Coordination_Model;

    /// <summary>
    /// A handle keeps its saved path in this parameter; an instance keeps its handle's id in ELEM_TYPE_PARAM.
    /// </summary>
    public const BuiltInParameter HandlePathParameter = BuiltInParameter.INVALID_PROGRESS_PARAM;
    public const BuiltInParameter InstanceHandleParameter = BuiltInParameter.ELEM_TYPE_PARAM;
  }

  /// <summary>
  /// Tells handles and handle instances apart: both are of the coordination model category; a handle
  /// has a saved path, an instance names its handle.
  /// </summary>
  public static class NavisworksElementIdExtensions
  {
    public static bool IsANavisworksServerHandle(this ElementId id, Document doc, out Element handle)
    {
      handle = null;
      Element element = doc.GetElement(id);
      if (element != null && IsOfCategory(element) &&
          !string.IsNullOrEmpty(element.get_Parameter(Constants.HandlePathParameter)?.AsString()))
      {
        handle = element;
      }
      return handle != null;
    }

    public static bool IsANavisworksServerHandleInstance(this ElementId id, Document doc, out Element instance)
    {
      instance = null;
      Element element = doc.GetElement(id);
      if (element != null && IsOfCategory(element) && GetHandleIdOfInstance(element) != ElementId.InvalidElementId)
      {
        instance = element;
      }
      return instance != null;
    }

    internal static bool IsOfCategory(Element element)
    {
      return element.Category != null && element.Category.BuiltInCategory == Constants.NavisworksServerFakeCoordinationModelBuiltInCategory;
    }

    internal static ElementId GetHandleIdOfInstance(Element instance)
    {
      int handleId = instance.get_Parameter(Constants.InstanceHandleParameter)?.AsInteger() ?? 0;
      return handleId > 0 ? new ElementId(handleId) : ElementId.InvalidElementId;
    }
  }

  /// <summary>
  /// Paths of linked files, saved absolute or relative to the document's folder.
  /// </summary>
  public static class PathUtilities
  {
    /// <summary>
    /// A rooted path is returned as it is; a relative one is resolved against the document's
    /// folder. Without a document path the relative path is returned unchanged.
    /// </summary>
    public static string MakeAbsolutePathFromDocument(Document doc, string path)
    {
      if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path))
      {
        return path;
      }
      string docFolder = string.IsNullOrEmpty(doc.PathName) ? null : Path.GetDirectoryName(Path.GetFullPath(doc.PathName));
      if (string.IsNullOrEmpty(docFolder))
      {
        return path;
      }
      return Path.GetFullPath(Path.Combine(docFolder, path));
    }

    /// <summary>
    /// The path relative to the document's folder; the absolute path when there is none (no
    /// document path, or another root).
    /// </summary>
    public static string MakeRelativePathToDocument(Document doc, string path)
    {
      string absolutePath = MakeAbsolutePathFromDocument(doc, path);
      if (string.IsNullOrEmpty(doc.PathName) || !Path.IsPathRooted(absolutePath))
      {
        return absolutePath;
      }
      string docFolder = Path.GetDirectoryName(Path.GetFullPath(doc.PathName)) + Path.DirectorySeparatorChar;
      if (Path.GetPathRoot(docFolder) != Path.GetPathRoot(absolutePath))
      {
        return absolutePath;
      }
      Uri relative = new Uri(docFolder).MakeRelativeUri(new Uri(absolutePath));
      return Uri.UnescapeDataString(relative.ToString()).Replace('/', Path.DirectorySeparatorChar);
    }

    /// <summary>
    /// True when both paths name the same file once resolved against the document.
    /// </summary>
    public static bool AreThosePathsEquivalent(Document doc, string path1, string path2)
    {
      string a = MakeAbsolutePathFromDocument(doc, path1);
      string b = MakeAbsolutePathFromDocument(doc, path2);
      if (string.IsNullOrEmpty(a) || string.IsNullOrEmpty(b))
      {
        return false;
      }
      return string.Equals(Path.GetFullPath(a), Path.GetFullPath(b), StringComparison.OrdinalIgnoreCase);
    }
  }

  /// <summary>
  /// A folder of temporary files for one document, under the add-in's cache root.
  /// </summary>
  public class FileCache
  {
    public string CachePath { get; private set; }

    /// <summary>
    /// Makes root/name1/name2/.../(a folder of this cache); false when it can't.
    /// </summary>
    public bool InitSubdirectories(string root, List<string> subdirectoryNames, bool create)
    {
      if (string.IsNullOrEmpty(root))
      {
        return false;
      }
      try
      {
        string path = subdirectoryNames.Aggregate(root, Path.Combine);
        path = Path.Combine(path, Guid.NewGuid().ToString("N"));
        if (create)
        {
          Directory.CreateDirectory(path);
        }
        else if (!Directory.Exists(path))
        {
          return false;
        }
        CachePath = path;
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Deletes the cached files, and the cache's folder when asked.
    /// </summary>
    public void EmptyCache(bool removeFolder)
    {
      if (CachePath == null || !Directory.Exists(CachePath))
      {
        return;
      }
      CleanDirectory(CachePath);
      if (removeFolder)
      {
        Directory.Delete(CachePath, true);
      }
    }

    /// <summary>
    /// Deletes everything under the folder; a missing folder is left alone.
    /// </summary>
    public static void CleanDirectory(string path)
    {
      if (!Directory.Exists(path))
      {
        return;
      }
      foreach (string file in Directory.GetFiles(path))
      {
        try { File.Delete(file); } catch (IOException) { } catch (UnauthorizedAccessException) { }
      }
      foreach (string dir in Directory.GetDirectories(path))
      {
        try { Directory.Delete(dir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
      }
    }
  }

  /// <summary>
  /// Keeps the id of the add-in whose changes to the link handles the application follows.
  /// </summary>
  public static class CoordinationModelDBUpdater
  {
    public static AddInId AddInId { get; private set; }

    public static void Init(AddInId addInId)
    {
      AddInId = addInId ?? throw new ArgumentNullException(nameof(addInId));
    }
  }

  /// <summary>
  /// The drawing server of one linked file: its handle in the document, the file it loads and the
  /// instances placed of it. It is a server of the host's DirectContext3D service while it lives.
  /// </summary>
  public class NavisworksServer : IExternalServer
  {
    private readonly Guid m_serverId = Guid.NewGuid();

    public NavisworksServer(Document document, Element handle, string savedPath, string absolutePath)
    {
      Document = document;
      Handle = handle;
      HandleId = handle.Id;
      SavedPath = savedPath;
      AbsolutePath = absolutePath;
    }

    public Document Document { get; }
    public Element Handle { get; }
    public ElementId HandleId { get; }
    public string SavedPath { get; private set; }
    public string AbsolutePath { get; private set; }
    public NavisworksLinkStatusType Status { get; private set; } = NavisworksLinkStatusType.NotLoaded;
    public long FileSizeBytes { get; private set; }
    public List<ElementId> InstanceIds { get; } = new List<ElementId>();

    /// <summary>
    /// The row of the links dialog this server reports to.
    /// </summary>
    public INavisworksLinkStatus Link { get; set; }

    public bool IsUnloaded => Status != NavisworksLinkStatusType.Loaded;

    /// <summary>
    /// True when the handle is gone from the document or no longer has a saved path.
    /// </summary>
    public bool IsHandleInvalid
    {
      get
      {
        Element handle = Document.GetElement(HandleId);
        return handle == null || string.IsNullOrEmpty(handle.get_Parameter(Constants.HandlePathParameter)?.AsString());
      }
    }

    /// <summary>
    /// Loads the file: Loaded with its size when it can be read, NotFound when it is missing,
    /// ErrorOpening when it can't be opened.
    /// </summary>
    public bool Load()
    {
      FileSizeBytes = 0;
      if (string.IsNullOrEmpty(AbsolutePath) || !File.Exists(AbsolutePath))
      {
        Status = NavisworksLinkStatusType.NotFound;
        return false;
      }
      try
      {
        using (FileStream stream = File.OpenRead(AbsolutePath))
        {
          FileSizeBytes = stream.Length;
        }
        Status = NavisworksLinkStatusType.Loaded;
        return true;
      }
      catch (Exception)
      {
        Status = NavisworksLinkStatusType.ErrorOpening;
        return false;
      }
    }

    /// <summary>
    /// Loads the file again, from new paths when given; with updateHandle the handle keeps the new saved path.
    /// </summary>
    public bool Reload(string savedPath, string absolutePath, bool updateHandle)
    {
      SavedPath = savedPath;
      AbsolutePath = absolutePath;
      if (updateHandle)
      {
        Handle.get_Parameter(Constants.HandlePathParameter).Set(savedPath);
      }
      return Load();
    }

    public void Unload(string savedPath, bool updateHandle)
    {
      SavedPath = savedPath;
      AbsolutePath = PathUtilities.MakeAbsolutePathFromDocument(Document, savedPath);
      if (updateHandle)
      {
        Handle.get_Parameter(Constants.HandlePathParameter).Set(savedPath);
      }
      Status = NavisworksLinkStatusType.Unloaded;
      FileSizeBytes = 0;
    }

    /// <summary>
    /// Leaves the DirectContext3D service; the server draws no more.
    /// </summary>
    public void DestroyServer()
    {
      MultiServerService service = CoordinationModelDBApplication.GetDirectContext3DService();
      if (service != null)
      {
        service.RemoveServer(m_serverId);
      }
      Status = NavisworksLinkStatusType.Unloaded;
    }

    internal void Register()
    {
      MultiServerService service = CoordinationModelDBApplication.GetDirectContext3DService();
      if (service != null && service.GetServer(m_serverId) == null)
      {
        service.AddServer(this);
        service.SetServerState(m_serverId, Document, true);
      }
    }

    /// <summary>
    /// Writes the server's state into its link row.
    /// </summary>
    public void UpdateLinkStatus()
    {
      if (Link == null)
      {
        return;
      }
      Link.LinkName = Handle.Name;
      Link.SavedPath = SavedPath;
      Link.SavedPathType = Path.IsPathRooted(SavedPath) ? NavisworksLinkPathType.Absolute : NavisworksLinkPathType.Relative;
      Link.AbsolutePath = AbsolutePath;
      Link.FileSizeBytes = FileSizeBytes;
      Link.Status = Status;
      Link.InstancesCount = InstanceIds.Count;
    }

    public Guid GetServerId() { return m_serverId; }
    public ExternalServiceId GetServiceId() { return ExternalServices.BuiltInExternalServices.DirectContext3DService; }
    public string GetName() { return "Coordination model " + Handle.Name; }
    public string GetVendorId() { return "ADSK"; }
    public string GetDescription() { return SavedPath; }
  }

  /// <summary>
  /// The drawing servers of each open document.
  /// </summary>
  public static class NavisworksServerManagement
  {
    private static readonly Dictionary<Document, List<NavisworksServer>> s_servers = new Dictionary<Document, List<NavisworksServer>>();

    public static List<NavisworksServer> GetListOfServers(Document doc)
    {
      List<NavisworksServer> servers;
      if (!s_servers.TryGetValue(doc, out servers))
      {
        servers = new List<NavisworksServer>();
        s_servers[doc] = servers;
      }
      return servers;
    }

    /// <summary>
    /// A server for every handle of the document, with the instances placed of it.
    /// </summary>
    public static void CreateServersFromDocument(Document doc)
    {
      foreach (Element element in new FilteredElementCollector(doc).OfCategory(Constants.NavisworksServerFakeCoordinationModelBuiltInCategory).ToList())
      {
        Element handle;
        if (element.Id.IsANavisworksServerHandle(doc, out handle) && !GetListOfServers(doc).Any(s => s.HandleId == handle.Id))
        {
          CreateServerFromHandle(doc, handle);
        }
      }
      RefreshInstanceCounts(doc);
    }

    /// <summary>
    /// Links the files listed in the script beside the document (one path a line; blank lines and
    /// lines starting with ';' are skipped) that are not linked yet.
    /// </summary>
    public static void CreateServersFromFileList(Document doc, string scriptName)
    {
      if (string.IsNullOrEmpty(doc.PathName))
      {
        return;
      }
      string script = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(doc.PathName)), scriptName);
      if (!File.Exists(script))
      {
        return;
      }
      foreach (string line in File.ReadAllLines(script).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith(";")))
      {
        if (GetListOfServers(doc).Any(s => PathUtilities.AreThosePathsEquivalent(doc, s.SavedPath, line)))
        {
          continue;
        }
        FileListLink link = new FileListLink { LinkName = Path.GetFileName(line), SavedPath = line };
        NavisworksServer server;
        if (!CoordinationModelDBManagement.CreateServer(doc, link, out server))
        {
          CoordinationModelDBApplication.WriteJournalComment("Could not load " + line + " of " + scriptName);
        }
      }
    }

    /// <summary>
    /// A loaded (or, when its file can't be read, unloaded) server of the handle; null when the
    /// handle has no saved path.
    /// </summary>
    public static NavisworksServer CreateServerFromHandle(Document doc, Element handle)
    {
      string savedPath = handle.get_Parameter(Constants.HandlePathParameter)?.AsString();
      if (string.IsNullOrEmpty(savedPath))
      {
        return null;
      }
      NavisworksServer server = new NavisworksServer(doc, handle, savedPath, PathUtilities.MakeAbsolutePathFromDocument(doc, savedPath));
      server.Load();
      server.Register();
      GetListOfServers(doc).Add(server);
      IList<ElementId> instances;
      if (CoordinationModelDBManagement.GetHandleInstancesFromDocument(doc).TryGetValue(handle.Id, out instances))
      {
        server.InstanceIds.AddRange(instances);
      }
      return server;
    }

    public static void RemoveActiveServer(Document doc, NavisworksServer server)
    {
      GetListOfServers(doc).Remove(server);
    }

    public static void RemoveServersForDocument(Document doc)
    {
      foreach (NavisworksServer server in GetListOfServers(doc))
      {
        server.DestroyServer();
      }
      s_servers.Remove(doc);
    }

    /// <summary>
    /// Recounts each server's instances from the document.
    /// </summary>
    public static void RefreshInstanceCounts(Document doc)
    {
      ReassignInstances(GetListOfServers(doc), CoordinationModelDBManagement.GetHandleInstancesFromDocument(doc));
    }

    /// <summary>
    /// True when a modified instance now names another handle than the server it is counted with.
    /// </summary>
    public static bool DetectInstanceModification(Document doc, ICollection<Element> modifiedInstances)
    {
      foreach (Element instance in modifiedInstances)
      {
        ElementId handleId = NavisworksElementIdExtensions.GetHandleIdOfInstance(instance);
        NavisworksServer counted = GetListOfServers(doc).FirstOrDefault(s => s.InstanceIds.Contains(instance.Id));
        if (counted == null || counted.HandleId != handleId)
        {
          return true;
        }
      }
      return false;
    }

    public static void ReassignInstances(IList<NavisworksServer> servers, IDictionary<ElementId, IList<ElementId>> instances)
    {
      foreach (NavisworksServer server in servers)
      {
        server.InstanceIds.Clear();
        IList<ElementId> ids;
        if (instances.TryGetValue(server.HandleId, out ids))
        {
          server.InstanceIds.AddRange(ids);
        }
      }
    }

    /// <summary>
    /// Counts newly placed instances with their handles' servers.
    /// </summary>
    public static void AdjustInstanceCount(Document doc, ICollection<Element> addedInstances)
    {
      foreach (Element instance in addedInstances)
      {
        ElementId handleId = NavisworksElementIdExtensions.GetHandleIdOfInstance(instance);
        NavisworksServer server = GetListOfServers(doc).FirstOrDefault(s => s.HandleId == handleId);
        if (server != null && !server.InstanceIds.Contains(instance.Id))
        {
          server.InstanceIds.Add(instance.Id);
        }
      }
    }

    /// <summary>
    /// The link row of a file named in the file list script.
    /// </summary>
    private class FileListLink : INavisworksLinkStatus
    {
      public string LinkName { get; set; }
      public string SavedPath { get; set; }
      public NavisworksLinkPathType SavedPathType { get; set; }
      public string AbsolutePath { get; set; }
      public long FileSizeBytes { get; set; }
      public NavisworksLinkStatusType Status { get; set; }
      public NavisworksLinkPositionType Positioning { get; set; }
      public int InstancesCount { get; set; }
    }
  }

  /// <summary>
  /// The document side of the links dialog: handles and instances made, reloaded, unloaded and
  /// removed in transactions.
  /// </summary>
  public static class CoordinationModelDBManagement
  {
    public static bool IsHandleModified(Element handle, NavisworksServer server)
    {
      return handle.get_Parameter(Constants.HandlePathParameter)?.AsString() != server.SavedPath;
    }

    /// <summary>
    /// True when the handle's server has its file loaded.
    /// </summary>
    public static bool IsHandleLoaded(Element handle)
    {
      NavisworksServer server = NavisworksServerManagement.GetListOfServers(handle.Document).FirstOrDefault(s => s.HandleId == handle.Id);
      return server != null && !server.IsUnloaded;
    }

    /// <summary>
    /// The instances of each handle, by handle id.
    /// </summary>
    public static IDictionary<ElementId, IList<ElementId>> GetHandleInstancesFromDocument(Document doc)
    {
      Dictionary<ElementId, IList<ElementId>> instances = new Dictionary<ElementId, IList<ElementId>>();
      foreach (Element element in new FilteredElementCollector(doc).OfCategory(Constants.NavisworksServerFakeCoordinationModelBuiltInCategory).ToList())
      {
        ElementId handleId = NavisworksElementIdExtensions.GetHandleIdOfInstance(element);
        if (handleId == ElementId.InvalidElementId)
        {
          continue;
        }
        IList<ElementId> ids;
        if (!instances.TryGetValue(handleId, out ids))
        {
          ids = new List<ElementId>();
          instances[handleId] = ids;
        }
        ids.Add(element.Id);
      }
      return instances;
    }

    /// <summary>
    /// Links a file: its handle and one instance, and its server. True when the file loaded; the
    /// server is given back either way.
    /// </summary>
    public static bool CreateServer(Document doc, INavisworksLinkStatus link, out NavisworksServer server)
    {
      Element handle;
      using (Transaction t = new Transaction(doc, "Link coordination model"))
      {
        t.Start();
        DirectShape shape = DirectShape.CreateElement(doc, new ElementId(Constants.NavisworksServerFakeCoordinationModelBuiltInCategory));
        shape.SetName(link.LinkName);
        shape.get_Parameter(Constants.HandlePathParameter).Set(link.SavedPath);
        handle = shape;
        CreateInstance(doc, handle);
        t.Commit();
      }
      server = NavisworksServerManagement.CreateServerFromHandle(doc, handle);
      if (server == null)
      {
        return false;
      }
      server.Link = link;
      return !server.IsUnloaded;
    }

    private static Element CreateInstance(Document doc, Element handle)
    {
      DirectShape instance = DirectShape.CreateElement(doc, new ElementId(Constants.NavisworksServerFakeCoordinationModelBuiltInCategory));
      instance.SetName(handle.Name);
      instance.get_Parameter(Constants.InstanceHandleParameter).Set(handle.Id.ToString());
      return instance;
    }

    private static NavisworksServer FindServer(Document doc, string savedPath)
    {
      return NavisworksServerManagement.GetListOfServers(doc).FirstOrDefault(s => PathUtilities.AreThosePathsEquivalent(doc, s.SavedPath, savedPath));
    }

    /// <summary>
    /// Places one more instance of the linked file; false when no server links it.
    /// </summary>
    public static bool CreateInstanceForServer(Document doc, string savedPath, NavisworksLinkPositionType positioning)
    {
      NavisworksServer server = FindServer(doc, savedPath);
      if (server == null)
      {
        return false;
      }
      using (Transaction t = new Transaction(doc, "Place coordination model"))
      {
        t.Start();
        Element instance = CreateInstance(doc, server.Handle);
        t.Commit();
        if (!server.InstanceIds.Contains(instance.Id))
        {
          server.InstanceIds.Add(instance.Id);
        }
      }
      return true;
    }

    /// <summary>
    /// Reloads the linked file, from a new path when given (the handle then keeps the new saved
    /// path). True when it loaded; the server is given back either way (null when no server links
    /// the file).
    /// </summary>
    public static bool ReloadServer(Document doc, string savedPath, out NavisworksServer server, string newSavedPath = null, string newAbsolutePath = null)
    {
      server = FindServer(doc, savedPath);
      if (server == null)
      {
        return false;
      }
      if (newSavedPath == null)
      {
        return server.Reload(server.SavedPath, PathUtilities.MakeAbsolutePathFromDocument(doc, server.SavedPath), false);
      }
      using (Transaction t = new Transaction(doc, "Reload coordination model"))
      {
        t.Start();
        bool loaded = server.Reload(newSavedPath, newAbsolutePath ?? PathUtilities.MakeAbsolutePathFromDocument(doc, newSavedPath), true);
        t.Commit();
        return loaded;
      }
    }

    /// <summary>
    /// Unloads the linked file; false when no loaded server links it.
    /// </summary>
    public static bool UnloadServer(Document doc, string savedPath)
    {
      NavisworksServer server = FindServer(doc, savedPath);
      if (server == null || server.IsUnloaded)
      {
        return false;
      }
      server.Unload(server.SavedPath, false);
      return true;
    }

    /// <summary>
    /// Makes the document match the dialog's rows: a server whose row is gone is removed with its
    /// handle and instances; a row whose saved path changed gives its handle the new path.
    /// </summary>
    public static void ApplyDialogChanges(Document doc, IEnumerable<INavisworksLinkStatus> links)
    {
      List<INavisworksLinkStatus> rows = links.ToList();
      List<NavisworksServer> servers = NavisworksServerManagement.GetListOfServers(doc);
      using (Transaction t = new Transaction(doc, "Coordination model changes"))
      {
        t.Start();
        foreach (NavisworksServer server in servers.ToList())
        {
          INavisworksLinkStatus row = rows.FirstOrDefault(r => ReferenceEquals(r, server.Link));
          if (row == null)
          {
            List<ElementId> ids = new List<ElementId>(server.InstanceIds) { server.HandleId };
            doc.Delete(ids);
            server.DestroyServer();
            NavisworksServerManagement.RemoveActiveServer(doc, server);
          }
          else if (row.SavedPath != server.SavedPath)
          {
            server.Handle.get_Parameter(Constants.HandlePathParameter).Set(row.SavedPath);
            if (server.IsUnloaded)
            {
              server.Unload(row.SavedPath, false);
            }
            else
            {
              server.Reload(row.SavedPath, PathUtilities.MakeAbsolutePathFromDocument(doc, row.SavedPath), false);
            }
          }
        }
        t.Commit();
      }
    }
  }
}
