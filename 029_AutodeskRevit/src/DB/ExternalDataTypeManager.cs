/*
 * Holds a native data-type-manager proxy in a disposable managed wrapper, built from an existing
 * proxy object through an internal constructor. Dispose(true) releases the proxy, and
 * IsValidObject asks the proxy whether its database element still exists.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable
namespace Autodesk.Revit.DB
{
  public partial class ExternalDataTypeManager : IDisposable
  {
    internal Autodesk.Revit.Proxy.DB.ExternalDataTypeManagerProxy m_proxy;

    internal ExternalDataTypeManager(object proxy)
    {
      // A mismatched object yields a null m_proxy, which Dispose tolerates but IsValidObject does
      // not.
      this.m_proxy = proxy as Autodesk.Revit.Proxy.DB.ExternalDataTypeManagerProxy;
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
      // Both branches end in ReleaseUnmanagedResources, which acts only when disposing is true.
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

    internal Autodesk.Revit.Proxy.DB.ExternalDataTypeManagerProxy getProxy() => this.m_proxy;

    internal Autodesk.Revit.Proxy.DB.ExternalDataTypeManagerProxy getProxyAsExternalDataTypeManagerProxy() => this.m_proxy;

    /// <summary>
    /// Indicates whether the internal Revit database element this object holds exists.
    /// </summary>
    public bool IsValidObject
    {
      [return: MarshalAs(UnmanagedType.U1)] get => this.m_proxy.IsValidObject;
    }
  }
}
