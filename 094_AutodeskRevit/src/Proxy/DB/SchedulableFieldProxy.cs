/*
 * Owns a native SchedulableField and gives it value semantics. An instance comes either from an
 * existing pointer, kept only when owned is true, or from Module1.lmj with a field type and an
 * optional parameter id. Equality, hashing and the operators all defer to Module1.olw and
 * Module1.olx on the native pointers. Dispose releases the object either at once or, on the
 * finalizer path, through a hospice.
 */
using Autodesk.Revit;
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace Autodesk.Revit.Proxy.DB
{
  internal unsafe class SchedulableFieldProxy : IDisposable
  {
    /// <summary>
    /// With owned false nothing is stored, so m_pOwnedObject stays null for equality and hashing.
    /// </summary>
    internal unsafe SchedulableFieldProxy(global::SchedulableField* pObject, bool owned) { if (owned) m_pOwnedObject = pObject; }
    protected unsafe global::SchedulableField* m_pOwnedObject;
    internal SchedulableFieldProxy(ScheduleFieldTypeProxy fieldType, ElementIdProxy parameterId)
    {
      m_pOwnedObject = global::Module1.lmj(fieldType, parameterId);
    }
    internal SchedulableFieldProxy(ScheduleFieldTypeProxy fieldType)
    {
      m_pOwnedObject = global::Module1.lmj(fieldType);
    }
    internal SchedulableFieldProxy()
    {
      m_pOwnedObject = global::Module1.lmj();
    }
    private void ReleaseUnmanagedResourcesImpl1()
    {
      ReleaseUnmanagedResources(true);
    }
    private void ReleaseUnmanagedResourcesImpl2()
    {
      ReleaseUnmanagedResources(false);
    }
    internal virtual unsafe void ReleaseUnmanagedResources(bool disposing)
    {
      global::SchedulableField* pObject = m_pOwnedObject;
      if (null != pObject)
      {
        // An explicit dispose calls Module1.qbn and then Module1.delete on the pointer.
        if (disposing)
        {
          global::SchedulableField* temp = pObject;
          global::Module1.qbn(temp);
          global::Module1.delete((void*)temp, 8);
        }
        else if (global::Module1.qie() != null)
        {
          global::DiscardedObjectsHospice* pHospice = global::Module1.oon(global::Module1.qie());
          pObject = m_pOwnedObject;
          global::Module1.mpx(pHospice, pObject);
        }
        else if (global::Module1.qid())
        {
          pObject = m_pOwnedObject;
          global::SchedulableField* p3 = pObject;
          if (p3 != null)
          {
            global::Module1.qbn(p3);
            global::Module1.delete((void*)p3, 8);
          }
        }
        // Cleared on every path, so no later release reaches the object.
        m_pOwnedObject = null;
      }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Equals(object obj)
    {
      // A null object or a different type gives false before any native call is made.
      if (null == obj)
      {
        return false;
      }
      SchedulableFieldProxy other = obj as SchedulableFieldProxy;
      if (null == other)
      {
        return false;
      }
      return global::Module1.olw(getNativeObjectAsSchedulableField(), other.getNativeObjectAsSchedulableField());
    }
    /// <summary>
    /// The hash is taken from Module1.olx on the native pointer.
    /// </summary>
    public override int GetHashCode()
    {
      return global::Module1.olx(getNativeObjectAsSchedulableField());
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator ==(SchedulableFieldProxy first, SchedulableFieldProxy second)
    {
      // Two null references are equal and a single null is unequal, so only two live proxies reach
      // Module1.olw. Casting to object avoids recursing into this operator.
      if (null == (object)first)
      {
        return null == (object)second;
      }
      else if (null == (object)second)
      {
        return false;
      }
      return global::Module1.olw(first.getNativeObjectAsSchedulableField(), second.getNativeObjectAsSchedulableField());
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator !=(SchedulableFieldProxy first, SchedulableFieldProxy second)
    {
      // Negates ==, so null handling matches it.
      return ((int)((first == second) ? 0 : 1)) != 0;
    }
    /// <summary>
    /// There is no weak-reference fallback. Both accessors return the owned pointer, which is null
    /// once disposed.
    /// </summary>
    protected unsafe global::SchedulableField* getNativeObject()
    {
      return m_pOwnedObject;
    }
    internal unsafe global::SchedulableField* getNativeObjectAsSchedulableField()
    {
      return m_pOwnedObject;
    }
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        ReleaseUnmanagedResourcesImpl1();
      }
      else
      {
        ReleaseUnmanagedResourcesImpl2();
      }
    }
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  } // internal unsafe class SchedulableFieldProxy : IDisposable
}
