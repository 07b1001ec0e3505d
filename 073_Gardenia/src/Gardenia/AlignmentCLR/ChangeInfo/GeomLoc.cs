/*
 * Wraps a native geometry location, either by borrowing a pointer or by owning a native copy of
 * another GeomLoc. The copy constructor allocates 80 bytes of native memory and copy-constructs
 * into them, and Dispose deletes that copy. DistAlong reads and writes the native memory directly
 * rather than calling a native method.
 */
using System;
using System.Runtime.InteropServices;

namespace Gardenia.AlignmentCLR.ChangeInfo
{
    unsafe public partial class GeomLoc : ICppInstance, IDisposable
    {
        public Gardenia.Alignment.ChangeInfo.GeomLoc* NativePtr { get; set; }

        public virtual IntPtr __Instance
        {
            get => new IntPtr(NativePtr);
            set => NativePtr = (Gardenia.Alignment.ChangeInfo.GeomLoc*)value.ToPointer();
        }

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Marks the new wrapper as owner before the null check, then builds an independent native
        /// copy of the argument's object.
        /// </summary>
        public GeomLoc(GeomLoc _0)
        {
            __ownsNativeInstance = true;
            if (ReferenceEquals(_0, null))
                throw new ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = _0.NativePtr;
            // The 80-byte size is passed to both new and delete, so it must match the native
            // object. If the copy constructor throws, the finally block frees the memory. If the
            // allocation returns null, NativePtr stays null.
            var __mem = (Gardenia.Alignment.ChangeInfo.GeomLoc*)NativeMethods.@new(80ul);
            var __constructed = false;
            Gardenia.Alignment.ChangeInfo.GeomLoc* __ret;
            try
            {
                __ret = __mem != null ? NativeMethods.GeomLocCopyConstruct(__mem, __arg0) : null;
                __constructed = true;
            }
            finally
            {
                if (!__constructed)
                    NativeMethods.delete(__mem, 80ul);
            }
            NativePtr = __ret;
        }

        public GeomLoc(Gardenia.Alignment.ChangeInfo.GeomLoc* native)
        {
            // A borrowed pointer is not owned, so disposing this wrapper does not delete the
            // native object.
            __ownsNativeInstance = false;
            NativePtr = native;
        }

        public static GeomLoc __CreateInstance(IntPtr native)
        {
            return new GeomLoc((Gardenia.Alignment.ChangeInfo.GeomLoc*)native);
        }

        public double DistAlong
        {
            // Reads and writes the double at offset 0 of the native object in place. A null
            // NativePtr faults here.
            get => (*(double*)NativePtr);
            set => (*(double*)NativePtr) = value;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // DeleteNative runs only on the disposing path.
            if (disposing)
                DeleteNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
