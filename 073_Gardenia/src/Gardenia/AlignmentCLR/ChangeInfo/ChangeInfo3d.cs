/*
 * Wraps a native change-info record without owning it. Empty asks native code whether the record
 * is empty. HasHCurveChangeInfo reads the same pointer as horizontal-alignment change info and
 * returns the negation of that object's emptiness.
 */
using System;
using System.Runtime.InteropServices;

namespace Gardenia.AlignmentCLR.ChangeInfo
{
    unsafe public partial class ChangeInfo3d : ICppInstance, IDisposable
    {
        public Gardenia.Alignment.ChangeInfo.ChangeInfo3d* NativePtr { get; set; }

        public virtual IntPtr __Instance
        {
            get => new IntPtr(NativePtr);
            set => NativePtr = (Gardenia.Alignment.ChangeInfo.ChangeInfo3d*)value.ToPointer();
        }

        public ChangeInfo3d(Gardenia.Alignment.ChangeInfo.ChangeInfo3d* native)
        {
            __ownsNativeInstance = false;
            NativePtr = native;
        }

        public static ChangeInfo3d __CreateInstance(IntPtr native)
        {
            return new ChangeInfo3d((Gardenia.Alignment.ChangeInfo.ChangeInfo3d*)native);
        }

        protected bool __ownsNativeInstance;

        public bool Empty
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => NativeMethods.ChangeInfo3dEmpty(NativePtr);
        }

        public bool HasHCurveChangeInfo
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => !NativeMethods.HAlignmentChangeInfoEmpty((Gardenia.Alignment.ChangeInfo.HAlignmentChangeInfo*)NativePtr);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Native release runs only when disposing is true.
            if (disposing)
                DisposeNative();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
