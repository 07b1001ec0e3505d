/*
 * Gives managed access to a native LightDistribution through either an owned pointer or a
 * LightDistributionWeakRef, and IsValidObject and getNativeObject both prefer the owned pointer.
 * Subclasses such as HemisphericalLightDistributionProxy pass owned as true for objects they
 * create, which stores the pointer here. Explicit disposal runs ReleaseUnmanagedResources and then
 * disposes the weak reference; finalization runs only the release step.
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

namespace Autodesk.Revit.Proxy.DB.Lighting
{
    internal partial class LightDistributionProxy : IDisposable {
        /// <summary>
        /// Stores the pointer only when owned is true; otherwise m_pOwnedObject stays null and
        /// every access goes through m_wpRefObject.
        /// </summary>
        internal unsafe LightDistributionProxy(LightDistribution* pObject, bool owned = false) { if (owned) m_pOwnedObject = pObject; }
    
        #region Fields
        /// <summary>
        /// Readonly, so it can only be set during construction; disposed only on the explicit path.
        /// </summary>
        protected readonly LightDistributionWeakRef m_wpRefObject;
        protected unsafe LightDistribution* m_pOwnedObject;
        #endregion

        #region Dispose

        #region Dispose Methods
        ~LightDistributionProxy() {
            Dispose(false);
        }
        #endregion

        #region IsValidObject
        public unsafe bool IsValidObject
        {
            [return: MarshalAs(UnmanagedType.I1)]get {
                // An owned pointer short-circuits the test; otherwise validity is whatever the
                // weak reference reports.
                return ( m_pOwnedObject != null ) || m_wpRefObject.isValid();
            }
        }
        #endregion // IsValidObject
        
        #region Pointer Checkout
        protected unsafe LightDistribution *getNativeObject()
        {
            LightDistribution * objPtr = m_pOwnedObject;
            // Returns the owned pointer when set, otherwise what m_wpRefObject.getValidPtr yields.
            return ( objPtr != null ) ? objPtr : m_wpRefObject.getValidPtr();
        }

        internal unsafe LightDistribution *getNativeObjectAsLightDistribution()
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
                    // In a finally, so the weak pointer reaches Module1.lzh even if release
                    // throws. The finalizer branch leaves it alone, because
                    // LightDistributionWeakRef has its own finalizer and managed objects may be
                    // finalized in any order.
                    m_wpRefObject.Dispose();
                }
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
            // Stops a later Dispose(false) from the finalizer after explicit disposal.
            GC.SuppressFinalize(this);
        }
        #endregion // IDisposable Members

        #endregion
    }
}
