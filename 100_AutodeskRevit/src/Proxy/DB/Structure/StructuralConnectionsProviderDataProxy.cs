/*
 * Holds a native StructuralConnectionsProviderData either as an owned pointer or through a weak
 * link, picked once by the owned flag in the constructor. getNativeObject returns the owned
 * pointer when present and otherwise asks the weak link for a validated pointer. It is a root
 * IDisposable, so disposal only frees an owned object and, on the explicit path, the weak link.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using Autodesk.Revit;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;


namespace Autodesk.Revit.Proxy.DB.Structure
{
  internal class StructuralConnectionsProviderDataProxy : IDisposable
  {
    internal unsafe StructuralConnectionsProviderDataProxy(Autodesk.Revit.DB.Structure.StructuralConnectionsProviderData* @object, bool owned)
    {
      // The link is created even in owned mode so that explicit disposal and IsValidObject never
      // meet a null link.
      m_wpRefObject = new StructuralConnectionsProviderWeakPtr();
      if (owned) m_pOwnedObject = @object; else m_wpRefObject.assign(@object);
    }
    protected readonly StructuralConnectionsProviderWeakPtr m_wpRefObject;
    unsafe protected StructuralConnectionsProviderData* m_pOwnedObject;
    
    [SuppressMessage("Microsoft.MultiThreadedDisposal", "CA2213:DisposableFieldsShouldBeDisposed")]
    unsafe internal virtual void ReleaseUnmanagedResources(bool disposing)
    {
      // Referenced-mode proxies keep this field null, so for them release does nothing.
      if (m_pOwnedObject != null)
      {
        StructuralConnectionsProviderData* localNativeObject;
        // Explicit disposal frees right away: the native destructor helper first, then the memory
        // on the same pointer.
        if (disposing)
        {
          localNativeObject = m_pOwnedObject;
          MiscFunctions_StructuralConnectionsProviderData.delete_StructuralConnectionsProviderData(localNativeObject);
          MiscFunctions.delete(localNativeObject, 40ul);
        }
        else if (DiscardedObjectsHospice.get() != null)
        {
          // On the non-disposing path a present hospice is given the object through
          // DiscardNativeObject rather than it being freed here.
          DiscardedObjectsHospice.GetDiscardedObjectsHospice(DiscardedObjectsHospice.get())->DiscardNativeObject(m_pOwnedObject);
        }
        else if (MiscFunctions.CheckIsRevitClientOrIsNotRevitAppExitingInProcess())
        {
          localNativeObject = m_pOwnedObject;
          if (localNativeObject != null)
          {
            MiscFunctions_StructuralConnectionsProviderData.delete_StructuralConnectionsProviderData(localNativeObject);
            MiscFunctions.delete(localNativeObject, 40ul);
          }
        }
        // Clearing the field makes repeat calls no-ops and moves IsValidObject and getNativeObject
        // over to the weak link.
        m_pOwnedObject = null;
      }
    }
    
    unsafe public bool IsValidObject
    {
      get
      {
        // An owned pointer is reported valid without further checks; otherwise validity comes from
        // the weak link.
        bool returnValue = (m_pOwnedObject != null) ? true : m_wpRefObject.isValid();
        return returnValue;
      }
    }
    
    unsafe protected StructuralConnectionsProviderData* getNativeObject()
    {
      StructuralConnectionsProviderData* returnValue = m_pOwnedObject != null ? m_pOwnedObject : m_wpRefObject.getValidPtr();
      return returnValue;
    }
    
    unsafe internal StructuralConnectionsProviderData* getNativeObjectAsStructuralConnectionsProviderData()
    {
      StructuralConnectionsProviderData* returnValue = getNativeObject();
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
          // In finally so the link is released even if freeing the owned object throws; the
          // non-disposing path never touches it.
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
