/*
 * Converts objects in both directions between public Revit API types and their proxy counterparts.
 * It also records which proxy type backs each public type. It covers the external-data,
 * generic-repo and lightbox features, plus shared types such as ElementId, Reference, Document,
 * View and Color. The Creator methods wrap a proxy in a new public object. The Register methods
 * pair a public type with its proxy type in PublicAPITypeMap. The Create...Wrapper methods call
 * static creators for interface wrappers. Single-object FromProxy conversions find a creator for
 * the proxy through PublicAPIRuntimeMap and invoke it. The collection conversions build new
 * collections by sending each element through those conversions or through getProxy or m_proxy.
 * Interface conversions unwrap an object that already wraps the other side rather than wrapping it
 * a second time.
 */
using System;
using System.Collections.Generic;

internal static partial class Module1
{
    /// <summary>
    /// Takes and returns object, the same shape as every other Creator method here. Each call
    /// builds a new GenericRepo around the given proxy, and nothing is cached or looked up.
    /// </summary>
    internal static object GenericRepo_GenericRepoProxy_Creator(object pProxy)
    {
        return new Autodesk.Revit.DB.GenericRepo(pProxy);
    }

    /// <summary>
    /// Records the pairing of the public GenericRepo type with GenericRepoProxy in
    /// PublicAPITypeMap. Each Register method below does the same for its own public and proxy
    /// pair.
    /// </summary>
    internal static void RegisterGenericRepoProxyType()
    {
        Type proxyType = typeof(Autodesk.Revit.Proxy.DB.GenericRepoProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(Autodesk.Revit.DB.GenericRepo), proxyType);
    }

    internal static object GenericRepoLocalStorage_GenericRepoLocalStorageProxy_Creator(object pProxy)
    {
        return new Autodesk.Revit.DB.GenericRepoLocalStorage(pProxy);
    }

    internal static void RegisterGenericRepoLocalStorageProxyType()
    {
        Type proxyType = typeof(Autodesk.Revit.Proxy.DB.GenericRepoLocalStorageProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(Autodesk.Revit.DB.GenericRepoLocalStorage), proxyType);
    }

    internal static object ExternalDataInstance_ExternalDataInstanceProxy_Creator(object pProxy)
    {
        return new Autodesk.Revit.DB.ExternalDataInstance(pProxy);
    }

    internal static void RegisterExternalDataInstanceProxyType()
    {
        Type proxyType = typeof(Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(Autodesk.Revit.DB.ExternalDataInstance), proxyType);
    }

    /// <summary>
    /// Same Creator shape as the DB types above, but for a type in the UI namespace.
    /// ConvertExternalDataManagerCommandFromProxy reaches it only through whatever creator
    /// PublicAPIRuntimeMap returns.
    /// </summary>
    internal static object ExternalDataManagerCommand_ExternalDataManagerCommandProxy_Creator(object pProxy)
    {
        return new Autodesk.Revit.UI.ExternalDataManagerCommand(pProxy);
    }

    internal static void RegisterExternalDataManagerCommandProxyType()
    {
        Type proxyType = typeof(Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(Autodesk.Revit.UI.ExternalDataManagerCommand), proxyType);
    }

    /// <summary>
    /// Turns a proxy server back into the public interface. If the proxy is a managed wrapper, the
    /// managed object inside it is returned directly, so a server that started in managed code
    /// comes back as that same object. Any other proxy gets a new IExternalDataManagerServerProxy.
    /// On a null proxy, or a wrapper holding no managed object, pPublic keeps whatever the caller
    /// passed in, so callers should set it to null first.
    /// </summary>
    internal static void ConvertExternalDataManagerServerFromProxy(Autodesk.Revit.Proxy.UI.IExternalDataManagerServerBase pProxy, ref Autodesk.Revit.UI.IExternalDataManagerServer pPublic)
    {
        if (pProxy != null)
        {
            Autodesk.Revit.UI.IExternalDataManagerServerManagedWrapper managedWrapper = pProxy as Autodesk.Revit.UI.IExternalDataManagerServerManagedWrapper;
            if (managedWrapper != null)
            {
                object managed = managedWrapper.getManagedIExternalDataManagerServer();
                if (managed != null)
                {
                    // The as cast sets pPublic to null if the wrapped object does not implement
                    // IExternalDataManagerServer.
                    pPublic = managed as Autodesk.Revit.UI.IExternalDataManagerServer;
                }
            }
            else
            {
                // The proxy is handed to the constructor viewed as
                // IExternalDataManagerServerNativeWrapper. The as cast yields null for a proxy of
                // any other type.
                pPublic = new Autodesk.Revit.UI.IExternalDataManagerServerProxy(pProxy as Autodesk.Revit.Proxy.UI.IExternalDataManagerServerNativeWrapper);
            }
        }
    }

    internal static object ExternalDataManagerUtils_ExternalDataManagerUtilsProxy_Creator(object pProxy)
    {
        return new Autodesk.Revit.UI.ExternalDataManagerUtils(pProxy);
    }

    internal static void RegisterExternalDataManagerUtilsProxyType()
    {
        Type proxyType = typeof(Autodesk.Revit.Proxy.UI.ExternalDataManagerUtilsProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(Autodesk.Revit.UI.ExternalDataManagerUtils), proxyType);
    }

    internal static object ExternalDataTypeManager_ExternalDataTypeManagerProxy_Creator(object pProxy)
    {
        return new Autodesk.Revit.DB.ExternalDataTypeManager(pProxy);
    }

    internal static void RegisterExternalDataTypeManagerProxyType()
    {
        Type proxyType = typeof(Autodesk.Revit.Proxy.DB.ExternalDataTypeManagerProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(Autodesk.Revit.DB.ExternalDataTypeManager), proxyType);
    }

    internal static object ExternalDataTypeServerFailureResolution_ExternalDataTypeServerFailureResolutionProxy_Creator(object pProxy)
    {
        return new Autodesk.Revit.DB.ExternalDataTypeServerFailureResolution(pProxy);
    }

    internal static void RegisterExternalDataTypeServerFailureResolutionProxyType()
    {
        Type proxyType = typeof(Autodesk.Revit.Proxy.DB.ExternalDataTypeServerFailureResolutionProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(Autodesk.Revit.DB.ExternalDataTypeServerFailureResolution), proxyType);
    }

    /// <summary>
    /// Public-to-proxy direction for IExternalData. A null input clears pProxy. An
    /// IExternalDataProxy already holds a proxy, so that proxy is returned and a round trip ends on
    /// the same proxy object. Any other implementation is wrapped by MapOfManagedWrapperCreators,
    /// keyed by the IExternalData interface type rather than the object's concrete type.
    /// </summary>
    internal static void ConvertExternalDataToProxy(Autodesk.Revit.DB.ExternalService.IExternalData pPublic, ref Autodesk.Revit.Proxy.DB.ExternalService.IExternalDataBase pProxy)
    {
        if (pPublic == null)
        {
            pProxy = null;
        }
        else
        {
            Autodesk.Revit.DB.ExternalService.IExternalDataProxy publicProxy = pPublic as Autodesk.Revit.DB.ExternalService.IExternalDataProxy;
            if (publicProxy != null)
            {
                pProxy = publicProxy.getProxyAsIExternalDataBase();
            }
            else
            {
                // Because of the as cast, pProxy ends up null even for non-null input if the
                // created wrapper is not an IExternalDataBase.
                pProxy = MapOfManagedWrapperCreators.createManagedWrapper(pPublic, typeof(Autodesk.Revit.DB.ExternalService.IExternalData)) as Autodesk.Revit.Proxy.DB.ExternalService.IExternalDataBase;
            }
        }
    }

    /// <summary>
    /// Makes the same three-way choice as ConvertExternalDataToProxy, for IExternalServer: null
    /// gives null, an existing proxy wrapper is unwrapped, and anything else gets a new managed
    /// wrapper keyed by IExternalServer.
    /// </summary>
    internal static void ConvertExternalServerToProxy(Autodesk.Revit.DB.ExternalService.IExternalServer pPublic, ref Autodesk.Revit.Proxy.DB.ExternalService.IExternalServerBase pProxy)
    {
        if (pPublic == null)
        {
            pProxy = null;
        }
        else
        {
            Autodesk.Revit.DB.ExternalService.IExternalServerProxy publicProxy = pPublic as Autodesk.Revit.DB.ExternalService.IExternalServerProxy;
            if (publicProxy != null)
            {
                pProxy = publicProxy.getProxyAsIExternalServerBase();
            }
            else
            {
                pProxy = MapOfManagedWrapperCreators.createManagedWrapper(pPublic, typeof(Autodesk.Revit.DB.ExternalService.IExternalServer)) as Autodesk.Revit.Proxy.DB.ExternalService.IExternalServerBase;
            }
        }
    }

    /// <summary>
    /// Only calls the static create on the wrapper creator and returns nothing. Any state that call
    /// sets up lives with the creator, not in this class.
    /// </summary>
    internal static void CreateGenericRepoHelperServerWrapper()
    {
        Autodesk.Revit.DB.ExternalService.IGenericRepoHelperServerInterfaceWrapperCreator.create();
    }

    /// <summary>
    /// Builds the public GenericRepoHelperService from the ExternalService namespace. The matching
    /// Register method pairs it with its proxy type.
    /// </summary>
    internal static object GenericRepoHelperService_GenericRepoHelperServiceProxy_Creator(object pProxy)
    {
        return new Autodesk.Revit.DB.ExternalService.GenericRepoHelperService(pProxy);
    }

    internal static void RegisterGenericRepoHelperServiceProxyType()
    {
        Type proxyType = typeof(Autodesk.Revit.Proxy.DB.ExternalService.GenericRepoHelperServiceProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(Autodesk.Revit.DB.ExternalService.GenericRepoHelperService), proxyType);
    }

    /// <summary>
    /// Same single call as CreateGenericRepoHelperServerWrapper, aimed at the UI external data
    /// manager server interface.
    /// </summary>
    internal static void CreateExternalDataManagerServerWrapper()
    {
        Autodesk.Revit.UI.IExternalDataManagerServerInterfaceWrapperCreator.create();
    }

    internal static object ExternalDataPropertyInfo_ExternalDataPropertyInfoProxy_Creator(object pProxy)
    {
        return new Autodesk.Revit.DB.ExternalDataPropertyInfo(pProxy);
    }

    internal static void RegisterExternalDataPropertyInfoProxyType()
    {
        Type proxyType = typeof(Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(Autodesk.Revit.DB.ExternalDataPropertyInfo), proxyType);
    }

    /// <summary>
    /// Triggers the interface wrapper creator for external data type servers. There is no argument
    /// and no result.
    /// </summary>
    internal static void CreateExternalDataTypeServerWrapper()
    {
        Autodesk.Revit.DB.IExternalDataTypeServerInterfaceWrapperCreator.create();
    }

    /// <summary>
    /// Triggers the interface wrapper creator for external UI servers.
    /// </summary>
    internal static void CreateExternalUIServerWrapper()
    {
        Autodesk.Revit.DB.IExternalUIServerInterfaceWrapperCreator.create();
    }

    /// <summary>
    /// Triggers the interface wrapper creator for lightbox client callbacks, the interface that the
    /// two lightbox conversions below translate.
    /// </summary>
    internal static void CreateLightboxClientCallbackWrapper()
    {
        Autodesk.Revit.DB.ILightboxClientCallbackInterfaceWrapperCreator.create();
    }

    /// <summary>
    /// Mirrors ConvertExternalDataToProxy for IGenericRepoHelper, except that an
    /// IGenericRepoHelperProxy is unwrapped through getProxy rather than a typed accessor.
    /// </summary>
    internal static void ConvertGenericRepoHelperToProxy(Autodesk.Revit.DB.IGenericRepoHelper pPublic, ref Autodesk.Revit.Proxy.DB.IGenericRepoHelperBase pProxy)
    {
        if (pPublic == null)
        {
            pProxy = null;
        }
        else
        {
            Autodesk.Revit.DB.IGenericRepoHelperProxy publicProxy = pPublic as Autodesk.Revit.DB.IGenericRepoHelperProxy;
            if (publicProxy != null)
            {
                pProxy = publicProxy.getProxy();
            }
            else
            {
                pProxy = MapOfManagedWrapperCreators.createManagedWrapper(pPublic, typeof(Autodesk.Revit.DB.IGenericRepoHelper)) as Autodesk.Revit.Proxy.DB.IGenericRepoHelperBase;
            }
        }
    }

    /// <summary>
    /// Same pattern as ConvertExternalDataManagerServerFromProxy, for lightbox callbacks. A managed
    /// wrapper yields its managed callback, and anything else is wrapped in an
    /// ILightboxClientCallbackProxy. A null proxy, or an empty managed wrapper, leaves pPublic
    /// unchanged.
    /// </summary>
    internal static void ConvertLightboxClientCallbackFromProxy(Autodesk.Revit.Proxy.DB.ILightboxClientCallbackBase pProxy, ref Autodesk.Revit.DB.ILightboxClientCallback pPublic)
    {
        if (pProxy != null)
        {
            Autodesk.Revit.DB.ILightboxClientCallbackManagedWrapper managedWrapper = pProxy as Autodesk.Revit.DB.ILightboxClientCallbackManagedWrapper;
            if (managedWrapper != null)
            {
                object managed = managedWrapper.getManagedILightboxClientCallback();
                if (managed != null)
                {
                    pPublic = managed as Autodesk.Revit.DB.ILightboxClientCallback;
                }
            }
            else
            {
                pPublic = new Autodesk.Revit.DB.ILightboxClientCallbackProxy(pProxy as Autodesk.Revit.Proxy.DB.ILightboxClientCallbackNativeWrapper);
            }
        }
    }

    /// <summary>
    /// Inverse of ConvertLightboxClientCallbackFromProxy. A callback that arrived from the proxy
    /// side as an ILightboxClientCallbackProxy hands back its proxy, and only other callbacks get a
    /// new managed wrapper. A callback passed back and forth is therefore not wrapped again on each
    /// crossing.
    /// </summary>
    internal static void ConvertLightboxClientCallbackToProxy(Autodesk.Revit.DB.ILightboxClientCallback pPublic, ref Autodesk.Revit.Proxy.DB.ILightboxClientCallbackBase pProxy)
    {
        if (pPublic == null)
        {
            pProxy = null;
        }
        else
        {
            Autodesk.Revit.DB.ILightboxClientCallbackProxy publicProxy = pPublic as Autodesk.Revit.DB.ILightboxClientCallbackProxy;
            if (publicProxy != null)
            {
                pProxy = publicProxy.getProxy();
            }
            else
            {
                pProxy = MapOfManagedWrapperCreators.createManagedWrapper(pPublic, typeof(Autodesk.Revit.DB.ILightboxClientCallback)) as Autodesk.Revit.Proxy.DB.ILightboxClientCallbackBase;
            }
        }
    }

    internal static object LightboxClientManager_LightboxClientManagerProxy_Creator(object pProxy)
    {
        return new Autodesk.Revit.DB.LightboxClientManager(pProxy);
    }

    internal static void RegisterLightboxClientManagerProxyType()
    {
        Type proxyType = typeof(Autodesk.Revit.Proxy.DB.LightboxClientManagerProxy);
        PublicAPITypeMap.registerPublicTypeMap(typeof(Autodesk.Revit.DB.LightboxClientManager), proxyType);
    }

    internal static void CreateGenericRepoHelperInterfaceWrapper()
    {
        Autodesk.Revit.DB.IGenericRepoHelperInterfaceWrapperCreator.create();
    }

    /// <summary>
    /// Copies every entry into a new Dictionary sized to the source count. Strings are immutable,
    /// so keys and values are shared, not duplicated. The copy uses the default string comparer, so
    /// a source that ignores case does not pass that rule on: from a source holding "A", looking up
    /// "a" in the result misses.
    /// </summary>
    internal static void ConvertStringDictionaryToProxy(IDictionary<string, string> publicDictionary, ref IDictionary<string, string> proxyDictionary, _api_publictype_tag_idictionary tag)
    {
        if (publicDictionary == null)
        {
            proxyDictionary = null;
        }
        else
        {
            proxyDictionary = new Dictionary<string, string>(publicDictionary.Count);
            foreach (KeyValuePair<string, string> pair in publicDictionary)
            {
                proxyDictionary.Add(pair.Key, pair.Value);
            }
        }
    }

    /// <summary>
    /// Same copy in the other direction, with the same default comparer. A null input gives a null
    /// output rather than an empty dictionary.
    /// </summary>
    internal static void ConvertStringDictionaryFromProxy(IDictionary<string, string> proxyDictionary, ref IDictionary<string, string> publicDictionary, _api_publictype_tag_idictionary tag)
    {
        if (proxyDictionary == null)
        {
            publicDictionary = null;
        }
        else
        {
            publicDictionary = new Dictionary<string, string>(proxyDictionary.Count);
            foreach (KeyValuePair<string, string> pair in proxyDictionary)
            {
                publicDictionary.Add(pair.Key, pair.Value);
            }
        }
    }

    /// <summary>
    /// Builds a list with the same count and order as the input, converting each item through
    /// ConvertExternalDataManagerServerFromProxy. publicItem starts at null each time round, and
    /// that method leaves its target untouched on a null proxy, so null entries stay null. Example:
    /// [s1, null, s2] gives three entries with null in the middle.
    /// </summary>
    internal static void ConvertExternalDataManagerServerListFromProxy(IList<Autodesk.Revit.Proxy.UI.IExternalDataManagerServerBase> proxyList, ref IList<Autodesk.Revit.UI.IExternalDataManagerServer> publicList, _api_publictype_tag_ilist tag)
    {
        if (proxyList == null)
        {
            publicList = null;
        }
        else
        {
            publicList = new List<Autodesk.Revit.UI.IExternalDataManagerServer>(proxyList.Count);
            foreach (Autodesk.Revit.Proxy.UI.IExternalDataManagerServerBase proxyItem in proxyList)
            {
                Autodesk.Revit.UI.IExternalDataManagerServer publicItem = null;
                ConvertExternalDataManagerServerFromProxy(proxyItem, ref publicItem);
                publicList.Add(publicItem);
            }
        }
    }

    /// <summary>
    /// Keys go through ConvertElementIdFromProxy and values through
    /// ConvertExternalDataInstanceFromProxy. Dictionary.Add throws ArgumentNullException if a key
    /// converts to null. It throws ArgumentException if two proxy keys convert to equal ElementIds.
    /// So every key must map to a distinct, non-null ElementId, while null values are accepted.
    /// </summary>
    internal static void ConvertExternalDataInstanceDictionaryFromProxy(IDictionary<Autodesk.Revit.Proxy.DB.ElementIdProxy, Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy> proxyDictionary, ref IDictionary<Autodesk.Revit.DB.ElementId, Autodesk.Revit.DB.ExternalDataInstance> publicDictionary, _api_publictype_tag_idictionary tag)
    {
        if (proxyDictionary == null)
        {
            publicDictionary = null;
        }
        else
        {
            publicDictionary = new Dictionary<Autodesk.Revit.DB.ElementId, Autodesk.Revit.DB.ExternalDataInstance>(proxyDictionary.Count);
            foreach (KeyValuePair<Autodesk.Revit.Proxy.DB.ElementIdProxy, Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy> pair in proxyDictionary)
            {
                Autodesk.Revit.DB.ElementId publicKey = null;
                Autodesk.Revit.DB.ExternalDataInstance publicValue = null;
                ConvertElementIdFromProxy(pair.Key, ref publicKey);
                ConvertExternalDataInstanceFromProxy(pair.Value, ref publicValue);
                publicDictionary.Add(publicKey, publicValue);
            }
        }
    }

    /// <summary>
    /// Guid is a value type, so the result holds its own copies. Count and order match the input,
    /// and an empty list gives an empty list, not null.
    /// </summary>
    internal static void ConvertGuidListToProxy(IList<Guid> publicList, ref IList<Guid> proxyList, _api_publictype_tag_ilist tag)
    {
        if (publicList == null)
        {
            proxyList = null;
        }
        else
        {
            proxyList = new List<Guid>(publicList.Count);
            foreach (Guid item in publicList)
            {
                proxyList.Add(item);
            }
        }
    }

    /// <summary>
    /// Each command goes through ConvertExternalDataManagerCommandFromProxy. Null proxies, and
    /// proxies with no registered creator, leave a null slot, so the result always has the input's
    /// count.
    /// </summary>
    internal static void ConvertExternalDataManagerCommandListFromProxy(IList<Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandProxy> proxyList, ref IList<Autodesk.Revit.UI.ExternalDataManagerCommand> publicList, _api_publictype_tag_ilist tag)
    {
        if (proxyList == null)
        {
            publicList = null;
        }
        else
        {
            publicList = new List<Autodesk.Revit.UI.ExternalDataManagerCommand>(proxyList.Count);
            foreach (Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandProxy proxyItem in proxyList)
            {
                Autodesk.Revit.UI.ExternalDataManagerCommand publicItem = null;
                ConvertExternalDataManagerCommandFromProxy(proxyItem, ref publicItem);
                publicList.Add(publicItem);
            }
        }
    }

    /// <summary>
    /// A shallow element-by-element copy into a new List. Later changes to the proxy list do not
    /// reach the result, but the string instances are shared.
    /// </summary>
    internal static void ConvertStringListFromProxy(IList<string> proxyList, ref IList<string> publicList, _api_publictype_tag_ilist tag)
    {
        if (proxyList == null)
        {
            publicList = null;
        }
        else
        {
            publicList = new List<string>(proxyList.Count);
            foreach (string item in proxyList)
            {
                publicList.Add(item);
            }
        }
    }

    /// <summary>
    /// Converts each entity through ConvertEntityFromProxy. An item that cannot be converted is
    /// stored as null rather than skipped, so indices in the result match the input.
    /// </summary>
    internal static void ConvertEntityListFromProxy(IList<Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy> proxyList, ref IList<Autodesk.Revit.DB.ExtensibleStorage.Entity> publicList, _api_publictype_tag_ilist tag)
    {
        if (proxyList == null)
        {
            publicList = null;
        }
        else
        {
            publicList = new List<Autodesk.Revit.DB.ExtensibleStorage.Entity>(proxyList.Count);
            foreach (Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy proxyItem in proxyList)
            {
                Autodesk.Revit.DB.ExtensibleStorage.Entity publicItem = null;
                ConvertEntityFromProxy(proxyItem, ref publicItem);
                publicList.Add(publicItem);
            }
        }
    }

    /// <summary>
    /// Uses each Entity's getProxy. A null entity becomes a null proxy in the same position rather
    /// than being dropped.
    /// </summary>
    internal static void ConvertEntityListToProxy(IList<Autodesk.Revit.DB.ExtensibleStorage.Entity> publicList, ref IList<Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy> proxyList, _api_publictype_tag_ilist tag)
    {
        if (publicList == null)
        {
            proxyList = null;
        }
        else
        {
            proxyList = new List<Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy>(publicList.Count);
            foreach (Autodesk.Revit.DB.ExtensibleStorage.Entity publicItem in publicList)
            {
                Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy proxyItem;
                if (publicItem == null)
                {
                    proxyItem = null;
                }
                else
                {
                    proxyItem = publicItem.getProxy();
                }
                proxyList.Add(proxyItem);
            }
        }
    }

    /// <summary>
    /// Reads each command's m_proxy field directly, not through an accessor. Null commands give
    /// null slots, keeping the list aligned with the input.
    /// </summary>
    internal static void ConvertCommandListToProxy(IList<Autodesk.Revit.UI.ExternalDataManagerCommand> publicList, ref IList<Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandProxy> proxyList, _api_publictype_tag_ilist tag)
    {
        if (publicList == null)
        {
            proxyList = null;
        }
        else
        {
            proxyList = new List<Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandProxy>(publicList.Count);
            foreach (Autodesk.Revit.UI.ExternalDataManagerCommand publicItem in publicList)
            {
                Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandProxy proxyItem;
                if (publicItem == null)
                {
                    proxyItem = null;
                }
                else
                {
                    proxyItem = publicItem.m_proxy;
                }
                proxyList.Add(proxyItem);
            }
        }
    }

    /// <summary>
    /// Plain copy of strings toward the proxy side. A null list gives null, and an empty list gives
    /// a new empty list.
    /// </summary>
    internal static void ConvertStringListToProxy(IList<string> publicList, ref IList<string> proxyList, _api_publictype_tag_ilist tag)
    {
        if (publicList == null)
        {
            proxyList = null;
        }
        else
        {
            proxyList = new List<string>(publicList.Count);
            foreach (string item in publicList)
            {
                proxyList.Add(item);
            }
        }
    }

    /// <summary>
    /// Each property info goes through ConvertExternalDataPropertyInfoFromProxy, with null or
    /// unconvertible items kept as null in place.
    /// </summary>
    internal static void ConvertPropertyInfoListFromProxy(IList<Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy> proxyList, ref IList<Autodesk.Revit.DB.ExternalDataPropertyInfo> publicList, _api_publictype_tag_ilist tag)
    {
        if (proxyList == null)
        {
            publicList = null;
        }
        else
        {
            publicList = new List<Autodesk.Revit.DB.ExternalDataPropertyInfo>(proxyList.Count);
            foreach (Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy proxyItem in proxyList)
            {
                Autodesk.Revit.DB.ExternalDataPropertyInfo publicItem = null;
                ConvertExternalDataPropertyInfoFromProxy(proxyItem, ref publicItem);
                publicList.Add(publicItem);
            }
        }
    }

    /// <summary>
    /// Value copy of ints. The new list is independent of proxyList from here on.
    /// </summary>
    internal static void ConvertIntListFromProxy(IList<int> proxyList, ref IList<int> publicList, _api_publictype_tag_ilist tag)
    {
        if (proxyList == null)
        {
            publicList = null;
        }
        else
        {
            publicList = new List<int>(proxyList.Count);
            foreach (int item in proxyList)
            {
                publicList.Add(item);
            }
        }
    }

    /// <summary>
    /// Value copy of ints toward the proxy side, sized to the input count.
    /// </summary>
    internal static void ConvertIntListToProxy(IList<int> publicList, ref IList<int> proxyList, _api_publictype_tag_ilist tag)
    {
        if (publicList == null)
        {
            proxyList = null;
        }
        else
        {
            proxyList = new List<int>(publicList.Count);
            foreach (int item in publicList)
            {
                proxyList.Add(item);
            }
        }
    }

    /// <summary>
    /// Like ConvertCommandListToProxy, this reads m_proxy directly and maps a null element to a
    /// null slot.
    /// </summary>
    internal static void ConvertPropertyInfoListToProxy(IList<Autodesk.Revit.DB.ExternalDataPropertyInfo> publicList, ref IList<Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy> proxyList, _api_publictype_tag_ilist tag)
    {
        if (publicList == null)
        {
            proxyList = null;
        }
        else
        {
            proxyList = new List<Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy>(publicList.Count);
            foreach (Autodesk.Revit.DB.ExternalDataPropertyInfo publicItem in publicList)
            {
                Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy proxyItem;
                if (publicItem == null)
                {
                    proxyItem = null;
                }
                else
                {
                    proxyItem = publicItem.m_proxy;
                }
                proxyList.Add(proxyItem);
            }
        }
    }

    /// <summary>
    /// The HashSet gets no capacity hint and keeps one entry per distinct proxy under
    /// ElementIdProxy's own equality, with at most one null. The result can therefore be smaller
    /// than the input. Example: two ElementId objects whose proxies compare equal give one entry.
    /// </summary>
    internal static void ConvertElementIdSetToProxy(ISet<Autodesk.Revit.DB.ElementId> publicSet, ref ISet<Autodesk.Revit.Proxy.DB.ElementIdProxy> proxySet, _api_publictype_tag_iset tag)
    {
        if (publicSet == null)
        {
            proxySet = null;
        }
        else
        {
            proxySet = new HashSet<Autodesk.Revit.Proxy.DB.ElementIdProxy>();
            foreach (Autodesk.Revit.DB.ElementId publicItem in publicSet)
            {
                Autodesk.Revit.Proxy.DB.ElementIdProxy proxyItem;
                if (publicItem == null)
                {
                    proxyItem = null;
                }
                else
                {
                    proxyItem = publicItem.getProxy();
                }
                proxySet.Add(proxyItem);
            }
        }
    }

    /// <summary>
    /// Each Reference is cast to APIObject to reach getProxy. The as cast leaves a null slot if
    /// that proxy is not a ReferenceProxy, so the count always equals the input count.
    /// </summary>
    internal static void ConvertReferenceListToProxy(IList<Autodesk.Revit.DB.Reference> publicList, ref IList<Autodesk.Revit.Proxy.DB.ReferenceProxy> proxyList, _api_publictype_tag_ilist tag)
    {
        if (publicList == null)
        {
            proxyList = null;
        }
        else
        {
            proxyList = new List<Autodesk.Revit.Proxy.DB.ReferenceProxy>(publicList.Count);
            foreach (Autodesk.Revit.DB.Reference publicItem in publicList)
            {
                Autodesk.Revit.Proxy.DB.ReferenceProxy proxyItem;
                if (publicItem == null)
                {
                    proxyItem = null;
                }
                else
                {
                    proxyItem = ((Autodesk.Revit.DB.APIObject)publicItem).getProxy() as Autodesk.Revit.Proxy.DB.ReferenceProxy;
                }
                proxyList.Add(proxyItem);
            }
        }
    }

    /// <summary>
    /// Each proxy goes through ConvertElementIdFromProxy into a new HashSet. Null proxies become a
    /// single null entry, and proxies that convert to equal ElementIds collapse into one.
    /// </summary>
    internal static void ConvertElementIdSetFromProxy(ISet<Autodesk.Revit.Proxy.DB.ElementIdProxy> proxySet, ref ISet<Autodesk.Revit.DB.ElementId> publicSet, _api_publictype_tag_iset tag)
    {
        if (proxySet == null)
        {
            publicSet = null;
        }
        else
        {
            publicSet = new HashSet<Autodesk.Revit.DB.ElementId>();
            foreach (Autodesk.Revit.Proxy.DB.ElementIdProxy proxyItem in proxySet)
            {
                Autodesk.Revit.DB.ElementId publicItem = null;
                ConvertElementIdFromProxy(proxyItem, ref publicItem);
                publicSet.Add(publicItem);
            }
        }
    }

    /// <summary>
    /// Asks PublicAPIRuntimeMap for a creator matching this proxy object and invokes it to build
    /// the public object. The (object) cast makes the null test a plain reference comparison,
    /// bypassing any == operator the PublicAPICreator type carries. If no creator is found,
    /// pPublicObj keeps the caller's value. A creator result of another type becomes null through
    /// the as cast. Every FromProxy method below follows this pattern for its own type.
    /// </summary>
    internal static void ConvertGenericRepoFromProxy(Autodesk.Revit.Proxy.DB.GenericRepoProxy pProxyObj, ref Autodesk.Revit.DB.GenericRepo pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator creator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if ((object)creator != null)
            {
                pPublicObj = creator.Invoke(pProxyObj) as Autodesk.Revit.DB.GenericRepo;
            }
        }
    }

    /// <summary>
    /// Same lookup-and-invoke as ConvertGenericRepoFromProxy, cast to GenericRepoLocalStorage.
    /// </summary>
    internal static void ConvertGenericRepoLocalStorageFromProxy(Autodesk.Revit.Proxy.DB.GenericRepoLocalStorageProxy pProxyObj, ref Autodesk.Revit.DB.GenericRepoLocalStorage pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator creator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if ((object)creator != null)
            {
                pPublicObj = creator.Invoke(pProxyObj) as Autodesk.Revit.DB.GenericRepoLocalStorage;
            }
        }
    }

    /// <summary>
    /// Transform has no Creator or Register method in this class, so its creator must come from
    /// whatever PublicAPIRuntimeMap already holds.
    /// </summary>
    internal static void ConvertTransformFromProxy(Autodesk.Revit.Proxy.DB.TransformProxy pProxyObj, ref Autodesk.Revit.DB.Transform pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator creator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if ((object)creator != null)
            {
                pPublicObj = creator.Invoke(pProxyObj) as Autodesk.Revit.DB.Transform;
            }
        }
    }

    /// <summary>
    /// Used by the ElementId dictionary and set conversions. A null proxy explicitly produces null,
    /// which is why those collections can end up with null keys or entries.
    /// </summary>
    internal static void ConvertElementIdFromProxy(Autodesk.Revit.Proxy.DB.ElementIdProxy pProxyObj, ref Autodesk.Revit.DB.ElementId pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator creator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if ((object)creator != null)
            {
                pPublicObj = creator.Invoke(pProxyObj) as Autodesk.Revit.DB.ElementId;
            }
        }
    }

    /// <summary>
    /// Reference counterpart of ConvertReferenceListToProxy. With no creator found, the ref target
    /// is left as passed in.
    /// </summary>
    internal static void ConvertReferenceFromProxy(Autodesk.Revit.Proxy.DB.ReferenceProxy pProxyObj, ref Autodesk.Revit.DB.Reference pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator creator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if ((object)creator != null)
            {
                pPublicObj = creator.Invoke(pProxyObj) as Autodesk.Revit.DB.Reference;
            }
        }
    }

    internal static void ConvertFailureResolutionFromProxy(Autodesk.Revit.Proxy.DB.FailureResolutionProxy pProxyObj, ref Autodesk.Revit.DB.FailureResolution pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator creator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if ((object)creator != null)
            {
                pPublicObj = creator.Invoke(pProxyObj) as Autodesk.Revit.DB.FailureResolution;
            }
        }
    }

    /// <summary>
    /// Document conversion with the same rules. A creator returning something other than a Document
    /// gives null.
    /// </summary>
    internal static void ConvertDocumentFromProxy(Autodesk.Revit.Proxy.DB.DocumentProxy pProxyObj, ref Autodesk.Revit.DB.Document pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator creator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if ((object)creator != null)
            {
                pPublicObj = creator.Invoke(pProxyObj) as Autodesk.Revit.DB.Document;
            }
        }
    }

    internal static void ConvertExternalServiceIdFromProxy(Autodesk.Revit.Proxy.DB.ExternalService.ExternalServiceIdProxy pProxyObj, ref Autodesk.Revit.DB.ExternalService.ExternalServiceId pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator creator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if ((object)creator != null)
            {
                pPublicObj = creator.Invoke(pProxyObj) as Autodesk.Revit.DB.ExternalService.ExternalServiceId;
            }
        }
    }

    /// <summary>
    /// Called per item by ConvertEntityListFromProxy, which starts each publicItem at null so a
    /// missing creator leaves a null slot.
    /// </summary>
    internal static void ConvertEntityFromProxy(Autodesk.Revit.Proxy.DB.ExtensibleStorage.EntityProxy pProxyObj, ref Autodesk.Revit.DB.ExtensibleStorage.Entity pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator creator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if ((object)creator != null)
            {
                pPublicObj = creator.Invoke(pProxyObj) as Autodesk.Revit.DB.ExtensibleStorage.Entity;
            }
        }
    }

    /// <summary>
    /// Called for each value in ConvertExternalDataInstanceDictionaryFromProxy. Its creator can be
    /// the ExternalDataInstance Creator method near the top, if the runtime map holds it.
    /// </summary>
    internal static void ConvertExternalDataInstanceFromProxy(Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy pProxyObj, ref Autodesk.Revit.DB.ExternalDataInstance pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator creator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if ((object)creator != null)
            {
                pPublicObj = creator.Invoke(pProxyObj) as Autodesk.Revit.DB.ExternalDataInstance;
            }
        }
    }

    internal static void ConvertViewFromProxy(Autodesk.Revit.Proxy.DB.ViewProxy pProxyObj, ref Autodesk.Revit.DB.View pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator creator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if ((object)creator != null)
            {
                pPublicObj = creator.Invoke(pProxyObj) as Autodesk.Revit.DB.View;
            }
        }
    }

    internal static void ConvertColorFromProxy(Autodesk.Revit.Proxy.DB.ColorProxy pProxyObj, ref Autodesk.Revit.DB.Color pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator creator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if ((object)creator != null)
            {
                pPublicObj = creator.Invoke(pProxyObj) as Autodesk.Revit.DB.Color;
            }
        }
    }

    /// <summary>
    /// Builds the public LightboxClientManager through the runtime map. It pairs with the
    /// LightboxClientManager Creator and Register methods above.
    /// </summary>
    internal static void ConvertLightboxClientManagerFromProxy(Autodesk.Revit.Proxy.DB.LightboxClientManagerProxy pProxyObj, ref Autodesk.Revit.DB.LightboxClientManager pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator creator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if ((object)creator != null)
            {
                pPublicObj = creator.Invoke(pProxyObj) as Autodesk.Revit.DB.LightboxClientManager;
            }
        }
    }

    /// <summary>
    /// Called per item by ConvertExternalDataManagerCommandListFromProxy. With a null proxy the
    /// result is explicitly null, not left unchanged.
    /// </summary>
    internal static void ConvertExternalDataManagerCommandFromProxy(Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandProxy pProxyObj, ref Autodesk.Revit.UI.ExternalDataManagerCommand pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator creator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if ((object)creator != null)
            {
                pPublicObj = creator.Invoke(pProxyObj) as Autodesk.Revit.UI.ExternalDataManagerCommand;
            }
        }
    }

    /// <summary>
    /// Last single-object conversion, used by ConvertPropertyInfoListFromProxy. Its result is null
    /// on null input, on a creator returning another type, or when the caller's value was null and
    /// no creator was found.
    /// </summary>
    internal static void ConvertExternalDataPropertyInfoFromProxy(Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy pProxyObj, ref Autodesk.Revit.DB.ExternalDataPropertyInfo pPublicObj)
    {
        if (pProxyObj == null)
        {
            pPublicObj = null;
        }
        else
        {
            PublicAPICreator creator = PublicAPIRuntimeMap.getPublicAPICreator(pProxyObj);
            if ((object)creator != null)
            {
                pPublicObj = creator.Invoke(pProxyObj) as Autodesk.Revit.DB.ExternalDataPropertyInfo;
            }
        }
    }
}
