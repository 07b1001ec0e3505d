/*
 * Gives a native ScheduleField a managed handle that either owns the object through m_pOwnedObject
 * or reaches it through the m_wpRefObject weak handle. getNativeObject and IsValidObject check the
 * owned pointer first and fall back to the weak handle. ReleaseUnmanagedResources frees or hands
 * off only the owned pointer, then clears it so repeat calls do nothing. Dispose(true) also
 * disposes the weak handle afterwards.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using Autodesk.Revit.DB;
using Autodesk.Revit;

namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// Proxy class for C++/CLI type ScheduleField.
    /// </summary>
    internal class ScheduleFieldProxy : IDisposable
    {
        /// <summary>
        /// The pointer is stored only when owned is true. With owned false, m_pOwnedObject stays
        /// null and every lookup goes through m_wpRefObject.
        /// </summary>
        internal unsafe ScheduleFieldProxy(global::ScheduleField* pObject, bool owned = false) { if (owned) m_pOwnedObject = pObject; }
        /// <summary>
        /// Weak handle used whenever no owned pointer is held. Its getValidPtr runs
        /// validateManagedInstance and validateNativeInstance around the lookup.
        /// </summary>
        protected readonly WeakPointerHandle m_wpRefObject;

        /// <summary>
        /// Non-null only while this proxy owns the native object. It is reset to null after
        /// release.
        /// </summary>
        protected unsafe global::ScheduleField* m_pOwnedObject;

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
        /// Deallocates (when owned) the native object and/or cleans up other unmanaged resources (when any).
        /// </summary>
        /// <param name="disposing">true if the release is due to disposal; otherwise false.</param>
        internal virtual unsafe void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only an owned pointer is released; a proxy built with owned false skips the whole
            // block.
            global::ScheduleField* pObject = this.m_pOwnedObject;
            if (pObject != null)
            {
                global::ScheduleField* pScheduleField;
                // On the disposing path the object is freed right away with pbx followed by opk.
                if (disposing)
                {
                    global::ScheduleField* pOwnedObject = pObject;
                    global::Module1.pbx(pOwnedObject);
                    global::Module1.opk((void*)pOwnedObject);
                }
                else if (global::Module1.qie() != null)
                {
                    // If qie returns non-null, the pointer goes to the DiscardedObjectsHospice
                    // that oon returns, and is not freed here.
                    global::DiscardedObjectsHospice* pHospice = global::Module1.oon(global::Module1.qie());
                    pObject = this.m_pOwnedObject;
                    global::Module1.mqa(pHospice, pObject);
                }
                else if (global::Module1.qid())
                {
                    // If qie is null but qid is true, it falls back to the same pbx and opk pair
                    // used on the disposing path.
                    pObject = this.m_pOwnedObject;
                    pScheduleField = pObject;
                    if (pScheduleField != null)
                    {
                        global::Module1.pbx(pScheduleField);
                        global::Module1.opk((void*)pScheduleField);
                    }
                }
                // Cleared on every branch, including when neither qie nor qid applies and nothing
                // was freed, so a second call finds null and does nothing.
                this.m_pOwnedObject = null;
            }
        }

        public unsafe bool IsValidObject
        {
          [return: MarshalAsAttribute(UnmanagedType.U1)] get
          {
            bool isValidObject;
            // An owned pointer counts as valid without consulting the weak handle.
            if (this.m_pOwnedObject != null)
              isValidObject = true;
            else
              isValidObject = this.m_wpRefObject.isValid();
            return isValidObject;
          }
        }

        protected unsafe global::ScheduleField* getNativeObject()
        {
            global::ScheduleField* scheduleFieldPtr = this.m_pOwnedObject;
            global::ScheduleField* pScheduleField;
            // Owned pointer wins. Otherwise the weak handle's checked lookup supplies the pointer.
            if (scheduleFieldPtr != null)
            {
                pScheduleField = scheduleFieldPtr;
            }
            else
            {
                pScheduleField = this.m_wpRefObject.getValidPtr();
            }
            return pScheduleField;
        }

        internal unsafe global::ScheduleField* getNativeObjectAsScheduleField()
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
            if (disposing)
            {
                try
                {
                    this.ReleaseUnmanagedResources(true);
                }
                finally
                {
                    // In finally, so the weak handle is disposed even if the native release
                    // throws.
                    this.m_wpRefObject.Dispose();
                }
            }
            else
            {
                // The non-disposing path releases native state only and leaves the managed weak
                // handle alone.
                this.ReleaseUnmanagedResources(false);
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            // Stops the garbage collector from running the finalizer after an explicit dispose has
            // already released everything.
            GC.SuppressFinalize((object)this);
        }

        #endregion

    }
}
