/*
 * Wraps a native external data manager server as an IExternalServerNativeWrapper that also
 * implements IExternalDataManagerServerBase. It adds no state. Disposal runs its empty hook and
 * then, in a finally block, the base Dispose with the same flag, so base cleanup happens even if
 * the hook throws.
 */
namespace Autodesk.Revit.Proxy.UI {
    using System;
    using Autodesk.Revit.Proxy;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;
    using System.Collections.Concurrent;
    using Autodesk.Revit.Proxy.UI;
    using Autodesk.Revit.Proxy.DB.ExternalService;
    
    internal partial class IExternalDataManagerServerNativeWrapper : Autodesk.Revit.Proxy.DB.ExternalService.IExternalServerNativeWrapper, Autodesk.Revit.Proxy.UI.IExternalDataManagerServerBase {

        #region Dispose

        #region Dispose Methods
        /// <summary>
        /// Releases the unmanaged resources.
        /// </summary>
        protected virtual void ReleaseUnmanagedResources(
            [MarshalAs(UnmanagedType.I1)] bool disposing)
        {
        }
        #endregion

        #region Revit System Exception Handling
        /// <summary>
        /// The attribute makes .NET Framework deliver corrupted-state exceptions from native code
        /// to this method's exception handling.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(
            [MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            if (disposing) {
                try {
                    ReleaseUnmanagedResources(true);
                }
                finally {
                    // Base cleanup runs even if the hook throws.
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
