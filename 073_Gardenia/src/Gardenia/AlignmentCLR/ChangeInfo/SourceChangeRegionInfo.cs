/*
 * Wraps a native source-change-region object so managed code can ask whether a distance falls
 * inside that region. A wrapper either allocates and builds its own native object (default and
 * copy constructors) or adopts an existing pointer (pointer constructor or __CreateInstance), and
 * __ownsNativeInstance records which. IsValid and IsInSourceChangeRegion both work through
 * nativeInstance, so that pointer must be set and live before either is used. Dispose(true) hands
 * cleanup to DisposeNative.
 */
namespace Gardenia.AlignmentCLR.ChangeInfo
{
    using global::System;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// <para>Contains info clients need to determine if their positions</para>
    /// <para>(their z position specifically) are in the source change region.</para>
    /// <para>Provide a distance to this class to determine if it meets the </para>
    /// <para>criteria for being in the source change region.</para>
    /// </summary>
    public unsafe partial class SourceChangeRegionInfo : ICppInstance, IDisposable
    {
        /// <summary>
        /// Native object that every member reads or calls through; it is null when an owning
        /// constructor got a null block back from Module1.@new.
        /// </summary>
        private Gardenia.Alignment.ChangeInfo.SourceChangeRegionInfo* nativeInstance;
        
        /// <summary>
        /// True only for the two constructors that allocate their own native object; the
        /// pointer-adopting constructor sets it false, and later setting NativePtr or __Instance
        /// does not change it.
        /// </summary>
        protected bool __ownsNativeInstance;
        
        public Gardenia.Alignment.ChangeInfo.SourceChangeRegionInfo* NativePtr
        {
            get
            {
                return nativeInstance;
            }
            
            set
            {
                nativeInstance = value;
            }
        }
        
        public virtual IntPtr __Instance
        {
            get
            {
                return new IntPtr(nativeInstance);
            }
            set
            {
                nativeInstance = (Gardenia.Alignment.ChangeInfo.SourceChangeRegionInfo*) value.ToPointer();
            }
        }
        
        public SourceChangeRegionInfo(SourceChangeRegionInfo _0)
        {
            __ownsNativeInstance = true;
            if (_0 is null)
            {
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            }
            
            Gardenia.Alignment.ChangeInfo.SourceChangeRegionInfo* ptr0 = _0.nativeInstance;
            // Allocates 104 bytes and builds the native object from _0's native object. If the
            // construct call throws, __allocated stays false and the finally block frees the block
            // with the same 104-byte size. A null allocation is recorded as allocated, so nothing
            // is freed.
            var __native = (Gardenia.Alignment.ChangeInfo.SourceChangeRegionInfo*) Module1.@new(104ul);
            bool __allocated = false;
            try
            {
                if (__native != null)
                {
                    nativeInstance = Module1.ConstructSourceChangeRegionInfo(__native, ptr0);
                    __allocated = true;
                }
                else
                {
                    nativeInstance = (Gardenia.Alignment.ChangeInfo.SourceChangeRegionInfo*) 0L;
                    __allocated = true;
                }
            }
            finally
            {
                if (!__allocated)
                {
                    Module1.delete((void*) __native, 104ul);
                }
            }
        }
        
        /// <summary>
        /// Same allocate-then-construct sequence as the copy constructor, but the native object is
        /// built with no source object.
        /// </summary>
        public SourceChangeRegionInfo()
        {
            __ownsNativeInstance = true;
            var __native = (Gardenia.Alignment.ChangeInfo.SourceChangeRegionInfo*) Module1.@new(104ul);
            bool __allocated = false;
            try
            {
                if (__native != null)
                {
                    nativeInstance = Module1.ConstructSourceChangeRegionInfo(__native);
                    __allocated = true;
                }
                else
                {
                    nativeInstance = (Gardenia.Alignment.ChangeInfo.SourceChangeRegionInfo*) 0L;
                    __allocated = true;
                }
            }
            finally
            {
                if (!__allocated)
                {
                    Module1.delete((void*) __native, 104ul);
                }
            }
        }
        
        /// <summary>
        /// Adopts an existing native object without taking ownership; __CreateInstance reaches this
        /// path from a raw IntPtr.
        /// </summary>
        public SourceChangeRegionInfo(Gardenia.Alignment.ChangeInfo.SourceChangeRegionInfo* native)
        {
            __ownsNativeInstance = false;
            nativeInstance = native;
        }
        
        public static SourceChangeRegionInfo __CreateInstance(global::System.IntPtr native)
        {
            return new SourceChangeRegionInfo((Gardenia.Alignment.ChangeInfo.SourceChangeRegionInfo*) native.ToPointer());
        }
        
        public bool IsValid
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Reads the first byte of the native object directly rather than calling a native
                // routine. Any nonzero byte counts as valid, and nativeInstance must be non-null.
                return *(sbyte*)nativeInstance != 0;
            }
        }
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool IsInSourceChangeRegion(double distance)
        {
            return Module1.SourceChangeRegionInfo_IsInSourceChangeRegion(nativeInstance, distance);
        }
        
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Native cleanup runs only on the explicit Dispose path; a false argument does nothing
            // here.
            if (disposing)
            {
                DisposeNative();
            }
        }
        
        public void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
