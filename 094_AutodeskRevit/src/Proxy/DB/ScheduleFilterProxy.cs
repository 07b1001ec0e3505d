using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// Proxy class for C++/CLI type ScheduleFilter.
    /// </summary>
    internal class ScheduleFilterProxy : IDisposable
    {
        internal unsafe ScheduleFilterProxy(global::ScheduleFilter* pObject, bool owned) { if (owned) m_pOwnedObject = pObject; }
        /// <summary>
        /// The address of a cluster of native C/C++ data members owned by this managed instance.
        /// </summary>
        protected unsafe global::ScheduleFilter* m_pOwnedObject;

        #region Constructors, destructors, and (potentially) related helpers
        /// <summary>
        /// Constructor: constructs a value for converting managed calls to native calls.
        /// </summary>
        internal unsafe ScheduleFilterProxy(
          ScheduleFieldIdProxy fieldId,
          ScheduleFilterTypeProxy filterType,
          ElementIdProxy value)
        {
            // Every constructor allocates a new native filter that this proxy owns. It is freed
            // only through ReleaseUnmanagedResources.
            this.m_pOwnedObject = global::Module1.lna(fieldId,
              filterType,
              value);
        }

        /// <summary>
        /// Same filter with a string comparison value.
        /// </summary>
        internal unsafe ScheduleFilterProxy(
          ScheduleFieldIdProxy fieldId,
          ScheduleFilterTypeProxy filterType,
          string value)
        {
            this.m_pOwnedObject = global::Module1.lna(fieldId,
              filterType, value);
        }

        /// <summary>
        /// Same filter with a double comparison value.
        /// </summary>
        internal unsafe ScheduleFilterProxy(
          ScheduleFieldIdProxy fieldId,
          ScheduleFilterTypeProxy filterType,
          double value)
        {
            this.m_pOwnedObject = global::Module1.lna(fieldId,
              filterType, value);
        }

        /// <summary>
        /// Same filter with an integer comparison value.
        /// </summary>
        internal unsafe ScheduleFilterProxy(
          ScheduleFieldIdProxy fieldId,
          ScheduleFilterTypeProxy filterType,
          int value)
        {
            this.m_pOwnedObject = global::Module1.lna(fieldId,
              filterType, value);
        }

        /// <summary>
        /// Filter with no comparison value.
        /// </summary>
        internal unsafe ScheduleFilterProxy(
          ScheduleFieldIdProxy fieldId,
          ScheduleFilterTypeProxy filterType)
        {
            this.m_pOwnedObject = global::Module1.lna(fieldId,
              filterType);
        }

        /// <summary>
        /// Default native filter, still owned by this proxy.
        /// </summary>
        internal unsafe ScheduleFilterProxy()
        {
            this.m_pOwnedObject = global::Module1.lna();
        }

        /// <summary>
        /// Destructor: cleans up managed resources.
        /// </summary>
        private void finalize()
        {
            // Passes true. Dispose does not call this method; it calls ReleaseUnmanagedResources
            // directly.
            this.ReleaseUnmanagedResources(true);
        }

        /// <summary>
        /// Finalizer: cleans up unmanaged resources.
        /// </summary>
        private void destruct()
        {
            this.ReleaseUnmanagedResources(false);
        }

        /// <summary>
        /// Deallocates (when owned) the native object and/or cleans up other unmanaged resources (when any).
        /// </summary>
        /// <param name="disposing">true if the release is due to disposal; otherwise false.</param>
        internal virtual unsafe void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // A null pointer means the filter is already released, so the whole call does nothing.
            global::ScheduleFilter* pObject = this.m_pOwnedObject;
            if (pObject != null)
            {
                global::ScheduleFilter* pScheduleFilter;
                // Explicit dispose frees the filter immediately.
                if (disposing)
                {
                    global::ScheduleFilter* pOwnedObject = pObject;
                    global::Module1.ozx(pOwnedObject);
                    global::Module1.opm((void*)pOwnedObject);
                }
                else if (global::Module1.qie() != null)
                {
                    // Finalizer with a hospice available: the filter is handed over instead of
                    // being freed on the finalizer thread.
                    global::DiscardedObjectsHospice* pHospice = global::Module1.oon(global::Module1.qie());
                    pObject = this.m_pOwnedObject;
                    global::Module1.mqq(pHospice, pObject);
                }
                else if (global::Module1.qid())
                {
                    // Direct deletion from the finalizer happens only when qid() is true. If
                    // neither branch applies, the filter is not freed here, but the field is still
                    // cleared.
                    pObject = this.m_pOwnedObject;
                    pScheduleFilter = pObject;
                    if (pScheduleFilter != null)
                    {
                        global::Module1.ozx(pScheduleFilter);
                        global::Module1.opm((void*)pScheduleFilter);
                    }
                }
                // Cleared so a repeat release does nothing.
                this.m_pOwnedObject = null;
            }
        }

        protected unsafe global::ScheduleFilter* getNativeObject()
        {
            // Returns null once the proxy has been released. Callers must not use the result after
            // Dispose.
            return this.m_pOwnedObject;
        }

        internal unsafe global::ScheduleFilter* getNativeObjectAsScheduleFilter()
        {
            return this.getNativeObject();
        }

        /// <summary>
        /// Dispose method, which cleans up managed as well as unmanaged resources.
        /// </summary>
        /// <param name="disposing">Determines wheter the function was called from IDisposable.Dispose.</param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths release the owned filter, differing only in the disposing flag. This
            // class has no managed members to dispose.
            if (disposing)
                this.ReleaseUnmanagedResources(true);
            else
            {
                this.ReleaseUnmanagedResources(false);
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            // Already released, so the finalizer must not run.
            GC.SuppressFinalize((object)this);
        }

        #endregion
    }
}
