/*
 * Extends SketchBaseProxy with an overridable release step that Dispose runs before the base
 * disposal. It passes true from Dispose and false on the finalizer path.
 */
using Autodesk.Revit;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using Autodesk.Revit.Proxy.Exceptions;

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe class SketchProxy : SketchBaseProxy
  {
    private void ReleaseOnDispose()
    {
      ReleaseUnmanagedResources(true);
    }
    private void ReleaseOnFinalize()
    {
      ReleaseUnmanagedResources(false);
    }
    internal virtual void ReleaseUnmanagedResources(bool disposing)
    {
    }
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // The finally keeps base disposal running even if an override of ReleaseUnmanagedResources
        // throws.
        try
        {
          ReleaseOnDispose();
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
          ReleaseOnFinalize();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
  } // internal unsafe class SketchProxy : SketchBaseProxy
}
