// Stands in for the native halves of part 029's public external-data classes (their members are
// native in the host): ExternalDataTypeManager's link operations, ExternalDataInstance's and
// ExternalDataPropertyInfo's values, ExternalDataManagerCommand's values, the LightboxClientManager
// singleton; and for the native module members that 029's Module1 lacks (the four factories, the
// native string init, the creators and getProxy of the host objects that cross the proxy layer).
// The work is done by the proxies of stubs/Native/094 (ExternalData.094.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.Proxy.DB;


namespace Autodesk.Revit.DB
{
  public partial class ExternalDataTypeManager
  {
    /// <summary>
    /// Sends the public external-data calls on to the proxy classes. In ExternalDataTypeManager,
    /// ProxyOf wraps each Document or ElementId argument and throws ArgumentNullException on null.
    /// Module1's Convert...FromProxy helpers turn the proxy's answers back into public types,
    /// filling locals that start as null. RemoveLink and UpdateLinkToLatestVersion turn a false
    /// answer into an ArgumentException. The string setters of instances and property infos store
    /// null as an empty string, while the command's setters pass values through unchanged. The
    /// creators map proxies back to host objects, rebuilding an ElementId from its Value.
    /// RegisterHostObjectProxyType pairs seven public types with their proxies.
    /// </summary>
    static DocumentProxy ProxyOf(Document doc)
    {
      if (doc == null) throw new ArgumentNullException("doc");
      return new DocumentProxy(doc);
    }

    static ElementIdProxy ProxyOf(ElementId id)
    {
      if (id == null) throw new ArgumentNullException("id");
      return id.getProxy();
    }

    /// <summary>The external data instances of the server in the document, by the element that holds each.</summary>
    public static IDictionary<ElementId, ExternalDataInstance> GetExternalDataInstances(Document doc, Guid serverId)
    {
      IDictionary<ElementId, ExternalDataInstance> instances = null;
      Module1.ConvertExternalDataInstanceDictionaryFromProxy(ExternalDataTypeManagerProxy.GetExternalDataInstances(ProxyOf(doc), serverId), ref instances, default(_api_publictype_tag_idictionary));
      return instances;
    }

    /// <summary>Asks the server for a new instance and adds it to the document; null when the server gives none.</summary>
    public static ElementId OnAddLink_Click(Document doc, Guid serverId)
    {
      ElementId id = null;
      Module1.ConvertElementIdFromProxy(ExternalDataTypeManagerProxy.AddLink(ProxyOf(doc), serverId), ref id);
      return id;
    }

    public static void RemoveLink(Document doc, ElementId elementId)
    {
      if (!ExternalDataTypeManagerProxy.RemoveLink(ProxyOf(doc), ProxyOf(elementId)))
        throw new Autodesk.Revit.Exceptions.ArgumentException("The element " + elementId + " holds no external data instance.");
    }

    public static void UpdateLinkToLatestVersion(Document doc, ElementId elementId)
    {
      if (!ExternalDataTypeManagerProxy.UpdateLinkToLatestVersion(ProxyOf(doc), ProxyOf(elementId)))
        throw new Autodesk.Revit.Exceptions.ArgumentException("The element " + elementId + " holds no external data instance of a registered server.");
    }

    public static void BeginUpdateLinkToLatestVersion(Document doc, ElementId elementId) => UpdateLinkToLatestVersion(doc, elementId);

    public static string GetOriginalExternalId(Document doc, Reference reference)
    {
      if (reference == null) throw new ArgumentNullException("reference");
      return ExternalDataTypeManagerProxy.GetOriginalExternalId(ProxyOf(doc), new ReferenceProxy(reference));
    }

    public static Reference GetReferenceOfExternalObject(Document doc, string externalObjectId, string dataSource)
    {
      Reference reference = null;
      Module1.ConvertReferenceFromProxy(ExternalDataTypeManagerProxy.GetReferenceOfExternalObject(ProxyOf(doc), dataSource, externalObjectId), ref reference);
      return reference;
    }
  }

  public partial class ExternalDataInstance
  {
    public Guid Id
    {
      get { return m_proxy.Id; }
      set { m_proxy.Id = value; }
    }

    public Guid ServerId => m_proxy.ServerId;

    public string DataSource
    {
      get { return m_proxy.DataSource; }
      set { m_proxy.DataSource = value ?? ""; }
    }

    public string DisplayName
    {
      get { return m_proxy.DisplayName; }
      set { m_proxy.DisplayName = value ?? ""; }
    }

    public IDictionary<string, string> GetPropertiesInformation()
    {
      IDictionary<string, string> properties = null;
      Module1.ConvertStringDictionaryFromProxy(m_proxy.Properties, ref properties, default(_api_publictype_tag_idictionary));
      return properties;
    }

    public void SetInitialTransform(Transform transform)
    {
      m_proxy.InitialTransform = transform == null ? null : new TransformProxy(transform);
    }
  }

  public partial class ExternalDataPropertyInfo
  {
    public string KeyName
    {
      get { return m_proxy.KeyName; }
      set { m_proxy.KeyName = value ?? ""; }
    }

    public string DisplayName
    {
      get { return m_proxy.DisplayName; }
      set { m_proxy.DisplayName = value ?? ""; }
    }

    public string CategoryName
    {
      get { return m_proxy.CategoryName; }
      set { m_proxy.CategoryName = value ?? ""; }
    }
  }

  public partial class LightboxClientManager
  {
    public static LightboxClientManager GetInstance()
    {
      LightboxClientManager manager = null;
      Module1.ConvertLightboxClientManagerFromProxy(LightboxClientManagerProxy.GetInstance(), ref manager);
      return manager;
    }

    public void HighlightReferences(Document doc, IList<Reference> references)
    {
      IList<ReferenceProxy> proxies = null;
      Module1.ConvertReferenceListToProxy(references, ref proxies, default(_api_publictype_tag_ilist));
      m_proxy.HighlightReferences(new DocumentProxy(doc), proxies);
    }

    public void AddTemporaryGraphicsOverrides(Document doc, ISet<ElementId> ids) => m_proxy.AddTemporaryGraphicsOverrides(new DocumentProxy(doc), ids.Select(i => i.getProxy()));

    public void RemoveTemporaryGraphicsOverrides(Document doc, ISet<ElementId> ids) => m_proxy.RemoveTemporaryGraphicsOverrides(new DocumentProxy(doc), ids.Select(i => i.getProxy()));

    public ISet<ElementId> GetTemporaryGraphicsOverrides(Document doc)
    {
      ISet<ElementId> ids = null;
      Module1.ConvertElementIdSetFromProxy(m_proxy.GetTemporaryGraphicsOverrides(new DocumentProxy(doc)), ref ids, default(_api_publictype_tag_iset));
      return ids;
    }

    public bool HasAnyTemporaryGraphicsOverrides(Document doc) => m_proxy.HasAnyTemporaryGraphicsOverrides(new DocumentProxy(doc));

    public void RequestGraphicalUpdateForElements(Document doc, ISet<ElementId> ids) => m_proxy.RequestGraphicalUpdateForElements(new DocumentProxy(doc), ids.Select(i => i.getProxy()));
  }
}

namespace Autodesk.Revit.UI
{
  public partial class ExternalDataManagerCommand
  {
    public string Name
    {
      get { return m_proxy.Name; }
      set { m_proxy.Name = value; }
    }

    public Guid ServerId
    {
      get { return m_proxy.ServerId; }
      set { m_proxy.ServerId = value; }
    }

    public bool ItemBased
    {
      get { return m_proxy.ItemBased; }
      set { m_proxy.ItemBased = value; }
    }
  }
}

internal static unsafe partial class Module1
{
  internal static ExternalDataInstanceProxy CreateExternalDataInstance(Guid id, Guid serverId, IDictionary<string, string> propertiesInfo)
  {
    IDictionary<string, string> properties = null;
    ConvertStringDictionaryToProxy(propertiesInfo, ref properties, default(_api_publictype_tag_idictionary));
    return new ExternalDataInstanceProxy(id, serverId, properties);
  }

  internal static Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandProxy CreateExternalDataManagerCommand() => new Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandProxy();

  internal static Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandProxy CreateExternalDataManagerCommand(Autodesk.Revit.UI.ExternalDataManagerCommand other)
  {
    if (other == null) throw new ArgumentNullException("other");
    return new Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandProxy(other.m_proxy);
  }

  internal static ExternalDataPropertyInfoProxy CreateExternalDataPropertyInfo() => new ExternalDataPropertyInfoProxy();

  /// <summary>Sets a native string to the empty string.</summary>
  internal static void NativeStringInit(AString* str)
  {
    *(long*) str = 0L;
  }

  // The host objects that cross the proxy layer: their proxies hold them.
  internal static object Document_DocumentProxy_Creator(object pProxy) => ((DocumentProxy) pProxy).HostObject;
  internal static object ElementId_ElementIdProxy_Creator(object pProxy) => new Autodesk.Revit.DB.ElementId(((ElementIdProxy) pProxy).Value);
  internal static object View_ViewProxy_Creator(object pProxy) => ((ViewProxy) pProxy).HostObject;
  internal static object Color_ColorProxy_Creator(object pProxy) => ((ColorProxy) pProxy).HostObject;
  internal static object Reference_ReferenceProxy_Creator(object pProxy) => ((ReferenceProxy) pProxy).HostObject;
  internal static object Transform_TransformProxy_Creator(object pProxy) => ((TransformProxy) pProxy).HostObject;
  internal static object Entity_EntityProxy_Creator(object pProxy) => ((Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy) pProxy).HostObject;

  internal static void RegisterHostObjectProxyType()
  {
    PublicAPITypeMap.registerPublicTypeMap(typeof(Document), typeof(DocumentProxy));
    PublicAPITypeMap.registerPublicTypeMap(typeof(Autodesk.Revit.DB.ElementId), typeof(ElementIdProxy));
    PublicAPITypeMap.registerPublicTypeMap(typeof(View), typeof(ViewProxy));
    PublicAPITypeMap.registerPublicTypeMap(typeof(Color), typeof(ColorProxy));
    PublicAPITypeMap.registerPublicTypeMap(typeof(Reference), typeof(ReferenceProxy));
    PublicAPITypeMap.registerPublicTypeMap(typeof(Transform), typeof(TransformProxy));
    PublicAPITypeMap.registerPublicTypeMap(typeof(Autodesk.Revit.DB.ExtensibleStorage.Entity), typeof(Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy));
  }
}

/// <summary>The proxies of the host objects, as the converters take them.</summary>
internal static class HostObjectProxies
{
  internal static ElementIdProxy getProxy(this Autodesk.Revit.DB.ElementId id) => new ElementIdProxy(id.Value);
  internal static Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy getProxy(this Autodesk.Revit.DB.ExtensibleStorage.Entity entity) => new Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy(entity);
  internal static OutlineProxy getProxy(this Outline outline) => new OutlineProxy(outline);
  internal static APIObjectProxy getProxy(this APIObject obj) => obj is Reference reference ? new ReferenceProxy(reference) : null;
}
