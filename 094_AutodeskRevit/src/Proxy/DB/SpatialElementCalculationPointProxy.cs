using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// Proxy class for C++/CLI type SpatialElementCalculationPoint.
    /// </summary>
    internal class SpatialElementCalculationPointProxy : SpatialElementCalculationLocationProxy
    {
        #region Constructors, destructors, and (potentially) related helpers
      /// <summary>
      /// Constructor: initializes this managed proxy from an existing native SpatialElementCalculationPoint.
      /// </summary>
      /// <param name="pObject">A native SpatialElementCalculationPoint.</param>
      /// <param name="owned">Determines whether the native object is owned by this proxy.</param>
        internal unsafe SpatialElementCalculationPointProxy(global::SpatialElementCalculationPoint* pObject, [MarshalAsAttribute(UnmanagedType.U1)] bool owned)
          : base((global::SpatialElementCalculationLocation*)pObject, owned)
        {
        }

        /// <summary>
        /// Passes only the pointer, so ownership is left to the base constructor's default.
        /// </summary>
        internal unsafe SpatialElementCalculationPointProxy(global::SpatialElementCalculationPoint* pObject)
          : base((global::SpatialElementCalculationLocation*)pObject)
        {
        }

        #region Destructors and helpers

        private void finalize()
        {
          this.ReleaseUnmanagedResources(true);
        }

        private void destruct()
        {
          this.ReleaseUnmanagedResources(false);
        }

        /// <summary>
        /// Empty here. A subclass overrides it to free its own additions.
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
          // The derived release runs first, then base.Dispose runs in finally. The base itself
          // forwards on to ElementProxy the same way.
          if (disposing)
          {
            try
            {
              this.ReleaseUnmanagedResources(true);
            }
            finally
            {
              base.Dispose(true);
            }
          }
          else
          {
            // Finalizer path passes false down the whole chain.
            try
            {
              this.ReleaseUnmanagedResources(false);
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
