/*
 * Holds a native StructuralConnectionsProviderRegistry as an owned pointer or through a weak link,
 * with getNativeObject preferring the owned pointer and otherwise asking the link for a validated
 * pointer. Disposal frees an owned object, through the hospice or the process check on the
 * non-disposing path, and on explicit disposal also releases the weak link.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using Autodesk.Revit;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;


namespace Autodesk.Revit.Proxy.DB.Structure
{
  internal class StructuralConnectionsProviderRegistryProxy : IDisposable
  {
    protected readonly StructuralConnectionsProviderRegistryWeakPtr m_wpRefObject;
    unsafe protected StructuralConnectionsProviderRegistry* m_pOwnedObject;
    
    [SuppressMessage("Microsoft.MultiThreadedDisposal", "CA2213:DisposableFieldsShouldBeDisposed")]
    unsafe internal virtual void ReleaseUnmanagedResources(bool disposing)
    {
      // Only an owned object is freed; with a null field the call is a no-op.
      if (m_pOwnedObject != null)
      {
        StructuralConnectionsProviderRegistry* localNativeObject;
        if (disposing)
        {
          // Explicit disposal runs the native destructor helper and then releases the memory, both
          // on the saved pointer.
          localNativeObject = m_pOwnedObject;
          MiscFunctions_StructuralConnectionsProviderRegistry.delete_StructuralConnectionsProviderRegistry(localNativeObject);
          MiscFunctions.delete(localNativeObject, 32ul);
        }
        else if (DiscardedObjectsHospice.get() != null)
        {
          // On the non-disposing path, when a hospice exists, it is given the object through
          // DiscardNativeObject instead of the object being freed here.
          DiscardedObjectsHospice.GetDiscardedObjectsHospice(DiscardedObjectsHospice.get())->DiscardNativeObject(m_pOwnedObject);
        }
        else if (MiscFunctions.CheckIsRevitClientOrIsNotRevitAppExitingInProcess())
        {
          localNativeObject = m_pOwnedObject;
          if (localNativeObject != null)
          {
            MiscFunctions_StructuralConnectionsProviderRegistry.delete_StructuralConnectionsProviderRegistry(localNativeObject);
            MiscFunctions.delete(localNativeObject, 32ul);
          }
        }
        // Nulling the field keeps repeat disposal from freeing twice and routes later lookups
        // through the weak link.
        m_pOwnedObject = null;
      }
    }
    
    unsafe public bool IsValidObject
    {
      get
      {
        // Owned pointers count as valid outright; otherwise the weak link reports validity.
        bool returnValue = (m_pOwnedObject != null) ? true : m_wpRefObject.isValid();
        return returnValue;
      }
    }
    
    unsafe protected StructuralConnectionsProviderRegistry* getNativeObject()
    {
      StructuralConnectionsProviderRegistry* returnValue = m_pOwnedObject != null ? m_pOwnedObject : m_wpRefObject.getValidPtr();
      return returnValue;
    }
    
    unsafe internal StructuralConnectionsProviderRegistry* getNativeObjectAsStructuralConnectionsProviderRegistry()
    {
      StructuralConnectionsProviderRegistry* returnValue = getNativeObject();
      return returnValue;
    }
    

    [HandleProcessCorruptedStateExceptions]
    [SuppressMessage("Microsoft.MultiThreadedDisposal", "CA2213:DisposableFieldsShouldBeDisposed")]
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          this.ReleaseUnmanagedResources(true);
        }
        finally
        {
          // Runs in finally so the weak link is released even when freeing the owned object
          // throws.
          m_wpRefObject.Dispose();
        }
      }
      else
      {
        this.ReleaseUnmanagedResources(false);
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
}
}
