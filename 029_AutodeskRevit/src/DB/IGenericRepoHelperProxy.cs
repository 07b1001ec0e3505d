/*
 * Presents a native IGenericRepoHelperNativeWrapper as the managed IGenericRepoHelper interface.
 * The constructor keeps the wrapper in m_proxy. Both getters return that same reference.
 * Dispose(true) forwards disposal to the wrapper and then suppresses finalization. Dispose(false)
 * reaches ReleaseUnmanagedResources with false and releases nothing.
 */
namespace Autodesk.Revit.DB
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    using Autodesk.Revit.Proxy.DB;

    internal partial class IGenericRepoHelperProxy : IGenericRepoHelper, IDisposable
    {
        internal IGenericRepoHelperProxy(object pNativeWrapper)
        {
            // The as cast leaves m_proxy null when the argument is not an
            // IGenericRepoHelperNativeWrapper, and disposal then skips it.
            m_proxy = pNativeWrapper as Autodesk.Revit.Proxy.DB.IGenericRepoHelperNativeWrapper;
        }

        private Autodesk.Revit.Proxy.DB.IGenericRepoHelperNativeWrapper m_proxy;
        internal Autodesk.Revit.Proxy.DB.IGenericRepoHelperNativeWrapper getProxy()
        {
            return m_proxy;
        }

        internal Autodesk.Revit.Proxy.DB.IGenericRepoHelperNativeWrapper getProxyAsIGenericRepoHelperBase()
        {
            return m_proxy;
        }

        protected virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only an explicit dispose with a non-null m_proxy releases the native wrapper. The
            // false path does nothing.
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
            // Disposal has already run, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }
    }
}
