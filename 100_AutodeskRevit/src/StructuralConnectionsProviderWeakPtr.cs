/*
 * Keeps a weak link to a native StructuralConnectionsProviderData: assign allocates a new link and
 * binds it to the target, getValidPtr reads the target back with validation of both link and
 * object, and deleteWeakPointer frees the link. Each assign first drops the previous link, so at
 * most one link is held at a time.
 */
using System;
using System.Runtime.ExceptionServices;
using Autodesk.Revit;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB.Structure;


namespace Autodesk.Revit
{
  internal partial class StructuralConnectionsProviderWeakPtr : IDisposable
  {
    unsafe private NativeConnectionsProviderDataLink* m_weakPtr;
    
    unsafe internal StructuralConnectionsProviderWeakPtr()
    {
      m_weakPtr = null;
    }
    

    unsafe internal void assign(StructuralConnectionsProviderData* pObject)
    {
      // Drops any earlier link before allocating, so reassigning does not keep the old one.
      deleteWeakPointer();
      NativeConnectionsProviderDataLink* tempPtr = (NativeConnectionsProviderDataLink*)MiscFunctions.@new(8ul);
      bool BlockOfCode = false;
      try
      {
        if (tempPtr != null)
        {
          // A null target still produces a link, bound to a null referenceable object.
          ReferenceableClass* referenceable = pObject != null ? MiscFunctions.asReferenceable((ReferenceableClass*)pObject) : null;
          MiscFunctions.SetLinkedObject((ProxyLink*)tempPtr, referenceable);
          // Set only after binding succeeds; a failed allocation also sets it, since there is
          // nothing to free then.
          BlockOfCode = true;
        }
        else BlockOfCode = true;
      }
      finally
      {
        // Frees the new link only when binding threw before the flag was set.
        if (!BlockOfCode) MiscFunctions.delete(tempPtr, 8ul);
      }
      m_weakPtr = tempPtr;
    }
   

    unsafe internal StructuralConnectionsProviderData* getValidPtr()
    {
      // Validates the link before reading through it, and the resolved object before returning it.
      MiscFunctions.validateManagedInstance(m_weakPtr);
      StructuralConnectionsProviderData* returnValue = (StructuralConnectionsProviderData*)(MiscFunctions.getLinkedObject((ProxyLink*)m_weakPtr));
      MiscFunctions.validateNativeInstance(returnValue);
      return returnValue;
    }
    

    unsafe private void deleteWeakPointer()
    {
      try
      {
        NativeConnectionsProviderDataLink* h = m_weakPtr;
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

    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }
}
}
