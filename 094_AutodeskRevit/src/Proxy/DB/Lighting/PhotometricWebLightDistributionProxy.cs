using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using Autodesk.Revit.DB;


namespace Autodesk.Revit.Proxy.DB.Lighting
{
    /// <summary>
    /// Proxy class for C++/CLI type PhotometricWebLightDistribution.
    /// </summary>
    internal class PhotometricWebLightDistributionProxy : LightDistributionProxy
    {
        #region Constructors, destructors, and (potentially) related helpers
      /// <summary>
      /// Constructor: initializes this managed proxy from an existing native PhotometricWebLightDistribution.
      /// </summary>
      /// <param name="pObject">A native PhotometricWebLightDistribution.</param>
      /// <param name="owned">Determines whether the native object is owned by this proxy.</param>
        internal unsafe PhotometricWebLightDistributionProxy(global::PhotometricWebLightDistribution* pObject, [MarshalAsAttribute(UnmanagedType.U1)] bool owned)
          : base((global::LightDistribution*)pObject, owned)
        {
        }

        /// <summary>
        /// Passes only the pointer, so whether the proxy owns the native distribution is left to
        /// the base constructor's default.
        /// </summary>
        internal unsafe PhotometricWebLightDistributionProxy(global::PhotometricWebLightDistribution* pObject)
          : base((global::LightDistribution*)pObject)
        {
        }

        /// <summary>
        /// Constructor: initializes this managed proxy from an existing PhotometricWebLightDistributionProxy.
        /// </summary>
        /// <param name="other">A PhotometricWebLightDistributionProxy instance.</param>
        internal unsafe PhotometricWebLightDistributionProxy(PhotometricWebLightDistributionProxy other)
          : base((global::LightDistribution*) global::Module1.lkl(other), true)
        {
        }

        /// <summary>
        /// Creates a new native distribution from the web file and tilt angle. Passing true makes
        /// this proxy its owner, so disposing the proxy frees it.
        /// </summary>
        internal unsafe PhotometricWebLightDistributionProxy(string photometricWebFile, double tiltAngle)
          : base((global::LightDistribution*) global::Module1.lkl(photometricWebFile, tiltAngle), true)
        {
        }

        #region Destructors and helpers

        /// <summary>
        /// Explicit-dispose path: releases with disposing set to true.
        /// </summary>
        private void finalize()
        {
          this.ReleaseUnmanagedResources(true);
        }

        /// <summary>
        /// Finalizer path: releases with disposing set to false.
        /// </summary>
        private void destruct()
        {
          this.ReleaseUnmanagedResources(false);
        }

        /// <summary>
        /// Empty here. A subclass overrides it to free anything it adds; the base class still frees
        /// the native distribution.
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
          // The derived release always runs before base.Dispose. The finally block makes sure the
          // base still frees the native object if the derived release throws.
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
            // The finalizer path passes false at both levels, so neither level treats this as an
            // explicit dispose.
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
