/*
 * Wraps a native horizontal alignment, the plan-view sequence of curves, without owning it.
 * Queries such as Length, Area2D and the closed or disconnected checks forward to native code.
 * AddCurve, ReplaceCurve, RemoveAllCurves and Reverse change the native object in place and report
 * results as StatusCode values, which StatusCodes sorts into success, warning or failure.
 * Alignment3d hands out these wrappers from its Horizontal property.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Gardenia.AlignmentCLR
{
    unsafe public partial class HAlignment : ICppInstance, IDisposable
    {
        public Gardenia.Alignment.HAlignment* NativePtr { get; set; }

        public virtual IntPtr __Instance
        {
            get => new IntPtr(NativePtr);
            set => NativePtr = (Gardenia.Alignment.HAlignment*)value.ToPointer();
        }

        /// <summary>
        /// Borrows the pointer. Several wrappers may share one native object, and a change through
        /// one is seen through all.
        /// </summary>
        public HAlignment(Gardenia.Alignment.HAlignment* native)
        {
            __ownsNativeInstance = false;
            NativePtr = native;
        }

        public static HAlignment __CreateInstance(IntPtr native)
        {
            return new HAlignment((Gardenia.Alignment.HAlignment*)native);
        }

        public bool Empty
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => NativeMethods.HAlignmentEmpty(NativePtr);
        }

        public double Length => NativeMethods.HAlignmentLength(NativePtr);

        public double Area2D => NativeMethods.HAlignmentArea2D(NativePtr);

        public bool IsClosedGeometry
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => NativeMethods.HAlignmentIsClosedGeometry(NativePtr);
        }

        public bool ContainsDisconnectedCurves
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => NativeMethods.HAlignmentContainsDisconnectedCurves(NativePtr);
        }

        protected bool __ownsNativeInstance;

        [return: MarshalAs(UnmanagedType.U1)]
        [SpecialName]
        public static bool op_Equality(HAlignment __op, HAlignment rhs)
        {
            // Two nulls are equal and one null is unequal. HAlignmentEquals runs only when both
            // wrappers are non-null.
            if (ReferenceEquals(__op, null) || ReferenceEquals(rhs, null))
                return ReferenceEquals(__op, null) && ReferenceEquals(rhs, null);
            var areEqual = NativeMethods.HAlignmentEquals(__op.NativePtr, rhs.NativePtr);
            return areEqual;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // An argument that is not an HAlignment becomes null and compares unequal.
            return op_Equality(this, obj as HAlignment);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasChanges(HAlignment sourceHAlignment)
        {
            // Compares this alignment with sourceHAlignment in native code; a null source throws
            // before any native call.
            if (ReferenceEquals(sourceHAlignment, null))
                throw new ArgumentNullException("sourceHAlignment", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = sourceHAlignment.NativePtr;
            var __ret = NativeMethods.HAlignmentHasChanges(NativePtr, __arg0);
            return __ret;
        }

        /// <summary>
        /// The curve is passed by pointer. The native int result is cast to StatusCode unchanged,
        /// so values below 100 mean success and 1 through 99 mean a warning.
        /// </summary>
        public StatusCode AddCurve(HCurve curve)
        {
            if (ReferenceEquals(curve, null))
                throw new ArgumentNullException("curve", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = curve.NativePtr;
            var __ret = NativeMethods.HAlignmentAddCurve(NativePtr, __arg0);
            return (StatusCode)__ret;
        }

        /// <summary>
        /// Follows the same null check and status convention as AddCurve.
        /// </summary>
        public StatusCode ReplaceCurve(HCurve curve)
        {
            if (ReferenceEquals(curve, null))
                throw new ArgumentNullException("curve", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = curve.NativePtr;
            var __ret = NativeMethods.HAlignmentReplaceCurve(NativePtr, __arg0);
            return (StatusCode)__ret;
        }

        public void RemoveAllCurves()
        {
            NativeMethods.HAlignmentRemoveAllCurves(NativePtr);
        }

        public void Reverse()
        {
            NativeMethods.HAlignmentReverse(NativePtr);
        }

        /// <summary>
        /// The distance is passed through unchanged and curve is handed to native code by pointer.
        /// Check the returned status with StatusCodes.Succeeded before relying on curve.
        /// </summary>
        public StatusCode GetCurveAtDistance(double distance, HCurve curve)
        {
            if (ReferenceEquals(curve, null))
                throw new ArgumentNullException("curve", "Cannot be null because it is a C++ reference (&).");
            var __arg1 = curve.NativePtr;
            var __ret = NativeMethods.HAlignmentGetCurveAtDistance(NativePtr, distance, __arg1);
            return (StatusCode)__ret;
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
