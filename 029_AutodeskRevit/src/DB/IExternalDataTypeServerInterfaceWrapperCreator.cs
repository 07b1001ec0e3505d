/*
 * Registers a factory that builds an IExternalDataTypeServerManagedWrapper for any object
 * implementing IExternalDataTypeServer. Calling create builds the instance held in
 * s_managedWrapperCreator. The private constructor then adds that instance to
 * MapOfManagedWrapperCreators, keyed by the interface type.
 */
namespace Autodesk.Revit.DB
{
    using Autodesk.Revit.Proxy.DB;

    internal class IExternalDataTypeServerInterfaceWrapperCreator : global::InterfaceManagedWrapperCreator
    {
        public virtual global::ProxyInterfaceBase createManagedWrapper(object interfaceObject)
        {
            if (interfaceObject is Autodesk.Revit.DB.IExternalDataTypeServer managed)
            {
                return new Autodesk.Revit.DB.IExternalDataTypeServerManagedWrapper(managed);
            }

            // Objects of any other type, including null, get null back rather than an exception.
            return null;
        }

        static IExternalDataTypeServerInterfaceWrapperCreator s_managedWrapperCreator;
        public static void create()
        {
            s_managedWrapperCreator = new IExternalDataTypeServerInterfaceWrapperCreator(); // NOSONAR
        }

        /// <summary>
        /// Private, so create is the only way to build one, and building one always registers it in
        /// the shared map.
        /// </summary>
        IExternalDataTypeServerInterfaceWrapperCreator()
        {
            global::MapOfManagedWrapperCreators.add(typeof(Autodesk.Revit.DB.IExternalDataTypeServer), this);
        }
    }
}
