/*
 * Wraps a native external-data instance proxy in a disposable managed object. An instance either
 * adopts an existing proxy object or gets a new one from Module1.CreateExternalDataInstance, given
 * two GUIDs and a property dictionary. Disposing forwards to the proxy, and IsValidObject reads
 * through it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable
namespace Autodesk.Revit.DB
{
  public partial class ExternalDataInstance : IDisposable
  {
    internal Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy m_proxy;

    /// <summary>
    /// The as-cast leaves m_proxy null when the object is not an ExternalDataInstanceProxy, and
    /// IsValidObject would then throw NullReferenceException.
    /// </summary>
    internal ExternalDataInstance(object proxy)
    {
      this.m_proxy = proxy as Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy;
    }

    public ExternalDataInstance(
      Guid id,
      Guid serverId,
      IDictionary<string, string> propertiesInfo)
    {
      this.m_proxy = Module1.CreateExternalDataInstance(id, serverId, propertiesInfo);
    }

    protected virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Only an explicit Dispose releases the proxy, and the null-conditional call skips a null
      // proxy.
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

    internal Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy getProxy() => this.m_proxy;

    internal Autodesk.Revit.Proxy.DB.ExternalDataInstanceProxy getProxyAsExternalDataInstanceProxy() => this.m_proxy;

    /// <summary>
    /// Indicates whether the internal Revit database element this object holds exists.
    /// </summary>
    public bool IsValidObject
    {
      [return: MarshalAs(UnmanagedType.U1)] get => this.m_proxy.IsValidObject;
    }
  }
}
