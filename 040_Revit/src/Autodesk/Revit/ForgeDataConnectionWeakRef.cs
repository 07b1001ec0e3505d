/*
 * Keeps a separately allocated link object that refers to a ForgeDataConnection without owning it.
 * assign builds a new link around the target. getValidPtr reads the target back through the link,
 * checking both the link and the result. Dispose and the finalizer both end in deleteWeakPointer,
 * so this class frees only the link and never the connection.
 */
#region Namespaces
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
#endregion
namespace Autodesk.Revit
{
/// <summary>
/// Weak reference from a data connection proxy to its native object.
/// </summary>
internal partial class ForgeDataConnectionWeakRef : IDisposable
{
  private unsafe NativeProxyLink* m_weakPtr;
  internal unsafe ForgeDataConnectionWeakRef()
  {
    m_weakPtr = null;
  }
  ~ForgeDataConnectionWeakRef()
  {
    Dispose(false);
  }
  internal unsafe void assign(ForgeDataConnection* pObject)
  {
    // Any earlier link is freed first, so reassigning does not leak it.
    deleteWeakPointer();
    NativeProxyLink* link = (NativeProxyLink*)Module1.@new(8);
    bool constructed = false;
    NativeProxyLink* result = null;
    try
    {
      if(null != link)
      {
        ReferenceableClass* referenceable = pObject != null ? Module1.AsReferenceable((ReferenceableClass*)pObject) : null;
        Module1.ConstructProxyLink((ProxyLink*)link, referenceable);
        result = link;
      }
      constructed = true;
    }
    finally
    {
      // constructed is still false here only when ConstructProxyLink throws. The raw block is then
      // returned with the same count that was passed to @new, and the exception continues, leaving
      // m_weakPtr null.
      if(!constructed)
      {
        Module1.delete(link, 8);
      }
    }
    m_weakPtr = result;
  }
  internal unsafe ForgeDataConnection* getValidPtr()
  {
    Module1.validateManagedInstance(m_weakPtr);
    ForgeDataConnection* result = (ForgeDataConnection*)Module1.GetProxyLinkTarget((ProxyLink*)m_weakPtr);
    Module1.validateNativeInstance(result);
    return result;
  }
  private unsafe void deleteWeakPointer()
  {
    try
    {
      NativeProxyLink* link = m_weakPtr;
      if(null != link)
      {
        Module1.DeleteForgeDataConnectionLink(link, 1u);
      }
    }
    finally
    {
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
