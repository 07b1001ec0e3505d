/*
 * Registers one bridge creator for IExternalDataManagerServerBase. create() builds an instance,
 * keeps it in a static field, and the private constructor adds it to MapOfBridgeCreators under
 * that interface type.
 */
namespace Autodesk.Revit.Proxy.UI
{
    internal class IExternalDataManagerServerBridgeCreator : Autodesk.Revit.Proxy.InterfaceBridgeCreator
    {
        private static Autodesk.Revit.Proxy.UI.IExternalDataManagerServerBridgeCreator s_bridgeCreator;

        public static void create()
        {
            // Each call builds and registers a new instance, and the field keeps only the latest.
            s_bridgeCreator = new Autodesk.Revit.Proxy.UI.IExternalDataManagerServerBridgeCreator();
        }

        private IExternalDataManagerServerBridgeCreator()
        {
            // Registers this instance under the interface type before create() stores it.
            MapOfBridgeCreators.add(typeof(Autodesk.Revit.Proxy.UI.IExternalDataManagerServerBase), this);
        }
    }
}
