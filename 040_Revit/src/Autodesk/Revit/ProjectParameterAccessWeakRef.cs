/*
 * Holds a NativeProjectParameterLink that refers to a ProjectParameterAccess, and frees that link,
 * never its target, on Dispose or finalization. getValidPtr validates the link, reads the target
 * through GetProxyLinkTarget, and validates that target before returning it.
 */
#region Namespaces
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
#endregion
namespace Autodesk.Revit
{
/// <summary>
/// Weak reference from a project parameter access proxy to its native object.
/// </summary>
internal partial class ProjectParameterAccessWeakRef : IDisposable
{
  private unsafe NativeProjectParameterLink* m_weakPtr;
  ~ProjectParameterAccessWeakRef()
  {
    Dispose(false);
  }
  internal unsafe ProjectParameterAccess* getValidPtr()
  {
    Module1.validateManagedInstance(m_weakPtr);
    ProjectParameterAccess* result = (ProjectParameterAccess*)Module1.GetProxyLinkTarget((ProxyLink*)m_weakPtr);
    Module1.validateNativeInstance(result);
    return result;
  }
  private unsafe void deleteWeakPointer()
  {
    try
    {
      NativeProjectParameterLink* link = m_weakPtr;
      if(null != link)
      {
        Module1.DeleteProjectParameterAccessLink(link, 1u);
      }
    }
    finally
    {
      // Cleared in finally, so even if DeleteProjectParameterAccessLink throws, a later Dispose or
      // the finalizer will not delete the same link again.
      m_weakPtr = null;
    }
  }
  /// <summary>
  /// Implements the Disposable pattern
  /// </summary>
  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    deleteWeakPointer();
  }
  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
}
} // namespace
