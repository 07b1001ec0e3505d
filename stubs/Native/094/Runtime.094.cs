// Stands in for the host's native runtime that parts 094 and 029 (built as one assembly) call: the
// tag structs of the converters, the map between public and proxy types and the lookup of the
// creator that builds a public object from a proxy, the registries of managed wrapper creators
// (managed interface object -> proxy interface) and bridge creators, the converter parameter
// (ManagedProxyToNativeParameter and its option), and the lifetime helpers of native objects.
using System;
using System.Collections.Generic;
using System.Reflection;

internal struct _api_publictype_tag_ilist
{
}

internal struct _api_publictype_tag_idictionary
{
}

internal struct _api_publictype_tag_iset
{
}

internal struct _api_proxytype_tag_enum
{
}

internal struct _api_proxytype_tag_refclass
{
}

internal struct _api_proxytype_tag_owner
{
}

internal struct _api_proxytype_tag_schedulefieldid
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

  /// <summary>The wrapper of the creator registered for the interface type; null when none is registered.</summary>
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
  static bool s_registered;

  /// <summary>
  /// Runs every Module1.Register*ProxyType once (the native module does this when it loads).
  /// </summary>
  static void ensureRegistered()
  {
    lock (typeof(PublicAPIRuntimeMap))
    {
      if (s_registered)
      {
        return;
      }
      s_registered = true;
    }
    foreach (var method in typeof(Module1).GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
    {
      if (method.Name.StartsWith("Register", StringComparison.Ordinal) && method.Name.EndsWith("ProxyType", StringComparison.Ordinal) && method.GetParameters().Length == 0)
      {
        method.Invoke(null, null);
      }
    }
  }

  /// <summary>
  /// The creator is Module1's "{public}_{proxy}_Creator" for the public type mapped to the proxy's
  /// type; null when the type is not mapped or has no creator.
  /// </summary>
  internal static PublicAPICreator getPublicAPICreator(object pProxy)
  {
    ensureRegistered();
    var publicType = PublicAPITypeMap.getPublicType(pProxy.GetType());
    if (publicType == null)
    {
      return null;
    }
    for (var proxyType = pProxy.GetType(); proxyType != null; proxyType = proxyType.BaseType)
    {
      var method = typeof(Module1).GetMethod(publicType.Name + "_" + proxyType.Name + "_Creator", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(object) }, null);
      if (method != null)
      {
        return (PublicAPICreator) Delegate.CreateDelegate(typeof(PublicAPICreator), method);
      }
    }
    return null;
  }
}

/// <summary>How a converter treats a null managed argument: required unless one of the null options.</summary>
internal enum ManagedProxyToNativeOption
{
  Required = 0,
  NULLABLE = 1,
  SetToNull = NULLABLE,
  kAllowNull = NULLABLE,
}

/// <summary>
/// The converter parameter under its global name: the same parameter as
/// Autodesk.Revit.Proxy.ManagedProxyToNativeParameter (a C# name can't alias a type into another
/// namespace, so this name derives from it and passes wherever either is taken).
/// </summary>
internal class ManagedProxyToNativeParameter : Autodesk.Revit.Proxy.ManagedProxyToNativeParameter
{
  internal ManagedProxyToNativeParameter(string argName, ManagedProxyToNativeOption option) : base(argName, option)
  {
  }
}

namespace Autodesk.Revit.Proxy
{
  /// <summary>The argument a converter works on: its name (for the error) and its null option.</summary>
  internal class ManagedProxyToNativeParameter
  {
    internal ManagedProxyToNativeParameter(string argName, global::ManagedProxyToNativeOption option)
    {
      ArgName = argName;
      Option = option;
    }

    internal string ArgName { get; }
    internal global::ManagedProxyToNativeOption Option { get; }
    public override string ToString() => ArgName + " (" + Option + ")";
  }

  /// <summary>
  /// The converter option under the proxy namespace's name: the same enum's members (an enum can't
  /// be named in two namespaces).
  /// </summary>
  internal static class ManagedProxyToNativeOption
  {
    internal const global::ManagedProxyToNativeOption Required = global::ManagedProxyToNativeOption.Required;
    internal const global::ManagedProxyToNativeOption NULLABLE = global::ManagedProxyToNativeOption.NULLABLE;
    internal const global::ManagedProxyToNativeOption SetToNull = global::ManagedProxyToNativeOption.SetToNull;
    internal const global::ManagedProxyToNativeOption kAllowNull = global::ManagedProxyToNativeOption.kAllowNull;
  }

  internal interface InterfaceBridgeCreator
  {
  }

  internal static class MapOfBridgeCreators
  {
    static readonly Dictionary<Type, InterfaceBridgeCreator> s_creators = new Dictionary<Type, InterfaceBridgeCreator>();

    internal static void add(Type interfaceType, InterfaceBridgeCreator creator)
    {
      lock (s_creators)
      {
        s_creators[interfaceType] = creator;
      }
    }

    internal static InterfaceBridgeCreator get(Type interfaceType)
    {
      lock (s_creators)
      {
        InterfaceBridgeCreator creator;
        return s_creators.TryGetValue(interfaceType, out creator) ? creator : null;
      }
    }
  }
}
