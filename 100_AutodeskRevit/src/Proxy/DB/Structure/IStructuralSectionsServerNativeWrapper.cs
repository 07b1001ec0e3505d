/*
 * Native-side wrapper for a structural sections server, built on the external-server wrapper and
 * exposing IStructuralSectionsServerBase. Disposal runs this class's release hook, which is empty,
 * then always passes the same disposing flag to the base.
 */
using System.Runtime.ExceptionServices;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB.ExternalService;


namespace Autodesk.Revit.Proxy.DB.Structure
{
  internal class IStructuralSectionsServerNativeWrapper : IExternalServerNativeWrapper, IStructuralSectionsServerBase
  {

    [SuppressMessage("Microsoft.MultiThreadedDisposal", "CA2213:DisposableFieldsShouldBeDisposed")]
    protected virtual void ReleaseUnmanagedResources(bool disposing)
    {
    }

    [HandleProcessCorruptedStateExceptions]
    [SuppressMessage("Microsoft.MultiThreadedDisposal", "CA2213:DisposableFieldsShouldBeDisposed")]
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          this.ReleaseUnmanagedResources(true);
        }
        finally
        {
          // Placed in finally so a throwing override of the hook cannot stop the base from
          // releasing its resources.
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
          this.ReleaseUnmanagedResources(false);
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
}
}
