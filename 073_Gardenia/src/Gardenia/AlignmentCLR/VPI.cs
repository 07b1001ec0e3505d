namespace Gardenia.AlignmentCLR
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.CompilerServices;

    /// <summary>
    /// <para>Represents a vertical profile intersection, including a grade break </para>
    /// <para>that is not properly represented by the concept of a vertical curve. </para>
    /// </summary>
    public unsafe partial class VPI : ICppInstance, IDisposable
    {
        /// <summary>
        /// <para>Identifies the nature of the VPI</para>
        /// </summary>
        public enum VPIType : int
        {
            /// <summary>
            /// Zero means the type is not set, for example on a default-initialised native VPI.
            /// </summary>
            kUndefinedVPIType = 0,

            /// <summary>
            /// has no grade going in (it is first vertical section)
            /// </summary>
            kLineStartPoint = 1,

            /// <summary>
            /// has no grade coming out (it is the last vertical section)
            /// </summary>
            kLineEndPoint = 2,

            /// <summary>
            /// Intersection of two line segments
            /// </summary>
            kLineLinePoint = 3,

            /// <summary>
            /// Intersection of two lines or stations/elevations,
            /// typically with a corresponding HCurve. Implies that a vertical curve
            /// is likely. Where a Point of Intersection has a left and right element 
            /// profile visitor, this type of VPI corresponds to a matching element in 
            /// the vertical alignment.
            /// </summary>
            kPointOfIntersection = 4
        }
        
        /// <summary>
        /// Raw pointer to the native VPI; this wrapper only borrows it.
        /// </summary>
        private Gardenia.Alignment.VPI* nativeInstance;
        
        protected bool __ownsNativeInstance;
        
        public Gardenia.Alignment.VPI* NativePtr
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
                nativeInstance = (Gardenia.Alignment.VPI*) value.ToPointer();
            }
        }
        
        /// <summary>
        /// Non-owning wrapper; the native VPI must outlive it.
        /// </summary>
        public VPI(Gardenia.Alignment.VPI* native)
        {
            __ownsNativeInstance = false;
            nativeInstance = native;
        }
        
        public static VPI __CreateInstance(global::System.IntPtr native)
        {
            return new VPI((Gardenia.Alignment.VPI*) native.ToPointer());
        }
        
        public bool IsValid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.VPI_IsValid(nativeInstance);
            }
        }
        
        public VerticalGradeChangeType GradeChangeType
        {
            get
            {
                // Native value cast to the managed enum, so the numbering must match.
                return (VerticalGradeChangeType) Module1.VPI_GetGradeChangeType(nativeInstance);
            }
        }
        
        [SpecialName]
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool op_LessThan(VPI __op, VPI rhs)
        {
            // Both operands become C++ references, so either being null throws instead of
            // returning false.
            if (__op is null)
            {
                throw new global::System.ArgumentNullException("__op", "Cannot be null because it is a C++ reference (&).");
            }
            
            Gardenia.Alignment.VPI* ptr0 = __op.nativeInstance;
            if (rhs is null)
            {
                throw new global::System.ArgumentNullException("rhs", "Cannot be null because it is a C++ reference (&).");
            }
            
            Gardenia.Alignment.VPI* ptr1 = rhs.nativeInstance;
            // Ordering is decided natively; no matching greater-than operator is defined here.
            return Module1.VPI_LessThan(ptr0, ptr1);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetAdjacentVPIs(VPI vpi, VAlignment vAlignment, VPI prevVPI, VPI nextVPI)
        {
            if (vpi is null)
            {
                throw new global::System.ArgumentNullException("vpi", "Cannot be null because it is a C++ reference (&).");
            }
            
            Gardenia.Alignment.VPI* ptr0 = vpi.nativeInstance;
            if (vAlignment is null)
            {
                throw new global::System.ArgumentNullException("vAlignment", "Cannot be null because it is a C++ reference (&).");
            }
            
            Gardenia.Alignment.VAlignment* ptr1 = vAlignment.NativePtr;
            if (prevVPI is null)
            {
                throw new global::System.ArgumentNullException("prevVPI", "Cannot be null because it is a C++ reference (&).");
            }
            
            // prevVPI and nextVPI must be existing wrappers; the native call writes into their
            // native objects instead of creating new ones.
            Gardenia.Alignment.VPI* ptr2 = prevVPI.nativeInstance;
            if (nextVPI is null)
            {
                throw new global::System.ArgumentNullException("nextVPI", "Cannot be null because it is a C++ reference (&).");
            }
            
            Gardenia.Alignment.VPI* ptr3 = nextVPI.nativeInstance;
            // Returns false when the native lookup cannot find the adjacent VPIs.
            return Module1.VPI_GetAdjacentVPIs(ptr0, ptr1, ptr2, ptr3);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Native cleanup runs only when Dispose is called explicitly.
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
