// Stands in for the host's native proxy runtime that part 040 builds on: the argument-passing
// parameter and its option, the proxy exceptions, the bridge-creator map, the base of the
// external-server wrappers, and the managed proxies that 040's converters name but the part
// does not define (worksets, filters, ids, documents, definitions, connection settings).
using System;
using System.Collections.Generic;

internal struct _api_proxytype_tag_arr
{
}

internal struct _api_proxytype_tag_map
{
}

internal struct _api_proxytype_tag_owner
{
}

internal struct _api_proxytype_tag_set
{
}

namespace Autodesk.Revit.DB.DatabaseLite.i
{
}

namespace Autodesk.Revit.Proxy.Services
{
  internal enum ManagedProxyToNativeOption
  {
    AsNONE
  }

  internal class ManagedProxyToNativeParameter
  {
    internal ManagedProxyToNativeParameter(string argName, ManagedProxyToNativeOption option)
    {
      ArgName = argName;
      Option = option;
    }

    internal string ArgName { get; private set; }

    internal ManagedProxyToNativeOption Option { get; private set; }

    public override string ToString()
    {
      return ArgName;
    }
  }
}

namespace Autodesk.Revit.Proxy.Exceptions
{
  internal class FunctionIdProxy
  {
    internal FunctionIdProxy(string file, int line, string function)
    {
      File = file;
      Line = line;
      Function = function;
    }

    internal string File { get; private set; }

    internal int Line { get; private set; }

    internal string Function { get; private set; }
  }

  internal class ArgumentNullExceptionProxy : ArgumentNullException
  {
    internal ArgumentNullExceptionProxy(FunctionIdProxy functionId, string paramName, string message) : base(paramName, message)
    {
      FunctionId = functionId;
    }

    internal FunctionIdProxy FunctionId { get; private set; }
  }
}

namespace Autodesk.Revit.Proxy.DB
{
  internal class InterfaceBridgeCreator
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
  }

  internal interface ICloudExternalServerBase
  {
  }

  internal interface IExternalParameterServerBase
  {
  }

  internal interface IModelAccessValidationServerBase
  {
  }

  internal interface IEntitlementExternalServerBase
  {
  }

  internal interface ICloudModelUIServerBase
  {
  }

  internal enum WorksetKindProxy
  {
    UserWorkset = 1,
    FamilyWorkset,
    StandardWorkset,
    ViewWorkset,
    OtherWorkset
  }

  internal class WorksetIdProxy
  {
    internal WorksetIdProxy(int value)
    {
      IntegerValue = value;
    }

    internal int IntegerValue { get; private set; }
  }

  internal class WorksetProxy
  {
  }

  internal class DocumentProxy
  {
  }

  internal class ElementIdProxy
  {
  }

  internal class ElementFilterProxy
  {
  }

  internal class InternalDefinitionProxy
  {
    internal unsafe ParamDef* getNativeObjectAsParamDef()
    {
      return null;
    }
  }

  internal class ConnectionSettingsProxy
  {
  }

  internal class FilteredWorksetIteratorProxy
  {
  }

  internal class FilteredWorksetIdIteratorProxy
  {
  }
}

namespace Autodesk.Revit.Proxy.DB.ExternalService
{
  internal class IExternalServerNativeWrapper : IDisposable
  {
    protected virtual void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
