#region Namespaces
using System;
using System.Runtime.ExceptionServices;
using System.Security;
#endregion
#region Namespaces
using System.Collections.Generic;
#endregion
namespace Autodesk.Revit.Proxy.DB
{
/// <summary>
/// The entity that describes the result of parameters selection for exporting to a data server.
/// </summary>
/// <remarks>
/// This class provide access to the required members in its public native equivalent: <see cref="T:Autodesk.Revit.DB.ParameterSelectionResult"/>
/// </remarks>
internal class ParameterSelectionResultProxy : IDisposable
{
  /// <summary>
  /// Always owned: the result is created here and freed on Dispose.
  /// </summary>
  protected unsafe ParameterSelectionResult* m_pOwnedObject;
  ~ParameterSelectionResultProxy()
  {
    Dispose(false);
  }
  /// <summary>
  /// <para>
  /// Creates a new instance of the ParameterSelectionResult class.
  /// </para>
  /// <para>
  /// Represents a result of parameter select from the external server.
  /// </para>
  /// </summary>
  /// <param name="closureArr">
  /// A list of closures which represent requested parameters.
  /// </param>
  internal unsafe ParameterSelectionResultProxy(IList<ForgeSchemaClosureProxy> closureArr)
  {
    m_pOwnedObject = Module1.CreateParameterSelectionResult(closureArr);
  }
  /// <summary>
  /// Creates a new instance of the ParameterSelectionResult class
  /// </summary>
  internal unsafe ParameterSelectionResultProxy()
  {
    // Creates a result with no closures.
    m_pOwnedObject = Module1.CreateParameterSelectionResult();
  }
  /// <summary>
  /// <para>
  /// Implements the Disposable pattern
  /// </para>
  /// </summary>
  internal virtual unsafe void ReleaseUnmanagedResources(bool disposing)
  {
    ParameterSelectionResult* pThis = m_pOwnedObject;
    if(null != pThis)
    {
      // Explicit dispose frees the native result, a 16-byte block.
      if(disposing)
      {
        ParameterSelectionResult* pObj = pThis;
        Module1.DestroyParameterSelectionResult(pObj);
        Module1.delete(pObj, 16);
      }
      else
      {
        // The finalizer passes ownership to the hospice when it exists.
        if(null != Module1.DiscardedObjectsHospiceInstance())
        {
          DiscardedObjectsHospice* hospice = Module1.GetHospice(Module1.DiscardedObjectsHospiceInstance());
          pThis = m_pOwnedObject;
          Module1.EntrustParameterSelectionResult(hospice, pThis);
        }
        else if (Module1.ManagedObjectKeeperExists())
        {
          pThis = m_pOwnedObject;
          ParameterSelectionResult* p = pThis;
          if(null != p)
          {
            Module1.DestroyParameterSelectionResult(p);
            Module1.delete(p, 16);
          }
        }
      }
      // Reset so the finalizer or a repeated Dispose does nothing.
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
  protected unsafe ParameterSelectionResult* getNativeObject()
  {
    // Null once disposed; no weak fallback exists.
    return m_pOwnedObject;
  }
  internal unsafe ParameterSelectionResult* getNativeObjectAsParameterSelectionResult()
  {
    return m_pOwnedObject;
  }
}
} // namespace
