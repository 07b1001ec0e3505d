/*
 * Creates and owns a native ForgeSchemaClosure built from a schema string, a map of dependencies,
 * a list of bindings, a group type id and two flags. It has no weak reference: its pointer comes
 * only from CreateForgeSchemaClosure and is always owned. Dispose destroys the closure at once.
 * The finalizer hands it to the discarded-objects hospice, or, failing that, destroys it only when
 * ManagedObjectKeeperExists.
 */
#region Namespaces
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
#endregion
#region Namespaces
using System.Collections.Generic;
#endregion
namespace Autodesk.Revit.Proxy.DB
{
/// <summary>
/// The entity that describes a schema with all its dependencies.
/// </summary>
/// <remarks>
/// This class provide access to the required members in its public native equivalent: <see cref="T:Autodesk.Revit.DB.ForgeSchemaClosure"/>
/// </remarks>
internal class ForgeSchemaClosureProxy : IDisposable
{
  protected unsafe ForgeSchemaClosure* m_pOwnedObject;
  ~ForgeSchemaClosureProxy()
  {
    Dispose(false);
  }
  internal unsafe ForgeSchemaClosureProxy(string schema, IDictionary<string, string> dependencies, IList<string> bindings, string groupTypeId, [MarshalAs(UnmanagedType.U1)] bool isInstance, [MarshalAs(UnmanagedType.U1)] bool isHidden)
  {
    // The managed arguments go straight to Module1.CreateForgeSchemaClosure; the proxy does no
    // checking of them itself.
    m_pOwnedObject = Module1.CreateForgeSchemaClosure(schema, dependencies, bindings, groupTypeId, isInstance, isHidden);
  }
  /// <summary>
  /// <para>
  /// Implements the Disposable pattern
  /// </para>
  /// </summary>
  internal virtual unsafe void ReleaseUnmanagedResources(bool disposing)
  {
    ForgeSchemaClosure* pThis = m_pOwnedObject;
    if(null != pThis)
    {
      if(disposing)
      {
        ForgeSchemaClosure* pObj = pThis;
        Module1.DestroyForgeSchemaClosure(pObj);
        Module1.delete(pObj, 40);
      }
      else
      {
        if(null != Module1.DiscardedObjectsHospiceInstance())
        {
          DiscardedObjectsHospice* hospice = Module1.GetHospice(Module1.DiscardedObjectsHospiceInstance());
          pThis = m_pOwnedObject;
          Module1.EntrustForgeSchemaClosure(hospice, pThis);
        }
        else if (Module1.ManagedObjectKeeperExists())
        {
          pThis = m_pOwnedObject;
          ForgeSchemaClosure* p = pThis;
          if(null != p)
          {
            Module1.DestroyForgeSchemaClosure(p);
            Module1.delete(p, 40);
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
    // Both branches call ReleaseUnmanagedResources with the same flag, and there is no weak
    // reference to dispose afterwards.
    if(disposing)
    {
      ReleaseUnmanagedResources(true);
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
  protected unsafe ForgeSchemaClosure* getNativeObject()
  {
    // Returns null once the proxy has been disposed, because ReleaseUnmanagedResources clears the
    // field; no validation is done here.
    return m_pOwnedObject;
  }
  internal unsafe ForgeSchemaClosure* getNativeObjectAsForgeSchemaClosure()
  {
    return m_pOwnedObject;
  }
}
} // namespace
