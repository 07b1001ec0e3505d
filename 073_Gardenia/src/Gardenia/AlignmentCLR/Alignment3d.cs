/*
 * Wraps a native 3D alignment so managed code can read and change it. Every property and method
 * passes the stored NativePtr to a matching NativeMethods entry point, and the native side does
 * the work. Horizontal and Vertical wrap the pointers that native code returns in new HAlignment
 * and VAlignment objects, and SetGeometry passes such objects back in. GUID, Name, Description and
 * CoordSys are different: they live only in managed fields and never reach native code here.
 * Equality compares the native objects, after handling null wrappers on the managed side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Gardenia.AlignmentCLR
{
    unsafe public partial class Alignment3d : ICppInstance, IDisposable
    {
        /// <summary>
        /// Marked Cdecl so that a function pointer built from this delegate uses the cdecl calling
        /// convention native code expects. It receives the native instance pointer and a horizontal
        /// alignment wrapper.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void Action_IntPtr_IntPtr(IntPtr __instance, HAlignment arg1);

        public Gardenia.Alignment.Alignment3d* NativePtr { get; set; }

        /// <summary>
        /// Gives the same address as NativePtr, typed as IntPtr. Setting it replaces NativePtr, so
        /// the two never differ.
        /// </summary>
        public virtual IntPtr __Instance
        {
            get => new IntPtr(NativePtr);
            set => NativePtr = (Gardenia.Alignment.Alignment3d*)value.ToPointer();
        }

        /// <summary>
        /// Wraps an existing native object without owning it, so disposal never frees memory
        /// through this path.
        /// </summary>
        public Alignment3d(Gardenia.Alignment.Alignment3d* native)
        {
            __ownsNativeInstance = false;
            NativePtr = native;
        }

        /// <summary>
        /// Casts the IntPtr without checking it, so a zero IntPtr gives a wrapper whose NativePtr
        /// is null.
        /// </summary>
        public static Alignment3d __CreateInstance(IntPtr native)
        {
            return new Alignment3d((Gardenia.Alignment.Alignment3d*)native);
        }

        public HAlignment Horizontal
        {
            get
            {
                var __ret = NativeMethods.Alignment3dHorizontal(NativePtr);
                // Each read builds a new non-owning wrapper around the pointer native code
                // returns, or gives null when that pointer is null. Two reads therefore give two
                // distinct objects, and == compares them through the native equality.
                return __ret != null ? new Gardenia.AlignmentCLR.HAlignment((Gardenia.Alignment.HAlignment*)__ret) : null;
            }
        }

        public VAlignment Vertical
        {
            get
            {
                var __ret = NativeMethods.Alignment3dVertical(NativePtr);
                return __ret != null ? new Gardenia.AlignmentCLR.VAlignment((Gardenia.Alignment.VAlignment*)__ret) : null;
            }
        }

        public bool HasCompleteVertical
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => NativeMethods.Alignment3dHasCompleteVertical(NativePtr);
        }

        public bool Empty
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => NativeMethods.Alignment3dEmpty(NativePtr);
        }

        public double Length => NativeMethods.Alignment3dLength(NativePtr);

        /// <summary>
        /// This field and the three below are managed-only metadata. They stay null until a setter
        /// runs, and the setters reject null but accept an empty string.
        /// </summary>
        protected string __guid;

        protected string __name;

        protected string __description;

        protected string __coordsys;

        public string GUID
        {
            get => __guid;
            set
            {
                if (ReferenceEquals(value, null))
                    throw new ArgumentNullException("guid", "Cannot be null because it is a C++ reference (&).");
                __guid = value;
            }
        }

        public string Name
        {
            get => __name;
            set
            {
                if (ReferenceEquals(value, null))
                    throw new ArgumentNullException("name", "Cannot be null because it is a C++ reference (&).");
                __name = value;
            }
        }

        public string Description
        {
            get => __description;
            set
            {
                if (ReferenceEquals(value, null))
                    throw new ArgumentNullException("description", "Cannot be null because it is a C++ reference (&).");
                __description = value;
            }
        }

        public string CoordSys
        {
            get => __coordsys;
            set
            {
                if (ReferenceEquals(value, null))
                    throw new ArgumentNullException("coordsys", "Cannot be null because it is a C++ reference (&).");
                __coordsys = value;
            }
        }

        /// <summary>
        /// Stays false for every instance made through the constructor here.
        /// </summary>
        protected bool __ownsNativeInstance;

        [return: MarshalAs(UnmanagedType.U1)]
        [SpecialName]
        public static bool op_Equality(Alignment3d __op, Alignment3d other)
        {
            // Two null wrappers are equal and one null wrapper is unequal. The native comparison
            // runs only when both wrappers are non-null.
            if (ReferenceEquals(__op, null) || ReferenceEquals(other, null))
                return ReferenceEquals(__op, null) && ReferenceEquals(other, null);
            var areEqual = NativeMethods.Alignment3dEquals(__op.NativePtr, other.NativePtr);
            return areEqual;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // An argument of another type becomes null through "as", so the result is false
            // because this is never null.
            return op_Equality(this, obj as Alignment3d);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool succeeded(StatusCode sc)
        {
            // Any code below 100 counts as success, warnings included. For example, 0 and 50 give
            // true, while 100 gives false; negative values also give true.
            return (int)sc < 100;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool warning(StatusCode sc)
        {
            // True only for codes 1 through 99, so 0 is a plain success with no warning.
            return (int)sc > 0 && (int)sc < 100;
        }

        public void SetGeometry(HAlignment hAlignment, VAlignment vAlignment)
        {
            // Both arguments are checked before the native call, so a null vAlignment throws with
            // the alignment unchanged.
            if (ReferenceEquals(hAlignment, null))
                throw new ArgumentNullException("hAlignment", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = hAlignment.NativePtr;
            if (ReferenceEquals(vAlignment, null))
                throw new ArgumentNullException("vAlignment", "Cannot be null because it is a C++ reference (&).");
            var __arg1 = vAlignment.NativePtr;
            NativeMethods.Alignment3dSetGeometry(NativePtr, __arg0, __arg1);
        }

        /// <summary>
        /// Passes the distance through unchanged; the native call decides how out-of-range
        /// distances are handled.
        /// </summary>
        public double GetStationAtDistance(double distance)
        {
            return NativeMethods.Alignment3dGetStationAtDistance(NativePtr, distance);
        }

        public void Reverse()
        {
            NativeMethods.Alignment3dReverse(NativePtr);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Native release happens only on the disposing path; a call with false does nothing.
            if (disposing)
                DisposeNative();
        }

        public void Dispose()
        {
            Dispose(true);
            // Dispose has already run, so the finalizer is skipped.
            GC.SuppressFinalize((object)this);
        }
    }
}
