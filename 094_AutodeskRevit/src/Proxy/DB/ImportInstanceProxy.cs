/*
 * Proxies a native ImportInstance as an InstanceProxy. Both constructors cast the pointer to
 * Instance* and pass it up with its owned flag, so InstanceProxy and ElementProxy hold the pointer
 * and the ownership. Disposal runs this class's empty hook and then, in a finally block,
 * InstanceProxy's Dispose, which runs its own hook before ElementProxy's.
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
    internal class ImportInstanceProxy : InstanceProxy {
    
        #region Constructors

        /// <summary>
        /// Owned is forwarded as given; only the static pointer type changes.
        /// </summary>
        internal unsafe ImportInstanceProxy(
            ImportInstance* @object,
            [MarshalAs(UnmanagedType.I1)] bool owned)
            : base(
                (Instance*) @object, 
                owned)
        {
        }

        /// <summary>
        /// No owned argument, so InstanceProxy's default of false applies.
        /// </summary>
        internal unsafe ImportInstanceProxy(
            ImportInstance* @object)
            : base(
                (Instance*) @object)
        {
        }

        #endregion

        #region Dispose

        #region Dispose Methods
        /// <summary>
        /// Empty hook, declared new here and called only by this class's Dispose(bool).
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
                    // The finally keeps the InstanceProxy and ElementProxy cleanup running even if
                    // the hook throws.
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
