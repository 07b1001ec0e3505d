/*
 * Wraps an existing native solver object. The constructor and __CreateInstance both adopt a given
 * pointer with __ownsNativeInstance false, NativePtr and __Instance expose or replace it, and
 * Dispose(true) passes cleanup to DisposeNative.
 */
namespace Gardenia.AlignmentCLR
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.CompilerServices;

    public unsafe partial class HSolver : ICppInstance, IDisposable
    {
        private Gardenia.Alignment.HSolver* nativeInstance;
        
        protected bool __ownsNativeInstance;
        
        public Gardenia.Alignment.HSolver* NativePtr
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
                nativeInstance = (Gardenia.Alignment.HSolver*) value.ToPointer();
            }
        }
        
        public HSolver(Gardenia.Alignment.HSolver* native)
        {
            __ownsNativeInstance = false;
            nativeInstance = native;
        }
        
        public static HSolver __CreateInstance(global::System.IntPtr native)
        {
            return new HSolver((Gardenia.Alignment.HSolver*) native.ToPointer());
        }

        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeNative();
            }
        }
        
        /// <summary>
        /// Runs the disposing path, then tells the garbage collector not to call a finalizer for
        /// this object afterwards.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
