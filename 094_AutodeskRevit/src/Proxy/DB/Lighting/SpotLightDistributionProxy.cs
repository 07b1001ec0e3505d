using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using Autodesk.Revit.DB;


namespace Autodesk.Revit.Proxy.DB.Lighting
{
    /// <summary>
    /// Proxy class for C++/CLI type SpotLightDistribution.
    /// </summary>
    internal class SpotLightDistributionProxy : LightDistributionProxy
    {
        #region Constructors, destructors, and (potentially) related helpers
      /// <summary>
      /// Constructor: initializes this managed proxy from an existing native SpotLightDistribution.
      /// </summary>
      /// <param name="pObject">A native SpotLightDistribution.</param>
      /// <param name="owned">Determines whether the native object is owned by this proxy.</param>
        internal unsafe SpotLightDistributionProxy(global::SpotLightDistribution* pObject, [MarshalAsAttribute(UnmanagedType.U1)] bool owned)
          : base((global::LightDistribution*)pObject, owned)
        {
        }

        /// <summary>
        /// Passes only the pointer, so ownership is left to the base constructor's default.
        /// </summary>
        internal unsafe SpotLightDistributionProxy(global::SpotLightDistribution* pObject)
          : base((global::LightDistribution*)pObject)
        {
        }

        /// <summary>
        /// Constructor: initializes this managed proxy from an existing SpotLightDistributionProxy.
        /// </summary>
        /// <param name="other">A SpotLightDistributionProxy instance.</param>
        internal unsafe SpotLightDistributionProxy(SpotLightDistributionProxy other)
          : base((global::LightDistribution*) global::Module1.low(other), true)
        {
        }

        /// <summary>
        /// Creates a new native distribution from the beam, field and tilt angles and owns it. The
        /// angles go to the native side unchecked here.
        /// </summary>
        internal unsafe SpotLightDistributionProxy(double spotBeamAngle, double spotFieldAngle, double tiltAngle)
          : base((global::LightDistribution*) global::Module1.low(spotBeamAngle, spotFieldAngle, tiltAngle), true)
        {
        }

        /// <summary>
        /// Creates a default native distribution and owns it.
        /// </summary>
        internal unsafe SpotLightDistributionProxy()
          : base((global::LightDistribution*) global::Module1.low(), true)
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
          // The derived release runs before base.Dispose, and finally makes sure the base still
          // frees the distribution.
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
