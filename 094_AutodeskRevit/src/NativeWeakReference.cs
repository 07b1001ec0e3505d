/*
 * Holds a native weak pointer and releases it through Module1.kib on either Dispose branch.
 * Afterwards the field is left null.
 */
using System;

namespace Autodesk.Revit
{
  internal unsafe partial class NativeWeakReference : IDisposable
  {
    private NativeWeakPointer* m_weakPtr;
    private void deleteWeakPointer()
    {
      try
      {
        NativeWeakPointer* pWeakPtr = m_weakPtr;
        if (pWeakPtr != null)
        {
          global::Module1.kib(pWeakPtr, 1u);
        }
      }
      finally
      {
        // Clearing the field in finally means a second Dispose sees null and skips the release,
        // even if the first release threw.
        m_weakPtr = null;
      }
    }
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        deleteWeakPointer();
      }
      else
      {
        deleteWeakPointer();
      }
    }
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    internal NativeWeakReference()
    {
      m_weakPtr = null;
    }
  } // internal unsafe class NativeWeakReference : IDisposable
}
