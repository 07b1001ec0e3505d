/*
 * Wraps the native internal vertical-curve object and declares Cdecl delegate signatures for
 * native functions on it, each taking the native instance as an IntPtr. The default and copy
 * constructors claim ownership but leave nativeInstance null until it is assigned. The pointer
 * constructor adopts an object without ownership. Dispose(true) routes cleanup to DisposeNative.
 */
namespace Gardenia.AlignmentCLR.PrivateCurve
{
    using global::System;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// <para>Provides an internal interface to the vertical curve concept.</para>
    /// </summary>
    public unsafe partial class VCurveConcept : ICppInstance, IDisposable
    {
        private Gardenia.Alignment.PrivateCurve.VCurveConcept* nativeInstance;
        
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate VCurveType Func_GardeniaAlignment_Gardenia_Alignment_VCurveType_IntPtr(global::System.IntPtr __instance);
        
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate VerticalGradeChangeType Func_GardeniaAlignment_Gardenia_Alignment_VerticalGradeChangeType_IntPtr(global::System.IntPtr __instance);
        
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void Action_IntPtr_double(global::System.IntPtr __instance, double arg1);
        
        /// <summary>
        /// arg2 is passed by reference with In and Out, so native code reads the caller's value and
        /// its writes are copied back. The bool result is one byte.
        /// </summary>
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool Func_bool_IntPtr_double_doublePtr(global::System.IntPtr __instance, double arg1, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref double arg2);
        
        protected bool __ownsNativeInstance;
        
        public Gardenia.Alignment.PrivateCurve.VCurveConcept* NativePtr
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
                nativeInstance = (Gardenia.Alignment.PrivateCurve.VCurveConcept*) value.ToPointer();
            }
        }
        
        /// <summary>
        /// Sets only the ownership flag. nativeInstance stays null until NativePtr or __Instance
        /// assigns a pointer.
        /// </summary>
        public VCurveConcept()
        {
            __ownsNativeInstance = true;
        }
        
        /// <summary>
        /// Leaves nativeInstance null in the same way as the default constructor.
        /// </summary>
        public VCurveConcept(VCurveConcept _0)
        {
            __ownsNativeInstance = true;
        }
        
        /// <summary>
        /// Adopts the given pointer without ownership; __CreateInstance uses this path.
        /// </summary>
        public VCurveConcept(Gardenia.Alignment.PrivateCurve.VCurveConcept* native)
        {
            __ownsNativeInstance = false;
            nativeInstance = native;
        }
        
        public static VCurveConcept __CreateInstance(global::System.IntPtr native)
        {
            return new VCurveConcept((Gardenia.Alignment.PrivateCurve.VCurveConcept*) native.ToPointer());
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
