/*
 * Element-type proxy for structural connection types; its own release hook is empty. Dispose calls
 * the hook and then the ElementTypeProxy base Dispose from a finally block, passing the disposing
 * flag through unchanged.
 */
using System.Runtime.ExceptionServices;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;


namespace Autodesk.Revit.Proxy.DB.Structure
{
  internal class StructuralConnectionTypeProxy : Autodesk.Revit.Proxy.DB.ElementTypeProxy
  {

    [SuppressMessage("Microsoft.MultiThreadedDisposal", "CA2213:DisposableFieldsShouldBeDisposed")]
    internal virtual void ReleaseUnmanagedResources(bool disposing)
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
