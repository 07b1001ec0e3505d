using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// Proxy class for C++/CLI type ScheduleSortGroupField.
    /// </summary>
    internal class ScheduleSortGroupFieldProxy : IDisposable
    {
        internal unsafe ScheduleSortGroupFieldProxy(global::ScheduleSortGroupField* pObject, bool owned) { if (owned) m_pOwnedObject = pObject; }
        /// <summary>
        /// The address of a cluster of native C/C++ data members owned by this managed instance.
        /// </summary>
        protected unsafe global::ScheduleSortGroupField* m_pOwnedObject;

        #region Constructors, destructors, and (potentially) related helpers
        /// <summary>
        /// Constructor: constructs a value for converting managed calls to native calls.
        /// </summary>
        internal unsafe ScheduleSortGroupFieldProxy(
          ScheduleFieldIdProxy fieldId,
          ScheduleSortOrderProxy sortOrder)
        {
            // Every constructor allocates a new native sort or group field that this proxy owns.
            this.m_pOwnedObject = global::Module1.lnw(fieldId,
              sortOrder);
        }

        /// <summary>
        /// Uses only the field id; the sort order is left to the native default.
        /// </summary>
        internal unsafe ScheduleSortGroupFieldProxy(ScheduleFieldIdProxy fieldId)
        {
            this.m_pOwnedObject = global::Module1.lnw(fieldId);
        }

        /// <summary>
        /// Default native object, still owned by this proxy.
        /// </summary>
        internal unsafe ScheduleSortGroupFieldProxy()
        {
            this.m_pOwnedObject = global::Module1.lnw();
        }

        /// <summary>
        /// Destructor: cleans up managed resources.
        /// </summary>
        private void finalize()
        {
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
            // A null pointer means the object is already released, so the call does nothing.
            global::ScheduleSortGroupField* pObject = this.m_pOwnedObject;
            if (pObject != null)
            {
                global::ScheduleSortGroupField* pScheduleSortGroupField;
                // Explicit dispose frees the object immediately.
                if (disposing)
                {
                    global::ScheduleSortGroupField* pOwnedObject = pObject;
                    global::Module1.own(pOwnedObject);
                    global::Module1.opq((void*)pOwnedObject);
                }
                else if (global::Module1.qie() != null)
                {
                    // Finalizer with a hospice available: the object is handed over instead of
                    // being freed on the finalizer thread.
                    global::DiscardedObjectsHospice* pHospice = global::Module1.oon(global::Module1.qie());
                    pObject = this.m_pOwnedObject;
                    global::Module1.mrl(pHospice, pObject);
                }
                else if (global::Module1.qid())
                {
                    // Direct deletion from the finalizer happens only when qid() is true. If
                    // neither branch applies, the object is not freed here, but the field is still
                    // cleared.
                    pObject = this.m_pOwnedObject;
                    pScheduleSortGroupField = pObject;
                    if (pScheduleSortGroupField != null)
                    {
                        global::Module1.own(pScheduleSortGroupField);
                        global::Module1.opq((void*)pScheduleSortGroupField);
                    }
                }
                // Cleared so a repeat release does nothing.
                this.m_pOwnedObject = null;
            }
        }

        protected unsafe global::ScheduleSortGroupField* getNativeObject()
        {
            // Returns null once the proxy has been released.
            return this.m_pOwnedObject;
        }

        internal unsafe global::ScheduleSortGroupField* getNativeObjectAsScheduleSortGroupField()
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
            // Both paths only release the owned object. The flag picks immediate deletion or
            // deferred handling.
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
