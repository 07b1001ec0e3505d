namespace Gardenia.AlignmentCLR
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.CompilerServices;

    /// <summary>
    /// <para>Provides an enriched interface to the horizontal curve concept.</para>
    /// </summary>
    public unsafe partial class HCurve : ICppInstance, IDisposable
    {
        /// <summary>
        /// Raw pointer to the native curve; this class only wraps existing native objects, so it
        /// never allocates one itself.
        /// </summary>
        private Gardenia.Alignment.HCurve* nativeInstance;
        
        /// <summary>
        /// Delegate signature for a native callback taking the instance and two strings and
        /// returning a string, marshalled with the Cdecl convention.
        /// </summary>
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate global::System.String Func_Std_BasicString___Internalc__N_std_S_basic_string__C___N_std_S_char_traits__C___N_std_S_allocator__C_IntPtr_IntPtr_IntPtr(global::System.IntPtr __instance, string arg1, string arg2);
        
        protected bool __ownsNativeInstance;
        
        public Gardenia.Alignment.HCurve* NativePtr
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
                nativeInstance = (Gardenia.Alignment.HCurve*) value.ToPointer();
            }
        }
        
        /// <summary>
        /// Non-owning wrapper; the native curve must outlive this object.
        /// </summary>
        public HCurve(Gardenia.Alignment.HCurve* native)
        {
            __ownsNativeInstance = false;
            nativeInstance = native;
        }
        
        public static HCurve __CreateInstance(global::System.IntPtr native)
        {
            return new HCurve((Gardenia.Alignment.HCurve*) native.ToPointer());
        }
        
        /// <summary>
        /// Native curve kind cast to the managed enum, so the two enum definitions must keep the
        /// same numeric values.
        /// </summary>
        public HCurveType HCurveType
        {
            get
            {
                return (HCurveType) Module1.HCurve_GetHCurveType(nativeInstance);
            }
        }
        
        /// <summary>
        /// Same classification as HCurveType but returned as a raw int.
        /// </summary>
        public int CurveType
        {
            get
            {
                return Module1.HCurve_GetCurveType(nativeInstance);
            }
        }
        
        public double Length
        {
            get
            {
                return Module1.HCurve_GetLength(nativeInstance);
            }
        }
        
        public bool IsValid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.HCurve_IsValid(nativeInstance);
            }
        }
        
        /// <summary>
        /// <para>When true, the next geometry caclulation will mirror the plan view geometry</para>
        /// <para>around the y-axis (that is, horzArc.peBrg_ saved as opposed to (360 - horzArc.peBrg_)); </para>
        /// </summary>
        public bool Reverse
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.HCurve_GetReverse(nativeInstance);
            }
        }
        
        /// <summary>
        /// <para>When true, the next geometry caclulation will mirror the plan view geometry</para>
        /// <para>around the y-axis (like in the Y axis); </para>
        /// <para>That is, horzArc.pcE_ = -horzArc.pcE_; </para>
        /// </summary>
        public bool MirrorOverYAxis
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.HCurve_GetMirrorOverYAxis(nativeInstance);
            }
        }
        
        /// <summary>
        /// <para>is equal operator</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator==(HCurve __op, HCurve other)
        {
            // Reference checks come first so that null operands never reach the native comparison;
            // two nulls compare equal and one null compares unequal.
            bool opIsNull = object.ReferenceEquals(__op, null);
            bool otherIsNull = object.ReferenceEquals(other, null);
            if (opIsNull || otherIsNull)
            {
                return opIsNull && otherIsNull;
            }
            
            Gardenia.Alignment.HCurve* ptr0 = __op.nativeInstance;
            Gardenia.Alignment.HCurve* ptr1 = other.nativeInstance;
            // Both operands are non-null here; equality is decided by the native comparison, not
            // by reference identity.
            return Module1.HCurve_Equals(ptr0, ptr1);
        }
        
        /// <summary>
        /// <para>is equal operator</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // A non-HCurve argument becomes null through the as-cast and so compares unequal to
            // this non-null instance.
            return this == obj as HCurve;
        }
        
        /// <summary>
        /// <para>is unequal operator</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator!=(HCurve __op, HCurve other)
        {
            bool opIsNull = object.ReferenceEquals(__op, null);
            bool otherIsNull = object.ReferenceEquals(other, null);
            if (opIsNull || otherIsNull)
            {
                // Mirrors operator== for null operands so that != stays the exact negation when
                // either side is null.
                return !(opIsNull && otherIsNull);
            }
            
            Gardenia.Alignment.HCurve* ptr0 = __op.nativeInstance;
            Gardenia.Alignment.HCurve* ptr1 = other.nativeInstance;
            // Uses a separate native inequality routine rather than negating HCurve_Equals, so both routines
            // must agree.
            return Module1.HCurve_NotEquals(ptr0, ptr1);
        }
        
        /// <summary>
        /// <para>swap horizontal curve contents with other</para>
        /// </summary>
        public void Swap(HCurve other)
        {
            if (other is null)
            {
                throw new global::System.ArgumentNullException("other", "Cannot be null because it is a C++ reference (&).");
            }
            
            Gardenia.Alignment.HCurve* ptr0 = other.nativeInstance;
            // Exchanges contents in place at the native level; both wrappers keep their own
            // pointers.
            Module1.HCurve_Swap(nativeInstance, ptr0);
        }
        
        /// <summary>
        /// <para>set this curves start, mid and end points the same as others of an arc segment</para>
        /// </summary>
        public void SetHcurveGeometry(HCurve other)
        {
            if (other is null)
            {
                throw new global::System.ArgumentNullException("other", "Cannot be null because it is a C++ reference (&).");
            }
            
            Gardenia.Alignment.HCurve* ptr0 = other.nativeInstance;
            // Copies only the start, mid and end point geometry from other; this curve's other
            // native state is left to the native routine.
            Module1.HCurve_SetHcurveGeometry(nativeInstance, ptr0);
        }
        
        /// <summary>
        /// <para>dist &gt;= 0.0 keeps the first dist length of the curve</para>
        /// <para>dist &lt; 0.0 keeps the last (abs(dist)) length of the curve</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Shorten(double dist, [MarshalAs(UnmanagedType.U1)] bool shortenStart)
        {
            // Sign of dist picks which end is kept; the returned flag reports whether the native
            // shorten succeeded.
            return Module1.HCurve_Shorten(nativeInstance, dist, shortenStart);
        }
        
        /// <summary>
        /// <para>positive offset moves the center of the  horizontal curve</para>
        /// <para>to the left (from driver's perspective); non-const member function</para>
        /// <para>assumes that the radius is non-zero and returns false if this </para>
        /// <para>HCurve falls on the tangent axis</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Offset(double offset)
        {
            // Returns false when the native curve cannot be offset, for example when it lies on
            // the tangent axis.
            return Module1.HCurve_Offset(nativeInstance, offset);
        }
        
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Release happens only on explicit Dispose; nothing here checks
                // __ownsNativeInstance first.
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
