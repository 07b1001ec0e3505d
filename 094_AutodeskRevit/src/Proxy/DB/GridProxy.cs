/*
 * Proxies a native Grid as a DatumPlaneProxy. Constructors cast the Grid pointer to DatumPlane*
 * and pass it up with its owned flag, and getNativeObjectAsGrid casts the inherited NativeObject
 * back to a Grid pointer for callers that need the concrete type. Disposal runs this class's empty
 * hook and then, in a finally block, the base Dispose.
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
    internal class GridProxy : DatumPlaneProxy {
    /// <summary>
    /// A plain cast with no type check: it is only meaningful because every constructor here stores
    /// a Grid, and a null NativeObject gives a null result.
    /// </summary>
    internal unsafe global::Grid* getNativeObjectAsGrid() => (global::Grid*) NativeObject;
    
        #region Constructors

        /// <summary>
        /// Owned is forwarded as given after the cast to DatumPlane*.
        /// </summary>
        internal unsafe GridProxy(
            Grid* @object,
            [MarshalAs(UnmanagedType.I1)] bool owned)
            : base(
                (DatumPlane*) @object, 
                owned)
        {
        }

        /// <summary>
        /// Leaves owned to the base constructor's behaviour when it is omitted.
        /// </summary>
        internal unsafe GridProxy(
            Grid* @object)
            : base(
                (DatumPlane*) @object)
        {
        }

        #endregion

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
                    // The finally keeps DatumPlaneProxy's cleanup running even if the hook throws.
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
