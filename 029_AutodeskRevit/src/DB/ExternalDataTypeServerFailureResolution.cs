/*
 * Adapts a native failure-resolution proxy to the FailureResolution base class, which stores the
 * proxy, and the accessor casts it back to the specific proxy type, yielding null on a mismatch.
 */
#nullable disable
namespace Autodesk.Revit.DB
{
  public class ExternalDataTypeServerFailureResolution : FailureResolution
  {
    internal ExternalDataTypeServerFailureResolution(object proxy)
      : base((object) (proxy as Autodesk.Revit.Proxy.DB.ExternalDataTypeServerFailureResolutionProxy))
    {
    }

    internal Autodesk.Revit.Proxy.DB.ExternalDataTypeServerFailureResolutionProxy getProxyAsExternalDataTypeServerFailureResolutionProxy()
    {
      return this.getProxy() as Autodesk.Revit.Proxy.DB.ExternalDataTypeServerFailureResolutionProxy;
    }
  }
}
