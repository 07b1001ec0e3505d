/*
 * Gives managed code a disposable handle on a native property-info proxy. The proxy is made either
 * by Module1.CreateExternalDataPropertyInfo with no arguments or by adopting a proxy object passed
 * in internally. Disposing hands release to the proxy, and both getProxy accessors return the same
 * stored field.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable
namespace Autodesk.Revit.DB
{
  public partial class ExternalDataPropertyInfo : IDisposable
  {
    internal Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy m_proxy;

    internal ExternalDataPropertyInfo(object proxy)
    {
      this.m_proxy = proxy as Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy;
    }

    public ExternalDataPropertyInfo() => this.m_proxy = Module1.CreateExternalDataPropertyInfo();

    protected virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // When called with false, as Dispose(false) does, nothing is released, and a null proxy is
      // also skipped.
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
      // Tells the runtime not to finalize this object, since its proxy has already been released.
      GC.SuppressFinalize(this);
    }

    internal Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy getProxy() => this.m_proxy;

    internal Autodesk.Revit.Proxy.DB.ExternalDataPropertyInfoProxy getProxyAsExternalDataPropertyInfoProxy() => this.m_proxy;

    /// <summary>
    /// Indicates whether the internal Revit database element this object holds exists.
    /// </summary>
    public bool IsValidObject
    {
      [return: MarshalAs(UnmanagedType.U1)] get => this.m_proxy.IsValidObject;
    }
  }
}
