using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.Proxy.DB;

namespace Autodesk.Revit
{
    /// <summary>
    /// Helper class, which manages a weak pointer to a native ScheduleField object.
    /// </summary>
    internal partial class WeakPointerHandle : IDisposable
    {
        /// <summary>
        /// Native weak pointer used for sharing validity state.
        /// </summary>
        private unsafe bml* m_weakPtr;

        #region Destructors, and related helper functions

        /// <summary>
        /// Both dispose paths delete the weak pointer the same way. It holds no managed state, so
        /// it can be freed even from the finalizer.
        /// </summary>
        private void finalize()
        {
            this.deleteWeakPointer();
        }

        private void destruct()
        {
            this.deleteWeakPointer();
        }

        /// <summary>
        /// Function that returns a native pointer to a valid ScheduleField object.
        /// </summary>
        internal unsafe global::ScheduleField* getValidPtr()
        {
            // Checks the weak pointer itself before resolving it.
            global::Module1.validateManagedInstance((void*)this.m_weakPtr);
            global::ScheduleField* pPtr = (global::ScheduleField*)global::Module1.ofn((global::ProxyLink*)this.m_weakPtr);
            // Also checks the resolved object, so callers never get a pointer to a native object
            // that is already gone.
            global::Module1.validateNativeInstance((void*)pPtr);
            return pPtr;
        }

        private unsafe void deleteWeakPointer()
        {
            try
            {
                // Copies the field to a local so the null test and the release call act on the
                // same value.
                bml* weakPtr = this.m_weakPtr;
                if (weakPtr != null)
                {
                    void* value = global::Module1.lza(weakPtr, 1U);
                }
            }
            finally
            {
                // Cleared in finally even if the release throws, so a second Dispose finds null
                // and does nothing.
                this.m_weakPtr = null;
            }
        }

        /// <summary>
        /// Dispose method, which cleans up managed as well as unmanaged resources.
        /// </summary>
        /// <param name="disposing">Determines wheter the function was called from IDisposable.Dispose.</param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                this.finalize();
            else
            {
                this.destruct();
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            // Dispose has already freed the weak pointer, so the finalizer must not run again.
            GC.SuppressFinalize((object)this);
        }

        #endregion
    }
}
