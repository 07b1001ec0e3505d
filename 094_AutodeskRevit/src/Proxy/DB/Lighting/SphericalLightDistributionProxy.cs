using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using Autodesk.Revit.DB;


namespace Autodesk.Revit.Proxy.DB.Lighting
{
    /// <summary>
    /// Proxy class for C++/CLI type SphericalLightDistribution.
    /// </summary>
    internal class SphericalLightDistributionProxy : LightDistributionProxy
    {
        #region Constructors, destructors, and (potentially) related helpers
      /// <summary>
      /// Constructor: initializes this managed proxy from an existing native SphericalLightDistribution.
      /// </summary>
      /// <param name="pObject">A native SphericalLightDistribution.</param>
      /// <param name="owned">Determines whether the native object is owned by this proxy.</param>
        internal unsafe SphericalLightDistributionProxy(global::SphericalLightDistribution* pObject, [MarshalAsAttribute(UnmanagedType.U1)] bool owned)
          : base((global::LightDistribution*)pObject, owned)
        {
        }

        /// <summary>
        /// Passes only the pointer, so ownership is left to the base constructor's default.
        /// </summary>
        internal unsafe SphericalLightDistributionProxy(global::SphericalLightDistribution* pObject)
          : base((global::LightDistribution*)pObject)
        {
        }

        /// <summary>
        /// Constructor: initializes this managed proxy from an existing SphericalLightDistributionProxy.
        /// </summary>
        /// <param name="other">A SphericalLightDistributionProxy instance.</param>
        internal unsafe SphericalLightDistributionProxy(SphericalLightDistributionProxy other)
          : base((global::LightDistribution*) global::Module1.lol(other), true)
        {
        }

        /// <summary>
        /// Creates a default native distribution and owns it, so disposing this proxy frees it.
        /// </summary>
        internal unsafe SphericalLightDistributionProxy()
          : base((global::LightDistribution*) global::Module1.lol(), true)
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
