/*
 * Wraps a native FilteredWorksetCollector either as its owner or as a borrower, chosen by the
 * owned flag. An owned pointer sits in m_pOwnedObject and is destroyed on disposal, while a
 * borrowed one is reached only through the weak reference. Dispose(true) destroys the owned object
 * and then frees the weak link. The finalizer path passes the owned object to the
 * discarded-objects hospice when one exists.
 */
#region Namespaces
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
#endregion
namespace Autodesk.Revit.Proxy.DB
{
/// <summary>
/// A class to collect worksets.
/// </summary>
/// <remarks>
/// This class provide access to the required members in its public native equivalent: <see cref="T:Autodesk.Revit.DB.FilteredWorksetCollector"/>
/// </remarks>
internal class FilteredWorksetCollectorProxy : IDisposable
{
  protected readonly Autodesk.Revit.FilteredWorksetCollectorWeakRef m_wpRefObject;
  protected unsafe FilteredWorksetCollector* m_pOwnedObject;
  internal unsafe FilteredWorksetCollectorProxy(FilteredWorksetCollector* @object, bool owned)
  {
    m_wpRefObject = new Autodesk.Revit.FilteredWorksetCollectorWeakRef();
    // Only one path is filled: an owned object leaves the weak reference unassigned, and a
    // borrowed one leaves m_pOwnedObject null.
    if (owned) m_pOwnedObject = @object; else m_wpRefObject.assign(@object);
  }
  ~FilteredWorksetCollectorProxy()
  {
    Dispose(false);
  }
  /// <summary>
  /// <para>
  /// Implements the Disposable pattern
  /// </para>
  /// </summary>
  internal virtual unsafe void ReleaseUnmanagedResources(bool disposing)
  {
    FilteredWorksetCollector* pThis = m_pOwnedObject;
    if(null != pThis)
    {
      if(disposing)
      {
        FilteredWorksetCollector* pObj = pThis;
        Module1.DestroyFilteredWorksetCollector(pObj);
        Module1.delete(pObj, 56);
      }
      else
      {
        // Without a hospice, the object is destroyed here only if ManagedObjectKeeperExists
        // returns true; when neither holds, the native object is not touched.
        if(null != Module1.DiscardedObjectsHospiceInstance())
        {
          DiscardedObjectsHospice* hospice = Module1.GetHospice(Module1.DiscardedObjectsHospiceInstance());
          pThis = m_pOwnedObject;
          Module1.EntrustFilteredWorksetCollector(hospice, pThis);
        }
        else if (Module1.ManagedObjectKeeperExists())
        {
          pThis = m_pOwnedObject;
          FilteredWorksetCollector* p = pThis;
          if(null != p)
          {
            Module1.DestroyFilteredWorksetCollector(p);
            Module1.delete(p, 56);
          }
        }
      }
      // Clearing the pointer makes a repeated call a no-op, so a second Dispose cannot destroy the
      // collector twice.
      m_pOwnedObject = null;
    }
  }
  /// <summary>
  /// Implements the Disposable pattern
  /// </summary>
  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose(bool disposing)
  {
    if(disposing)
    {
      try 
      {
        ReleaseUnmanagedResources(true);
      }
      finally
      {
        m_wpRefObject.Dispose();
      }
    }
    else
    {
      ReleaseUnmanagedResources(false);
    }
  }
  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
  public unsafe bool IsValidObject
  {
    [return : MarshalAs(UnmanagedType.U1)]
    get
    {
      return ( m_pOwnedObject != null || m_wpRefObject.isValid() ) != false;
    }
  }
  protected unsafe FilteredWorksetCollector* getNativeObject()
  {
    FilteredWorksetCollector* pOwnedObject = m_pOwnedObject;
    // An owned pointer is returned as is; otherwise getValidPtr on the weak reference supplies the
    // borrowed pointer.
    return pOwnedObject != null ? pOwnedObject : m_wpRefObject.getValidPtr();
  }
  internal unsafe FilteredWorksetCollector* getNativeObjectAsFilteredWorksetCollector()
  {
    return getNativeObject();
  }
}
} // namespace
