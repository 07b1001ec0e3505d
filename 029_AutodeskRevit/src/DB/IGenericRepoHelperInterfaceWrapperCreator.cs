/*
 * Registers a factory that wraps any object implementing IGenericRepoHelper in an
 * IGenericRepoHelperManagedWrapper. create builds the instance kept in s_managedWrapperCreator,
 * and the private constructor adds it to MapOfManagedWrapperCreators under the IGenericRepoHelper
 * type.
 */
namespace Autodesk.Revit.DB
{
    using Autodesk.Revit.Proxy.DB;

    internal class IGenericRepoHelperInterfaceWrapperCreator : global::InterfaceManagedWrapperCreator
    {
        public virtual global::ProxyInterfaceBase createManagedWrapper(object interfaceObject)
        {
            if (interfaceObject is Autodesk.Revit.DB.IGenericRepoHelper managed)
            {
                return new Autodesk.Revit.DB.IGenericRepoHelperManagedWrapper(managed);
            }

            // Any other object, including null, yields null rather than an exception.
            return null;
        }

        static IGenericRepoHelperInterfaceWrapperCreator s_managedWrapperCreator;
        public static void create()
        {
            s_managedWrapperCreator = new IGenericRepoHelperInterfaceWrapperCreator(); // NOSONAR
        }

        IGenericRepoHelperInterfaceWrapperCreator()
        {
            global::MapOfManagedWrapperCreators.add(typeof(Autodesk.Revit.DB.IGenericRepoHelper), this);
        }
    }
}
