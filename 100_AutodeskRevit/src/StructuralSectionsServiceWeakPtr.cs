using System;
using System.Runtime.ExceptionServices;
using Autodesk.Revit;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB.Structure;


namespace Autodesk.Revit
{
  internal partial class StructuralSectionsServiceWeakPtr : IDisposable
  {
    unsafe private NativeSectionsServiceDataLink* m_weakPtr;
    

    /// <summary>
    /// Reads the target back through the link, validating the link first and the resolved object
    /// before returning it.
    /// </summary>
    unsafe internal StructuralSectionsServiceData* getValidPtr()
    {
      MiscFunctions.validateManagedInstance(m_weakPtr);
      StructuralSectionsServiceData* returnValue = (StructuralSectionsServiceData*)(MiscFunctions.getLinkedObject((ProxyLink*)m_weakPtr));
      MiscFunctions.validateNativeInstance(returnValue);
      return returnValue;
    }
    

    /// <summary>
    /// Frees the link if one is held; the field is nulled in finally, so repeated calls from either
    /// Dispose path do nothing.
    /// </summary>
    unsafe private void deleteWeakPointer()
    {
      try
      {
        NativeSectionsServiceDataLink* h = m_weakPtr;
        if (h != null)
        {
          void* valueDontCare = MiscFunctions.deleteWeakPointer(h, 1u);
        }
      }
      finally
      {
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

    /// <summary>
    /// The link is already freed, so finalization is suppressed.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }
}
}
