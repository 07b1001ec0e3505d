// Stands in for the native half of part 086's public C4R types: the constructor of
// GetBimHubsResponse from a proxy, the public Skyscraper and SkyscraperFacetMap wrappers that
// PublicTypeMapping registers, and the members of ISkyscraperClientProxy, which hand a native
// Skyscraper client to managed callers.
using System;
using System.Collections.Generic;
using Autodesk.Revit.Proxy.C4R;

namespace Autodesk.Revit.C4R
{
  public partial class GetBimHubsResponse
  {
    internal GetBimHubsResponse(object proxy) : base(proxy)
    {
    }
  }

  public class Skyscraper : IDisposable
  {
    internal SkyscraperProxy m_proxy;

    internal Skyscraper(object proxy)
    {
      m_proxy = proxy as SkyscraperProxy;
    }

    public bool IsValidObject
    {
      get { return m_proxy.IsValidObject; }
    }

    public void Dispose()
    {
      if (m_proxy != null)
        m_proxy.Dispose();
    }
  }

  public class SkyscraperFacetMap : IDisposable
  {
    internal SkyscraperFacetMapProxy m_proxy;

    internal SkyscraperFacetMap(object proxy)
    {
      m_proxy = proxy as SkyscraperFacetMapProxy;
    }

    public bool IsValidObject
    {
      get { return m_proxy.IsValidObject; }
    }

    public void Dispose()
    {
      if (m_proxy != null)
        m_proxy.Dispose();
    }
  }

  internal partial class ISkyscraperClientProxy
  {
    public bool IsEnabled(String featureName, String namespaceName, String userId, bool defaultValue)
    {
      return m_proxy.IsEnabled(featureName, namespaceName, userId, defaultValue);
    }

    public void LogAnalyticsRequest(IDictionary<String, String> analyticsProperties)
    {
      IDictionary<String, String> proxyProperties = null;
      PublicTypeMapping.CopyPublicDictionaryToProxy(analyticsProperties, ref proxyProperties, new _api_publictype_tag_idictionary());
      m_proxy.LogAnalyticsRequest(proxyProperties);
    }

    public GetBimHubsResponse GetHubs()
    {
      GetBimHubsResponse response = null;
      PublicTypeMapping.ConvertGetBimHubsResponseToPublic(m_proxy.GetHubs(), ref response);
      return response;
    }

    public RevitRpcReadAllPermissionsUpdatesResponse ReadAllPermissionsUpdates(Guid clientModelGuid, Guid latestEpisodeGUid, Int32 majorVersion, Int32 minorVersion, Int32 localTransId, String userName, bool noWaitOnContention, Guid projectId, Guid modelId)
    {
      RevitRpcReadAllPermissionsUpdatesResponse response = null;
      PublicTypeMapping.ConvertRevitRpcReadAllPermissionsUpdatesResponseToPublic(m_proxy.ReadAllPermissionsUpdates(clientModelGuid, latestEpisodeGUid, majorVersion, minorVersion, localTransId, userName, noWaitOnContention, projectId, modelId), ref response);
      return response;
    }
  }
}
