/*
 * Exposes a native TritonMeshGeometry to managed code through either an owned pointer in
 * m_pOwnedObject or the TritonMeshGeometryWeakRef in m_wpRefObject. getNativeObject returns the
 * owned pointer when it is set, and otherwise the weak reference's validated target. Disposal
 * destroys only the owned geometry; on explicit disposal the weak reference's link is freed
 * afterwards.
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
/// A tessellation of a model's geometric representation.
/// </summary>
/// <remarks>
/// This class provide access to the required members in its public native equivalent: <see cref="T:Autodesk.Revit.DB.TritonMeshGeometry"/>
/// </remarks>
internal class TritonMeshGeometryProxy : IDisposable
{
  protected readonly Autodesk.Revit.TritonMeshGeometryWeakRef m_wpRefObject;
  protected unsafe TritonMeshGeometry* m_pOwnedObject;
  ~TritonMeshGeometryProxy()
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
    TritonMeshGeometry* pThis = m_pOwnedObject;
    if(null != pThis)
    {
      if(disposing)
      {
        TritonMeshGeometry* pObj = pThis;
        Module1.DestroyTritonMeshGeometry(pObj);
        Module1.delete(pObj, 56);
      }
      else
      {
        // On the finalizer path the geometry is handed to the hospice when one exists; otherwise
        // it is destroyed here only while ManagedObjectKeeperExists.
        if(null != Module1.DiscardedObjectsHospiceInstance())
        {
          DiscardedObjectsHospice* hospice = Module1.GetHospice(Module1.DiscardedObjectsHospiceInstance());
          pThis = m_pOwnedObject;
          Module1.EntrustTritonMeshGeometry(hospice, pThis);
        }
        else if (Module1.ManagedObjectKeeperExists())
        {
          pThis = m_pOwnedObject;
          TritonMeshGeometry* p = pThis;
          if(null != p)
          {
            Module1.DestroyTritonMeshGeometry(p);
            Module1.delete(p, 56);
          }
        }
      }
      // Null after release, so IsValidObject then depends on the weak reference alone.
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
        // Freeing the weak link in finally keeps it from leaking if DestroyTritonMeshGeometry
        // throws.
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
      // Owned geometry counts as valid without any check on the native side; only a borrowed one
      // is tested through isValid.
      return ( m_pOwnedObject != null || m_wpRefObject.isValid() ) != false;
    }
  }
  protected unsafe TritonMeshGeometry* getNativeObject()
  {
    TritonMeshGeometry* pOwnedObject = m_pOwnedObject;
    return pOwnedObject != null ? pOwnedObject : m_wpRefObject.getValidPtr();
  }
  internal unsafe TritonMeshGeometry* getNativeObjectAsTritonMeshGeometry()
  {
    return getNativeObject();
  }
}
} // namespace
