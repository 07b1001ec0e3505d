using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// Proxy class for C++/CLI type SpotDimension.
    /// </summary>
    internal class SpotDimensionProxy : DimensionProxy
    {
        #region Constructors, destructors, and (potentially) related helpers
      /// <summary>
      /// Constructor: initializes this managed proxy from an existing native SpotElevation.
      /// </summary>
      /// <param name="pObject">A native SpotElevation.</param>
      /// <param name="owned">Determines whether the native object is owned by this proxy.</param>
        internal unsafe SpotDimensionProxy(global::SpotElevation* pObject, [MarshalAsAttribute(UnmanagedType.U1)] bool owned)
          : base((global::Dimension*)pObject, owned)
        {
        }

        /// <summary>
        /// Passes only the pointer, so ownership is left to the base constructor's default.
        /// </summary>
        internal unsafe SpotDimensionProxy(global::SpotElevation* pObject)
          : base((global::Dimension*)pObject)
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
        /// Empty here. A subclass overrides it to free its own additions; the base handles the
        /// dimension.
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
          // The derived release runs first. The finally block makes sure base.Dispose still runs
          // if that release throws.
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
            // Finalizer path passes false at both levels.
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
