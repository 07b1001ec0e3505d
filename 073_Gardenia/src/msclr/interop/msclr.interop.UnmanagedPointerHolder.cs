/*
 * Marshal-context node holding a native byte array. Both dispose paths hand the pointer to
 * NativeMethods.DeleteArray: the disposing branch calls it directly and the other goes through
 * Release, so the effect is the same.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class UnmanagedPointerHolder : context_node_base, IDisposable
    {
        unsafe sbyte* _ptr;

        private unsafe void Release()
        {
            NativeMethods.DeleteArray(_ptr);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                NativeMethods.DeleteArray(_ptr);
            }
            else
            {
                Release();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
