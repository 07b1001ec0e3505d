/*
 * Pairs a bridge creator with a native wrapper for IExternalParameterServerBase. create stores a
 * new creator in a static field, and the creator's constructor registers it in MapOfBridgeCreators
 * under that interface type. The wrapper keeps nothing native: its Dispose runs the empty
 * ReleaseUnmanagedResources and then the base wrapper's Dispose.
 */
#region Namespaces
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
#endregion
namespace Autodesk.Revit.Proxy.DB
{
internal class IExternalParameterServerBridgeCreator : InterfaceBridgeCreator
{
  private static IExternalParameterServerBridgeCreator s_bridgeCreator ;
  public static void create()
  {
     s_bridgeCreator = new IExternalParameterServerBridgeCreator();
  }

  private IExternalParameterServerBridgeCreator()
  {
    MapOfBridgeCreators.add(typeof(Autodesk.Revit.Proxy.DB.IExternalParameterServerBase), this);
  }
}

internal class IExternalParameterServerNativeWrapper : ExternalService.IExternalServerNativeWrapper 
, IExternalParameterServerBase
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
    // base.Dispose sits in finally on each branch, so the base wrapper is released even if
    // ReleaseUnmanagedResources throws.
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
