/*
 * Wraps a LightboxClientManagerProxy in a public disposable class. The proxy is stored at
 * construction and returned by both getters. IsValidObject reads its validity straight from the
 * proxy. Dispose(true) disposes the proxy, while the false path releases nothing.
 */
namespace Autodesk.Revit.DB
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    using Autodesk.Revit.Proxy.DB;

    public partial class LightboxClientManager : IDisposable
    {
        internal Autodesk.Revit.Proxy.DB.LightboxClientManagerProxy getProxy()
        {
            return m_proxy;
        }

        internal Autodesk.Revit.Proxy.DB.LightboxClientManagerProxy getProxyAsLightboxClientManagerProxy()
        {
            return m_proxy;
        }

        protected virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if ((disposing) && (m_proxy != null)) { ((IDisposable)m_proxy).Dispose(); } // native ptr dispose
        }

        /// <summary>
        /// Forwards to the proxy. If the constructor received an object of another type, m_proxy is
        /// null and reading this property throws NullReferenceException.
        /// </summary>
        public bool IsValidObject { [return: MarshalAs(UnmanagedType.U1)] get { return m_proxy.IsValidObject; } }

        internal Autodesk.Revit.Proxy.DB.LightboxClientManagerProxy m_proxy;
        internal LightboxClientManager(object proxy)
        {
            // The as cast stores null when proxy is not a LightboxClientManagerProxy, rather than
            // throwing.
            m_proxy = proxy as Autodesk.Revit.Proxy.DB.LightboxClientManagerProxy;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) { ReleaseUnmanagedResources(true); } // dispose = true
            else
            {
                ReleaseUnmanagedResources(false); // dispose = false
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The proxy has already been disposed, so finalization is suppressed.
            GC.SuppressFinalize(this);
        }
    }
}
