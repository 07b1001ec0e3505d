/*
 * Manages a native ExternalDataManagerUtils reached either through an owned pointer or through a
 * WeakExternalDataManagerUtilsReference; IsValidObject and getNativeObject prefer the owned
 * pointer and fall back to the weak reference. Teardown goes through Dispose(bool). On explicit
 * disposal the owned object is passed to Module1.oqr and then Module1.delete. During finalization
 * it is queued in the discard hospice if an AutoDiscardBase instance exists, or torn down the same
 * way once the session has terminated. Only explicit disposal also disposes the weak reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using Autodesk.Revit.Proxy;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.Cache;
using Autodesk.Revit.Proxy.DB.Characterize;
using Autodesk.Revit.Proxy.DB.Visual;
using Autodesk.Revit.Proxy.DB.Extensibility;
using Autodesk.Revit.Proxy.DB.Analysis;
using Autodesk.Revit.Proxy.DB.Architecture;
using Autodesk.Revit.Proxy.DB.Structure;
using Autodesk.Revit.Proxy.DBExtensions;
using Autodesk.Revit.Proxy.Internal;
using Autodesk.Revit.Proxy.UI;

namespace Autodesk.Revit.Proxy.UI
{
   internal class ExternalDataManagerUtilsProxy : IDisposable
   {
      #region Fields

      protected readonly WeakExternalDataManagerUtilsReference m_wpRefObject;
      /// <summary>
      /// Non-null only while this proxy holds ownership; ReleaseUnmanagedResources clears it.
      /// </summary>
      protected unsafe ExternalDataManagerUtils* m_pOwnedObject;

      #endregion

      #region Dispose

      #region Dispose Methods
      ~ExternalDataManagerUtilsProxy() {
          Dispose(false);
      }
      
      internal virtual unsafe void ReleaseUnmanagedResources(
          [MarshalAs(UnmanagedType.I1)] bool disposing)
      {
            ExternalDataManagerUtils * pObject = m_pOwnedObject;
            if (pObject != null) {
               if (disposing)
               {
                  // Module1.oqr always runs on the object before Module1.delete, here and on the
                  // terminated-session path.
                  Module1.oqr(pObject);
                  Module1.delete(pObject, 16ul);
               }
               else if (AutoDiscardBase.getInstance() != null)
               {
                  // Defers the teardown to the current AutoDiscardBase's hospice instead of
                  // running it on the finalizer thread.
                  DiscardedObjectsHospice.getHospice(AutoDiscardBase.getInstance())->addObjectToDiscard(m_pOwnedObject);
               }
               else if (RevitSessionTerminatedHelper.isTerminated())
               {
                     // Re-reads the field and checks it again before the same two calls.
                     ExternalDataManagerUtils * pObjectCopy = m_pOwnedObject;
                     if (pObjectCopy != null)
                     {
                        Module1.oqr(pObjectCopy);
                        Module1.delete(pObjectCopy, 16ul);
                     }
               }
               
               // Cleared on every path, including when finalization finds neither an
               // AutoDiscardBase nor a terminated session, so a second call returns at once.
               m_pOwnedObject = null;
            }
      }
      #endregion

      #region IsValidObject
      public unsafe bool IsValidObject
      {
         [return: MarshalAs(UnmanagedType.I1)]get {
            // After release this can only be true through the weak reference.
            return ( m_pOwnedObject != null ) || m_wpRefObject.isValid();
         }
      }
      #endregion // IsValidObject
      
      #region Pointer Checkout
      protected unsafe ExternalDataManagerUtils *getNativeObject()
      {
         ExternalDataManagerUtils * objPtr = m_pOwnedObject;
         // Returns the owned pointer when set, otherwise what m_wpRefObject.getValidPtr yields.
         return ( objPtr != null ) ? objPtr : m_wpRefObject.getValidPtr();
      }

      internal unsafe ExternalDataManagerUtils *getNativeObjectAsExternalDataManagerUtils()
      { return getNativeObject(); }
      #endregion // Pointer Checkout
      
      #region Revit System Exception Handling
      [HandleProcessCorruptedStateExceptions]
      protected virtual void Dispose(
          [MarshalAs(UnmanagedType.I1)] bool disposing)
      {
          if (disposing) {
              try {
                  ReleaseUnmanagedResources(true);
              }
              finally {
                  // In a finally, so the weak reference is disposed even if release throws. The
                  // finalizer branch leaves it alone, since other managed objects may already have
                  // been finalized.
                  m_wpRefObject.Dispose();
              }
          }
          else {
              ReleaseUnmanagedResources(false);
          }
      }      
      #endregion // Revit System Exception Handling
      
      #region IDisposable Members
      public void Dispose()
      {
          Dispose(true);
          // Stops the finalizer from repeating release after explicit disposal.
          GC.SuppressFinalize(this);
      }
      #endregion // IDisposable Members

      #endregion // Dispose
      
   }
}
