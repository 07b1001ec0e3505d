/*
 * Managed handle on a native PointLocationOnCurve that either owns the object or falls back to a
 * weak reference. getNativeObject and IsValidObject prefer the owned pointer and otherwise consult
 * m_wpRefObject. Disposing frees the owned object at once and then disposes the weak reference.
 * The finalizer path instead hands the object to a hospice when one exists.
 */
using Autodesk.Revit;
using System;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe class PointLocationOnCurveProxy : IDisposable
  {
    /// <summary>
    /// A pointer passed with owned false is not stored, so such a proxy relies only on its fresh
    /// weak reference.
    /// </summary>
    internal unsafe PointLocationOnCurveProxy(global::PointLocationOnCurve* pObject, bool owned = false) { if (owned) m_pOwnedObject = pObject; }
    protected readonly NativeWeakReference m_wpRefObject = new NativeWeakReference();
    protected unsafe global::PointLocationOnCurve* m_pOwnedObject = null;
    private void ReleaseOnDispose()
    {
      ReleaseUnmanagedResources(true);
    }
    private void ReleaseOnFinalize()
    {
      ReleaseUnmanagedResources(false);
    }
    internal virtual unsafe void ReleaseUnmanagedResources(bool disposing)
    {
      global::PointLocationOnCurve* pObject = m_pOwnedObject;
      if (null != pObject)
      {
        // An explicit dispose destroys the object at once with Module1.peh and then Module1.orz.
        if (disposing)
        {
          global::PointLocationOnCurve* temp = pObject;
          global::Module1.peh(temp);
          global::Module1.orz((void*)temp);
        }
        else if (global::Module1.qie() != null)
        {
          global::DiscardedObjectsHospice* pHospice = global::Module1.oon(global::Module1.qie());
          pObject = m_pOwnedObject;
          global::Module1.mpg(pHospice, pObject);
        }
        else if (global::Module1.qid())
        {
          pObject = m_pOwnedObject;
          global::PointLocationOnCurve* p3 = pObject;
          if (p3 != null)
          {
            global::Module1.peh(p3);
            global::Module1.orz((void*)p3);
          }
        }
        // The pointer is nulled on every branch, so a second release does not touch the object
        // again.
        m_pOwnedObject = null;
      }
    }
    public bool IsValidObject
    {
      get
      {
        if (m_pOwnedObject != null)
        {
          return true;
        }
        return m_wpRefObject.isValid();
      }
    }
    protected unsafe global::PointLocationOnCurve* getNativeObject()
    {
      global::PointLocationOnCurve* ptr = m_pOwnedObject;
      if (null != ptr)
      {
        return ptr;
      }
      return m_wpRefObject.getValidPtr();
    }
    internal unsafe global::PointLocationOnCurve* getNativeObjectAsPointLocationOnCurve()
    {
      return getNativeObject();
    }
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          ReleaseOnDispose();
        }
        finally
        {
          m_wpRefObject.Dispose();
        }
      }
      else
      {
        ReleaseOnFinalize();
      }
    }
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  } // internal unsafe class PointLocationOnCurveProxy : IDisposable
}
