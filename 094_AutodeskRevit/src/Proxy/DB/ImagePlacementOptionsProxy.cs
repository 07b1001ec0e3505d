/*
 * Wraps a native ImagePlacementOptions object that this proxy holds in m_pOwnedObject: either
 * passed in non-null or created by Module1.lfr. Dispose() and the finalizer both reach
 * ReleaseUnmanagedResources through Dispose(bool). Explicit disposal deletes the object at once.
 * Finalization queues it in the discard hospice when an AutoDiscardBase instance exists, or
 * deletes it once the Revit session has terminated. The field is nulled after release, so a repeat
 * call does nothing and the pointer accessors then return null.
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
    internal class ImagePlacementOptionsProxy : IDisposable {
    
        #region Fields
        /// <summary>
        /// Set by every constructor; null after release, and the accessors return it without
        /// checking.
        /// </summary>
        protected unsafe ImagePlacementOptions* m_pOwnedObject;
        #endregion

        #region Constructors

        internal unsafe ImagePlacementOptionsProxy(
            ImagePlacementOptions* @object)
        {
            m_pOwnedObject = @object;
            // The field is assigned before the check, so a throw leaves it null and the finalizer,
            // which still runs for the half-built object, finds nothing to release.
            if (@object == null)
            {
            // The FunctionIdProxy records a source location, a line and the qualified constructor
            // name for the error; "object" names the offending parameter.
            throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\gensrc\\APIImagePlacementOptionsProxy.cpp", 28, "Autodesk::Revit::Proxy::DB::ImagePlacementOptionsProxy::ImagePlacementOptionsProxy"), "object");
            }
        }

        internal unsafe ImagePlacementOptionsProxy(
            XYZProxy location,
            BoxPlacementProxy placementPoint)
        {
            // The native result is stored as owned, so disposal will release it.
            m_pOwnedObject = Module1.lfr(
                location
                ,
                placementPoint
                );
        }

        internal unsafe ImagePlacementOptionsProxy()
        {
            // Same ownership as above, built by Module1.lfr with no arguments.
            m_pOwnedObject = Module1.lfr();
        }

        #endregion

        #region Dispose

        #region Dispose Methods
        ~ImagePlacementOptionsProxy() {
            Dispose(false);
        }
        
        /// <summary>
        /// Reads the field once into owned. The explicit path deletes that copy; the later branches
        /// pass m_pOwnedObject, which still holds the same pointer at that point.
        /// </summary>
        internal virtual unsafe void ReleaseUnmanagedResources(
            [MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            ImagePlacementOptions * owned = m_pOwnedObject;
            if ( owned != null ) {
            if (disposing)
            {
            Module1.delete(owned, 32ul);
            }
            else if (AutoDiscardBase.getInstance() != null)
            {
            // Hands the object to the hospice of the current AutoDiscardBase instead of deleting
            // it on the finalizer thread.
            DiscardedObjectsHospice.getHospice(AutoDiscardBase.getInstance())->addObjectToDiscard(m_pOwnedObject);
            }
            else if (RevitSessionTerminatedHelper.isTerminated())
            {
            // Without an AutoDiscardBase, direct deletion during finalization happens only after
            // the session has terminated.
            Module1.delete(m_pOwnedObject, 32ul);
            }
            // Runs after whichever branch was taken, including none, so a second call sees null
            // and returns at once.
            m_pOwnedObject = null;
            } // if ( owned != null )
        }
        #endregion

        #region Pointer Checkout
        protected unsafe ImagePlacementOptions *getNativeObject()
        { return m_pOwnedObject; }

        internal unsafe ImagePlacementOptions *getNativeObjectAsImagePlacementOptions()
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
            // Stops the finalizer from calling Dispose(false) after an explicit Dispose; the
            // nulled field would make that call do nothing anyway.
            GC.SuppressFinalize(this);
        }
        #endregion

        #endregion
    }
}
