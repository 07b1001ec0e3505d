/*
 * Proxies a native HemisphericalLightDistribution as a LightDistributionProxy. Constructors given
 * a native pointer forward it with the caller's owned flag, or false by default. The copy and
 * parameterless constructors instead get a new native object from Module1.lee and pass owned as
 * true, so LightDistributionProxy stores it in m_pOwnedObject. Disposal runs this class's empty
 * hook and then, in a finally block, the base Dispose with the same flag.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using Autodesk.Revit.Proxy;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.Cache;
using Autodesk.Revit.Proxy.DB.Characterize;
using Autodesk.Revit.Proxy.DB.Visual;
using Autodesk.Revit.Proxy.DB.Extensibility;
using Autodesk.Revit.Proxy.DB.Analysis;
using Autodesk.Revit.Proxy.DB.Architecture;
using Autodesk.Revit.Proxy.DB.Structure;
using Autodesk.Revit.Proxy.DBExtensions;
using Autodesk.Revit.Proxy.Internal;

namespace Autodesk.Revit.Proxy.DB.Lighting
{
    internal class HemisphericalLightDistributionProxy : LightDistributionProxy {
    
        #region Constructors

        /// <summary>
        /// Owned is forwarded as given; with true the base keeps the pointer as m_pOwnedObject.
        /// </summary>
        internal unsafe HemisphericalLightDistributionProxy(
            HemisphericalLightDistribution* @object,
            [MarshalAs(UnmanagedType.I1)] bool owned)
            : base(
                (LightDistribution*) @object, 
                owned)
        {
        }

        /// <summary>
        /// Uses the base default of owned = false, so LightDistributionProxy does not store the
        /// pointer and reaches the object only through its weak reference.
        /// </summary>
        internal unsafe HemisphericalLightDistributionProxy(
            HemisphericalLightDistribution* @object)
            : base(
                (LightDistribution*) @object)
        {
        }

        /// <summary>
        /// The new native object comes from Module1.lee applied to other and is owned by this
        /// proxy.
        /// </summary>
        internal unsafe HemisphericalLightDistributionProxy(
            HemisphericalLightDistributionProxy other)
            : base(
                (LightDistribution*) Module1.lee(
                    other
                    ),
                true)
        {
        }

        /// <summary>
        /// Also owned: true makes the base constructor store the result of Module1.lee.
        /// </summary>
        internal unsafe HemisphericalLightDistributionProxy()
            : base(
                (LightDistribution*) Module1.lee()
                ,
                true)
        {
        }

        #endregion

        #region Dispose

        #region Dispose Methods
        /// <summary>
        /// Empty hook, declared new here and called only by this class's Dispose(bool).
        /// </summary>
        internal virtual void ReleaseUnmanagedResources(
            [MarshalAs(UnmanagedType.I1)] bool disposing)
        {
        }
        #endregion

        #region Revit System Exception Handling
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(
            [MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            if (disposing) {
                try {
                    ReleaseUnmanagedResources(true);
                }
                finally {
                    // LightDistributionProxy.Dispose(true) runs its release step and then disposes
                    // its weak reference; the finally keeps it running even if the hook throws.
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
