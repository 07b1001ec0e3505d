/*
 * Marshal-context node holding a pointer to a native object. Dispose calls Release on both the
 * disposing and non-disposing paths, so release happens however disposal is reached.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    unsafe internal partial class NativeObjectHolder : context_node_base, IDisposable
    {
        std.NativeCppObject* toPtr;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                Release();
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
