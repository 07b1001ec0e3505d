using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// Proxy class for C++/CLI type PointCloudInstance.
    /// </summary>
    internal class PointCloudInstanceProxy : InstanceProxy
    {
        #region Constructors, destructors, and (potentially) related helpers
      /// <summary>
      /// Constructor: initializes this managed proxy from an existing native PointCloudInstance.
      /// </summary>
      /// <param name="pObject">A native PointCloudInstance.</param>
      /// <param name="owned">Determines whether the native object is owned by this proxy.</param>
        internal unsafe PointCloudInstanceProxy(global::PointCloudInstance* pObject, [MarshalAsAttribute(UnmanagedType.U1)] bool owned)
          : base((global::Instance*)pObject, owned)
        {
        }

        /// <summary>
        /// Passes only the pointer, so ownership is left to the base constructor's default.
        /// </summary>
        internal unsafe PointCloudInstanceProxy(global::PointCloudInstance* pObject)
          : base((global::Instance*)pObject)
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
        /// Empty here. A subclass overrides it to free its own additions; the native instance
        /// itself is handled by the base class.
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
          // The derived cleanup runs first. The finally block still runs base.Dispose if that
          // cleanup throws, so the native instance is never skipped.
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
            // Finalizer path: false is passed down, so base cleanup follows its non-disposing
            // rules.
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
