/*
 * Holds a native revision cloud element behind an ElementProxy-derived managed proxy. Its only
 * logic is disposal: Dispose picks finalize or destruct from its flag, and those forward the flag
 * to an empty virtual ReleaseUnmanagedResources. The same flag is then passed to the base Dispose
 * inside a finally block.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// Proxy class for C++/CLI type RevisionCloud.
    /// </summary>
    internal class RevisionCloudProxy : ElementProxy
    {
        /// <summary>
        /// Accepts any native pointer as void*. The owned flag is false unless the caller supplies
        /// it, and both are handed straight to the ElementProxy constructor.
        /// </summary>
        internal unsafe RevisionCloudProxy(void* pNativeObject, bool owned = false) : base(pNativeObject, owned) { }
        #region Constructors, destructors, and (potentially) related helpers
        #region Destructors and helpers

        /// <summary>
        /// Forwards true to ReleaseUnmanagedResources for the disposing branch of Dispose.
        /// </summary>
        private void finalize()
        {
            this.ReleaseUnmanagedResources(true);
        }

        /// <summary>
        /// Forwards false to ReleaseUnmanagedResources for the non-disposing branch of Dispose.
        /// </summary>
        private void destruct()
        {
            this.ReleaseUnmanagedResources(false);
        }

        /// <summary>
        /// Does nothing at this level. Being virtual, it is the hook a subclass overrides to free
        /// extra native state before the base runs.
        /// </summary>
        internal virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        /// <summary>
        /// Dispose method, which cleans up managed as well as unmanaged resources.
        /// </summary>
        /// <param name="disposing">Determines wheter the function was called from IDisposable.Dispose.</param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Chooses the helper by flag, so ReleaseUnmanagedResources and base.Dispose always
            // receive matching values.
            if (disposing)
            {
                try
                {
                    this.finalize();
                }
                finally
                {
                    // Runs in finally, so an exception from the release step does not skip the
                    // ElementProxy teardown.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.destruct();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #endregion

        #endregion
    }
}
