// Stands in for the host's native cloud hub objects behind part 086's public C4R types: the
// proxies of hubs, responses and the Skyscraper client, and the factory that creates them. The
// proxies only keep the values they are built with.
using System;
using System.Collections.Generic;
using Autodesk.Revit.C4R;

namespace Autodesk.Revit.Proxy.C4R
{
  internal class NativeObjectProxy : IDisposable
  {
    bool m_valid = true;

    internal bool IsValidObject
    {
      get { return m_valid; }
    }

    public void Dispose()
    {
      m_valid = false;
    }
  }

  internal class BimHubProxy : NativeObjectProxy
  {
    internal BimHubProxy(String jsonApiData, String name, String id)
    {
      JsonApiData = jsonApiData;
      Name = name;
      Id = id;
    }

    internal String JsonApiData { get; private set; }

    internal String Name { get; private set; }

    internal String Id { get; private set; }
  }

  internal class BimResponseProxy : NativeObjectProxy
  {
    internal BimResponseProxy(BimResponseCode responseCode)
    {
      ResponseCode = responseCode;
    }

    internal BimResponseCode ResponseCode { get; private set; }
  }

  internal class GetBimHubsResponseProxy : BimResponseProxy
  {
    internal GetBimHubsResponseProxy(BimResponseCode responseCode, IList<BimHubProxy> hubs) : base(responseCode)
    {
      Hubs = hubs;
    }

    internal IList<BimHubProxy> Hubs { get; private set; }
  }

  internal class RevitRpcStatusResponseProxy : NativeObjectProxy
  {
    internal RevitRpcStatusResponseProxy(Int32 statusCode, String statusMessage, String wcfFault)
    {
      StatusCode = statusCode;
      StatusMessage = statusMessage;
      WcfFault = wcfFault;
    }

    internal Int32 StatusCode { get; private set; }

    internal String StatusMessage { get; private set; }

    internal String WcfFault { get; private set; }
  }

  internal class RevitRpcReadAllPermissionsUpdatesResponseProxy : NativeObjectProxy
  {
    internal RevitRpcReadAllPermissionsUpdatesResponseProxy(Guid permisionsIdentityGuid, Int32 transactionId, String updates, RevitRpcStatusResponseProxy statusResponse)
    {
      PermisionsIdentityGuid = permisionsIdentityGuid;
      TransactionId = transactionId;
      Updates = updates;
      StatusResponse = statusResponse;
    }

    internal Guid PermisionsIdentityGuid { get; private set; }

    internal Int32 TransactionId { get; private set; }

    internal String Updates { get; private set; }

    internal RevitRpcStatusResponseProxy StatusResponse { get; private set; }
  }

  internal class SkyscraperProxy : NativeObjectProxy
  {
  }

  internal class SkyscraperFacetMapProxy : NativeObjectProxy
  {
  }

  internal interface ISkyscraperClientBase : ProxyInterfaceBase
  {
    bool IsEnabled(String featureName, String namespaceName, String userId, bool defaultValue);

    void LogAnalyticsRequest(IDictionary<String, String> analyticsProperties);

    GetBimHubsResponseProxy GetHubs();

    RevitRpcReadAllPermissionsUpdatesResponseProxy ReadAllPermissionsUpdates(Guid clientModelGuid, Guid latestEpisodeGUid, Int32 majorVersion, Int32 minorVersion, Int32 localTransId, String userName, bool noWaitOnContention, Guid projectId, Guid modelId);
  }

  internal interface ISkyscraperClientNativeWrapper : ISkyscraperClientBase, IDisposable
  {
  }

  internal static class RevitServerCOMAPIProxyFactory
  {
    internal static BimHubProxy CreateBimHubProxyBy3Strs(String jsonApiData, String name, String id)
    {
      return new BimHubProxy(jsonApiData, name, id);
    }

    internal static BimResponseProxy CreateBimResponseProxyByBimResponseCode(BimResponseCode responseCode)
    {
      return new BimResponseProxy(responseCode);
    }

    internal static RevitRpcReadAllPermissionsUpdatesResponseProxy CreateRevitRpcReadAllPermissionsUpdatesResponseProxyByGuidAndInt32AndStrAndRevitRpcStatusResponse(Guid permisionsIdentityGuid, Int32 transactionId, String updates, RevitRpcStatusResponse statusResponse)
    {
      return new RevitRpcReadAllPermissionsUpdatesResponseProxy(permisionsIdentityGuid, transactionId, updates, statusResponse == null ? null : statusResponse.m_proxy);
    }

    internal static RevitRpcStatusResponseProxy CreateRevitRpcStatusResponseProxyByInt32AndStrAndStr(Int32 statusCode, String statusMessage, String wcfFault)
    {
      return new RevitRpcStatusResponseProxy(statusCode, statusMessage, wcfFault);
    }
  }
}
