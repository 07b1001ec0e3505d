using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using Autodesk.Revit.DB;


namespace Autodesk.Revit.Proxy.DB.Lighting
{
    /// <summary>
    /// Proxy class for C++/CLI type RectangleLightShape.
    /// </summary>
    internal class RectangleLightShapeProxy : LightShapeProxy
    {
        #region Constructors, destructors, and (potentially) related helpers
      /// <summary>
      /// Constructor: initializes this managed proxy from an existing native RectangleLightShape.
      /// </summary>
      /// <param name="pObject">A native RectangleLightShape.</param>
      /// <param name="owned">Determines whether the native object is owned by this proxy.</param>
        internal unsafe RectangleLightShapeProxy(global::RectangleLightShape* pObject, [MarshalAsAttribute(UnmanagedType.U1)] bool owned)
          : base((global::LightShape*)pObject, owned)
        {
        }

        /// <summary>
        /// Passes only the pointer, so ownership is left to the base constructor's default.
        /// </summary>
        internal unsafe RectangleLightShapeProxy(global::RectangleLightShape* pObject)
          : base((global::LightShape*)pObject)
        {
        }

        /// <summary>
        /// Constructor: initializes this managed proxy from an existing RectangleLightShapeProxy.
        /// </summary>
        /// <param name="other">A RectangleLightShapeProxy instance.</param>
        internal unsafe RectangleLightShapeProxy(RectangleLightShapeProxy other)
          : base((global::LightShape*) global::Module1.llq(other), true)
        {
        }

        /// <summary>
        /// Creates a new native shape from the emit length and width and owns it. The values go to
        /// the native side unchecked here.
        /// </summary>
        internal unsafe RectangleLightShapeProxy(double emitLength, double emitWidth)
          : base((global::LightShape*) global::Module1.llq(emitLength, emitWidth), true)
        {
        }

        /// <summary>
        /// Creates a default native shape and owns it, so disposing this proxy frees it.
        /// </summary>
        internal unsafe RectangleLightShapeProxy()
          : base((global::LightShape*) global::Module1.llq(), true)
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
          // The derived release runs first. The finally block makes sure base.Dispose still frees
          // the shape if it throws.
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
