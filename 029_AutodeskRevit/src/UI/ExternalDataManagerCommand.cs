/*
 * Wraps a native command proxy for the external data manager in a disposable class. A new proxy
 * comes from Module1.CreateExternalDataManagerCommand, either with no arguments or built from
 * another command, while the internal constructor adopts an existing proxy instead. Disposal
 * releases the proxy, and IsValidObject reads from it.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable
namespace Autodesk.Revit.UI
{
  public partial class ExternalDataManagerCommand : IDisposable
  {
    internal Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandProxy m_proxy;

    internal ExternalDataManagerCommand(object proxy)
    {
      this.m_proxy = proxy as Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandProxy;
    }

    public ExternalDataManagerCommand()
    {
      this.m_proxy = Module1.CreateExternalDataManagerCommand();
    }

    public ExternalDataManagerCommand(ExternalDataManagerCommand other)
    {
      // Passes the other wrapper itself, not its m_proxy, to Module1 to build this object's proxy.
      this.m_proxy = Module1.CreateExternalDataManagerCommand(other);
    }

    protected virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Dispose(false) returns here with the proxy untouched.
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
      GC.SuppressFinalize(this);
    }

    internal Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandProxy getProxy() => this.m_proxy;

    internal Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandProxy getProxyAsExternalDataManagerCommandProxy() => this.m_proxy;

    /// <summary>
    /// Indicates whether the internal Revit database element this object holds exists.
    /// </summary>
    public bool IsValidObject
    {
      // Throws if m_proxy is null, as after a failed as-cast in the internal constructor.
      [return: MarshalAs(UnmanagedType.U1)] get => this.m_proxy.IsValidObject;
    }
  }
}
