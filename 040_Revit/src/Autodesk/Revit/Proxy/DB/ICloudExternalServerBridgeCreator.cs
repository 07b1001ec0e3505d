/*
 * create builds an instance and keeps it in a static field, and the private constructor adds it to
 * MapOfBridgeCreators under the ICloudExternalServerBase type.
 */
#region Namespaces
#endregion
namespace Autodesk.Revit.Proxy.DB
{
internal class ICloudExternalServerBridgeCreator : InterfaceBridgeCreator
{
  private static ICloudExternalServerBridgeCreator s_bridgeCreator ;
  public static void create()
  {
     s_bridgeCreator = new ICloudExternalServerBridgeCreator();
  }

  private ICloudExternalServerBridgeCreator()
  {
    MapOfBridgeCreators.add(typeof(Autodesk.Revit.Proxy.DB.ICloudExternalServerBase), this);
  }
}

}
