/*
 * Represents a native data-manager server on the managed side as an IExternalServerProxy that also
 * presents itself as IExternalDataManagerServer. When requested, the stored wrapper is cast back
 * to IExternalDataManagerServerNativeWrapper.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.ExtensibleStorage;
using Autodesk.Revit.Proxy.UI;
using System.Runtime.ExceptionServices;

#nullable disable
namespace Autodesk.Revit.UI
{
  internal partial class IExternalDataManagerServerProxy : IExternalServerProxy, IExternalDataManagerServer
  {
    internal IExternalDataManagerServerProxy(object pNativeWrapper)
      : base((object) (pNativeWrapper as IExternalDataManagerServerNativeWrapper))
    {
    }

    internal IExternalDataManagerServerNativeWrapper getProxyAsIExternalDataManagerServerBase()
    {
      return this.getProxy() as IExternalDataManagerServerNativeWrapper;
    }
  }
}
