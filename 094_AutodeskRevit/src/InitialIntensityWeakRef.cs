/*
 * Holds a native InitialIntensity weak pointer and hands it to Module1.lzg at most once, from
 * either Dispose or the finalizer. Both paths go through Dispose(bool) to deleteWeakPointer, which
 * clears the field in a finally block so any later call finds null and does nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Autodesk.Revit
{

    internal partial class InitialIntensityWeakRef : IDisposable {

        #region Fields
        /// <summary>
        /// Native weak pointer held by this wrapper; null once deleteWeakPointer has run.
        /// </summary>
        private unsafe NativeInitialIntensityWeakPtr* m_weakPtr;
        #endregion

        #region Dispose

        #region Dispose Methods
        ~InitialIntensityWeakRef() {
            Dispose(false);
        }

        private unsafe void deleteWeakPointer()
        {
            try {
                // Copied to a local so the null test and the call use the same value.
                NativeInitialIntensityWeakPtr * weakPtr = m_weakPtr;
                if ( weakPtr != null ) {
                    Module1.lzg(weakPtr, 1u);
                }
            }
            finally {
                // Cleared even if Module1.lzg throws, so the same pointer is never passed a second
                // time.
                m_weakPtr = null;
            }
        }
        #endregion

        #region Revit System Exception Handling
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            deleteWeakPointer();
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion // IDisposable Members

        #endregion
    }
}
