/*
 * Marshal-context node that owns an unmanaged UTF-16 copy of a managed string. The constructor
 * allocates the copy and writes its address into the caller's char* slot, and Dispose frees it on
 * either path. The caller's pointer is usable only until this holder is disposed.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class UnicodeStringHolder : context_node_base, IDisposable
    {
        IntPtr _ip;

        public unsafe UnicodeStringHolder(char** _to_object, string _from_object)
        {
            // For a null string, StringToHGlobalUni returns IntPtr.Zero, so the caller gets a null
            // pointer and Release skips the free.
            var _ip = Marshal.StringToHGlobalUni(_from_object);
            this._ip = _ip;
            *_to_object = (char*)(this._ip).ToPointer();
        }

        private void Release()
        {
            if (_ip != IntPtr.Zero)
                Marshal.FreeHGlobal(_ip);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Release();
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
