#region Namespaces
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
#endregion
namespace Autodesk.Revit.Proxy.DB
{
/// <summary>
/// Elements can be filtered in various ways by passing instances of this class into FilteredElementCollector objects.
/// </summary>
/// <remarks>
/// This class provide access to the required members in its public native equivalent: <see cref="T:Autodesk.Revit.DB.WorksetFilter"/>
/// </remarks>
internal partial class WorksetFilterProxy : IDisposable
{
  /// <summary>
  /// Used only when m_pOwnedObject is null, meaning the filter is borrowed.
  /// </summary>
  protected readonly Autodesk.Revit.WorksetFilterWeakRef m_wpRefObject;
  protected unsafe WorksetFilter* m_pOwnedObject;
  /// <summary>
  /// The finalizer passes false, so derived overrides of Dispose see the finalizer path.
  /// </summary>
  ~WorksetFilterProxy()
  {
    Dispose(false);
  }
  /// <summary>
  /// Implements the Disposable pattern
  /// </summary>
  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose(bool disposing)
  {
    // Unlike the other proxies, this base has no ReleaseUnmanagedResources of its own; the one
    // shown is declared in the derived class.
    if(disposing)
    {
      try 
      {
        ReleaseUnmanagedResources(true);
      }
      finally
      {
        // Runs in finally, so the weak reference is dropped even when release throws.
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
      // An owned pointer alone makes the object valid, without checking the weak link.
      return ( m_pOwnedObject != null || m_wpRefObject.isValid() ) != false;
    }
  }
  protected unsafe WorksetFilter* getNativeObject()
  {
    WorksetFilter* pOwnedObject = m_pOwnedObject;
    return pOwnedObject != null ? pOwnedObject : m_wpRefObject.getValidPtr();
  }
  internal unsafe WorksetFilter* getNativeObjectAsWorksetFilter()
  {
    return getNativeObject();
  }
}

/// <summary>
/// Filters elements based on their kind.
/// </summary>
/// <remarks>
/// A filter that evaluates to true when given an element whose WorksetKind is equal to the specified WorksetKind.
/// This class provide access to the required members in its public native equivalent: <see cref="T:Autodesk.Revit.DB.WorksetKindFilter"/>
/// </remarks>
internal class WorksetKindFilterProxy : WorksetFilterProxy
{
  /// <summary>
  /// The owned flag decides whether Dispose frees the native filter or only drops the reference.
  /// </summary>
  internal unsafe WorksetKindFilterProxy(WorksetKindFilter* @object, [MarshalAs(UnmanagedType.U1)] bool owned) : base( (WorksetFilter*) @object, owned )
  {
  }
  internal unsafe WorksetKindFilterProxy(WorksetKindFilter* @object) : base( (WorksetFilter*) @object )
  {
  }
  /// <summary>
  /// The filter built here is always owned, so disposing this proxy frees it.
  /// </summary>
  internal unsafe WorksetKindFilterProxy(WorksetKindProxy worksetKind, [MarshalAs(UnmanagedType.U1)] bool inverted) :base( (WorksetFilter*) Module1.CreateWorksetKindFilter(worksetKind, inverted), true )
  {
  }
  internal unsafe WorksetKindFilterProxy(WorksetKindProxy worksetKind) :base( (WorksetFilter*) Module1.CreateWorksetKindFilter(worksetKind), true )
  {
  }
  /// <summary>
  /// Empty hook: this class holds no native state beyond what the base releases.
  /// </summary>
  internal virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
  }
  /// <summary>
  /// Implements the Disposable pattern
  /// </summary>
  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    if(disposing)
    {
      try 
      {
        // The derived hook runs first, and base.Dispose in finally runs even if the hook throws.
        ReleaseUnmanagedResources(true);
      }
      finally
      {
        base.Dispose(true);
      }
    }
    else
    {
      try 
      {
        ReleaseUnmanagedResources(false);
      }
      finally
      {
        // The finalizer path also chains to the base, so the base releases its object as well.
        base.Dispose(false);
      }
    }
  }
}
} // namespace
