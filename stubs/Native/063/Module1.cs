// Stands in for the host's native module helpers that part 063 (NetSSO) calls: Module1.dl/dq,
// which convert request parameters between the public and proxy types, and the registry of
// managed wrapper creators that hands native code a wrapper for a managed interface object.
using System;
using System.Collections.Generic;
using Autodesk.Revit;
using Autodesk.Revit.Proxy;

internal struct _api_publictype_tag_ilist
{
}

internal static class Module1
{
  internal static RequestParamProxy dl(String strName, String strValue)
  {
    return new RequestParamProxy(strName, strValue);
  }

  internal static void dq(IList<RequestParamProxy> source, ref IList<RequestParam> target, _api_publictype_tag_ilist tag)
  {
    var list = new List<RequestParam>();
    if (source != null)
    {
      foreach (var proxy in source)
      {
        list.Add(new RequestParam(proxy));
      }
    }
    target = list;
  }
}

namespace Autodesk.Revit
{
  internal interface ProxyInterfaceBase
  {
  }

  internal interface InterfaceManagedWrapperCreator
  {
    ProxyInterfaceBase createManagedWrapper(Object interfaceObject);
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

    internal static ProxyInterfaceBase createManagedWrapper(Type interfaceType, Object interfaceObject)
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
}
