/*
 * Wraps native tessellation settings held in a 24-byte native object. The three public
 * constructors allocate and own their native memory. They build it from another instance, from a
 * distance increment, or from a segment count, each with a minimum distance. The pointer
 * constructor only borrows memory. The read-only properties query native code, and Dispose frees
 * the memory only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Gardenia.AlignmentCLR
{
    unsafe public partial class TessellationOptions : ICppInstance, IDisposable
    {
        public Gardenia.Alignment.TessellationOptions* NativePtr { get; set; }

        public virtual IntPtr __Instance
        {
            get => new IntPtr(NativePtr);
            set => NativePtr = (Gardenia.Alignment.TessellationOptions*)value.ToPointer();
        }

        /// <summary>
        /// Builds an owned, independent native copy of other's settings. A null argument throws
        /// before any allocation.
        /// </summary>
        public TessellationOptions(TessellationOptions other)
        {
            __ownsNativeInstance = true;
            if (ReferenceEquals(other, null))
                throw new ArgumentNullException("other", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = other.NativePtr;
            // 24 bytes must match the native object size, and the same size is passed to delete.
            // The finally block frees the block if construction throws.
            var __mem = (Gardenia.Alignment.TessellationOptions*)NativeMethods.@new(24ul);
            var __constructed = false;
            Gardenia.Alignment.TessellationOptions* __ret;
            try
            {
                __ret = __mem != null ? NativeMethods.TessellationOptionsConstruct(__mem, __arg0) : null;
                __constructed = true;
            }
            finally
            {
                if (!__constructed)
                    NativeMethods.delete(__mem, 24ul);
            }
            NativePtr = __ret;
        }

        /// <summary>
        /// Overload resolution picks between this constructor and the uint one. A literal such as
        /// 10 binds to the uint overload, while 10.0 binds here.
        /// </summary>
        public TessellationOptions(double distanceIncrement, double minDistance)
        {
            __ownsNativeInstance = true;
            var __mem = (Gardenia.Alignment.TessellationOptions*)NativeMethods.@new(24ul);
            var __constructed = false;
            Gardenia.Alignment.TessellationOptions* __ret;
            try
            {
                // A null allocation leaves NativePtr null without calling the native constructor.
                __ret = __mem != null ? NativeMethods.TessellationOptionsConstruct(__mem, distanceIncrement, minDistance) : null;
                __constructed = true;
            }
            finally
            {
                if (!__constructed)
                    NativeMethods.delete(__mem, 24ul);
            }
            NativePtr = __ret;
        }

        /// <summary>
        /// Builds settings from a segment count; the native constructor decides how that count is
        /// used.
        /// </summary>
        public TessellationOptions(uint segmentsOnNonLines, double minDistance)
        {
            __ownsNativeInstance = true;
            var __mem = (Gardenia.Alignment.TessellationOptions*)NativeMethods.@new(24ul);
            var __constructed = false;
            Gardenia.Alignment.TessellationOptions* __ret;
            try
            {
                __ret = __mem != null ? NativeMethods.TessellationOptionsConstruct(__mem, segmentsOnNonLines, minDistance) : null;
                __constructed = true;
            }
            finally
            {
                if (!__constructed)
                    NativeMethods.delete(__mem, 24ul);
            }
            NativePtr = __ret;
        }

        public TessellationOptions(Gardenia.Alignment.TessellationOptions* native)
        {
            // Borrowed pointer: Dispose will not delete it.
            __ownsNativeInstance = false;
            NativePtr = native;
        }

        public static TessellationOptions __CreateInstance(IntPtr native)
        {
            return new TessellationOptions((Gardenia.Alignment.TessellationOptions*)native);
        }

        /// <summary>
        /// Resetting NativePtr to null after delete makes a second call return early.
        /// </summary>
        void DeleteNative()
        {
            if (NativePtr == null)
                return;
            NativeMethods.delete(NativePtr, 24ul);
            NativePtr = null;
        }

        public uint SegmentsOnNonLines => NativeMethods.TessellationOptionsSegmentsOnNonLines(NativePtr);

        public double MinDistance => NativeMethods.TessellationOptionsMinDistance(NativePtr);

        public double DistanceIncrement => NativeMethods.TessellationOptionsDistanceIncrement(NativePtr);

        protected bool __ownsNativeInstance;

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both conditions are required, so disposing a borrowed wrapper leaves the native
            // object alive.
            if (disposing && __ownsNativeInstance)
                DeleteNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
