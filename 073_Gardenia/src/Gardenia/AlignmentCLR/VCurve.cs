/*
 * Wraps a native vertical curve and forwards every property and operation to Module1 routines that
 * take nativeInstance, so the wrapper holds no curve data of its own. Properties read type,
 * length, grades and flags. Swap, OffsetX, TrimTo and SetVcurveGeometry change the native curve in
 * place. Equality settles null cases in managed code first and only then compares native objects.
 * The constructor adopts an existing pointer without ownership, and Dispose(true) hands cleanup to
 * DisposeNative.
 */
namespace Gardenia.AlignmentCLR
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.CompilerServices;

    /// <summary>
    /// <para>Provides an enriched interface to the vertical curve concept.</para>
    /// </summary>
    public unsafe partial class VCurve : ICppInstance, IDisposable
    {
        private Gardenia.Alignment.VCurve* nativeInstance;
        
        /// <summary>
        /// Stays false for wrappers built from an existing pointer, which is the only way the
        /// constructor here builds one.
        /// </summary>
        protected bool __ownsNativeInstance;
        
        public Gardenia.Alignment.VCurve* NativePtr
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
                nativeInstance = (Gardenia.Alignment.VCurve*) value.ToPointer();
            }
        }
        
        public VCurve(Gardenia.Alignment.VCurve* native)
        {
            __ownsNativeInstance = false;
            nativeInstance = native;
        }
        
        public static VCurve __CreateInstance(global::System.IntPtr native)
        {
            return new VCurve((Gardenia.Alignment.VCurve*) native.ToPointer());
        }
        
        public VCurveType VCurveType
        {
            get
            {
                // Casts the native integer result to VCurveType; the value is not checked against
                // the enum's defined members.
                return (VCurveType) Module1.VCurve_GetVCurveType(nativeInstance);
            }
        }
        
        /// <summary>
        /// Raw integer curve type, unlike VCurveType, which casts the result to the enum.
        /// </summary>
        public int CurveType
        {
            get
            {
                return Module1.VCurve_GetCurveType(nativeInstance);
            }
        }
        
        public double HorizontalLength
        {
            get
            {
                return Module1.VCurve_GetHorizontalLength(nativeInstance);
            }
        }
        
        public VerticalGradeChangeType GradeChangeType
        {
            get
            {
                return (VerticalGradeChangeType) Module1.VCurve_GetGradeChangeType(nativeInstance);
            }
        }
        
        public double GradeIn
        {
            get
            {
                return Module1.VCurve_GetGradeIn(nativeInstance);
            }
        }
        
        public double GradeOut
        {
            get
            {
                return Module1.VCurve_GetGradeOut(nativeInstance);
            }
        }
        
        public bool IsValid
        {
            // U1 makes the getter return a one-byte bool, matching the native return.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.VCurve_IsValid(nativeInstance);
            }
        }
        
        public bool Reverse
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.VCurve_GetReverse(nativeInstance);
            }
        }
        
        public bool MirrorOverYAxis
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.VCurve_GetMirrorOverYAxis(nativeInstance);
            }
        }
        
        /// <summary>
        /// <para>is equal operator</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator==(VCurve __op, VCurve other)
        {
            // Null handling stays in managed code so a null wrapper's nativeInstance is never
            // read: both null gives true, and exactly one null gives false.
            bool opIsNull = object.ReferenceEquals(__op, null);
            bool otherIsNull = object.ReferenceEquals(other, null);
            if (opIsNull || otherIsNull)
            {
                return opIsNull && otherIsNull;
            }
            
            Gardenia.Alignment.VCurve* ptr0 = __op.nativeInstance;
            Gardenia.Alignment.VCurve* ptr1 = other.nativeInstance;
            // Both operands are non-null here, and the result comes from the native equality
            // routine on the two native objects.
            return Module1.VCurve_Equals(ptr0, ptr1);
        }
        
        /// <summary>
        /// <para>is equal operator</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // obj as VCurve turns a null or non-VCurve argument into null. Since this is not null,
            // the == path then returns false.
            return this == obj as VCurve;
        }
        
        /// <summary>
        /// <para>is unequal operator</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator!=(VCurve __op, VCurve other)
        {
            // Mirrors == for nulls: both null gives false, and exactly one null gives true.
            bool opIsNull = object.ReferenceEquals(__op, null);
            bool otherIsNull = object.ReferenceEquals(other, null);
            if (opIsNull || otherIsNull)
            {
                return !(opIsNull && otherIsNull);
            }
            
            Gardenia.Alignment.VCurve* ptr0 = __op.nativeInstance;
            Gardenia.Alignment.VCurve* ptr1 = other.nativeInstance;
            // Uses the native inequality routine rather than negating VCurve_Equals, so the two
            // native routines must agree.
            return Module1.VCurve_NotEquals(ptr0, ptr1);
        }
        
        /// <summary>
        /// <para>swap vertical curve contents with other</para>
        /// </summary>
        public void Swap(VCurve other)
        {
            // The native routine takes a reference, so null is rejected before
            // other.nativeInstance is read.
            if (other is null)
            {
                throw new global::System.ArgumentNullException("other", "Cannot be null because it is a C++ reference (&).");
            }
            
            Gardenia.Alignment.VCurve* ptr0 = other.nativeInstance;
            // Exchanges the contents of the two native curves; each wrapper keeps its own
            // nativeInstance pointer.
            Module1.VCurve_Swap(nativeInstance, ptr0);
        }
        
        public void OffsetX(double distance)
        {
            // Passes the distance straight to the native routine. Nothing is returned, so no
            // failure is reported here.
            Module1.VCurve_OffsetX(nativeInstance, distance);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public bool TrimTo(double distance, [MarshalAs(UnmanagedType.U1)] bool trimStart)
        {
            // Returns the native routine's bool result, with trimStart passed through as a
            // one-byte bool.
            return Module1.VCurve_TrimTo(nativeInstance, distance, trimStart);
        }
        
        public void SetVcurveGeometry(VCurve other)
        {
            // Same null rule as Swap: other must be non-null because the native routine takes a
            // reference.
            if (other is null)
            {
                throw new global::System.ArgumentNullException("other", "Cannot be null because it is a C++ reference (&).");
            }
            
            Gardenia.Alignment.VCurve* ptr0 = other.nativeInstance;
            Module1.VCurve_SetVcurveGeometry(nativeInstance, ptr0);
        }
        
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeNative();
            }
        }
        
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
