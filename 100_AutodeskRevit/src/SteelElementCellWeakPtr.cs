/*
 * Releases the native link held by a SteelElementCell weak pointer. deleteWeakPointer frees the
 * link if there is one and clears the field even when that free throws, so both Dispose paths can
 * call it any number of times.
 */
using System;
using System.Runtime.ExceptionServices;
using Autodesk.Revit;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB.Steel;


namespace Autodesk.Revit
{
  internal partial class SteelElementCellWeakPtr : IDisposable
  {
    unsafe private NativeSteelElementCellLink* m_weakPtr;
    

    unsafe private void deleteWeakPointer()
    {
      try
      {
        NativeSteelElementCellLink* h = m_weakPtr;
        if (h != null)
        {
          void* valueDontCare = MiscFunctions.deleteWeakPointer(h, 1u);
        }
      }
      finally
      {
        // Cleared in finally so a later call never frees the same link twice.
        m_weakPtr = null;
      }
    }
    

    [HandleProcessCorruptedStateExceptions]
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
      System.GC.SuppressFinalize(this);
    }
}
}
