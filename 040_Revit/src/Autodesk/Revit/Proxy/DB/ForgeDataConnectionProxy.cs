/*
 * Gives managed code access to a native ForgeDataConnection, which it either owns or borrows
 * through a ForgeDataConnectionWeakRef, depending on the constructor's owned flag. Callers reach
 * the native object through getNativeObject, which favors the owned pointer. Owned connections are
 * destroyed and deleted on Dispose. On finalization they go to the hospice, or, without one, are
 * destroyed only while ManagedObjectKeeperExists.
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
/// A connection to a Data Server with specific Schema.
/// </summary>
/// <remarks>
/// This class provide access to the required members in its public native equivalent: <see cref="T:Autodesk.Revit.DB.ForgeDataConnection"/>
/// </remarks>
internal class ForgeDataConnectionProxy : IDisposable
{
  protected readonly Autodesk.Revit.ForgeDataConnectionWeakRef m_wpRefObject;
  protected unsafe ForgeDataConnection* m_pOwnedObject;
  internal unsafe ForgeDataConnectionProxy(ForgeDataConnection* @object, bool owned)
  {
    m_wpRefObject = new Autodesk.Revit.ForgeDataConnectionWeakRef();
    // A borrowed pointer goes through assign, which builds a link around it; this proxy never
    // destroys a borrowed connection.
    if (owned) m_pOwnedObject = @object; else m_wpRefObject.assign(@object);
  }
  ~ForgeDataConnectionProxy()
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
    ForgeDataConnection* pThis = m_pOwnedObject;
    if(null != pThis)
    {
      if(disposing)
      {
        ForgeDataConnection* pObj = pThis;
        Module1.DestroyForgeDataConnection(pObj);
        Module1.delete(pObj, 32);
      }
      else
      {
        // When a hospice instance exists, the finalizer path does not destroy the connection
        // directly but hands it to EntrustForgeDataConnection.
        if(null != Module1.DiscardedObjectsHospiceInstance())
        {
          DiscardedObjectsHospice* hospice = Module1.GetHospice(Module1.DiscardedObjectsHospiceInstance());
          pThis = m_pOwnedObject;
          Module1.EntrustForgeDataConnection(hospice, pThis);
        }
        else if (Module1.ManagedObjectKeeperExists())
        {
          pThis = m_pOwnedObject;
          ForgeDataConnection* p = pThis;
          if(null != p)
          {
            Module1.DestroyForgeDataConnection(p);
            Module1.delete(p, 32);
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
        // The weak reference is disposed in finally so its link is freed even if releasing the
        // owned connection throws. The finalizer branch leaves that object to its own finalizer.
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
      // True when the proxy owns an object, or when the weak reference's isValid reports true.
      return ( m_pOwnedObject != null || m_wpRefObject.isValid() ) != false;
    }
  }
  protected unsafe ForgeDataConnection* getNativeObject()
  {
    ForgeDataConnection* pOwnedObject = m_pOwnedObject;
    return pOwnedObject != null ? pOwnedObject : m_wpRefObject.getValidPtr();
  }
  internal unsafe ForgeDataConnection* getNativeObjectAsForgeDataConnection()
  {
    return getNativeObject();
  }
}
} // namespace
