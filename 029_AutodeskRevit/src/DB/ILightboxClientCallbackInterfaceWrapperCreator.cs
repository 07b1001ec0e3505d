/*
 * Registers a factory that wraps any object implementing ILightboxClientCallback in an
 * ILightboxClientCallbackManagedWrapper. create builds the instance kept in
 * s_managedWrapperCreator, and the private constructor adds it to MapOfManagedWrapperCreators
 * under the ILightboxClientCallback type.
 */
namespace Autodesk.Revit.DB
{
    using Autodesk.Revit.Proxy.DB;

    internal class ILightboxClientCallbackInterfaceWrapperCreator : global::InterfaceManagedWrapperCreator
    {
        public virtual global::ProxyInterfaceBase createManagedWrapper(object interfaceObject)
        {
            if (interfaceObject is Autodesk.Revit.DB.ILightboxClientCallback managed)
            {
                return new Autodesk.Revit.DB.ILightboxClientCallbackManagedWrapper(managed);
            }

            // Objects that do not implement the callback interface, including null, yield null.
            return null;
        }

        static ILightboxClientCallbackInterfaceWrapperCreator s_managedWrapperCreator;
        public static void create()
        {
            s_managedWrapperCreator = new ILightboxClientCallbackInterfaceWrapperCreator(); // NOSONAR
        }

        ILightboxClientCallbackInterfaceWrapperCreator()
        {
            global::MapOfManagedWrapperCreators.add(typeof(Autodesk.Revit.DB.ILightboxClientCallback), this);
        }
    }
}
