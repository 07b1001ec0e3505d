/*
 * Holds a native proxy for external data manager utilities in a disposable wrapper, created only
 * from an existing proxy object through its internal constructor. Dispose(true) disposes the
 * proxy, and both accessors hand back the same stored field.
 */
using Autodesk.Revit.Proxy.UI;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable
namespace Autodesk.Revit.UI
{
  public class ExternalDataManagerUtils : IDisposable
  {
    internal ExternalDataManagerUtilsProxy m_proxy;

    internal ExternalDataManagerUtils(object proxy)
    {
      this.m_proxy = proxy as ExternalDataManagerUtilsProxy;
    }

    protected virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Nothing is released unless disposing is true, and a null proxy is passed over by the
      // null-conditional call.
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
      // Marks this object as needing no finalization once its proxy is released.
      GC.SuppressFinalize(this);
    }

    internal ExternalDataManagerUtilsProxy getProxy() => this.m_proxy;

    internal ExternalDataManagerUtilsProxy getProxyAsExternalDataManagerUtilsProxy() => this.m_proxy;

    /// <summary>
    /// Indicates whether the internal Revit database element this object holds exists.
    /// </summary>
    public bool IsValidObject
    {
      [return: MarshalAs(UnmanagedType.U1)] get => this.m_proxy.IsValidObject;
    }
  }
}
