// Stands in for the host's native type-mapping runtime that part 086 calls: the map between
// public and proxy types, the lookup of the creator that builds a public object from a proxy,
// the registry of managed wrapper creators for public interfaces, and the dictionary marshalling.
using System;
using System.Collections.Generic;
using System.Reflection;

internal struct _api_publictype_tag_ilist
{
}

internal struct _api_publictype_tag_idictionary
{
}

internal delegate object PublicAPICreator(object pProxy);

internal interface ProxyInterfaceBase
{
}

internal interface InterfaceManagedWrapperCreator
{
  ProxyInterfaceBase createManagedWrapper(object interfaceObject);
}

internal static class MapOfManagedWrapperCreators
{
  static readonly Dictionary<Type, InterfaceManagedWrapperCreator> s_creators = new Dictionary<Type, InterfaceManagedWrapperCreator>();

  internal static void add(Type interfaceType, InterfaceManagedWrapperCreator creator)
  {
    lock (s_creators)
    {
      s_creators[interfaceType] = creator;
    }
  }

  internal static ProxyInterfaceBase createManagedWrapper(object interfaceObject, Type interfaceType)
  {
    InterfaceManagedWrapperCreator creator;
    lock (s_creators)
    {
      if (!s_creators.TryGetValue(interfaceType, out creator))
      {
        return null;
      }
    }
    return creator.createManagedWrapper(interfaceObject);
  }
}

internal static class PublicAPITypeMap
{
  static readonly Dictionary<Type, Type> s_publicTypeOfProxy = new Dictionary<Type, Type>();

  internal static void registerPublicTypeMap(Type publicType, Type proxyType)
  {
    lock (s_publicTypeOfProxy)
    {
      s_publicTypeOfProxy[proxyType] = publicType;
    }
  }

  internal static Type getPublicType(Type proxyType)
  {
    lock (s_publicTypeOfProxy)
    {
      // A proxy of a derived type that has no map of its own takes its base type's public type.
      for (var type = proxyType; type != null; type = type.BaseType)
      {
        Type publicType;
        if (s_publicTypeOfProxy.TryGetValue(type, out publicType))
        {
          return publicType;
        }
      }
    }
    return null;
  }
}

internal static class PublicAPIRuntimeMap
{
  /// <summary>
  /// The creator is PublicTypeMapping's "{public}_{proxy}_Creator" for the public type mapped to
  /// the proxy's type; null when the type is not mapped or has no creator.
  /// </summary>
  internal static PublicAPICreator getPublicAPICreator(object pProxy)
  {
    var publicType = PublicAPITypeMap.getPublicType(pProxy.GetType());
    if (publicType == null)
    {
      return null;
    }
    for (var proxyType = pProxy.GetType(); proxyType != null; proxyType = proxyType.BaseType)
    {
      var method = typeof(PublicTypeMapping).GetMethod(publicType.Name + "_" + proxyType.Name + "_Creator", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
      if (method != null)
      {
        return (PublicAPICreator) Delegate.CreateDelegate(typeof(PublicAPICreator), method);
      }
    }
    return null;
  }
}

internal static class AutodeskRevitNativeCallsCOMAPIMarshalling
{
  internal static void cast(IDictionary<String, String> source, ref IDictionary<String, String> target, _api_publictype_tag_idictionary tag)
  {
    PublicTypeMapping.CopyProxyDictionaryToPublic(source, ref target, tag);
  }
}
