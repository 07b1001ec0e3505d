/*
 * Owns a native LoadComponent outright, either adopting a given pointer or creating one from an
 * element id and a factor; unlike the other proxies it has no weak-reference mode. Disposal frees
 * the native object at once when called explicitly; on the non-disposing path it defers to the
 * hospice or to the process check.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using Autodesk.Revit;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;


namespace Autodesk.Revit.Proxy.DB.Structure
{
  internal class LoadComponentProxy : IDisposable
  {
    unsafe protected LoadComponent* m_pOwnedObject;
    
    unsafe internal LoadComponentProxy(LoadComponent* @object)
    {
      m_pOwnedObject = @object;
      // A null pointer is rejected by throwing ArgumentNullExceptionProxy for the object
      // parameter.
      if (@object == null)
      {
        throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Structural\\StructuralDBAPI\\gensrc\\APILoadCombinationProxy.cpp", 289, "Autodesk::Revit::Proxy::DB::Structure::LoadComponentProxy::LoadComponentProxy"), "object");
      }
    }
    
    unsafe internal LoadComponentProxy(ElementIdProxy loadCaseOrCombinationId, double factor)
    {
      // The object built from the id and factor is always owned by this proxy and freed by its
      // disposal.
      m_pOwnedObject = MiscFunctions.new_LoadComponent(loadCaseOrCombinationId, factor);
    }
    

    [SuppressMessage("Microsoft.MultiThreadedDisposal", "CA2213:DisposableFieldsShouldBeDisposed")]
    unsafe internal virtual void ReleaseUnmanagedResources(bool disposing)
    {
      // After a release the field is null, so a second call does nothing.
      if (m_pOwnedObject != null)
      {
        LoadComponent* localNativeObject;
        if (disposing)
        {
          localNativeObject = m_pOwnedObject;
          // Runs the native destructor helper first and only then releases the memory, both on the
          // same saved pointer.
          MiscFunctions_LoadComponent.delete_LoadComponent(localNativeObject);
          MiscFunctions.delete(localNativeObject, 16ul);
        }
        else if (DiscardedObjectsHospice.get() != null)
        {
          // With a hospice present on the non-disposing path, the object is handed over instead of
          // being freed here.
          DiscardedObjectsHospice.GetDiscardedObjectsHospice(DiscardedObjectsHospice.get())->DiscardNativeObject(m_pOwnedObject);
        }
        else if (MiscFunctions.CheckIsRevitClientOrIsNotRevitAppExitingInProcess())
        {
          localNativeObject = m_pOwnedObject;
          if (localNativeObject != null)
          {
            MiscFunctions_LoadComponent.delete_LoadComponent(localNativeObject);
            MiscFunctions.delete(localNativeObject, 16ul);
          }
        }
        // Cleared on every path, including when nothing was freed, so later getters return null.
        m_pOwnedObject = null;
      }
    }
    
    unsafe protected LoadComponent* getNativeObject()
    {
      return m_pOwnedObject;
    }
    
    unsafe internal LoadComponent* getNativeObjectAsLoadComponent()
    {
      return m_pOwnedObject;
    }
    

    [HandleProcessCorruptedStateExceptions]
    [SuppressMessage("Microsoft.MultiThreadedDisposal", "CA2213:DisposableFieldsShouldBeDisposed")]
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        // No try/finally here because there is no base class or weak link to release afterwards.
        this.ReleaseUnmanagedResources(true);
      }
      else
      {
        this.ReleaseUnmanagedResources(false);
      }
    }

    public void Dispose()
    {
      Dispose(true);
      // The native object is already released, so finalization is suppressed.
      GC.SuppressFinalize(this);
    }
}
}
