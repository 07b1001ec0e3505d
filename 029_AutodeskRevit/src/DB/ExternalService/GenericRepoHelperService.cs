/*
 * Exposes a native repo-helper service proxy as a disposable managed ISingleServerService. The
 * proxy is adopted by an internal constructor, released only on explicit disposal, and queried for
 * IsValidObject.
 */
using Autodesk.Revit.Proxy.DB.ExternalService;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable
namespace Autodesk.Revit.DB.ExternalService
{
  public class GenericRepoHelperService : ISingleServerService, IDisposable
  {
    internal GenericRepoHelperServiceProxy m_proxy;

    internal GenericRepoHelperService(object proxy)
    {
      // A value that is not a GenericRepoHelperServiceProxy leaves the field null without an
      // exception.
      this.m_proxy = proxy as GenericRepoHelperServiceProxy;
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
      // Called after the proxy is disposed so the runtime skips finalization of this wrapper.
      GC.SuppressFinalize(this);
    }

    internal GenericRepoHelperServiceProxy getProxy() => this.m_proxy;

    internal GenericRepoHelperServiceProxy getProxyAsGenericRepoHelperServiceProxy() => this.m_proxy;

    /// <summary>
    /// Indicates whether the internal Revit database element this object holds exists.
    /// </summary>
    public bool IsValidObject
    {
      // Dereferences m_proxy directly, so it throws if construction stored null.
      [return: MarshalAs(UnmanagedType.U1)] get => this.m_proxy.IsValidObject;
    }
  }
}
