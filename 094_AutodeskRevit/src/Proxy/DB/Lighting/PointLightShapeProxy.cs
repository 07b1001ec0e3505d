using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using Autodesk.Revit.DB;


namespace Autodesk.Revit.Proxy.DB.Lighting
{
    /// <summary>
    /// Proxy class for C++/CLI type PointLightShape.
    /// </summary>
    internal class PointLightShapeProxy : LightShapeProxy
    {
        #region Constructors, destructors, and (potentially) related helpers
      /// <summary>
      /// Constructor: initializes this managed proxy from an existing native PointLightShape.
      /// </summary>
      /// <param name="pObject">A native PointLightShape.</param>
      /// <param name="owned">Determines whether the native object is owned by this proxy.</param>
        internal unsafe PointLightShapeProxy(global::PointLightShape* pObject, [MarshalAsAttribute(UnmanagedType.U1)] bool owned)
          : base((global::LightShape*)pObject, owned)
        {
        }

        /// <summary>
        /// Passes only the pointer, so ownership is left to the base constructor's default.
        /// </summary>
        internal unsafe PointLightShapeProxy(global::PointLightShape* pObject)
          : base((global::LightShape*)pObject)
        {
        }

        /// <summary>
        /// Constructor: initializes this managed proxy from an existing PointLightShapeProxy.
        /// </summary>
        /// <param name="other">A PointLightShapeProxy instance.</param>
        internal unsafe PointLightShapeProxy(PointLightShapeProxy other)
          : base((global::LightShape*) global::Module1.llb(other), true)
        {
        }

        /// <summary>
        /// Creates a new default native shape and owns it, so disposing this proxy frees it.
        /// </summary>
        internal unsafe PointLightShapeProxy()
          : base((global::LightShape*) global::Module1.llb(), true)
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
        /// Empty here. A subclass overrides it to free its own additions before the base frees the
        /// shape.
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
          // runs if it throws.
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
            // Finalizer path passes false to both levels.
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
