/*
 * Holds a native SteelElementCell either as an owned pointer or through a weak link, chosen once
 * at construction by the owned flag. Callers reach the native object through getNativeObject,
 * which prefers the owned pointer and otherwise asks the weak link for a validated pointer.
 * Explicit disposal frees an owned object, then lets the base clean up, then drops the weak link.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using Autodesk.Revit;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;


namespace Autodesk.Revit.Proxy.DB.Steel
{
  internal class SteelElementPropertiesProxy : APIObjectProxy
  {
    internal unsafe SteelElementPropertiesProxy(SteelElementCell* @object, bool owned)
    {
      // The weak link is created even for owned objects, so the fallback paths and the explicit
      // Dispose never meet a null link.
      m_wpRefObject = new SteelElementCellWeakPtr();
      if (owned) m_pOwnedObject = @object; else m_wpRefObject.assign(@object);
    }
    protected readonly SteelElementCellWeakPtr m_wpRefObject;
    unsafe protected SteelElementCell* m_pOwnedObject;
    
    [SuppressMessage("Microsoft.MultiThreadedDisposal", "CA2213:DisposableFieldsShouldBeDisposed")]
    unsafe internal virtual void ReleaseUnmanagedResources(bool disposing)
    {
      // Only owned objects are freed here; for a referenced object this pointer is null and the
      // call does nothing.
      if (m_pOwnedObject != null)
      {
        SteelElementCell* localNativeObject;
        if (disposing)
        {
          localNativeObject = m_pOwnedObject;
          MiscFunctions_SteelElementCell.delete_SteelElementCell(localNativeObject);
          MiscFunctions.delete_ForSteelElementCell(localNativeObject);
        }
        else if (DiscardedObjectsHospice.get() != null)
        {
          DiscardedObjectsHospice.GetDiscardedObjectsHospice(DiscardedObjectsHospice.get())->DiscardNativeObject(m_pOwnedObject);
        }
        else if (MiscFunctions.CheckIsRevitClientOrIsNotRevitAppExitingInProcess())
        {
          localNativeObject = m_pOwnedObject;
          if (localNativeObject != null)
          {
            MiscFunctions_SteelElementCell.delete_SteelElementCell(localNativeObject);
            MiscFunctions.delete_ForSteelElementCell(localNativeObject);
          }
        }
        // Clearing the field makes repeat calls no-ops and sends IsValidObject and getNativeObject
        // to the weak link afterwards.
        m_pOwnedObject = null;
      }
    }
    
    unsafe public bool IsValidObject
    {
      get
      {
        // An owned pointer counts as valid without any further check; otherwise the weak link
        // decides.
        bool returnValue = (m_pOwnedObject != null) ? true : m_wpRefObject.isValid();
        return returnValue;
      }
    }
    
    unsafe protected SteelElementCell* getNativeObject()
    {
      SteelElementCell* returnValue = m_pOwnedObject != null ? m_pOwnedObject : m_wpRefObject.getValidPtr();
      return returnValue;
    }
    
    unsafe internal SteelElementCell* getNativeObjectAsSteelElementCell()
    {
      SteelElementCell* returnValue = getNativeObject();
      return returnValue;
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
          try
          {
            base.Dispose(true);
          }
          finally
          {
            // The weak link is released last and only on explicit disposal; the non-disposing path
            // leaves it alone.
            m_wpRefObject.Dispose();
          }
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
