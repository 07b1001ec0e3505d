/*
 * Proxies a native FilledRegionAttributes object as a LineAndTextAttrSymbolProxy. Both
 * constructors cast the pointer to LineAndTextAttrSymbol* and pass it up unchanged, so the base
 * class holds the pointer and the ownership. Disposal runs this class's empty hook and then, in a
 * finally block, the base Dispose with the same flag.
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
    internal class FilledRegionTypeProxy : LineAndTextAttrSymbolProxy {
    
        #region Constructors

        /// <summary>
        /// Owned is forwarded as given; only the static pointer type changes.
        /// </summary>
        internal unsafe FilledRegionTypeProxy(
            FilledRegionAttributes* @object,
            [MarshalAs(UnmanagedType.I1)] bool owned)
            : base(
                (LineAndTextAttrSymbol*) @object, 
                owned)
        {
        }

        /// <summary>
        /// Leaves owned to whatever the base constructor applies when it is omitted.
        /// </summary>
        internal unsafe FilledRegionTypeProxy(
            FilledRegionAttributes* @object)
            : base(
                (LineAndTextAttrSymbol*) @object)
        {
        }

        #endregion

        #region Dispose

        #region Dispose Methods
        /// <summary>
        /// Empty hook, declared new in this class and called only by its own Dispose(bool).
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
                    // The finally keeps LineAndTextAttrSymbolProxy's cleanup running even if the
                    // hook throws.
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
