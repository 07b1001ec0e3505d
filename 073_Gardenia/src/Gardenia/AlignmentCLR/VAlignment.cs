/*
 * Wraps a native vertical alignment, the profile of curves along a horizontal alignment, without
 * owning it. Its queries and edits mirror HAlignment: curves are added, replaced, cleared or found
 * by distance through native calls, and results come back as StatusCode values. It also trims the
 * profile and reverses it against a horizontal length. GetAdjustedVAlignment takes a source and a
 * target horizontal/vertical pair and runs one native adjustment over them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Gardenia.AlignmentCLR
{
    unsafe public partial class VAlignment : ICppInstance, IDisposable
    {
        public Gardenia.Alignment.VAlignment* NativePtr { get; set; }

        public virtual IntPtr __Instance
        {
            get => new IntPtr(NativePtr);
            set => NativePtr = (Gardenia.Alignment.VAlignment*)value.ToPointer();
        }

        /// <summary>
        /// Borrows the pointer; disposal never deletes it through this wrapper.
        /// </summary>
        public VAlignment(Gardenia.Alignment.VAlignment* native)
        {
            __ownsNativeInstance = false;
            NativePtr = native;
        }

        public static VAlignment __CreateInstance(IntPtr native)
        {
            return new VAlignment((Gardenia.Alignment.VAlignment*)native);
        }

        public bool Empty
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => NativeMethods.VAlignmentEmpty(NativePtr);
        }

        public double Length => NativeMethods.VAlignmentLength(NativePtr);

        public bool ContainsDisconnectedCurves
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => NativeMethods.VAlignmentContainsDisconnectedCurves(NativePtr);
        }

        protected bool __ownsNativeInstance;

        [return: MarshalAs(UnmanagedType.U1)]
        [SpecialName]
        public static bool op_Equality(VAlignment __op, VAlignment rhs)
        {
            // Two nulls are equal and one null is unequal. VAlignmentEquals runs only when both
            // wrappers are non-null.
            if (ReferenceEquals(__op, null) || ReferenceEquals(rhs, null))
                return ReferenceEquals(__op, null) && ReferenceEquals(rhs, null);
            var areEqual = NativeMethods.VAlignmentEquals(__op.NativePtr, rhs.NativePtr);
            return areEqual;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            return op_Equality(this, obj as VAlignment);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasChanges(VAlignment sourceVAlignment)
        {
            // Compares with sourceVAlignment in native code. A null source throws before any
            // native call.
            if (ReferenceEquals(sourceVAlignment, null))
                throw new ArgumentNullException("sourceVAlignment", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = sourceVAlignment.NativePtr;
            var __ret = NativeMethods.VAlignmentHasChanges(NativePtr, __arg0);
            return __ret;
        }

        /// <summary>
        /// The curve is passed by pointer. The native int result becomes a StatusCode: below 100
        /// means success, and 1 through 99 means a warning.
        /// </summary>
        public StatusCode AddCurve(VCurve curve)
        {
            if (ReferenceEquals(curve, null))
                throw new ArgumentNullException("curve", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = curve.NativePtr;
            var __ret = NativeMethods.VAlignmentAddCurve(NativePtr, __arg0);
            return (StatusCode)__ret;
        }

        /// <summary>
        /// Follows the same null check and status convention as AddCurve.
        /// </summary>
        public StatusCode ReplaceCurve(VCurve curve)
        {
            if (ReferenceEquals(curve, null))
                throw new ArgumentNullException("curve", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = curve.NativePtr;
            var __ret = NativeMethods.VAlignmentReplaceCurve(NativePtr, __arg0);
            return (StatusCode)__ret;
        }

        public void RemoveAllCurves()
        {
            NativeMethods.VAlignmentRemoveAllCurves(NativePtr);
        }

        /// <summary>
        /// Unlike HAlignment.Reverse, this needs a horizontal length, which is passed unchanged to
        /// the native reverse.
        /// </summary>
        public void Reverse(double refHALength)
        {
            NativeMethods.VAlignmentReverse(NativePtr, refHALength);
        }

        /// <summary>
        /// The distance is passed through unchanged and curve is handed over by pointer. Check the
        /// status before relying on curve.
        /// </summary>
        public StatusCode GetCurveAtDistance(double atDistance, VCurve curve)
        {
            if (ReferenceEquals(curve, null))
                throw new ArgumentNullException("curve", "Cannot be null because it is a C++ reference (&).");
            var __arg1 = curve.NativePtr;
            var __ret = NativeMethods.VAlignmentGetCurveAtDistance(NativePtr, atDistance, __arg1);
            return (StatusCode)__ret;
        }

        /// <summary>
        /// xTrim and trimStart go straight to native code without any check here. The returned
        /// status says whether the trim applied.
        /// </summary>
        public StatusCode TrimTo(double xTrim, [MarshalAs(UnmanagedType.U1)] bool trimStart)
        {
            var __ret = NativeMethods.VAlignmentTrimTo(NativePtr, xTrim, trimStart);
            return (StatusCode)__ret;
        }

        /// <summary>
        /// All four arguments are checked in order before anything else. The first null one throws,
        /// and no native call is made.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetAdjustedVAlignment(HAlignment hAlignmentSource, VAlignment vAlignmentSource, HAlignment hAlignmentTarget, VAlignment vAlignmentTarget)
        {
            if (ReferenceEquals(hAlignmentSource, null))
                throw new ArgumentNullException("hAlignmentSource", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = hAlignmentSource.NativePtr;
            if (ReferenceEquals(vAlignmentSource, null))
                throw new ArgumentNullException("vAlignmentSource", "Cannot be null because it is a C++ reference (&).");
            var __arg1 = vAlignmentSource.NativePtr;
            if (ReferenceEquals(hAlignmentTarget, null))
                throw new ArgumentNullException("hAlignmentTarget", "Cannot be null because it is a C++ reference (&).");
            var __arg2 = hAlignmentTarget.NativePtr;
            if (ReferenceEquals(vAlignmentTarget, null))
                throw new ArgumentNullException("vAlignmentTarget", "Cannot be null because it is a C++ reference (&).");
            var __arg3 = vAlignmentTarget.NativePtr;
            // The native function gets the four pointers in the order source H, source V, target
            // H, target V, and its bool result is returned as is.
            var __ret = NativeMethods.VAlignmentGetAdjusted(__arg0, __arg1, __arg2, __arg3);
            return __ret;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path calls DisposeNative.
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
