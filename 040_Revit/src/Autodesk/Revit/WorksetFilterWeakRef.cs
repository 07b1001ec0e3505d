#region Namespaces
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
#endregion
namespace Autodesk.Revit
{
/// <summary>
/// Weak reference from a workset filter proxy to its native object.
/// </summary>
internal partial class WorksetFilterWeakRef : IDisposable
{
  /// <summary>
  /// Link to the native filter; the native object is not owned.
  /// </summary>
  private unsafe NativeWeakTarget* m_weakPtr;
  ~WorksetFilterWeakRef()
  {
    Dispose(false);
  }
  private unsafe void deleteWeakPointer()
  {
    try
    {
      NativeWeakTarget* link = m_weakPtr;
      if(null != link)
      {
        // Argument 1 asks the native side to free the link itself.
        Module1.DeleteZmLink(link, 1u);
      }
    }
    finally
    {
      // Cleared even if deletion throws, so the link is never deleted twice.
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
