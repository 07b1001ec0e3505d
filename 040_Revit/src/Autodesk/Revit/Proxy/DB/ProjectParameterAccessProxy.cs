/*
 * Wraps a native ProjectParameterAccess for managed code, either owning it through m_pOwnedObject
 * or borrowing it through a ProjectParameterAccessWeakRef. The owned flag at construction picks
 * which, and getNativeObject resolves to whichever is set. This proxy only ever destroys an owned
 * object: directly on Dispose, or on finalization through the hospice or, without one, only while
 * ManagedObjectKeeperExists.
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
/// Represents a collection of entry indexed by key, which is used to access external data server.
/// </summary>
/// <remarks>
/// This class provide access to the required members in its public native equivalent: <see cref="T:Autodesk.Revit.DB.ProjectParameterAccess"/>
/// </remarks>
internal class ProjectParameterAccessProxy : IDisposable
{
  protected readonly Autodesk.Revit.ProjectParameterAccessWeakRef m_wpRefObject;
  protected unsafe ProjectParameterAccess* m_pOwnedObject;
  internal unsafe ProjectParameterAccessProxy(ProjectParameterAccess* @object, bool owned)
  {
    m_wpRefObject = new Autodesk.Revit.ProjectParameterAccessWeakRef();
    // Ownership passes to the proxy only when owned is true; otherwise the caller keeps ownership
    // and the proxy just links to the object.
    if (owned) m_pOwnedObject = @object; else m_wpRefObject.assign(@object);
  }
  ~ProjectParameterAccessProxy()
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
    ProjectParameterAccess* pThis = m_pOwnedObject;
    if(null != pThis)
    {
      // Dispose destroys the object and then frees its memory with Module1.delete, passing the
      // same count 56 used in the finalizer branch.
      if(disposing)
      {
        ProjectParameterAccess* pObj = pThis;
        Module1.DestroyProjectParameterAccess(pObj);
        Module1.delete(pObj, 56);
      }
      else
      {
        if(null != Module1.DiscardedObjectsHospiceInstance())
        {
          DiscardedObjectsHospice* hospice = Module1.GetHospice(Module1.DiscardedObjectsHospiceInstance());
          pThis = m_pOwnedObject;
          Module1.EntrustProjectParameterAccess(hospice, pThis);
        }
        else if (Module1.ManagedObjectKeeperExists())
        {
          pThis = m_pOwnedObject;
          ProjectParameterAccess* p = pThis;
          if(null != p)
          {
            Module1.DestroyProjectParameterAccess(p);
            Module1.delete(p, 56);
          }
        }
      }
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
        // Runs even if destroying the owned object throws, so the weak link is freed on every
        // explicit disposal.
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
  protected unsafe ProjectParameterAccess* getNativeObject()
  {
    ProjectParameterAccess* pOwnedObject = m_pOwnedObject;
    // For a borrowed object, each call runs the validation in getValidPtr again rather than
    // caching a pointer.
    return pOwnedObject != null ? pOwnedObject : m_wpRefObject.getValidPtr();
  }
  internal unsafe ProjectParameterAccess* getNativeObjectAsProjectParameterAccess()
  {
    return getNativeObject();
  }
}
} // namespace
