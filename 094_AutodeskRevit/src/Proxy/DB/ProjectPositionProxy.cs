/*
 * Owns a native ProjectPosition that Module1.llo creates, either from east-west, north-south,
 * elevation and angle values or from another proxy. The pointer stays in m_pOwnedObject until
 * ReleaseUnmanagedResources, reached from Dispose() or the finalizer through Dispose(bool),
 * deletes it, queues it in the discard hospice, or clears it. Explicit disposal deletes
 * immediately. Finalization defers to the hospice if an AutoDiscardBase instance exists, and
 * deletes directly only after the session has terminated.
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

namespace Autodesk.Revit.Proxy.DB
{
    internal class ProjectPositionProxy : IDisposable {
    
        #region Fields
        /// <summary>
        /// Set by both constructors; null after release, and the accessors return it without
        /// checking.
        /// </summary>
        protected unsafe ProjectPosition* m_pOwnedObject;
        #endregion

        #region Constructors

        internal unsafe ProjectPositionProxy(
            double ew,
            double ns,
            double elevation,
            double angle)
        {
            // The four doubles go to Module1.llo in the order given; the result is owned by this
            // proxy.
            m_pOwnedObject = Module1.llo(
                ew
                ,
                ns
                ,
                elevation
                ,
                angle
                );
        }

        internal unsafe ProjectPositionProxy(
            ProjectPositionProxy other)
        {
            // The new native object comes from Module1.llo applied to other, so each proxy owns a
            // separate pointer and disposing one leaves the other intact.
            m_pOwnedObject = Module1.llo(
                other
                );
        }

        #endregion

        #region Dispose

        #region Dispose Methods
        ~ProjectPositionProxy() {
            Dispose(false);
        }
        
        internal virtual unsafe void ReleaseUnmanagedResources(
            [MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            // Read once into owned; the explicit path deletes that copy, and the later branches
            // use the field, which still holds the same pointer.
            ProjectPosition * owned = m_pOwnedObject;
            if ( owned != null ) {
            if (disposing)
            {
            Module1.delete(owned, 32ul);
            }
            else if (AutoDiscardBase.getInstance() != null)
            {
            // Hands the object to the current AutoDiscardBase's hospice instead of deleting it on
            // the finalizer thread.
            DiscardedObjectsHospice.getHospice(AutoDiscardBase.getInstance())->addObjectToDiscard(m_pOwnedObject);
            }
            else if (RevitSessionTerminatedHelper.isTerminated())
            {
            // Direct deletion during finalization happens only once the session has terminated.
            Module1.delete(m_pOwnedObject, 32ul);
            }
            // Cleared after any branch, including none, so a second call finds null and returns.
            m_pOwnedObject = null;
            } // if ( owned != null )
        }
        #endregion

        #region Pointer Checkout
        protected unsafe ProjectPosition *getNativeObject()
        { return m_pOwnedObject; }

        internal unsafe ProjectPosition *getNativeObjectAsProjectPosition()
        { return m_pOwnedObject; }
        #endregion // Pointer Checkout
        
        #region Revit System Exception Handling
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            // Both branches forward the flag unchanged; there is no base class to chain to.
            if (disposing) {
                ReleaseUnmanagedResources(true);
            }
            else {
                ReleaseUnmanagedResources(false);
            }
        }      
        #endregion
        
        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            // Prevents the finalizer from running release again after explicit disposal.
            GC.SuppressFinalize(this);
        }
        #endregion

        #endregion
    }
}
