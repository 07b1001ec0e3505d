/*
 * Holds a NativeMeshGeometryLink that points at a TritonMeshGeometry without owning it. assign
 * replaces the current link, and getValidPtr returns the target after checking both the link and
 * the target. Every disposal path frees only the link.
 */
#region Namespaces
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
#endregion
namespace Autodesk.Revit
{
/// <summary>
/// Weak reference from a mesh geometry proxy to its native object.
/// </summary>
internal partial class TritonMeshGeometryWeakRef : IDisposable
{
  private unsafe NativeMeshGeometryLink* m_weakPtr;
  internal unsafe TritonMeshGeometryWeakRef()
  {
    m_weakPtr = null;
  }
  ~TritonMeshGeometryWeakRef()
  {
    Dispose(false);
  }
  internal unsafe void assign(TritonMeshGeometry* pObject)
  {
    deleteWeakPointer();
    NativeMeshGeometryLink* link = (NativeMeshGeometryLink*)Module1.@new(8);
    bool constructed = false;
    NativeMeshGeometryLink* result = null;
    try
    {
      if(null != link)
      {
        // A null pObject still gets a link, built around a null referenceable.
        ReferenceableClass* referenceable = pObject != null ? Module1.AsReferenceable((ReferenceableClass*)pObject) : null;
        Module1.ConstructProxyLink((ProxyLink*)link, referenceable);
        result = link;
      }
      // Set only after construction succeeds. If ConstructProxyLink throws, the finally block
      // returns the allocation with delete, and m_weakPtr stays null from deleteWeakPointer.
      constructed = true;
    }
    finally
    {
      if(!constructed)
      {
        Module1.delete(link, 8);
      }
    }
    m_weakPtr = result;
  }
  internal unsafe TritonMeshGeometry* getValidPtr()
  {
    // The link is checked before GetProxyLinkTarget uses it, and the target is checked before it
    // is returned.
    Module1.validateManagedInstance(m_weakPtr);
    TritonMeshGeometry* result = (TritonMeshGeometry*)Module1.GetProxyLinkTarget((ProxyLink*)m_weakPtr);
    Module1.validateNativeInstance(result);
    return result;
  }
  private unsafe void deleteWeakPointer()
  {
    try
    {
      NativeMeshGeometryLink* link = m_weakPtr;
      if(null != link)
      {
        Module1.DeleteTritonMeshGeometryLink(link, 1u);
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
