/*
 * Registers a bridge creator for IModelAccessValidationServerBase and defines its native wrapper.
 * create keeps a new creator in a static field, and the private constructor adds that creator to
 * MapOfBridgeCreators under the interface type. The wrapper owns nothing native: its
 * ReleaseUnmanagedResources is empty, and Dispose forwards to the base wrapper.
 */
#region Namespaces
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
#endregion
namespace Autodesk.Revit.Proxy.DB
{
internal class IModelAccessValidationServerBridgeCreator : InterfaceBridgeCreator
{
  private static IModelAccessValidationServerBridgeCreator s_bridgeCreator ;
  public static void create()
  {
     s_bridgeCreator = new IModelAccessValidationServerBridgeCreator();
  }

  private IModelAccessValidationServerBridgeCreator()
  {
    // Registration is a side effect of construction, so the type is added to MapOfBridgeCreators
    // only once create has been called.
    MapOfBridgeCreators.add(typeof(Autodesk.Revit.Proxy.DB.IModelAccessValidationServerBase), this);
  }
}

internal class IModelAccessValidationServerNativeWrapper : ExternalService.IExternalServerNativeWrapper 
, IModelAccessValidationServerBase
{
  /// <summary>
  /// <para>
  /// Implements the Disposable pattern
  /// </para>
  /// </summary>
  protected virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    
  }
    
  /// <summary>
  /// Implements the Disposable pattern
  /// </summary>
  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    if(disposing)
    {
      try 
      {
        ReleaseUnmanagedResources(true);
      }
      finally
      {
        base.Dispose(true);
      }
    }
    else
    {
      try 
      {
        ReleaseUnmanagedResources(false);
      }
      finally
      {
        base.Dispose(false);
      }
    }
  }
}
} // namespace
