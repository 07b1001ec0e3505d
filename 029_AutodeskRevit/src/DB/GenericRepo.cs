/*
 * Presents a native key-value repository proxy both as an enumerable of string pairs and as its
 * own enumerator. Generic enumeration goes through GetGenericRepoIterator, non-generic enumeration
 * goes through the overridable GetBasicIEnumerator, and Current builds each pair from GetValue and
 * GetKey. An extra object can be held via SetReference, and disposal releases only the proxy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable
namespace Autodesk.Revit.DB
{
  public partial class GenericRepo : IEnumerator<KeyValuePair<string, string>>, IEnumerator, IDisposable, IEnumerable<KeyValuePair<string, string>>, IEnumerable
  {
    internal Autodesk.Revit.Proxy.DB.GenericRepoProxy m_proxy;
    /// <summary>
    /// Holding this reference keeps the assigned object reachable by the garbage collector for as
    /// long as this wrapper is.
    /// </summary>
    private object m_reference;

    internal GenericRepo(object proxy)
    {
      this.m_proxy = proxy as Autodesk.Revit.Proxy.DB.GenericRepoProxy;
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
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Overriding this changes only non-generic enumeration, because the generic GetEnumerator does
    /// not call it.
    /// </summary>
    internal virtual IEnumerator GetBasicIEnumerator() => this.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => this.GetBasicIEnumerator();

    public virtual IEnumerator<KeyValuePair<string, string>> GetEnumerator()
    {
      return this.GetGenericRepoIterator();
    }

    public virtual KeyValuePair<string, string> Current
    {
      get
      {
        // The value is fetched before the key, so GetValue runs first on every read of Current.
        string value = this.GetValue();
        return new KeyValuePair<string, string>(this.GetKey(), value);
      }
    }

    object IEnumerator.Current => this.Current;

    internal void SetReference(object reference) => this.m_reference = reference;

    internal Autodesk.Revit.Proxy.DB.GenericRepoProxy getProxy() => this.m_proxy;

    internal Autodesk.Revit.Proxy.DB.GenericRepoProxy getProxyAsGenericRepoProxy() => this.m_proxy;

    /// <summary>
    /// Indicates whether the internal Revit database element this object holds exists.
    /// </summary>
    public bool IsValidObject
    {
      [return: MarshalAs(UnmanagedType.U1)] get => this.m_proxy.IsValidObject;
    }
  }
}
