/*
 * Holds a native StructuralSectionsServiceData either as an owned pointer or through a weak link,
 * set once by the owned flag in the constructor. getNativeObject hands back the owned pointer when
 * present, else a pointer the weak link has validated. Disposal frees an owned object and, only on
 * the explicit path, releases the weak link as well.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using Autodesk.Revit;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;


namespace Autodesk.Revit.Proxy.DB.Structure
{
  internal class StructuralSectionsServiceDataProxy : IDisposable
  {
    internal unsafe StructuralSectionsServiceDataProxy(Autodesk.Revit.DB.Structure.StructuralSectionsServiceData* @object, bool owned)
    {
      // The link exists in both modes, so IsValidObject and explicit disposal can use it without a
      // null check.
      m_wpRefObject = new StructuralSectionsServiceWeakPtr();
      if (owned) m_pOwnedObject = @object; else m_wpRefObject.assign(@object);
    }
    protected readonly StructuralSectionsServiceWeakPtr m_wpRefObject;
    unsafe protected StructuralSectionsServiceData* m_pOwnedObject;
    
    [SuppressMessage("Microsoft.MultiThreadedDisposal", "CA2213:DisposableFieldsShouldBeDisposed")]
    unsafe internal virtual void ReleaseUnmanagedResources(bool disposing)
    {
      // Referenced proxies keep this field null, so release is a no-op for them.
      if (m_pOwnedObject != null)
      {
        StructuralSectionsServiceData* localNativeObject;
        if (disposing)
        {
          // Explicit disposal frees immediately: the native destructor helper, then the memory, on
          // the same saved pointer.
          localNativeObject = m_pOwnedObject;
          MiscFunctions_StructuralSectionsServiceData.delete_StructuralSectionsServiceData(localNativeObject);
          MiscFunctions.delete(localNativeObject, 40ul);
        }
        else if (DiscardedObjectsHospice.get() != null)
        {
          // On the non-disposing path a present hospice receives the object through
          // DiscardNativeObject instead of it being freed here.
          DiscardedObjectsHospice.GetDiscardedObjectsHospice(DiscardedObjectsHospice.get())->DiscardNativeObject(m_pOwnedObject);
        }
        else if (MiscFunctions.CheckIsRevitClientOrIsNotRevitAppExitingInProcess())
        {
          localNativeObject = m_pOwnedObject;
          if (localNativeObject != null)
          {
            MiscFunctions_StructuralSectionsServiceData.delete_StructuralSectionsServiceData(localNativeObject);
            MiscFunctions.delete(localNativeObject, 40ul);
          }
        }
        // Clearing the field makes repeat calls harmless and moves lookups over to the weak link.
        m_pOwnedObject = null;
      }
    }
    
    unsafe public bool IsValidObject
    {
      get
      {
        // An owned pointer is valid by definition here; otherwise the weak link decides.
        bool returnValue = (m_pOwnedObject != null) ? true : m_wpRefObject.isValid();
        return returnValue;
      }
    }
    
    unsafe protected StructuralSectionsServiceData* getNativeObject()
    {
      StructuralSectionsServiceData* returnValue = m_pOwnedObject != null ? m_pOwnedObject : m_wpRefObject.getValidPtr();
      return returnValue;
    }
    
    unsafe internal StructuralSectionsServiceData* getNativeObjectAsStructuralSectionsServiceData()
    {
      StructuralSectionsServiceData* returnValue = getNativeObject();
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
          // Placed in finally so the link is released even if freeing the owned object throws.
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
