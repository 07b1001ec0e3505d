/*
 * Moves objects between public API types and their proxy counterparts in both directions. The
 * Register methods pair each public type with its proxy type in PublicAPITypeMap. The Creator
 * methods build a public object around a proxy. The ToPublic converters look up a creator for the
 * proxy through PublicAPIRuntimeMap and call it. The list and dictionary helpers copy collections
 * item by item, keep nulls and order, and turn a null collection into null.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.C4R;
using Autodesk.Revit.Proxy.C4R;

internal class PublicTypeMapping
{
	/// <summary>
	/// Each call builds a new BimHub around the untyped proxy, so two calls for the same proxy give
	/// two different public objects.
	/// </summary>
	internal static object BimHub_BimHubProxy_Creator(object pProxy)
	{
		return new BimHub(pProxy);
	}

	internal static void RegisterBimHubTypeMap()
	{
		// Pairs the public type with its proxy type; the pairing is held in PublicAPITypeMap.
		PublicAPITypeMap.registerPublicTypeMap(typeof(BimHub), typeof(BimHubProxy));
	}

	internal static object BimResponse_BimResponseProxy_Creator(object pProxy)
	{
		return new BimResponse(pProxy);
	}

	internal static void RegisterBimResponseTypeMap()
	{
		PublicAPITypeMap.registerPublicTypeMap(typeof(BimResponse), typeof(BimResponseProxy));
	}

	internal static object GetBimHubsResponse_GetBimHubsResponseProxy_Creator(object pProxy)
	{
		return new GetBimHubsResponse(pProxy);
	}

	internal static void RegisterGetBimHubsResponseTypeMap()
	{
		PublicAPITypeMap.registerPublicTypeMap(typeof(GetBimHubsResponse), typeof(GetBimHubsResponseProxy));
	}

	internal static object RevitRpcReadAllPermissionsUpdatesResponse_RevitRpcReadAllPermissionsUpdatesResponseProxy_Creator(object pProxy)
	{
		return new RevitRpcReadAllPermissionsUpdatesResponse(pProxy);
	}

	internal static void RegisterRevitRpcReadAllPermissionsUpdatesResponseTypeMap()
	{
		PublicAPITypeMap.registerPublicTypeMap(typeof(RevitRpcReadAllPermissionsUpdatesResponse), typeof(RevitRpcReadAllPermissionsUpdatesResponseProxy));
	}

	internal static object RevitRpcStatusResponse_RevitRpcStatusResponseProxy_Creator(object pProxy)
	{
		return new RevitRpcStatusResponse(pProxy);
	}

	internal static void RegisterRevitRpcStatusResponseTypeMap()
	{
		PublicAPITypeMap.registerPublicTypeMap(typeof(RevitRpcStatusResponse), typeof(RevitRpcStatusResponseProxy));
	}

	internal static void RegisterSkyscraperFacetMapTypeMap()
	{
		PublicAPITypeMap.registerPublicTypeMap(typeof(SkyscraperFacetMap), typeof(SkyscraperFacetMapProxy));
	}

	/// <summary>
	/// A null input gives a null proxy. If the public object already implements
	/// ISkyscraperClientProxy, its own proxy is returned and no new wrapper is made. Otherwise
	/// MapOfManagedWrapperCreators builds a wrapper, and the `as` cast leaves the result null if
	/// that wrapper is not an ISkyscraperClientBase.
	/// </summary>
	internal static void ConvertSkyscraperClientToProxy(ISkyscraperClient pPublic, ref ISkyscraperClientBase pProxy)
	{
		if (pPublic == null)
		{
			pProxy = null;
			return;
		}
		if (pPublic is ISkyscraperClientProxy iSkyscraperClientProxy)
		{
			pProxy = iSkyscraperClientProxy.getProxy();
			return;
		}
		pProxy = MapOfManagedWrapperCreators.createManagedWrapper(pPublic, typeof(ISkyscraperClient)) as ISkyscraperClientBase;
	}

	internal static void RegisterSkyscraperClientWrapperCreator()
	{
		ISkyscraperClientInterfaceWrapperCreator.create();
	}

	internal static void RegisterSkyscraperTypeMap()
	{
		PublicAPITypeMap.registerPublicTypeMap(typeof(Skyscraper), typeof(SkyscraperProxy));
	}

	/// <summary>
	/// Each item's m_proxy field is read directly, with no runtime lookup. A null item gives a null
	/// entry, so the output has exactly as many entries as the input, in the same order.
	/// </summary>
	internal static void ConvertBimHubListToProxy(IList<BimHub> publicList, ref IList<BimHubProxy> proxyList, _api_publictype_tag_ilist _eItemType)
	{
		if (publicList == null)
		{
			proxyList = null;
			return;
		}
		// Sets the capacity to the input count, because exactly one entry is added per input item.
		proxyList = new List<BimHubProxy>(publicList.Count);
		using IEnumerator<BimHub> enumerator = publicList.GetEnumerator();
		while (enumerator.MoveNext())
		{
			BimHub current = enumerator.Current;
			BimHubProxy item;
			if (current == null)
			{
				item = null;
			}
			else
			{
				item = current.m_proxy;
			}
			proxyList.Add(item);
		}
	}

	/// <summary>
	/// Unlike the list-to-proxy direction, each item goes through ConvertBimHubToPublic. Every
	/// entry is therefore a newly created public object, or null.
	/// </summary>
	internal static void ConvertBimHubListToPublic(IList<BimHubProxy> proxyList, ref IList<BimHub> publicList, _api_publictype_tag_ilist _eItemType)
	{
		IEnumerator<BimHubProxy> enumerator = default(IEnumerator<BimHubProxy>);
		BimHub pPublicObj = null;
		if (proxyList == null)
		{
			publicList = null;
			return;
		}
		publicList = new List<BimHub>(proxyList.Count);
		enumerator = proxyList.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				BimHubProxy current = enumerator.Current;
				// The reset is needed because ConvertBimHubToPublic leaves the ref untouched when
				// no creator is found. Without it, the previous item's BimHub would be added again
				// in place of null.
				pPublicObj = null;
				ConvertBimHubToPublic(current, ref pPublicObj);
				publicList.Add(pPublicObj);
			}
		}
		finally
		{
			if (enumerator != null)
			{
				enumerator.Dispose();
			}
		}
	}

	/// <summary>
	/// The keys are already unique under the source dictionary, so Add does not throw here. The new
	/// dictionary uses the default string comparer rather than the source's comparer.
	/// </summary>
	internal static void CopyPublicDictionaryToProxy(IDictionary<string, string> publicDictionary, ref IDictionary<string, string> proxyDictionary, _api_publictype_tag_idictionary _eItemType)
	{
		if (publicDictionary == null)
		{
			proxyDictionary = null;
			return;
		}
		proxyDictionary = new Dictionary<string, string>(publicDictionary.Count);
		using IEnumerator<KeyValuePair<string, string>> enumerator = publicDictionary.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<string, string> keyValuePair = enumerator.Current;
			string key = keyValuePair.Key;
			string value = keyValuePair.Value;
			proxyDictionary.Add(key, value);
		}
	}

	/// <summary>
	/// This mirrors CopyPublicDictionaryToProxy: it builds a new dictionary with the same pairs and
	/// the default comparer, and a null input gives null.
	/// </summary>
	internal static void CopyProxyDictionaryToPublic(IDictionary<string, string> proxyDictionary, ref IDictionary<string, string> publicDictionary, _api_publictype_tag_idictionary _eItemType)
	{
		if (proxyDictionary == null)
		{
			publicDictionary = null;
			return;
		}
		publicDictionary = new Dictionary<string, string>(proxyDictionary.Count);
		using IEnumerator<KeyValuePair<string, string>> enumerator = proxyDictionary.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<string, string> keyValuePair = enumerator.Current;
			string key = keyValuePair.Key;
			string value = keyValuePair.Value;
			publicDictionary.Add(key, value);
		}
	}

	/// <summary>
	/// A null proxy gives null. If no creator is registered for the proxy, pPublicObj keeps
	/// whatever value the caller passed in. If the creator returns another type, the `as` cast sets
	/// pPublicObj to null.
	/// </summary>
	internal static void ConvertRevitRpcStatusResponseToPublic(RevitRpcStatusResponseProxy pProxyObj, ref RevitRpcStatusResponse pPublicObj)
	{
		if (pProxyObj == null)
		{
			pPublicObj = null;
		}
		else
		{
			PublicAPICreator publicAPICreator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
			if (publicAPICreator != null)
			{
				pPublicObj = publicAPICreator(pProxyObj) as RevitRpcStatusResponse;
			}
		}
	}

	internal static void ConvertGetBimHubsResponseToPublic(GetBimHubsResponseProxy pProxyObj, ref GetBimHubsResponse pPublicObj)
	{
		if (pProxyObj == null)
		{
			pPublicObj = null;
		}
		else
		{
			PublicAPICreator publicAPICreator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
			if (publicAPICreator != null)
			{
				pPublicObj = publicAPICreator(pProxyObj) as GetBimHubsResponse;
			}
		}
	}

	internal static void ConvertRevitRpcReadAllPermissionsUpdatesResponseToPublic(RevitRpcReadAllPermissionsUpdatesResponseProxy pProxyObj, ref RevitRpcReadAllPermissionsUpdatesResponse pPublicObj)
	{
		if (pProxyObj == null)
		{
			pPublicObj = null;
		}
		else
		{
			PublicAPICreator publicAPICreator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
			if (publicAPICreator != null)
			{
				pPublicObj = publicAPICreator(pProxyObj) as RevitRpcReadAllPermissionsUpdatesResponse;
			}
		}
	}

	/// <summary>
	/// ConvertBimHubListToPublic calls this once per element. The same rules apply: a null proxy
	/// gives null, a missing creator leaves the ref unchanged, and a result of the wrong type
	/// becomes null.
	/// </summary>
	internal static void ConvertBimHubToPublic(BimHubProxy pProxyObj, ref BimHub pPublicObj)
	{
		if (pProxyObj == null)
		{
			pPublicObj = null;
		}
		else
		{
			PublicAPICreator publicAPICreator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
			if (publicAPICreator != null)
			{
				pPublicObj = publicAPICreator(pProxyObj) as BimHub;
			}
		}
	}
}
