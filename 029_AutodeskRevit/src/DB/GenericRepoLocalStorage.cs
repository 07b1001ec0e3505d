/*
 * Keeps a native local-storage proxy for the generic repository behind a disposable managed class.
 * It is created internally from a proxy object, releases that proxy only through Dispose(true),
 * and forwards IsValidObject to it.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable
namespace Autodesk.Revit.DB
{
  public class GenericRepoLocalStorage : IDisposable
  {
    internal Autodesk.Revit.Proxy.DB.GenericRepoLocalStorageProxy m_proxy;

    internal GenericRepoLocalStorage(object proxy)
    {
      // The as-cast produces null for the wrong type; Dispose then does nothing, while
      // IsValidObject throws.
      this.m_proxy = proxy as Autodesk.Revit.Proxy.DB.GenericRepoLocalStorageProxy;
    }

    protected virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (!disposing)
        return;
      ((IDisposable) this.m_proxy)?.Dispose();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Either branch calls ReleaseUnmanagedResources with the same flag value it received.
      if (disposing)
      {
        this.ReleaseUnmanagedResources(true);
      }
      else
      {
        this.ReleaseUnmanagedResources(false);
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      // Prevents a later finalization pass, since the proxy was already released.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Indicates whether the internal Revit database element this object holds exists.
    /// </summary>
    public bool IsValidObject
    {
      [return: MarshalAs(UnmanagedType.U1)] get => this.m_proxy.IsValidObject;
    }

    internal Autodesk.Revit.Proxy.DB.GenericRepoLocalStorageProxy getProxy() => this.m_proxy;

    internal Autodesk.Revit.Proxy.DB.GenericRepoLocalStorageProxy getProxyAsGenericRepoLocalStorageProxy() => this.m_proxy;
  }
}
