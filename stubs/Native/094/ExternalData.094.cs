// Stands in for the host's native side of the external-data API (parts 029/094): the external data
// instances kept in a document, the property infos, the type manager that asks the external data
// type servers (registered in the host's ExternalDataTypeService) to add, remove and update their
// instances, the lightbox client manager's highlights and temporary graphics overrides, and the
// external data manager dialog that shows an IExternalDataManagerServer's rows and runs its commands.
// An instance is an element of category "ExternalData" of the host stand-in's document; its
// parameters Server, InstanceId and DataSource are the instance's own, the others its properties:
//   7 | ExternalData | Model A | | Server=<server guid>;InstanceId=<guid>;DataSource=urn:a;ModelName=A |
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;

namespace Autodesk.Revit.Proxy.DB
{
  // The global namespace holds native structs named Element and ElementId: the host API's are meant here.
  using Element = Autodesk.Revit.DB.Element;
  using ElementId = Autodesk.Revit.DB.ElementId;

  internal class ExternalDataInstanceProxy : APIObjectProxy
  {
    internal ExternalDataInstanceProxy(Guid id, Guid serverId, IDictionary<string, string> properties)
    {
      Id = id;
      ServerId = serverId;
      Properties = properties ?? new Dictionary<string, string>();
    }

    internal Guid Id { get; set; }
    internal Guid ServerId { get; }
    internal IDictionary<string, string> Properties { get; }
    internal string DataSource { get; set; } = "";
    internal string DisplayName { get; set; } = "";
    internal TransformProxy InitialTransform { get; set; }
  }

  internal class ExternalDataPropertyInfoProxy : APIObjectProxy
  {
    internal string KeyName { get; set; } = "";
    internal string DisplayName { get; set; } = "";
    internal string CategoryName { get; set; } = "";
  }

  /// <summary>The host's external data type manager: the instances of a document and their servers.</summary>
  internal class ExternalDataTypeManagerProxy : APIObjectProxy
  {
    internal const string CategoryName = "ExternalData";
    static readonly string[] s_ownKeys = { "Server", "InstanceId", "DataSource" };

    static ExternalDataTypeManagerProxy()
    {
      global::Module1.CreateExternalDataTypeServerWrapper();
      global::Module1.CreateExternalDataManagerServerWrapper();
      global::Module1.CreateExternalUIServerWrapper();
    }

    /// <summary>The server of this id in the host's external data type service, as the native side sees it; null when none.</summary>
    internal static IExternalDataTypeServerBase GetServer(Guid serverId)
    {
      Autodesk.Revit.DB.ExternalService.ExternalService service = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.ExternalDataTypeService);
      IExternalServer server = service?.GetServer(serverId);
      return server == null ? null : MapOfManagedWrapperCreators.createManagedWrapper(server, typeof(IExternalDataTypeServer)) as IExternalDataTypeServerBase;
    }

    internal static IEnumerable<IExternalDataTypeServerBase> GetServers()
    {
      Autodesk.Revit.DB.ExternalService.ExternalService service = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.ExternalDataTypeService);
      if (service == null) yield break;
      foreach (Guid id in service.GetRegisteredServerIds())
      {
        IExternalDataTypeServerBase server = GetServer(id);
        if (server != null) yield return server;
      }
    }

    static bool IsInstanceElement(Element element) => element.Category != null && element.Category.Name == CategoryName;

    static ExternalDataInstanceProxy InstanceOf(Element element)
    {
      Guid.TryParse(element.GetValue("Server") ?? "", out Guid serverId);
      Guid.TryParse(element.GetValue("InstanceId") ?? "", out Guid id);
      Dictionary<string, string> properties = element.Values.Where(v => !s_ownKeys.Contains(v.Key)).ToDictionary(v => v.Key, v => v.Value);
      return new ExternalDataInstanceProxy(id, serverId, properties) { DataSource = element.GetValue("DataSource") ?? "", DisplayName = element.Name };
    }

    static void Store(Element element, ExternalDataInstanceProxy instance)
    {
      element.Values.Clear();
      element.Values["Server"] = instance.ServerId.ToString();
      element.Values["InstanceId"] = instance.Id.ToString();
      element.Values["DataSource"] = instance.DataSource ?? "";
      foreach (KeyValuePair<string, string> pair in instance.Properties)
        if (!s_ownKeys.Contains(pair.Key)) element.Values[pair.Key] = pair.Value;
      element.SetNameQuietly(string.IsNullOrEmpty(instance.DisplayName) ? instance.Id.ToString() : instance.DisplayName);
    }

    /// <summary>The instances of the server in the document, by the id of the element that holds each.</summary>
    internal static IDictionary<ElementIdProxy, ExternalDataInstanceProxy> GetExternalDataInstances(DocumentProxy doc, Guid serverId)
    {
      Dictionary<ElementIdProxy, ExternalDataInstanceProxy> instances = new Dictionary<ElementIdProxy, ExternalDataInstanceProxy>();
      foreach (Element element in doc.HostObject.AllElements.Where(IsInstanceElement))
      {
        ExternalDataInstanceProxy instance = InstanceOf(element);
        if (instance.ServerId == serverId) instances.Add(new ElementIdProxy(element.Id.Value), instance);
      }
      return instances;
    }

    internal static ExternalDataInstanceProxy GetExternalDataInstance(DocumentProxy doc, ElementIdProxy id)
    {
      Element element = doc.HostObject.GetElement(new ElementId(id.Value));
      return element != null && IsInstanceElement(element) ? InstanceOf(element) : null;
    }

    /// <summary>Asks the server for a new instance and adds it to the document; null when the server gives none.</summary>
    internal static ElementIdProxy AddLink(DocumentProxy doc, Guid serverId)
    {
      IExternalDataTypeServerBase server = GetServer(serverId);
      if (server == null) throw new Autodesk.Revit.Exceptions.ArgumentException("No external data type server " + serverId + " is registered.");
      ExternalDataInstanceProxy instance = server.AddData(doc);
      if (instance == null) return null;
      Element element = doc.HostObject.AddElement(null, Category.FromText(CategoryName));
      Store(element, instance);
      doc.HostObject.IsModified = true;
      return new ElementIdProxy(element.Id.Value);
    }

    /// <summary>Removes the instance's element and tells its server; false when the id holds no instance.</summary>
    internal static bool RemoveLink(DocumentProxy doc, ElementIdProxy id)
    {
      ExternalDataInstanceProxy instance = GetExternalDataInstance(doc, id);
      if (instance == null) return false;
      doc.HostObject.RemoveElement(new ElementId(id.Value));
      doc.HostObject.IsModified = true;
      GetServer(instance.ServerId)?.DataRemoved(doc, instance);
      return true;
    }

    /// <summary>
    /// Asks the server for the latest version of the instance and keeps it in the instance's
    /// element, then has the server update to it; false when the id holds no instance or its
    /// server is not registered.
    /// </summary>
    internal static bool UpdateLinkToLatestVersion(DocumentProxy doc, ElementIdProxy id)
    {
      ExternalDataInstanceProxy instance = GetExternalDataInstance(doc, id);
      IExternalDataTypeServerBase server = instance == null ? null : GetServer(instance.ServerId);
      if (server == null) return false;
      ExternalDataInstanceProxy latest = server.GetLatestVersion(instance) ?? instance;
      Store(doc.HostObject.GetElement(new ElementId(id.Value)), latest);
      doc.HostObject.IsModified = true;
      server.UpdateToLatestVersion(doc, id, latest);
      return true;
    }

    /// <summary>
    /// A reference into external data names the instance's element and the object key
    /// ("element id:object key"); the server gives the object's original external id.
    /// </summary>
    internal static string GetOriginalExternalId(DocumentProxy doc, ReferenceProxy reference)
    {
      string[] parts = (reference.HostObject.ConvertToStableRepresentation(doc.HostObject) ?? "").Split(':');
      if (parts.Length != 2 || !int.TryParse(parts[1], out int key)) return "";
      ExternalDataInstanceProxy instance = GetExternalDataInstance(doc, new ElementIdProxy(reference.HostObject.ElementId.Value));
      IExternalDataTypeServerBase server = instance == null ? null : GetServer(instance.ServerId);
      return server == null ? "" : server.GetExternalObjectOriginalId(instance, key) ?? "";
    }

    /// <summary>The reference of the object of this external id in the instance whose data source is given; null when none has it.</summary>
    internal static ReferenceProxy GetReferenceOfExternalObject(DocumentProxy doc, string dataSource, string externalObjectId)
    {
      foreach (Element element in doc.HostObject.AllElements.Where(IsInstanceElement).ToList())
      {
        ExternalDataInstanceProxy instance = InstanceOf(element);
        if (instance.DataSource != dataSource) continue;
        IExternalDataTypeServerBase server = GetServer(instance.ServerId);
        int key = server == null ? -1 : server.GetObjectKey(instance, externalObjectId);
        if (key >= 0) return new ReferenceProxy(new Reference(element.Id, ElementReferenceType.REFERENCE_TYPE_INSTANCE, element.Id.Value + ":" + key));
      }
      return null;
    }

    /// <summary>
    /// What the host shows of the external data type servers: each server's type properties and
    /// its instances in the document with their status and property values.
    /// </summary>
    internal static void Report(Document document)
    {
      DocumentProxy doc = new DocumentProxy(document);
      foreach (IExternalDataTypeServerBase server in GetServers())
      {
        IList<ExternalDataPropertyInfoProxy> properties = server.GetTypePropertiesNames() ?? new List<ExternalDataPropertyInfoProxy>();
        Console.WriteLine("[ExternalData] " + server.GetName() + ": properties " + string.Join(", ", properties.Where(p => p != null).Select(p => p.KeyName + " (" + p.DisplayName + ")")));
        foreach (KeyValuePair<ElementIdProxy, ExternalDataInstanceProxy> pair in GetExternalDataInstances(doc, server.GetServerId()))
        {
          ExternalDataInstanceStatusProxy status = server.GetStatus(pair.Value);
          IEnumerable<string> values = properties.Where(p => p != null).Select(p => p.KeyName + "=" + (pair.Value.Properties.TryGetValue(p.KeyName, out string v) ? v : ""));
          Console.WriteLine("  " + pair.Key.Value + " '" + pair.Value.DisplayName + "' " + pair.Value.DataSource + ": " + status + "; " + string.Join("; ", values));
        }
      }
    }
  }

  /// <summary>The lightbox client manager: highlighted references and temporary graphics overrides, per document.</summary>
  internal class LightboxClientManagerProxy : APIObjectProxy
  {
    static readonly LightboxClientManagerProxy s_instance = new LightboxClientManagerProxy();
    readonly Dictionary<Document, HashSet<long>> m_overrides = new Dictionary<Document, HashSet<long>>();
    readonly Dictionary<Document, IList<ReferenceProxy>> m_highlighted = new Dictionary<Document, IList<ReferenceProxy>>();

    internal static LightboxClientManagerProxy GetInstance() => s_instance;

    HashSet<long> OverridesOf(DocumentProxy doc)
    {
      if (!m_overrides.TryGetValue(doc.HostObject, out HashSet<long> ids)) m_overrides[doc.HostObject] = ids = new HashSet<long>();
      return ids;
    }

    internal void HighlightReferences(DocumentProxy doc, IList<ReferenceProxy> references)
    {
      m_highlighted[doc.HostObject] = new List<ReferenceProxy>(references ?? new List<ReferenceProxy>());
      Console.WriteLine("[Lightbox] highlighted " + m_highlighted[doc.HostObject].Count + " reference(s)");
    }

    internal IList<ReferenceProxy> GetHighlightedReferences(DocumentProxy doc) => m_highlighted.TryGetValue(doc.HostObject, out IList<ReferenceProxy> refs) ? refs : new List<ReferenceProxy>();

    internal void AddTemporaryGraphicsOverrides(DocumentProxy doc, IEnumerable<ElementIdProxy> ids)
    {
      foreach (ElementIdProxy id in ids) OverridesOf(doc).Add(id.Value);
    }

    internal void RemoveTemporaryGraphicsOverrides(DocumentProxy doc, IEnumerable<ElementIdProxy> ids)
    {
      foreach (ElementIdProxy id in ids) OverridesOf(doc).Remove(id.Value);
    }

    internal ISet<ElementIdProxy> GetTemporaryGraphicsOverrides(DocumentProxy doc) => new HashSet<ElementIdProxy>(OverridesOf(doc).Select(v => new ElementIdProxy(v)));

    internal bool HasAnyTemporaryGraphicsOverrides(DocumentProxy doc) => OverridesOf(doc).Count > 0;

    internal void RequestGraphicalUpdateForElements(DocumentProxy doc, IEnumerable<ElementIdProxy> ids)
    {
      Console.WriteLine("[Lightbox] redraw " + string.Join(", ", ids.Select(i => i.Value)));
    }
  }
}

namespace Autodesk.Revit.Proxy.UI
{
  using Autodesk.Revit.Proxy.DB;
  using Autodesk.Revit.Proxy.DB.ExtensibleStorage;

  /// <summary>
  /// The host's external data manager dialog: for each server of the ExternalDataManagerService,
  /// its title, the display columns, a row per entity of GetData, and its commands; a command named
  /// runs through OnCommand with all rows when it is item based, with none otherwise.
  /// </summary>
  internal static class ExternalDataManagerDialog
  {
    static ExternalDataManagerDialog()
    {
      global::Module1.CreateExternalDataManagerServerWrapper();
    }

    /// <summary>False when a command was named and no server offers it.</summary>
    internal static bool Show(Document document, string commandName)
    {
      Autodesk.Revit.DB.ExternalService.ExternalService service = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.ExternalDataManagerService);
      DocumentProxy doc = new DocumentProxy(document);
      bool ran = false;
      foreach (Guid id in service.GetRegisteredServerIds())
      {
        IExternalDataManagerServerBase server = MapOfManagedWrapperCreators.createManagedWrapper(service.GetServer(id), typeof(Autodesk.Revit.UI.IExternalDataManagerServer)) as IExternalDataManagerServerBase;
        if (server == null) continue;
        IDictionary<string, string> names = server.GetColumnsNames() ?? new Dictionary<string, string>();
        IList<string> columns = server.GetDisplayColumns() ?? new List<string>();
        IList<EntityProxy> rows = server.GetData(doc) ?? new List<EntityProxy>();
        IList<ExternalDataManagerCommandProxy> commands = server.GetCommands() ?? new List<ExternalDataManagerCommandProxy>();
        Console.WriteLine("[ExternalDataManager] " + server.GetTitle());
        Console.WriteLine("  | " + string.Join(" | ", columns.Select(c => names.TryGetValue(c, out string n) ? n : c)));
        foreach (EntityProxy row in rows)
          Console.WriteLine("  | " + string.Join(" | ", columns.Select(c => CellText(row, c))));
        Console.WriteLine("  commands: " + string.Join(", ", commands.Where(c => c != null).Select(c => c.Name + (c.ItemBased ? " (rows)" : ""))));
        ExternalDataManagerCommandProxy command = commandName == null ? null : commands.FirstOrDefault(c => c != null && c.Name == commandName);
        if (command == null) continue;
        Console.WriteLine("  run " + command.Name);
        server.OnCommand(doc, command.Name, command.ItemBased ? rows : new List<EntityProxy>());
        ran = true;
      }
      return commandName == null || ran;
    }

    static string CellText(EntityProxy row, string column)
    {
      Autodesk.Revit.DB.ExtensibleStorage.Field field = row?.HostObject?.Schema?.GetField(column);
      if (field == null) return "";
      if (field.ValueType == typeof(string)) return row.HostObject.Get<string>(column);
      if (field.ValueType == typeof(int)) return row.HostObject.Get<int>(column).ToString();
      return "";
    }
  }
}

namespace Autodesk.Revit.Proxy
{
  /// <summary>
  /// Where the host program stand-in enters the native side of the external data: public, as the
  /// assembly's internal native structs must stay out of the host's sight.
  /// </summary>
  public static class ExternalDataHost
  {
    /// <summary>Shows each external data type server's properties and its instances in the document.</summary>
    public static void Report(Autodesk.Revit.DB.Document document) => Autodesk.Revit.Proxy.DB.ExternalDataTypeManagerProxy.Report(document);

    /// <summary>Shows the external data manager dialog; false when a command was named and no server offers it.</summary>
    public static bool ShowManager(Autodesk.Revit.DB.Document document, string commandName) => Autodesk.Revit.Proxy.UI.ExternalDataManagerDialog.Show(document, commandName);
  }
}
