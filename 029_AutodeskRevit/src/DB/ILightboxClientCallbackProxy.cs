/*
 * Presents a native ILightboxClientCallbackNativeWrapper as the managed ILightboxClientCallback
 * interface. The constructor keeps the wrapper in m_proxy, and both getters return that same
 * reference. Dispose(true) disposes the wrapper and suppresses finalization. Dispose(false)
 * releases nothing.
 */
namespace Autodesk.Revit.DB
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    using Autodesk.Revit.Proxy.DB;

    internal partial class ILightboxClientCallbackProxy : ILightboxClientCallback, IDisposable
    {
        internal ILightboxClientCallbackProxy(object pNativeWrapper)
        {
            // The as cast stores null for an argument of any other type, and disposal then skips
            // the native release.
            m_proxy = pNativeWrapper as Autodesk.Revit.Proxy.DB.ILightboxClientCallbackNativeWrapper;
        }

        private Autodesk.Revit.Proxy.DB.ILightboxClientCallbackNativeWrapper m_proxy;
        internal Autodesk.Revit.Proxy.DB.ILightboxClientCallbackNativeWrapper getProxy()
        {
            return m_proxy;
        }

        internal Autodesk.Revit.Proxy.DB.ILightboxClientCallbackNativeWrapper getProxyAsILightboxClientCallbackBase()
        {
            return m_proxy;
        }

        protected virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The native wrapper is disposed only on the explicit path and only when m_proxy is
            // set.
            if ((disposing) && (m_proxy != null)) { ((IDisposable)m_proxy).Dispose(); } // native ptr dispose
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
            // The native wrapper has already been disposed, so finalization is suppressed.
            GC.SuppressFinalize(this);
        }
    }
}
