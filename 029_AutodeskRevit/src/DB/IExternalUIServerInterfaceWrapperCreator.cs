/*
 * Registers a factory that wraps any object implementing IExternalUIServer in an
 * IExternalUIServerManagedWrapper. create builds the instance kept in s_managedWrapperCreator, and
 * the private constructor adds it to MapOfManagedWrapperCreators under the IExternalUIServer type.
 */
namespace Autodesk.Revit.DB
{
    using Autodesk.Revit.Proxy.DB;

    internal class IExternalUIServerInterfaceWrapperCreator : global::InterfaceManagedWrapperCreator
    {
        public virtual global::ProxyInterfaceBase createManagedWrapper(object interfaceObject)
        {
            if (interfaceObject is Autodesk.Revit.DB.IExternalUIServer managed)
            {
                return new Autodesk.Revit.DB.IExternalUIServerManagedWrapper(managed);
            }

            // Objects that do not implement the interface, including null, yield null.
            return null;
        }

        static IExternalUIServerInterfaceWrapperCreator s_managedWrapperCreator;
        public static void create()
        {
            s_managedWrapperCreator = new IExternalUIServerInterfaceWrapperCreator(); // NOSONAR
        }

        IExternalUIServerInterfaceWrapperCreator()
        {
            global::MapOfManagedWrapperCreators.add(typeof(Autodesk.Revit.DB.IExternalUIServer), this);
        }
    }
}
