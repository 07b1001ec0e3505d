/*
 * Wraps the native internal horizontal-curve object and declares Cdecl delegate signatures for
 * native functions on it, each taking the native instance as an IntPtr. Wrappers made by the
 * default or copy constructor claim ownership but hold no native object until NativePtr or
 * __Instance is assigned. Wrappers made from a pointer adopt it without ownership. Dispose(true)
 * routes cleanup to DisposeNative.
 */
namespace Gardenia.AlignmentCLR.PrivateCurve
{
    using global::System;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// <para>Provides an internal interface to the horizontal curve concept.</para>
    /// </summary>
    public unsafe partial class HCurveConcept : ICppInstance, IDisposable
    {
        private Gardenia.Alignment.PrivateCurve.HCurveConcept* nativeInstance;
        
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate HCurveType Func_GardeniaAlignment_Gardenia_Alignment_HCurveType_IntPtr(global::System.IntPtr __instance);
        
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate int Func_int_IntPtr(IntPtr __instance);
        
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate double Func_double_IntPtr(global::System.IntPtr __instance);
        
        /// <summary>
        /// U1 marshals the bool result as a single byte, to match a C++ bool return.
        /// </summary>
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool Func_bool_IntPtr(global::System.IntPtr __instance);
        
        /// <summary>
        /// The result comes back as a StatusCode value, not a bool, so callers check the code.
        /// </summary>
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate StatusCode Func_GardeniaAlignment_Gardenia_Alignment_StatusCode_IntPtr_double(global::System.IntPtr __instance, double arg1);
        
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool Func_bool_IntPtr_double(global::System.IntPtr __instance, double arg1);
        
        /// <summary>
        /// arg2 is also marshalled as a one-byte bool, in the same way as the return value.
        /// </summary>
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool Func_bool_IntPtr_double_bool(global::System.IntPtr __instance, double arg1, [MarshalAs(UnmanagedType.U1)] bool arg2);
        
        protected bool __ownsNativeInstance;
        
        public Gardenia.Alignment.PrivateCurve.HCurveConcept* NativePtr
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
                nativeInstance = (Gardenia.Alignment.PrivateCurve.HCurveConcept*) value.ToPointer();
            }
        }
        
        /// <summary>
        /// Sets only the ownership flag. nativeInstance stays null, so a pointer must be assigned
        /// before any native call goes through it.
        /// </summary>
        public HCurveConcept()
        {
            __ownsNativeInstance = true;
        }
        
        /// <summary>
        /// Like the default constructor, this leaves nativeInstance null and sets ownership to
        /// true.
        /// </summary>
        public HCurveConcept(HCurveConcept _0)
        {
            __ownsNativeInstance = true;
        }
        
        /// <summary>
        /// Adopts the given pointer without ownership; __CreateInstance reaches this constructor
        /// from an IntPtr.
        /// </summary>
        public HCurveConcept(Gardenia.Alignment.PrivateCurve.HCurveConcept* native)
        {
            __ownsNativeInstance = false;
            nativeInstance = native;
        }
        
        public static HCurveConcept __CreateInstance(global::System.IntPtr native)
        {
            return new HCurveConcept((Gardenia.Alignment.PrivateCurve.HCurveConcept*) native.ToPointer());
        }

        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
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
