/*
 * Native wrapper for ICloudExternalServerBase that holds no native resources of its own:
 * ReleaseUnmanagedResources is empty, and Dispose only chains into the base wrapper's disposal.
 */
#region Namespaces
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
#endregion
namespace Autodesk.Revit.Proxy.DB
{
internal class ICloudExternalServerNativeWrapper : ExternalService.IExternalServerNativeWrapper 
, ICloudExternalServerBase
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
    // Each branch calls the base Dispose in finally with the same flag, so an override of
    // ReleaseUnmanagedResources that throws cannot skip the base cleanup.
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
