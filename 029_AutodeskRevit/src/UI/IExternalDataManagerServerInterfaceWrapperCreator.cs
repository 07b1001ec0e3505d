/*
 * Supplies the factory that wraps a managed IExternalDataManagerServer in
 * IExternalDataManagerServerManagedWrapper. Calling create() stores an instance in a static field,
 * and the private constructor registers it in MapOfManagedWrapperCreators under the interface
 * type.
 */
using Autodesk.Revit.DB.ExternalService;

#nullable disable
namespace Autodesk.Revit.UI
{
  internal class IExternalDataManagerServerInterfaceWrapperCreator : InterfaceManagedWrapperCreator
  {
    private static IExternalDataManagerServerInterfaceWrapperCreator s_managedWrapperCreator;

    public static void create()
    {
      IExternalDataManagerServerInterfaceWrapperCreator.s_managedWrapperCreator = new IExternalDataManagerServerInterfaceWrapperCreator();
    }

    public virtual ProxyInterfaceBase createManagedWrapper(object interfaceObject)
    {
      // Objects that do not implement IExternalDataManagerServer get null rather than an
      // exception.
      return !(interfaceObject is IExternalDataManagerServer) ? null : new IExternalDataManagerServerManagedWrapper((IExternalDataManagerServer) interfaceObject);
    }

    private IExternalDataManagerServerInterfaceWrapperCreator()
    {
      MapOfManagedWrapperCreators.add(typeof (IExternalDataManagerServer), this);
    }

    static IExternalDataManagerServerInterfaceWrapperCreator()
    {
    }
  }
}
