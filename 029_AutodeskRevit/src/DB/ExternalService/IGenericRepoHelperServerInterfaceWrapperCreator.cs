/*
 * Registers a creator that turns managed IGenericRepoHelperServer implementations into
 * IGenericRepoHelperServerManagedWrapper objects. create() builds the static instance, and its
 * private constructor adds that instance to MapOfManagedWrapperCreators, keyed by the interface
 * type.
 */
using Autodesk.Revit.Proxy.DB;

#nullable disable
namespace Autodesk.Revit.DB.ExternalService
{
  internal class IGenericRepoHelperServerInterfaceWrapperCreator : InterfaceManagedWrapperCreator
  {
    private static IGenericRepoHelperServerInterfaceWrapperCreator s_managedWrapperCreator;

    public static void create()
    {
      IGenericRepoHelperServerInterfaceWrapperCreator.s_managedWrapperCreator = new IGenericRepoHelperServerInterfaceWrapperCreator();
    }

    public virtual ProxyInterfaceBase createManagedWrapper(object interfaceObject)
    {
      // Returns null for any object that does not implement IGenericRepoHelperServer.
      return !(interfaceObject is IGenericRepoHelperServer) ? null : new IGenericRepoHelperServerManagedWrapper((IGenericRepoHelperServer) interfaceObject);
    }

    private IGenericRepoHelperServerInterfaceWrapperCreator()
    {
      MapOfManagedWrapperCreators.add(typeof (IGenericRepoHelperServer), this);
    }

    static IGenericRepoHelperServerInterfaceWrapperCreator()
    {
    }
  }
}
