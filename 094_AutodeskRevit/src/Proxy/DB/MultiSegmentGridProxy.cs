/*
 * Wraps a native multi-segment grid element as an ElementProxy with no state of its own. Disposal
 * runs the empty ReleaseUnmanagedResources hook and then, in a finally block, ElementProxy's
 * Dispose with the same flag.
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
    internal class MultiSegmentGridProxy : ElementProxy {
        /// <summary>
        /// Pointer and owned flag go straight to ElementProxy; owned is false unless the caller
        /// says otherwise.
        /// </summary>
        internal unsafe MultiSegmentGridProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
    
        #region Dispose

        #region Dispose Methods
        /// <summary>
        /// Empty hook, called only by this class's Dispose(bool).
        /// </summary>
        internal virtual void ReleaseUnmanagedResources(
            [MarshalAs(UnmanagedType.I1)] bool disposing)
        {
        }
        #endregion

        #region Revit System Exception Handling
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(
            [MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            if (disposing) {
                try {
                    ReleaseUnmanagedResources(true);
                }
                finally {
                    // The finally keeps base cleanup running even if the hook throws.
                    base.Dispose(true);
                }
            }
            else {
                try {
                    ReleaseUnmanagedResources(false);
                }
                finally {
                    base.Dispose(false);
                }
            }
        }      
        #endregion

        #endregion
    }
}
