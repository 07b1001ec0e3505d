/*
 * Bridges managed code to a native alignment-geometry library. Extern declarations expose
 * construction, query, editing and tessellation of horizontal and vertical alignments, their
 * curves, VPIs and 3D alignments, and most of them return a StatusCode or a one-byte bool. Static
 * helpers mirror the memory layout of the native containers: they read the first pointer-sized
 * field of a wrapper, size element arrays with overflow guards, and send byte counts of 4096 or
 * more to AllocateLarge and smaller nonzero counts to @new. Tolerance helpers compare doubles and
 * floats by squared differences. The remaining code manages module lifetime: load counting with a
 * GCHandle-held error message, exit and unload callbacks, and a lock count that guards a root
 * object and the encoded on-exit tables.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;
using Gardenia.Alignment;
using Gardenia.Alignment.ChangeInfo;
using alx;
using CppImplementationDetails;
using CrtImplementationDetails;
using msclr.interop.details;
using std;

internal partial class Module1
{
	/// <summary>
	/// Guard for OnDomainUnload, which swaps it to 1 with Interlocked.Exchange and runs its body
	/// only when the previous value was 0, so the unload work runs at most once until
	/// ResetUnloadFlag writes 0 again. FixedAddressValueType keeps this static at one address for
	/// its lifetime, so native code can hold a pointer to it.
	/// </summary>
	[FixedAddressValueType]
	internal static int UnloadInProgress;

	/// <summary>
	/// Set back to Progress.Primary by ResetLoadProgressOne. Like the other fixed-address statics
	/// here, its address stays stable for its lifetime.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress LoadProgressOne;

	/// <summary>
	/// Set back to Progress.Primary by ResetLoadProgressTwo.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress LoadProgressTwo;

	/// <summary>
	/// OnDomainUnload does nothing while this is 0, so a module that has not reached a nonzero
	/// startup state skips the exit callback and the load-count decrement. ResetStartupState writes
	/// 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int StartupState;

	/// <summary>
	/// Cleared by ResetReadyFlag. IsRuntimeReady does not read it; that method returns bej instead.
	/// </summary>
	[FixedAddressValueType]
	internal static bool IsReady;

	/// <summary>
	/// Set back to Progress.Primary by ResetLoadProgressThree.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress LoadProgressThree;

	/// <summary>
	/// Set back to Progress.Primary by ResetLoadProgressFour.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress LoadProgressFour;

	/// <summary>
	/// Current end of the application-domain on-exit table. _initatexit_app_domain sets it equal to
	/// the begin pointer, so the table starts with no entries. It holds the encoded value, not a
	/// raw address.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw pointer form of a GCHandle for the root object. GetRootObject treats null as no root,
	/// and SetRootObject nulls it before StoreRootObject runs.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* RootObjectHandle;

	/// <summary>
	/// Nesting count for the root object. AcquireLockCount resets it to 0 when no root exists and
	/// then increments it. ReleaseLockCount decrements it and releases the root when it reaches 0,
	/// so every acquire must be matched by one release.
	/// </summary>
	[FixedAddressValueType]
	internal static int LockCount;

	/// <summary>
	/// Capacity of the application-domain on-exit table in entries. _initatexit_app_domain sets it
	/// to 32 for a 256-byte block, which is 8 bytes per function-pointer slot.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Start of the application-domain on-exit table. It is stored after EncodePointer, so any
	/// reader must pass it through DecodePointer before dereferencing.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Inverse of EncodePointer from KERNEL32; the encoded on-exit table pointers must go through
	/// it before use.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* DecodePointer(void* _Ptr);

	/// <summary>
	/// Used by _initatexit_m and _initatexit_app_domain to encode the freshly allocated table
	/// address before storing it in the static fields.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* EncodePointer(void* _Ptr);

	/// <summary>
	/// Entry points in Gardenia.Native use cdecl with SetLastError, so Marshal.GetLastWin32Error
	/// after a call returns the error the native side left. Bool parameters marked U1, such as p2
	/// here, travel as one byte rather than the four-byte default.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe NativeCppObject* ConstructOutputStream(NativeCppObject* p0, NativeStreamBuffer* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

	/// <summary>
	/// Returns a NativeStreamBase pointer from the storage passed as p0. DestroyStreamBase is the
	/// matching teardown entry.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe NativeStreamBase* ConstructStreamBase(NativeStreamBase* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void InitStreamBase(NativeStreamBase* p0, NativeStreamBuffer* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// DestroyStreamBuffer is the matching teardown entry for a buffer built here.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe NativeStreamBuffer* ConstructStreamBuffer(NativeStreamBuffer* p0);

	/// <summary>
	/// AlignedAllocate calls this with an alignment of 16. Blocks from it have to be released with
	/// _aligned_free, which FreeBuffer, InvokeAlignedDeleter and AlignedFree do, and not with
	/// delete.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _aligned_malloc(ulong p0, ulong p1);

	/// <summary>
	/// Declared with MethodImpl Unmanaged and PreserveSig only, without DllImport, so it carries no
	/// SetLastError capture.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Point2d* ConstructPoint2d(Point2d* p0, double p1, double p2);

	/// <summary>
	/// Releases blocks from _aligned_malloc. The helpers that call it pass a null pointer through
	/// only after checking it themselves (FreeBuffer) or not at all (AlignedFree,
	/// InvokeAlignedDeleter).
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _aligned_free(void* p0);

	/// <summary>
	/// CreateCharBuffer stores this result in the first pointer field of a CharBuffer. The unsized
	/// DeleteArray overload is the matching release used by DeleteCharBuffer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* NewArray(ulong p0);

	/// <summary>
	/// Fills the DoubleSet passed as p1 using the double p2 and returns a DoubleSet pointer.
	/// DestroyTree(DoubleSet*) tears such a set down.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe DoubleSet* CollectStations(Alignment3d* p0, DoubleSet* p1, double p2);

	/// <summary>
	/// The StatusCode result can be classified by IsErrorStatus, IsSuccessStatus or
	/// IsSuccessStatusWithWarning below.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode GetPointAtStation(Alignment3d* p0, double p1, Point2d* p2);

	/// <summary>
	/// Copies one Point3d into another and returns a Point3d pointer.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Point3d* CopyPoint3d(Point3d* p0, Point3d* p1);

	/// <summary>
	/// One of three TessellationOptions constructors: this one takes a uint and a double, another
	/// takes two doubles, and a third copies from another options object. GetTessellationTolerance,
	/// GetTessellationMaxLength and GetTessellationSegmentCount read values back.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TessellationOptions* ConstructTessellationOptions(TessellationOptions* p0, uint p1, double p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TessellationOptions* ConstructTessellationOptions(TessellationOptions* p0, TessellationOptions* p1);

	/// <summary>
	/// Writes points into the Point3dVector p1 using the options p2 and three doubles, and returns
	/// a Point3dVector pointer. ClearContainer empties such a vector.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Point3dVector* Tessellate(Alignment3d* p0, Point3dVector* p1, TessellationOptions* p2, double p3, double p4, double p5);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetElevationAtStation(Alignment3d* p0, double p1);

	/// <summary>
	/// Two bool parameters, p5 and p9, are marshalled as one byte each. The double pointer p2 and
	/// the two Point3d pointers are written by the native side or read by it, as the signature
	/// allows. The result is a StatusCode.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode ProjectPoint(Alignment3d* p0, Point2d* p1, double* p2, Point3d* p3, Point3d* p4, [MarshalAs(UnmanagedType.U1)] bool p5, double p6, double p7, double p8, [MarshalAs(UnmanagedType.U1)] bool p9);

	/// <summary>
	/// StatusCode result; the two Point3d pointers receive or supply the evaluated values.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode EvaluateAtStation(Alignment3d* p0, double p1, Point3d* p2, Point3d* p3, double p4);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetAlignment3dLength(Alignment3d* p0);

	/// <summary>
	/// Bool results marked U1 come back as a single byte; any nonzero byte reads as true.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool Alignment3dIsValid(Alignment3d* p0);

	/// <summary>
	/// Overload of Alignment3dIsComplete that also takes a bool pointer, next to the
	/// single-argument form below.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool Alignment3dIsComplete(Alignment3d* p0, bool* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool Alignment3dIsComplete(Alignment3d* p0);

	/// <summary>
	/// GetVAlignment and GetHAlignment return pointers into or from the 3D alignment passed as p0.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VAlignment* GetVAlignment(Alignment3d* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HAlignment* GetHAlignment(Alignment3d* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ClearAlignment3d(Alignment3d* p0);

	/// <summary>
	/// Sets both alignments of p0 from p1 and p2. ConstructAlignment3d has overloads with both
	/// parts, horizontal only, a copy source, no arguments, and a set of NativeValue and double
	/// pointers.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetAlignments(Alignment3d* p0, HAlignment* p1, VAlignment* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool Alignment3dEquals(Alignment3d* p0, Alignment3d* p1);

	/// <summary>
	/// Pairs with DestroyAlignment3d for teardown.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Alignment3d* ConstructAlignment3d(Alignment3d* p0, HAlignment* p1, VAlignment* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Alignment3d* ConstructAlignment3d(Alignment3d* p0, HAlignment* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Alignment3d* ConstructAlignment3d(Alignment3d* p0, Alignment3d* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyAlignment3d(Alignment3d* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Alignment3d* ConstructAlignment3d(Alignment3d* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyOutputStream(NativeCppObject* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyStreamBase(NativeStreamBase* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyStreamBuffer(NativeStreamBuffer* p0);

	/// <summary>
	/// Raw allocation used by AllocateDefault for any size, and by every Allocate helper here for
	/// byte counts from 1 to 4095.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(ulong p0);

	/// <summary>
	/// Sized array release; the unsized DeleteArray overload further down is what DeleteCharBuffer
	/// calls.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteArray(void* p0, ulong p1);

	/// <summary>
	/// The exception helpers here follow the native exception runtime's own entry points;
	/// DestroyExceptionPtr and AssignExceptionPtr wrap the exception-pointer pair further down.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _invalid_parameter_noinfo_noreturn();

	/// <summary>
	/// Sized single-object release. Callers here pass 40 for DoubleSetNode, 48 for DoublePairNode,
	/// 112 for change-list nodes and 24 for curve groups and vectors, matching the per-element
	/// sizes the Allocate helpers multiply by.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0, ulong p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteArray(void* p0);

	/// <summary>
	/// Declared against Gardenia.Native rather than KERNEL32, with the parameters of the Windows
	/// conversion call: code page, flags, source, source length, destination, destination size,
	/// default char and a used-default flag.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe GeomLoc* CopyGeomLoc(GeomLoc* p0, GeomLoc* p1);

	/// <summary>
	/// NativeIsEqual, NativeIsNotEqual, NativeIsLess, NativeIsGreater and NativeIsLessOrEqual take
	/// two values and a third double. The managed tolerance helpers further down do similar
	/// comparisons without a native call.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool NativeIsEqual(double p0, double p1, double p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool NativeIsNotEqual(double p0, double p1, double p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HCurve* ConstructHCurve(HCurve* p0, HCurve* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxDetectRethrow(void* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VCurve* ConstructVCurve(VCurve* p0, VCurve* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyVCurve(VCurve* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyHCurve(HCurve* p0);

	/// <summary>
	/// memmove allows the source and destination to overlap. MoveChars wraps it and returns the
	/// destination.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeChars(sbyte* p0);

	/// <summary>
	/// Validation and shape queries for an HCurve; the bools come back as single bytes.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool HCurveIsValid(HCurve* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool HCurveIsClockwise(HCurve* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool HCurveIsReversed(HCurve* p0);

	/// <summary>
	/// Declared without DllImport. The result is written into the Point2dPtr passed as p0, which
	/// GetOwnedPoint, PeekOwnedPoint or ReleaseOwnedPoint can then read.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Point2dPtr* GetHCurveStartPoint(Point2dPtr* p0, HCurve* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Point2dPtr* GetHCurveEndPoint(Point2dPtr* p0, HCurve* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetHCurveLength(HCurve* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetHCurveIndex(HCurve* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HCurveType GetHCurveType(HCurve* p0);

	/// <summary>
	/// SetHCurveName and GetHCurveName exchange the name as a NativeValue. ToManagedString turns
	/// such a value into a managed string.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetHCurveName(HCurve* p0, NativeValue* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe NativeValue* GetHCurveName(HCurve* p0, NativeValue* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool HCurveContainsStation(HCurve* p0, double p1);

	/// <summary>
	/// Containment test with an extra bool p2; the two-argument HCurveContainsStation has no such
	/// flag.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool HCurveContainsStationInclusive(HCurve* p0, double p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AssignHCurve(HCurve* p0, HCurve* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CopyHCurveData(HCurve* p0, HCurve* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool HCurveEquals(HCurve* p0, HCurve* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool HCurveDiffers(HCurve* p0, HCurve* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HCurve* ConstructHCurve(HCurve* p0, NativeValue* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HCurve* ConstructHCurve(HCurve* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Point2d* ConstructPoint2d(Point2d* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HSolver* ConstructHSolver(HSolver* p0, HSolver* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HSolver* ConstructHSolver(HSolver* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool GetVCurvePointAtStation(VCurve* p0, double p1, Point2d* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool GetVCurveTangentAtStation(VCurve* p0, double p1, Point2d* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ProjectOnVCurve(VCurve* p0, Point2d* p1, double* p2, double p3);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool VCurveIsValid(VCurve* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool VCurveIsParabola(VCurve* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool VCurveIsCircular(VCurve* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetVCurveStartStation(VCurve* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetVCurveEndStation(VCurve* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VerticalGradeChangeType GetVCurveGradeChangeType(VCurve* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetVCurveLength(VCurve* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetVCurveIndex(VCurve* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VCurveType GetVCurveType(VCurve* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetVCurveName(VCurve* p0, NativeValue* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe NativeValue* GetVCurveName(VCurve* p0, NativeValue* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AssignVCurve(VCurve* p0, VCurve* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool VCurveContainsStation(VCurve* p0, double p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetVCurveLength(VCurve* p0, double p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool GetVCurveElevation(VCurve* p0, double p1, double* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CopyVCurveData(VCurve* p0, VCurve* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool VCurveEquals(VCurve* p0, VCurve* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool VCurveDiffers(VCurve* p0, VCurve* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VCurve* ConstructVCurve(VCurve* p0, NativeValue* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VCurve* ConstructVCurve(VCurve* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HCurve* AssignHCurveOperator(HCurve* p0, HCurve* p1);

	/// <summary>
	/// Two TessellateHAlignment overloads: one driven by a DoubleSet of stations, one by
	/// TessellationOptions and two doubles. Both write into the Point2dVector p1.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Point2dVector* TessellateHAlignment(HAlignment* p0, Point2dVector* p1, DoubleSet* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Point2dVector* TessellateHAlignment(HAlignment* p0, Point2dVector* p1, TessellationOptions* p2, double p3, double p4);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool HAlignmentIsValid(HAlignment* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool HAlignmentIsEmpty(HAlignment* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetHAlignmentStartStation(HAlignment* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetHAlignmentLength(HAlignment* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool HAlignmentIsClosed(HAlignment* p0);

	/// <summary>
	/// FindHCurveByName and FindHCurveById copy a match into the HCurve p2 and return a one-byte
	/// bool.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FindHCurveByName(HAlignment* p0, NativeValue* p1, HCurve* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FindHCurveById(HAlignment* p0, NativeValue* p1, HCurve* p2);

	/// <summary>
	/// InsertHCurve has four overloads, taking one curve, three curves, or either form plus a
	/// CurveTangency pointer.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool InsertHCurve(HAlignment* p0, NativeValue* p1, HCurve* p2, CurveTangency* p3);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool InsertHCurve(HAlignment* p0, NativeValue* p1, HCurve* p2, HCurve* p3, HCurve* p4, CurveTangency* p5);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool InsertHCurve(HAlignment* p0, NativeValue* p1, HCurve* p2, HCurve* p3, HCurve* p4);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool InsertHCurve(HAlignment* p0, NativeValue* p1, HCurve* p2);

	/// <summary>
	/// CollectHCurves fills either an HCurveGroups or an HCurveVector, chosen by the overload.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CollectHCurves(HAlignment* p0, HCurveGroups* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CollectHCurves(HAlignment* p0, HCurveVector* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void GetHCurveList(HAlignment* p0, HCurveVector* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HCurveVector* GetHCurveList(HAlignment* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetHCurves(HAlignment* p0, HCurveVector* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode GetStationByName(HAlignment* p0, NativeValue* p1, double* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HCurveVector* GetHCurvesInRange(HAlignment* p0, HCurveVector* p1, double p2, double p3);

	/// <summary>
	/// Two overloads; this one also returns two doubles through p3 and p4, the other only the
	/// curve.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode FindHCurveAtStation(HAlignment* p0, double p1, HCurve* p2, double* p3, double* p4);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode FindHCurveAtStation(HAlignment* p0, double p1, HCurve* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ClearHAlignment(HAlignment* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void RecomputeHAlignment(HAlignment* p0);

	/// <summary>
	/// RemoveHCurveByName, AddHCurve and UpdateHCurve report through StatusCode, which
	/// IsErrorStatus and IsSuccessStatus classify.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode RemoveHCurveByName(HAlignment* p0, NativeValue* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode AddHCurve(HAlignment* p0, HCurve* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode UpdateHCurve(HAlignment* p0, HCurve* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool HAlignmentEquals(HAlignment* p0, HAlignment* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HAlignment* AssignHAlignment(HAlignment* p0, HAlignment* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool HAlignmentDiffers(HAlignment* p0, HAlignment* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HAlignment* ConstructHAlignment(HAlignment* p0, HCurveVector* p1, HCurveGroups* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HAlignment* ConstructHAlignment(HAlignment* p0, HAlignment* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyHAlignment(HAlignment* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HAlignment* ConstructHAlignment(HAlignment* p0);

	/// <summary>
	/// Builds a 3D alignment from six NativeValue pointers and one double pointer.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Alignment3d* ConstructAlignment3d(Alignment3d* p0, NativeValue* p1, NativeValue* p2, double* p3, NativeValue* p4, NativeValue* p5, NativeValue* p6, NativeValue* p7);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool NativeIsNearZero(double p0, double p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool NativeIsLess(double p0, double p1, double p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool NativeIsGreater(double p0, double p1, double p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool NativeIsLessOrEqual(double p0, double p1, double p2);

	/// <summary>
	/// Wrapped by both IsFiniteValue overloads; the float overload widens to double first.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int _finite(double p0);

	/// <summary>
	/// Wrapped by both IsNotANumber overloads, with the same widening for floats.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int _isnan(double p0);

	/// <summary>
	/// Min and Max are declared without DllImport. ClampFloat, SmoothStepFloat and the double
	/// versions compose them.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern float Min(float p0, float p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern float Max(float p0, float p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double Min(double p0, double p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double Max(double p0, double p1);

	/// <summary>
	/// Samples p0 with two doubles into two DoublePairMap outputs and returns a StatusCode.
	/// DestroyTree(DoublePairMap*) tears the maps down.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode SampleAlignment3d(Alignment3d* p0, double p1, DoublePairMap* p2, double p3, DoublePairMap* p4);

	/// <summary>
	/// Fills the DoubleSet p2 from the two doubles and returns a StatusCode.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode CreateStationRange(double p0, double p1, DoubleSet* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetTessellationTolerance(TessellationOptions* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetTessellationMaxLength(TessellationOptions* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint GetTessellationSegmentCount(TessellationOptions* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TessellationOptions* ConstructTessellationOptions(TessellationOptions* p0, double p1, double p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VCurve* AssignVCurveOperator(VCurve* p0, VCurve* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool VAlignmentIsValid(VAlignment* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe double GetVAlignmentLength(VAlignment* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool VAlignmentIsEmpty(VAlignment* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool AlignmentsEqual(HAlignment* p0, VAlignment* p1, HAlignment* p2, VAlignment* p3);

	/// <summary>
	/// The bool p2 is passed as one byte.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode ShiftVAlignment(VAlignment* p0, double p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// Two overloads; this one also fills a VCurve through p3.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode GetVAlignmentElevation(VAlignment* p0, double p1, double* p2, VCurve* p3);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode GetVAlignmentElevation(VAlignment* p0, double p1, double* p2);

	/// <summary>
	/// Three GetVCurvesInRange overloads: two doubles plus a uint pointer, two doubles, or two
	/// NativeValue pointers.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VCurveVector* GetVCurvesInRange(VAlignment* p0, VCurveVector* p1, double p2, double p3, uint* p4);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VCurveVector* GetVCurvesInRange(VAlignment* p0, VCurveVector* p1, double p2, double p3);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VCurveVector* GetVCurvesInRange(VAlignment* p0, VCurveVector* p1, NativeValue* p2, NativeValue* p3);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CollectVCurves(VAlignment* p0, VCurveGroups* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CollectVCurves(VAlignment* p0, VCurveVector* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void GetVCurveList(VAlignment* p0, VCurveVector* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VCurveVector* GetVCurveList(VAlignment* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FindVCurveByName(VAlignment* p0, NativeValue* p1, VCurve* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FindVCurveById(VAlignment* p0, NativeValue* p1, VCurve* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode FindVCurveAtStation(VAlignment* p0, double p1, VCurve* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool InsertVCurve(VAlignment* p0, NativeValue* p1, VCurve* p2, VCurve* p3, VCurve* p4);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool InsertVCurve(VAlignment* p0, NativeValue* p1, VCurve* p2);

	/// <summary>
	/// Writes two doubles through p1 and p2 and returns a one-byte bool.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool GetVAlignmentRange(VAlignment* p0, double* p1, double* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetVAlignmentStartStation(VAlignment* p0, double p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ClearVAlignment(VAlignment* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode RemoveVCurveByName(VAlignment* p0, NativeValue* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode AddVCurve(VAlignment* p0, VCurve* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe StatusCode UpdateVCurve(VAlignment* p0, VCurve* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool VAlignmentEquals(VAlignment* p0, VAlignment* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VAlignment* AssignVAlignment(VAlignment* p0, VAlignment* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool VAlignmentDiffers(VAlignment* p0, VAlignment* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VAlignment* ConstructVAlignment(VAlignment* p0, VCurveVector* p1, VCurveGroups* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VAlignment* ConstructVAlignment(VAlignment* p0, VAlignment* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyVAlignment(VAlignment* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VAlignment* ConstructVAlignment(VAlignment* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VCurveVector* GetVpiCurves(VPI* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VerticalGradeChangeType GetVpiGradeChangeType(VPI* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool VpiIsValid(VPI* p0);

	/// <summary>
	/// FindAdjacentVpis takes its anchor as either a NativeValue or a VPI and fills two VPI
	/// pointers.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FindAdjacentVpis(NativeValue* p0, VAlignment* p1, VPI* p2, VPI* p3);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FindAdjacentVpis(VPI* p0, VAlignment* p1, VPI* p2, VPI* p3);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VCurve* GetIncomingCurve(VCurve* p0, VPI* p1, VAlignment* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VCurve* GetOutgoingCurve(VCurve* p0, VPI* p1, VAlignment* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool SetVpiCurves(VPI* p0, VCurveVector* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool GetVpiStation(VPI* p0, double* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool GetVpiElevation(VPI* p0, double* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool VpiEquals(VPI* p0, VPI* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VPI* ConstructVpi(VPI* p0, VPI* p1);

	/// <summary>
	/// ConstructVpi overloads take a copy source, two curves, a curve vector or nothing.
	/// </summary>
	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VPI* ConstructVpi(VPI* p0, VCurve* p1, VCurve* p2);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VPI* ConstructVpi(VPI* p0, VCurveVector* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe VPI* ConstructVpi(VPI* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __ExceptionPtrDestroy(void* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void** __current_exception_context();

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void** __current_exception();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	/// <summary>
	/// Imported from KERNEL32 with a millisecond count.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	[DllImport("Gardenia.Native", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	/// <summary>
	/// Declared without DllImport and takes no arguments.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// The iterator's first 8 bytes hold a node address, and the double sits 32 bytes into that
	/// node. Nodes are 40 bytes (Deallocate and Allocate use 40), so the value is the node's last 8
	/// bytes: a node at address A gives A + 32.
	/// </summary>
	internal static unsafe double* GetValuePointer(DoubleSetIterator* self)
	{
		return (double*)(*(long*)self + 32L);
	}

	/// <summary>
	/// The first pointer field of the vector is its first element; for an empty vector that field
	/// may not point at a valid point.
	/// </summary>
	internal static unsafe Point3d* GetFirstNode(Point3dVector* self)
	{
		return *(Point3d**)self;
	}

	/// <summary>
	/// Delegates to ClearPoint3dVector.
	/// </summary>
	internal static unsafe void ClearContainer(Point3dVector* self)
	{
		ClearPoint3dVector(self);
	}

	/// <summary>
	/// Reads the owned pointer without giving up ownership.
	/// </summary>
	internal static unsafe Point2d* GetOwnedPoint(Point2dPtr* self)
	{
		return *(Point2d**)self;
	}

	/// <summary>
	/// Only a non-null pointer is freed. The block must have come from _aligned_malloc, because
	/// _aligned_free is used.
	/// </summary>
	internal static unsafe void FreeBuffer(Point2dPtr* self)
	{
		ulong buffer = (ulong)(*(long*)self);
		if (buffer != 0UL)
		{
			_aligned_free((void*)buffer);
		}
	}

	/// <summary>
	/// The handle is kept as a raw 64-bit value in the first field of the WriterHandle. The cast
	/// back to TextWriter throws InvalidCastException for any other target type, and converting an
	/// IntPtr.Zero to GCHandle throws InvalidOperationException, so the handle must be allocated
	/// and not yet freed.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe TextWriter GetHandleTarget(WriterHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)intPtr;
		return (TextWriter)handle.Target;
	}

	/// <summary>
	/// Copies the writer from source into the already allocated handle of self; no new handle is
	/// created. Both handles must be live. self is returned for chaining.
	/// </summary>
	internal static unsafe WriterHandle* SetHandleTarget(WriterHandle* self, WriterHandle* source)
	{
		TextWriter textWriter = GetHandleWriter(source);
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)intPtr;
		handle.Target = textWriter;
		return self;
	}

	/// <summary>
	/// Frees the handle and zeroes the field, so a later read finds 0 instead of a stale handle.
	/// Each handle from AllocateHandleWithWriter or AllocateEmptyHandle needs exactly one call
	/// here.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeHandle(WriterHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)intPtr;
		handle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// GCHandle.Alloc creates a normal handle, which keeps the writer reachable until FreeHandle
	/// runs.
	/// </summary>
	internal static unsafe WriterHandle* AllocateHandleWithWriter(WriterHandle* self, TextWriter writer)
	{
		IntPtr intPtr = GCHandle.ToIntPtr(GCHandle.Alloc(writer));
		*(long*)self = (long)intPtr.ToPointer();
		return self;
	}

	/// <summary>
	/// Creates a handle whose target is null; SetHandleTarget can fill it later without allocating
	/// again.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe WriterHandle* AllocateEmptyHandle(WriterHandle* self)
	{
		IntPtr intPtr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		*(long*)self = (long)intPtr.ToPointer();
		return self;
	}

	/// <summary>
	/// Hands ownership of the buffer to the caller and zeroes the field, so the CharBuffer no
	/// longer refers to it. The caller must release it.
	/// </summary>
	internal static unsafe sbyte* ReleaseCharBuffer(CharBuffer* self)
	{
		long buffer = *(long*)self;
		*(long*)self = 0L;
		return (sbyte*)buffer;
	}

	internal static unsafe sbyte* GetCharBuffer(CharBuffer* self)
	{
		return *(sbyte**)self;
	}

	/// <summary>
	/// Releases the buffer with the unsized DeleteArray but leaves the field unchanged, so this
	/// must run at most once per buffer.
	/// </summary>
	internal static unsafe void DeleteCharBuffer(CharBuffer* self)
	{
		DeleteArray(*(void**)self);
	}

	/// <summary>
	/// Overwrites the field with a new NewArray block without releasing any earlier buffer, so the
	/// CharBuffer must be empty or released first.
	/// </summary>
	internal static unsafe CharBuffer* CreateCharBuffer(CharBuffer* self, ulong _size)
	{
		*(long*)self = (long)NewArray(_size);
		return self;
	}

	/// <summary>
	/// Maps -1 to 0 and passes every other value through: -1 gives 0, 5 gives 5, -2 gives -2.
	/// GetInvalidIndex returns the same -1.
	/// </summary>
	internal static unsafe int GetMetaOrZero(int* _Meta)
	{
		int meta = *_Meta;
		int result;
		if (meta == -1)
		{
			result = 0;
		}
		else
		{
			result = meta;
		}
		return result;
	}

	/// <summary>
	/// Only the node pointer is stored; the list pointer _Plist is ignored.
	/// </summary>
	internal static unsafe DoubleSetIterator* InitIterator(DoubleSetIterator* self, DoubleSetNode* _Pnode, DoubleSetValue* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe DoubleSetConstIterator* InitIterator(DoubleSetConstIterator* self, DoubleSetNode* _Pnode, DoubleSetValue* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	/// <summary>
	/// The deleter sits at offset 0 of the pair, so the pair address itself is returned as the
	/// deleter.
	/// </summary>
	internal static unsafe AlignedDeleter* GetDeleter(Point2dPtrPair* self)
	{
		return (AlignedDeleter*)self;
	}

	/// <summary>
	/// Ignores the deleter state and frees with _aligned_free, so _Ptr must come from
	/// _aligned_malloc.
	/// </summary>
	internal static unsafe void InvokeAlignedDeleter(AlignedDeleter* self, Point2d* _Ptr)
	{
		_aligned_free(_Ptr);
	}

	/// <summary>
	/// Same lookup as GetHandleTarget and used by SetHandleTarget to read the source writer.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe TextWriter GetHandleWriter(WriterHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)intPtr;
		return (TextWriter)handle.Target;
	}

	/// <summary>
	/// The tree's value part sits at offset 0, so the same address is reinterpreted.
	/// </summary>
	internal static unsafe DoubleSetValue* GetTreeValue(DoubleTree* self)
	{
		return (DoubleSetValue*)self;
	}

	internal static unsafe Point3dAllocator* GetPoint3dAllocator(Point3dVector* self)
	{
		return (Point3dAllocator*)self;
	}

	/// <summary>
	/// Empty body: no per-element work is done for Point3d ranges.
	/// </summary>
	internal static unsafe void DestroyElements(Point3dVector* self, Point3d* _First, Point3d* _Last)
	{
	}

	internal static unsafe void AlignedFree(void* ptr)
	{
		_aligned_free(ptr);
	}

	internal static unsafe Point3dAllocator* GetPoint3dAllocator(Point3dVectorPair* self)
	{
		return (Point3dAllocator*)self;
	}

	internal static unsafe DoubleSetValue* AddressOf(DoubleSetValue* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Empty body; nothing happens to the range or the allocator.
	/// </summary>
	internal static unsafe void DestroyRange(Point3d* _First, Point3d* _Last, Point3dAllocator* _Al)
	{
	}

	/// <summary>
	/// Requests 16-byte alignment; release with AlignedFree or _aligned_free, not delete.
	/// </summary>
	internal static unsafe void* AlignedAllocate(ulong size)
	{
		return _aligned_malloc(size, 16UL);
	}

	internal static unsafe double* Forward(double* _Arg)
	{
		return _Arg;
	}

	internal static unsafe Point2dPtr* InitPoint2dPtr(Point2dPtr* self, Point2d* _Ptr)
	{
		*(long*)self = (long)_Ptr;
		return self;
	}

	/// <summary>
	/// The tag argument is ignored; only the pointer value is copied into the pair's first field.
	/// </summary>
	internal static unsafe Point2dPtrPair* InitPoint2dPtrPair(Point2dPtrPair* self, _Zero_then_variadic_args_t tag, Point2d** pointer)
	{
		*(long*)self = *(long*)pointer;
		return self;
	}

	internal static unsafe Point2d** Forward(Point2d** _Arg)
	{
		return _Arg;
	}

	internal static unsafe EmptyTraits* InitEmptyTraits(EmptyTraits* self)
	{
		return self;
	}

	internal static unsafe void AdoptIterator(_Iterator_base0* self, void* container)
	{
	}

	/// <summary>
	/// The -1 that GetMetaOrZero turns into 0.
	/// </summary>
	internal static int GetInvalidIndex()
	{
		return -1;
	}

	internal static unsafe CharAllocator* Forward(CharAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe CharAllocator* CopyAllocator(CharAllocator* self, CharAllocator* _Al)
	{
		return self;
	}

	internal static unsafe StringValue._Bxty* InitStringBuffer(StringValue._Bxty* self)
	{
		return self;
	}

	/// <summary>
	/// No size limit beyond the ulong range.
	/// </summary>
	internal static unsafe ulong GetMaxSize(CharAllocator* allocator)
	{
		return ulong.MaxValue;
	}

	internal static unsafe CharAllocator* GetPairAllocator(StringPair* self)
	{
		return (CharAllocator*)self;
	}

	internal static unsafe CharAllocator* GetStringAllocator(NativeValue* self)
	{
		return (CharAllocator*)self;
	}

	/// <summary>
	/// Limit is long.MaxValue, half the CharAllocator limit.
	/// </summary>
	internal static unsafe ulong GetMaxSize(NativeValue* self)
	{
		return 9223372036854775807UL;
	}

	/// <summary>
	/// Character bytes equal the count, so no overflow check is needed before Allocate.
	/// </summary>
	internal static ulong GetCharByteCount(ulong _Count)
	{
		return _Count;
	}

	internal static unsafe sbyte* Allocate(CharAllocator* self, ulong _Count)
	{
		void* result;
		if (_Count >= 4096UL)
		{
			result = AllocateLarge(_Count);
		}
		else if (_Count != 0UL)
		{
			result = @new(_Count);
		}
		else
		{
			result = null;
		}
		return (sbyte*)result;
	}

	internal static unsafe sbyte* Unfancy(sbyte* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void* Voidify(sbyte** _It)
	{
		return _It;
	}

	internal static unsafe sbyte** AddressOf(sbyte** _Val)
	{
		return _Val;
	}

	internal static unsafe sbyte** Forward(sbyte** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the 8-byte pointer value from source into _Obj.
	/// </summary>
	internal static unsafe void ConstructNodePointer(sbyte** _Obj, sbyte** source)
	{
		*(long*)_Obj = *(long*)source;
	}

	internal static unsafe void DestroyStringBuffer(StringValue._Bxty* self)
	{
	}

	internal static unsafe void DestroyStringValue(StringValue* self)
	{
	}

	internal static unsafe void DestroyStringPair(StringPair* self)
	{
	}

	internal static unsafe CharAllocator* GetPairAllocatorConst(StringPair* self)
	{
		return (CharAllocator*)self;
	}

	internal static unsafe CharAllocator* GetStringAllocatorConst(NativeValue* self)
	{
		return (CharAllocator*)self;
	}

	internal static unsafe DoubleSetValue* MoveTreeValue(DoubleSetValue* _Val)
	{
		return _Val;
	}

	internal static unsafe DoubleSetValue* GetTreeValueConst(DoubleTree* self)
	{
		return (DoubleSetValue*)self;
	}

	internal static unsafe void DestroyNodeValue(DoubleNodeAllocator* allocator, double* _Ptr)
	{
	}

	internal static unsafe double* AddressOf(double* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// The size 40 must match the 40 bytes per node that Allocate(DoubleNodeAllocator*) reserves.
	/// </summary>
	internal static unsafe void Deallocate(DoubleNodeAllocator* _Al, DoubleSetNode* _Ptr)
	{
		delete(_Ptr, 40UL);
	}

	/// <summary>
	/// Stores the new node pointer and returns the old one.
	/// </summary>
	internal static unsafe DoubleSetNode* Exchange(DoubleSetNode** _Val, DoubleSetNode** _New_val)
	{
		DoubleSetNode* result = *_Val;
		*_Val = *_New_val;
		return result;
	}

	internal static unsafe void DestroyPointer(DoubleSetNode** _Obj)
	{
	}

	/// <summary>
	/// Same 40-byte release as Deallocate.
	/// </summary>
	internal static unsafe void FreeNode(DoubleNodeAllocator* _Al, DoubleSetNode* _Ptr)
	{
		delete(_Ptr, 40UL);
	}

	internal static unsafe DoubleNodeAllocator* GetNodeAllocator(DoubleTreePair* self)
	{
		return (DoubleNodeAllocator*)self;
	}

	internal static unsafe DoubleNodeAllocator* GetNodeAllocator(DoubleTree* self)
	{
		return (DoubleNodeAllocator*)self;
	}

	/// <summary>
	/// The tree serves as both value and allocator because both start at offset 0;
	/// DestroyDoubleSetNodes gets the same address twice.
	/// </summary>
	internal static unsafe void DestroyTree(DoubleTree* self)
	{
		DestroyDoubleSetNodes((DoubleSetValue*)self, (DoubleNodeAllocator*)self);
	}

	/// <summary>
	/// Same teardown for a DoubleSet whose tree sits at offset 0.
	/// </summary>
	internal static unsafe void DestroyTree(DoubleSet* self)
	{
		DestroyDoubleSetNodes((DoubleSetValue*)self, (DoubleNodeAllocator*)self);
	}

	internal static double GetMaxDouble()
	{
		return double.MaxValue;
	}

	/// <summary>
	/// Subtracting 1 and comparing as unsigned accepts exactly 1 through 99. A code of 0 becomes
	/// uint.MaxValue and fails, as do negative codes and 100 or more. Example: 5 gives 4, which is
	/// at most 98, so true; 0 gives 4294967295, so false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsErrorStatus(StatusCode statusCode)
	{
		return (uint)(statusCode - 1) <= 98U;
	}

	/// <summary>
	/// Any code under 100 counts as success, including 0, negatives and the 1 to 99 band that
	/// IsErrorStatus also accepts. IsSuccessStatusWithWarning reports that overlap through its
	/// warning flag.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSuccessStatus(StatusCode statusCode)
	{
		return (int)statusCode < 100;
	}

	/// <summary>
	/// Keeps the low 8 bits as a signed byte: 300 gives 44, and -1 stays -1.
	/// </summary>
	internal static unsafe sbyte GetMetaAsByte(int* _Meta)
	{
		return (sbyte)(*_Meta);
	}

	internal static unsafe _Fake_proxy_ptr_impl* InitFakeProxy(_Fake_proxy_ptr_impl* self, _Fake_allocator* allocator, _Container_base0* container)
	{
		return self;
	}

	/// <summary>
	/// Returns the pointer, not the value, and prefers _Left on a tie: for values 3 and 3 the left
	/// pointer comes back.
	/// </summary>
	internal static unsafe ulong* MaxPointer(ulong* _Left, ulong* _Right)
	{
		ulong* result;
		if (*_Left >= *_Right)
		{
			result = _Left;
		}
		else
		{
			result = _Right;
		}
		return result;
	}

	/// <summary>
	/// Also prefers _Left on a tie, because it tests _Right &gt;= _Left.
	/// </summary>
	internal static unsafe ulong* MinPointer(ulong* _Left, ulong* _Right)
	{
		ulong* result;
		if (*_Right >= *_Left)
		{
			result = _Left;
		}
		else
		{
			result = _Right;
		}
		return result;
	}

	internal static long GetMaxLong()
	{
		return 9223372036854775807L;
	}

	internal static unsafe void* AllocateDefault(ulong _Bytes)
	{
		return @new(_Bytes);
	}

	internal static unsafe void* AllocateBytes(ulong _Bytes)
	{
		if (_Bytes >= 4096UL)
		{
			return AllocateLarge(_Bytes);
		}
		if (_Bytes != 0UL)
		{
			return @new(_Bytes);
		}
		return null;
	}

	internal static unsafe void OrphanAllIterators(_Container_base0* self)
	{
	}

	/// <summary>
	/// Placement form: ignores the size and returns the supplied storage unchanged.
	/// </summary>
	internal static unsafe void* @new(ulong _Size, void* _Where)
	{
		return _Where;
	}

	internal static unsafe void ReleaseFakeProxy(_Fake_proxy_ptr_impl* self)
	{
	}

	/// <summary>
	/// UTF-8 decoding with the default replacement behaviour, so invalid byte sequences become
	/// U+FFFD instead of throwing. A null array throws ArgumentNullException.
	/// </summary>
	internal static string BytesToString(byte[] bytes)
	{
		return Encoding.UTF8.GetString(bytes);
	}

	/// <summary>
	/// Inverse of BytesToString; a null string throws ArgumentNullException.
	/// </summary>
	internal static byte[] StringToBytes(string @string)
	{
		return Encoding.UTF8.GetBytes(@string);
	}

	/// <summary>
	/// Delegates to NativeStringToManaged.
	/// </summary>
	internal static unsafe string ToManagedString(NativeValue* @string)
	{
		return NativeStringToManaged(@string);
	}

	/// <summary>
	/// Returns the destination so calls can be chained; overlapping ranges are allowed because
	/// memmove is used.
	/// </summary>
	internal static unsafe sbyte* MoveChars(sbyte* _First1, sbyte* _First2, ulong _Count)
	{
		memmove(_First1, _First2, _Count);
		return _First1;
	}

	/// <summary>
	/// Only the first byte of the region info is read; any nonzero value means a change.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasSourceChange(SourceChangeRegionInfo* self)
	{
		return *(byte*)self != 0;
	}

	internal static unsafe HCurveAllocator* SelectOnCopy(HCurveAllocator* self)
	{
		return self;
	}

	internal static unsafe NativeValue* AddressOf(NativeValue* _Val)
	{
		return _Val;
	}

	internal static unsafe CharAllocator* MoveCharAllocator(CharAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void PropagateAllocator(CharAllocator* _Left, CharAllocator* _Right)
	{
	}

	internal static unsafe StringValue* AddressOf(StringValue* _Val)
	{
		return _Val;
	}

	internal static unsafe StringValue* MoveStringValue(StringValue* _Val)
	{
		return _Val;
	}

	[SpecialName]
	internal static unsafe EmptyTraits* AssignEmptyTraits(EmptyTraits* self, EmptyTraits* other)
	{
		return self;
	}

	/// <summary>
	/// Reinterprets the 3D change info as its horizontal part at offset 0, so only the horizontal
	/// changes decide the result.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotEmptyChange(ChangeInfo3d* self)
	{
		return !IsHAlignmentChangeInfoEmpty((HAlignmentChangeInfo*)self);
	}

	/// <summary>
	/// The change list sits at offset 0 of the change info.
	/// </summary>
	internal static unsafe void ClearHChangeInfo(HAlignmentChangeInfo* self)
	{
		ClearHChangeList((HChangeList*)self);
	}

	internal static unsafe HCurveGroups* GetHCurveGroups(HCurveGroupsPtr* self)
	{
		return *(HCurveGroups**)self;
	}

	/// <summary>
	/// Vertical counterpart of ClearHChangeInfo.
	/// </summary>
	internal static unsafe void ClearVChangeInfo(VAlignmentChangeInfo* self)
	{
		ClearVChangeList((VChangeList*)self);
	}

	internal static unsafe VCurveGroups* GetVCurveGroups(VCurveGroupsPtr* self)
	{
		return *(VCurveGroups**)self;
	}

	internal static unsafe HChangeList* AddressOf(HChangeList* _Val)
	{
		return _Val;
	}

	internal static unsafe ChangeEntryAllocator* GetEntryAllocator(HChangeListWrapper* self)
	{
		return (ChangeEntryAllocator*)self;
	}

	internal static unsafe ChangeEntryAllocator* GetEntryAllocator(HChangeList* self)
	{
		return (ChangeEntryAllocator*)self;
	}

	internal static unsafe ChangeEntryAllocator* GetEntryAllocatorConst(HChangeListWrapper* self)
	{
		return (ChangeEntryAllocator*)self;
	}

	internal static unsafe ChangeEntryAllocator* GetEntryAllocatorConst(HChangeList* self)
	{
		return (ChangeEntryAllocator*)self;
	}

	internal static unsafe void PropagateAllocator(HChangeNodeAllocator* _Left, HChangeNodeAllocator* _Right)
	{
	}

	internal static unsafe HChangeNodeAllocator* GetNodeAllocator(HChangeListPair* self)
	{
		return (HChangeNodeAllocator*)self;
	}

	internal static unsafe HChangeNodeAllocator* GetNodeAllocator(HChangeList* self)
	{
		return (HChangeNodeAllocator*)self;
	}

	internal static unsafe HChangeListValue* AddressOf(HChangeListValue* _Val)
	{
		return _Val;
	}

	internal static unsafe HChangeListValue* GetListValue(HChangeList* self)
	{
		return (HChangeListValue*)self;
	}

	internal static unsafe void ConstructEntry(HChangeNodeAllocator* allocator, HChangeEntry* _Ptr, HChangeEntry* source)
	{
		CopyConstructHChangeEntry(_Ptr, source);
	}

	internal static unsafe HChangeNode** Forward(HChangeNode** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructNodePointer(HChangeNode** _Obj, HChangeNode** source)
	{
		*(long*)_Obj = *(long*)source;
	}

	internal static unsafe HChangeNode* Exchange(HChangeNode** _Val, void** _New_val)
	{
		HChangeNode* result = *_Val;
		*_Val = *(HChangeNode**)_New_val;
		return result;
	}

	internal static unsafe HChangeEntry* Forward(HChangeEntry* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Passes the list as its own node allocator (offset 0) together with the head node pointer
	/// stored in its first field, and returns the node EmplaceHChangeNode creates.
	/// </summary>
	internal static unsafe HChangeNode* EmplaceEntry(HChangeList* self, HChangeEntry* entry)
	{
		return EmplaceHChangeNode((HChangeNodeAllocator*)self, *(HChangeNode**)self, entry);
	}

	/// <summary>
	/// The copy tag and the propagate flag do not affect the call, so this behaves exactly like
	/// EmplaceEntry.
	/// </summary>
	internal static unsafe HChangeNode* EmplaceEntryCopy(HChangeList* self, HChangeEntry* _Val, HChangeList._Copy_tag copyTag, NativeTrueType propagate)
	{
		return EmplaceHChangeNode((HChangeNodeAllocator*)self, *(HChangeNode**)self, _Val);
	}

	internal static unsafe void OrphanNode(HChangeListValue* self, HChangeNode* _Ptr)
	{
	}

	/// <summary>
	/// Clears self before copying and has no identity check, so self and _Right must be different
	/// lists; AssignList adds that check.
	/// </summary>
	internal static unsafe void CopyAssignList(HChangeList* self, HChangeList* _Right, NativeTrueType propagate)
	{
		ClearHChangeList(self);
		HChangeList._Copy_tag copyTag = default;
		AssignHChangeList(self, _Right, copyTag);
	}

	/// <summary>
	/// The identity check prevents clearing a list that is also the source. self is returned for
	/// chaining.
	/// </summary>
	internal static unsafe HChangeList* AssignList(HChangeList* self, HChangeList* _Right)
	{
		if (self != _Right)
		{
			ClearHChangeList(self);
			HChangeList._Copy_tag copyTag = default;
			AssignHChangeList(self, _Right, copyTag);
		}
		return self;
	}

	/// <summary>
	/// The collection's list sits at offset 0, so both sides are reinterpreted and passed to
	/// AssignList.
	/// </summary>
	internal static unsafe HChangeCollection* AssignCollection(HChangeCollection* self, HChangeCollection* _Right)
	{
		AssignList((HChangeList*)self, (HChangeList*)_Right);
		return self;
	}

	/// <summary>
	/// A zero first field means no groups are owned.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasHCurveGroups(HCurveGroupsPtr* self)
	{
		return *(long*)self != 0L;
	}

	internal static unsafe HCurveGroupsPtr* AddressOf(HCurveGroupsPtr* _Val)
	{
		return _Val;
	}

	internal static unsafe HCurveGroups* Exchange(HCurveGroups** _Val, void** _New_val)
	{
		HCurveGroups* result = *_Val;
		*_Val = *(HCurveGroups**)_New_val;
		return result;
	}

	/// <summary>
	/// Gives ownership to the caller and zeroes the field, so a later DestroyPtr on self frees
	/// nothing.
	/// </summary>
	internal static unsafe HCurveGroups* ReleaseHCurveGroups(HCurveGroupsPtr* self)
	{
		HCurveGroups* result = *(HCurveGroups**)self;
		*(long*)self = 0L;
		return result;
	}

	internal static unsafe HCurveGroupsDeleter* Forward(HCurveGroupsDeleter* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The source is zeroed before ResetHCurveGroups runs, so only self owns the groups afterwards.
	/// The identity check keeps a self-move from destroying the groups it holds.
	/// </summary>
	internal static unsafe HCurveGroupsPtr* MoveAssignHCurveGroups(HCurveGroupsPtr* self, HCurveGroupsPtr* _Right)
	{
		if (self != _Right)
		{
			HCurveGroups* groups = *(HCurveGroups**)_Right;
			*(long*)_Right = 0L;
			ResetHCurveGroups(self, groups);
		}
		return self;
	}

	internal static unsafe HCurveGroups** Forward(HCurveGroups** _Arg)
	{
		return _Arg;
	}

	internal static unsafe HCurveGroupsPtrPair* InitHCurveGroupsPair(HCurveGroupsPtrPair* self, _Zero_then_variadic_args_t tag, HCurveGroups** pointer)
	{
		*(long*)self = *(long*)pointer;
		return self;
	}

	/// <summary>
	/// Takes ownership of _Ptr without releasing anything self held before.
	/// </summary>
	internal static unsafe HCurveGroupsPtr* InitHCurveGroupsPtr(HCurveGroupsPtr* self, HCurveGroups* _Ptr)
	{
		*(long*)self = (long)_Ptr;
		return self;
	}

	internal static unsafe HCurveGroupsAllocator* Forward(HCurveGroupsAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe HCurveGroupsAllocator* CopyAllocator(HCurveGroupsAllocator* self, HCurveGroupsAllocator* _Al)
	{
		return self;
	}

	internal static unsafe HCurveGroupsAllocator* GetGroupsAllocator(HCurveGroupsPair* self)
	{
		return (HCurveGroupsAllocator*)self;
	}

	internal static unsafe HCurveGroupsAllocator* GetGroupsAllocator(HCurveGroups* self)
	{
		return (HCurveGroupsAllocator*)self;
	}

	internal static unsafe HCurveVector* Allocate(HCurveGroupsAllocator* self, ulong _Count)
	{
		if (_Count > 768614336404564650UL)
		{
			ThrowBadArrayNewLength();
		}
		ulong bytes = _Count * 24UL;
		void* result;
		if (bytes >= 4096UL)
		{
			result = AllocateLarge(bytes);
		}
		else if (bytes != 0UL)
		{
			result = @new(bytes);
		}
		else
		{
			result = null;
		}
		return (HCurveVector*)result;
	}

	/// <summary>
	/// Runs the destructor of the guarded groups when the pointer is non-null but does not release
	/// their memory.
	/// </summary>
	internal static unsafe void DestroyGuarded(HCurveGroupsGuard* self)
	{
		ulong target = (ulong)(*(long*)self);
		if (target != 0UL)
		{
			DestroyHCurveGroups((HCurveGroups*)target);
		}
	}

	internal static unsafe HCurveVector* Dereference(HCurveVector** _It)
	{
		return *_It;
	}

	internal static unsafe HCurveAllocator* Forward(HCurveAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe HCurveAllocator* CopyAllocator(HCurveAllocator* self, HCurveAllocator* _Al)
	{
		return self;
	}

	internal static unsafe HCurveAllocator* GetCurveAllocator(HCurveVectorPair* self)
	{
		return (HCurveAllocator*)self;
	}

	internal static unsafe HCurveAllocator* GetCurveAllocator(HCurveVector* self)
	{
		return (HCurveAllocator*)self;
	}

	internal static unsafe HCurve* Allocate(HCurveAllocator* self, ulong _Count)
	{
		if (_Count > 384307168202282325UL)
		{
			ThrowBadArrayNewLength();
		}
		ulong bytes = _Count * 48UL;
		void* result;
		if (bytes >= 4096UL)
		{
			result = AllocateLarge(bytes);
		}
		else if (bytes != 0UL)
		{
			result = @new(bytes);
		}
		else
		{
			result = null;
		}
		return (HCurve*)result;
	}

	/// <summary>
	/// Destructor only, like the groups guard: the vector's own memory is not released here.
	/// </summary>
	internal static unsafe void DestroyGuarded(HCurveVectorGuard* self)
	{
		ulong target = (ulong)(*(long*)self);
		if (target != 0UL)
		{
			DestroyHCurveVector((HCurveVector*)target);
		}
	}

	internal static unsafe HCurve* Dereference(HCurve** _It)
	{
		return *_It;
	}

	/// <summary>
	/// Zeroes the pointer; the tag is ignored.
	/// </summary>
	internal static unsafe HCurvePtrPair* InitEmptyPair(HCurvePtrPair* self, _Zero_then_variadic_args_t tag)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe HCurvePtrHolder* InitEmpty(HCurvePtrHolder* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe HCurve* Forward(HCurve* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The vector supplies its allocator from offset 0; the result of MoveHCurves is returned
	/// unchanged.
	/// </summary>
	internal static unsafe HCurve* MoveCurves(HCurveVector* self, HCurve* _First, HCurve* _Last, HCurve* _Dest)
	{
		return MoveHCurves(_First, _Last, _Dest, (HCurveAllocator*)self);
	}

	/// <summary>
	/// Copy-constructs into _Ptr; the allocator argument is not used.
	/// </summary>
	internal static unsafe void ConstructVector(HCurveGroupsAllocator* allocator, HCurveVector* _Ptr, HCurveVector* source)
	{
		CopyConstructHCurveVector(_Ptr, source);
	}

	internal static unsafe HCurveVector* Forward(HCurveVector* _Arg)
	{
		return _Arg;
	}

	internal static unsafe HCurveVector* MoveVectors(HCurveGroups* self, HCurveVector* _First, HCurveVector* _Last, HCurveVector* _Dest)
	{
		return MoveHCurveVectors(_First, _Last, _Dest, (HCurveGroupsAllocator*)self);
	}

	internal static unsafe HCurveGroups* Forward(HCurveGroups* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reads the owned pointer without giving up ownership, unlike ReleaseHCurveGroups.
	/// </summary>
	internal static unsafe HCurveGroups* PeekHCurveGroups(HCurveGroupsPtr* self)
	{
		return *(HCurveGroups**)self;
	}

	internal static unsafe HCurveGroups* Exchange(HCurveGroups** _Val, HCurveGroups** _New_val)
	{
		HCurveGroups* result = *_Val;
		*_Val = *_New_val;
		return result;
	}

	/// <summary>
	/// The new pointer is stored before the old groups are destroyed and released with a 24-byte
	/// delete. If _Ptr equals the current pointer, the object now held is destroyed, so the two
	/// must differ unless _Ptr is null.
	/// </summary>
	internal static unsafe void ResetHCurveGroups(HCurveGroupsPtr* self, HCurveGroups* _Ptr)
	{
		HCurveGroups* previous = *(HCurveGroups**)self;
		*(long*)self = (long)_Ptr;
		if (previous != null)
		{
			DestroyHCurveGroups(previous);
			delete(previous, 24UL);
		}
	}

	/// <summary>
	/// The nullValue argument is ignored; the current groups are destroyed and released and the
	/// field becomes null.
	/// </summary>
	internal static unsafe HCurveGroupsPtr* ClearHCurveGroups(HCurveGroupsPtr* self, void* nullValue)
	{
		ResetHCurveGroups(self, null);
		return self;
	}

	internal static unsafe VChangeList* AddressOf(VChangeList* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// The vertical change-list helpers mirror the horizontal ones: the allocator sits at offset 0
	/// of each list or wrapper.
	/// </summary>
	internal static unsafe ChangeEntryAllocator* GetEntryAllocator(VChangeListWrapper* self)
	{
		return (ChangeEntryAllocator*)self;
	}

	internal static unsafe ChangeEntryAllocator* GetEntryAllocator(VChangeList* self)
	{
		return (ChangeEntryAllocator*)self;
	}

	internal static unsafe ChangeEntryAllocator* GetEntryAllocatorConst(VChangeListWrapper* self)
	{
		return (ChangeEntryAllocator*)self;
	}

	internal static unsafe ChangeEntryAllocator* GetEntryAllocatorConst(VChangeList* self)
	{
		return (ChangeEntryAllocator*)self;
	}

	internal static unsafe void PropagateAllocator(VChangeNodeAllocator* _Left, VChangeNodeAllocator* _Right)
	{
	}

	internal static unsafe VChangeNodeAllocator* GetNodeAllocator(VChangeListPair* self)
	{
		return (VChangeNodeAllocator*)self;
	}

	internal static unsafe VChangeNodeAllocator* GetNodeAllocator(VChangeList* self)
	{
		return (VChangeNodeAllocator*)self;
	}

	internal static unsafe VChangeListValue* AddressOf(VChangeListValue* _Val)
	{
		return _Val;
	}

	internal static unsafe VChangeListValue* GetListValue(VChangeList* self)
	{
		return (VChangeListValue*)self;
	}

	internal static unsafe void ConstructEntry(VChangeNodeAllocator* allocator, VChangeEntry* _Ptr, VChangeEntry* source)
	{
		CopyConstructVChangeEntry(_Ptr, source);
	}

	internal static unsafe VChangeNode** Forward(VChangeNode** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructNodePointer(VChangeNode** _Obj, VChangeNode** source)
	{
		*(long*)_Obj = *(long*)source;
	}

	internal static unsafe VChangeNode* Exchange(VChangeNode** _Val, void** _New_val)
	{
		VChangeNode* result = *_Val;
		*_Val = *(VChangeNode**)_New_val;
		return result;
	}

	internal static unsafe VChangeEntry* Forward(VChangeEntry* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Vertical counterpart of EmplaceEntry, using the head node pointer in the list's first field.
	/// </summary>
	internal static unsafe VChangeNode* EmplaceEntry(VChangeList* self, VChangeEntry* entry)
	{
		return EmplaceVChangeNode((VChangeNodeAllocator*)self, *(VChangeNode**)self, entry);
	}

	/// <summary>
	/// The tag and flag are ignored, so this matches EmplaceEntry.
	/// </summary>
	internal static unsafe VChangeNode* EmplaceEntryCopy(VChangeList* self, VChangeEntry* _Val, VChangeList._Copy_tag copyTag, NativeTrueType propagate)
	{
		return EmplaceVChangeNode((VChangeNodeAllocator*)self, *(VChangeNode**)self, _Val);
	}

	internal static unsafe void OrphanNode(VChangeListValue* self, VChangeNode* _Ptr)
	{
	}

	/// <summary>
	/// No identity check, so self and _Right must differ; AssignList below checks it.
	/// </summary>
	internal static unsafe void CopyAssignList(VChangeList* self, VChangeList* _Right, NativeTrueType propagate)
	{
		ClearVChangeList(self);
		VChangeList._Copy_tag copyTag = default;
		AssignVChangeList(self, _Right, copyTag);
	}

	/// <summary>
	/// Skips the clear and copy when both pointers are the same list.
	/// </summary>
	internal static unsafe VChangeList* AssignList(VChangeList* self, VChangeList* _Right)
	{
		if (self != _Right)
		{
			ClearVChangeList(self);
			VChangeList._Copy_tag copyTag = default;
			AssignVChangeList(self, _Right, copyTag);
		}
		return self;
	}

	internal static unsafe VChangeCollection* AssignCollection(VChangeCollection* self, VChangeCollection* _Right)
	{
		AssignList((VChangeList*)self, (VChangeList*)_Right);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasVCurveGroups(VCurveGroupsPtr* self)
	{
		return *(long*)self != 0L;
	}

	internal static unsafe VCurveGroupsPtr* AddressOf(VCurveGroupsPtr* _Val)
	{
		return _Val;
	}

	internal static unsafe VCurveGroups* Exchange(VCurveGroups** _Val, void** _New_val)
	{
		VCurveGroups* result = *_Val;
		*_Val = *(VCurveGroups**)_New_val;
		return result;
	}

	internal static unsafe VCurveGroups* ReleaseVCurveGroups(VCurveGroupsPtr* self)
	{
		VCurveGroups* result = *(VCurveGroups**)self;
		*(long*)self = 0L;
		return result;
	}

	internal static unsafe VCurveGroupsDeleter* Forward(VCurveGroupsDeleter* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Takes the source pointer, zeroes the source, then resets self, which destroys any groups
	/// self held before.
	/// </summary>
	internal static unsafe VCurveGroupsPtr* MoveAssignVCurveGroups(VCurveGroupsPtr* self, VCurveGroupsPtr* _Right)
	{
		if (self != _Right)
		{
			VCurveGroups* groups = *(VCurveGroups**)_Right;
			*(long*)_Right = 0L;
			ResetVCurveGroups(self, groups);
		}
		return self;
	}

	internal static unsafe VCurveGroups** Forward(VCurveGroups** _Arg)
	{
		return _Arg;
	}

	internal static unsafe VCurveGroupsPtrPair* InitVCurveGroupsPair(VCurveGroupsPtrPair* self, _Zero_then_variadic_args_t tag, VCurveGroups** pointer)
	{
		*(long*)self = *(long*)pointer;
		return self;
	}

	internal static unsafe VCurveGroupsPtr* InitVCurveGroupsPtr(VCurveGroupsPtr* self, VCurveGroups* _Ptr)
	{
		*(long*)self = (long)_Ptr;
		return self;
	}

	internal static unsafe VCurveGroupsAllocator* Forward(VCurveGroupsAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe VCurveGroupsAllocator* CopyAllocator(VCurveGroupsAllocator* self, VCurveGroupsAllocator* _Al)
	{
		return self;
	}

	internal static unsafe VCurveGroupsAllocator* GetGroupsAllocator(VCurveGroupsPair* self)
	{
		return (VCurveGroupsAllocator*)self;
	}

	internal static unsafe VCurveGroupsAllocator* GetGroupsAllocator(VCurveGroups* self)
	{
		return (VCurveGroupsAllocator*)self;
	}

	/// <summary>
	/// Same 24-byte element size and overflow bound as Allocate(VCurveGroupsAllocator*), but
	/// returns the byte count without allocating.
	/// </summary>
	internal static ulong GetVectorArrayBytes(ulong _Count)
	{
		if (_Count > 768614336404564650UL)
		{
			ThrowBadArrayNewLength();
		}
		return _Count * 24UL;
	}

	internal static unsafe VCurveVector* Allocate(VCurveGroupsAllocator* self, ulong _Count)
	{
		if (_Count > 768614336404564650UL)
		{
			ThrowBadArrayNewLength();
		}
		ulong bytes = _Count * 24UL;
		void* result;
		if (bytes >= 4096UL)
		{
			result = AllocateLarge(bytes);
		}
		else if (bytes != 0UL)
		{
			result = @new(bytes);
		}
		else
		{
			result = null;
		}
		return (VCurveVector*)result;
	}

	/// <summary>
	/// Destroys the contents but does not free the memory.
	/// </summary>
	internal static unsafe void DestroyGuarded(VCurveGroupsGuard* self)
	{
		ulong target = (ulong)(*(long*)self);
		if (target != 0UL)
		{
			DestroyVCurveGroups((VCurveGroups*)target);
		}
	}

	internal static unsafe VCurveVector* Dereference(VCurveVector** _It)
	{
		return *_It;
	}

	internal static unsafe VCurveAllocator* Forward(VCurveAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe VCurveAllocator* CopyAllocator(VCurveAllocator* self, VCurveAllocator* _Al)
	{
		return self;
	}

	internal static unsafe VCurveAllocator* GetCurveAllocator(VCurveVectorPair* self)
	{
		return (VCurveAllocator*)self;
	}

	internal static unsafe VCurveAllocator* GetCurveAllocator(VCurveVector* self)
	{
		return (VCurveAllocator*)self;
	}

	/// <summary>
	/// 48 bytes per curve, with the same bound as the curve Allocate helpers.
	/// </summary>
	internal static ulong GetCurveArrayBytes(ulong _Count)
	{
		if (_Count > 384307168202282325UL)
		{
			ThrowBadArrayNewLength();
		}
		return _Count * 48UL;
	}

	internal static unsafe VCurve* Allocate(VCurveAllocator* self, ulong _Count)
	{
		if (_Count > 384307168202282325UL)
		{
			ThrowBadArrayNewLength();
		}
		ulong bytes = _Count * 48UL;
		void* result;
		if (bytes >= 4096UL)
		{
			result = AllocateLarge(bytes);
		}
		else if (bytes != 0UL)
		{
			result = @new(bytes);
		}
		else
		{
			result = null;
		}
		return (VCurve*)result;
	}

	internal static unsafe void DestroyGuarded(VCurveVectorGuard* self)
	{
		ulong target = (ulong)(*(long*)self);
		if (target != 0UL)
		{
			DestroyVCurveVector((VCurveVector*)target);
		}
	}

	internal static unsafe VCurve* Dereference(VCurve** _It)
	{
		return *_It;
	}

	internal static unsafe VCurvePtrPair* InitEmptyPair(VCurvePtrPair* self, _Zero_then_variadic_args_t tag)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe VCurvePtrHolder* InitEmpty(VCurvePtrHolder* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe CharAllocator* SelectOnCopy(CharAllocator* self)
	{
		return self;
	}

	internal static unsafe void AllocProxy(_Container_base0* self, _Fake_allocator* allocator)
	{
	}

	internal static unsafe VCurve* Forward(VCurve* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The vector is reinterpreted as its allocator at offset 0 and passed to MoveVCurves.
	/// </summary>
	internal static unsafe VCurve* MoveCurves(VCurveVector* self, VCurve* _First, VCurve* _Last, VCurve* _Dest)
	{
		return MoveVCurves(_First, _Last, _Dest, (VCurveAllocator*)self);
	}

	internal static unsafe void ConstructVector(VCurveGroupsAllocator* allocator, VCurveVector* _Ptr, VCurveVector* source)
	{
		CopyConstructVCurveVector(_Ptr, source);
	}

	internal static unsafe VCurveVector* Forward(VCurveVector* _Arg)
	{
		return _Arg;
	}

	internal static unsafe VCurveVector* MoveVectors(VCurveGroups* self, VCurveVector* _First, VCurveVector* _Last, VCurveVector* _Dest)
	{
		return MoveVCurveVectors(_First, _Last, _Dest, (VCurveGroupsAllocator*)self);
	}

	internal static unsafe VCurveGroups* Forward(VCurveGroups* _Arg)
	{
		return _Arg;
	}

	internal static unsafe VCurveGroups* PeekVCurveGroups(VCurveGroupsPtr* self)
	{
		return *(VCurveGroups**)self;
	}

	internal static unsafe VCurveGroups* Exchange(VCurveGroups** _Val, VCurveGroups** _New_val)
	{
		VCurveGroups* result = *_Val;
		*_Val = *_New_val;
		return result;
	}

	/// <summary>
	/// Stores the new pointer first, then destroys and releases the old groups with a 24-byte
	/// delete. Passing the pointer already held destroys it.
	/// </summary>
	internal static unsafe void ResetVCurveGroups(VCurveGroupsPtr* self, VCurveGroups* _Ptr)
	{
		VCurveGroups* previous = *(VCurveGroups**)self;
		*(long*)self = (long)_Ptr;
		if (previous != null)
		{
			DestroyVCurveGroups(previous);
			delete(previous, 24UL);
		}
	}

	/// <summary>
	/// The nullValue argument is ignored.
	/// </summary>
	internal static unsafe VCurveGroupsPtr* ClearVCurveGroups(VCurveGroupsPtr* self, void* nullValue)
	{
		ResetVCurveGroups(self, null);
		return self;
	}

	internal static unsafe HChangeNodeAllocator* SelectOnCopy(HChangeNodeAllocator* self)
	{
		return self;
	}

	internal static unsafe HChangeNode* Allocate(HChangeNodeAllocator* self, ulong _Count)
	{
		if (_Count > 164703072086692425UL)
		{
			ThrowBadArrayNewLength();
		}
		ulong bytes = _Count * 112UL;
		void* result;
		if (bytes >= 4096UL)
		{
			result = AllocateLarge(bytes);
		}
		else if (bytes != 0UL)
		{
			result = @new(bytes);
		}
		else
		{
			result = null;
		}
		return (HChangeNode*)result;
	}

	internal static unsafe void* Voidify(HChangeNode** _It)
	{
		return _It;
	}

	internal static unsafe HChangeNode** AddressOf(HChangeNode** _Val)
	{
		return _Val;
	}

	internal static unsafe HChangeNode** MoveNodePointer(HChangeNode** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void AssignNodePointer(HChangeNode** _Obj, HChangeNode** source)
	{
		*(long*)_Obj = *(long*)source;
	}

	/// <summary>
	/// The list's first field receives a freshly allocated head node; any earlier head pointer is
	/// overwritten.
	/// </summary>
	internal static unsafe void AllocateHeadNode(HChangeList* self)
	{
		*(long*)self = (long)AllocateHChangeHeadNode((HChangeNodeAllocator*)self);
	}

	internal static unsafe HCurveGroupsPtrPair* InitEmptyPair(HCurveGroupsPtrPair* self, _Zero_then_variadic_args_t tag)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// The nullValue argument is ignored; the pointer is set to zero.
	/// </summary>
	internal static unsafe HCurveGroupsPtr* InitHCurveGroupsPtr(HCurveGroupsPtr* self, void* nullValue)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe ChangeEntryAllocator* Forward(ChangeEntryAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe VChangeNodeAllocator* SelectOnCopy(VChangeNodeAllocator* self)
	{
		return self;
	}

	internal static unsafe _Zero_then_variadic_args_t* Forward(_Zero_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Byte count only: the same 112-byte size and bound as the change-node Allocate helpers.
	/// </summary>
	internal static ulong GetChangeNodeArrayBytes(ulong _Count)
	{
		if (_Count > 164703072086692425UL)
		{
			ThrowBadArrayNewLength();
		}
		return _Count * 112UL;
	}

	internal static unsafe VChangeNode* Allocate(VChangeNodeAllocator* self, ulong _Count)
	{
		if (_Count > 164703072086692425UL)
		{
			ThrowBadArrayNewLength();
		}
		ulong bytes = _Count * 112UL;
		void* result;
		if (bytes >= 4096UL)
		{
			result = AllocateLarge(bytes);
		}
		else if (bytes != 0UL)
		{
			result = @new(bytes);
		}
		else
		{
			result = null;
		}
		return (VChangeNode*)result;
	}

	internal static unsafe void* Voidify(VChangeNode** _It)
	{
		return _It;
	}

	internal static unsafe VChangeNode** AddressOf(VChangeNode** _Val)
	{
		return _Val;
	}

	internal static unsafe VChangeNode** MoveNodePointer(VChangeNode** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void AssignNodePointer(VChangeNode** _Obj, VChangeNode** source)
	{
		*(long*)_Obj = *(long*)source;
	}

	/// <summary>
	/// Overwrites the list's first field with a new head node.
	/// </summary>
	internal static unsafe void AllocateHeadNode(VChangeList* self)
	{
		*(long*)self = (long)AllocateVChangeHeadNode((VChangeNodeAllocator*)self);
	}

	internal static unsafe VCurveGroupsPtrPair* InitEmptyPair(VCurveGroupsPtrPair* self, _Zero_then_variadic_args_t tag)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe VCurveGroupsPtr* InitVCurveGroupsPtr(VCurveGroupsPtr* self, void* nullValue)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe VChangeListValue* MoveListValue(VChangeListValue* _Val)
	{
		return _Val;
	}

	internal static unsafe VChangeListValue* GetListValueConst(VChangeList* self)
	{
		return (VChangeListValue*)self;
	}

	internal static unsafe VChangeEntry* AddressOf(VChangeEntry* _Val)
	{
		return _Val;
	}

	internal static unsafe VChangeNode* Exchange(VChangeNode** _Val, VChangeNode** _New_val)
	{
		VChangeNode* result = *_Val;
		*_Val = *_New_val;
		return result;
	}

	internal static unsafe void DestroyPointer(VChangeNode** _Obj)
	{
	}

	/// <summary>
	/// The 112-byte release size matches the change-node Allocate multiplier.
	/// </summary>
	internal static unsafe void Deallocate(VChangeNodeAllocator* _Al, VChangeNode* _Ptr)
	{
		delete(_Ptr, 112UL);
	}

	internal static unsafe VChangeNodeAllocator* GetNodeAllocatorConst(VChangeListPair* self)
	{
		return (VChangeNodeAllocator*)self;
	}

	internal static unsafe VChangeNodeAllocator* GetNodeAllocatorConst(VChangeList* self)
	{
		return (VChangeNodeAllocator*)self;
	}

	/// <summary>
	/// The list serves as both its value and its node allocator at offset 0.
	/// </summary>
	internal static unsafe void DestroyList(VChangeList* self)
	{
		DestroyVChangeNodes((VChangeListValue*)self, (VChangeNodeAllocator*)self);
	}

	internal static unsafe void DestroyList(VChangeCollection* self)
	{
		DestroyVChangeNodes((VChangeListValue*)self, (VChangeNodeAllocator*)self);
	}

	internal static unsafe VCurvePtrDeleter* GetDeleter(VCurvePtrPair* self)
	{
		return (VCurvePtrDeleter*)self;
	}

	internal static unsafe VCurve* Unfancy(VCurve* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe VCurveAllocator* GetCurveAllocatorConst(VCurveVectorPair* self)
	{
		return (VCurveAllocator*)self;
	}

	internal static unsafe VCurveAllocator* GetCurveAllocatorConst(VCurveVector* self)
	{
		return (VCurveAllocator*)self;
	}

	internal static unsafe void DestroyVector(VCurveVector* self)
	{
		DestroyVCurveVector(self);
	}

	/// <summary>
	/// Bit 0 of flags decides whether the storage is also released with a 24-byte delete: 1
	/// destroys and frees, 0 only destroys. self is returned either way, and after bit 0 is set it
	/// no longer refers to live storage.
	/// </summary>
	internal static unsafe void* DeletingDestroy(VCurveVector* self, uint flags)
	{
		DestroyVCurveVector(self);
		if ((flags & 1U) != 0U)
		{
			delete(self, 24UL);
		}
		return self;
	}

	internal static unsafe void DestroyElement(VCurveGroupsAllocator* allocator, VCurveVector* _Ptr)
	{
		DestroyVCurveVector(_Ptr);
	}

	internal static unsafe VCurveVector* Unfancy(VCurveVector* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe VCurveGroupsAllocator* GetGroupsAllocatorConst(VCurveGroupsPair* self)
	{
		return (VCurveGroupsAllocator*)self;
	}

	internal static unsafe VCurveGroupsAllocator* GetGroupsAllocatorConst(VCurveGroups* self)
	{
		return (VCurveGroupsAllocator*)self;
	}

	internal static unsafe void DestroyVector(VCurveGroups* self)
	{
		DestroyVCurveGroups(self);
	}

	internal static unsafe void* DeletingDestroy(VCurveGroups* self, uint flags)
	{
		DestroyVCurveGroups(self);
		if ((flags & 1U) != 0U)
		{
			delete(self, 24UL);
		}
		return self;
	}

	/// <summary>
	/// A null pointer is a no-op; otherwise the groups are destroyed and released with a 24-byte
	/// delete.
	/// </summary>
	internal static unsafe void DeleteGroups(VCurveGroupsDeleter* self, VCurveGroups* _Ptr)
	{
		if (_Ptr != null)
		{
			DestroyVCurveGroups(_Ptr);
			delete(_Ptr, 24UL);
		}
	}

	internal static unsafe VCurveGroupsDeleter* GetDeleter(VCurveGroupsPtrPair* self)
	{
		return (VCurveGroupsDeleter*)self;
	}

	/// <summary>
	/// Destroys and frees the owned groups when present but leaves the field unchanged, so it must
	/// not be followed by another release of the same pointer.
	/// </summary>
	internal static unsafe void DestroyPtr(VCurveGroupsPtr* self)
	{
		ulong target = (ulong)(*(long*)self);
		if (target != 0UL)
		{
			VCurveGroups* groups = (VCurveGroups*)target;
			DestroyVCurveGroups(groups);
			delete(groups, 24UL);
		}
	}

	internal static unsafe HChangeListValue* MoveListValue(HChangeListValue* _Val)
	{
		return _Val;
	}

	internal static unsafe HChangeListValue* GetListValueConst(HChangeList* self)
	{
		return (HChangeListValue*)self;
	}

	internal static unsafe HChangeEntry* AddressOf(HChangeEntry* _Val)
	{
		return _Val;
	}

	internal static unsafe HChangeNode* Exchange(HChangeNode** _Val, HChangeNode** _New_val)
	{
		HChangeNode* result = *_Val;
		*_Val = *_New_val;
		return result;
	}

	internal static unsafe void DestroyPointer(HChangeNode** _Obj)
	{
	}

	/// <summary>
	/// 112 bytes, the same as the vertical Deallocate.
	/// </summary>
	internal static unsafe void Deallocate(HChangeNodeAllocator* _Al, HChangeNode* _Ptr)
	{
		delete(_Ptr, 112UL);
	}

	internal static unsafe HChangeNodeAllocator* GetNodeAllocatorConst(HChangeListPair* self)
	{
		return (HChangeNodeAllocator*)self;
	}

	internal static unsafe HChangeNodeAllocator* GetNodeAllocatorConst(HChangeList* self)
	{
		return (HChangeNodeAllocator*)self;
	}

	/// <summary>
	/// Horizontal counterpart of DestroyList(VChangeList*).
	/// </summary>
	internal static unsafe void DestroyList(HChangeList* self)
	{
		DestroyHChangeNodes((HChangeListValue*)self, (HChangeNodeAllocator*)self);
	}

	internal static unsafe void DestroyList(HChangeCollection* self)
	{
		DestroyHChangeNodes((HChangeListValue*)self, (HChangeNodeAllocator*)self);
	}

	internal static unsafe HCurvePtrDeleter* GetDeleter(HCurvePtrPair* self)
	{
		return (HCurvePtrDeleter*)self;
	}

	internal static unsafe void DestroyPointer(sbyte** _Obj)
	{
	}

	internal static unsafe void AssignChar(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	internal static unsafe HCurve* Unfancy(HCurve* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe HCurveAllocator* GetCurveAllocatorConst(HCurveVectorPair* self)
	{
		return (HCurveAllocator*)self;
	}

	internal static unsafe HCurveAllocator* GetCurveAllocatorConst(HCurveVector* self)
	{
		return (HCurveAllocator*)self;
	}

	internal static unsafe void DestroyVector(HCurveVector* self)
	{
		DestroyHCurveVector(self);
	}

	/// <summary>
	/// Same flag rule as the vertical version: bit 0 adds a 24-byte delete of self.
	/// </summary>
	internal static unsafe void* DeletingDestroy(HCurveVector* self, uint flags)
	{
		DestroyHCurveVector(self);
		if ((flags & 1U) != 0U)
		{
			delete(self, 24UL);
		}
		return self;
	}

	internal static unsafe void DestroyElement(HCurveGroupsAllocator* allocator, HCurveVector* _Ptr)
	{
		DestroyHCurveVector(_Ptr);
	}

	internal static unsafe HCurveVector* Unfancy(HCurveVector* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe HCurveGroupsAllocator* GetGroupsAllocatorConst(HCurveGroupsPair* self)
	{
		return (HCurveGroupsAllocator*)self;
	}

	internal static unsafe HCurveGroupsAllocator* GetGroupsAllocatorConst(HCurveGroups* self)
	{
		return (HCurveGroupsAllocator*)self;
	}

	internal static unsafe void DestroyVector(HCurveGroups* self)
	{
		DestroyHCurveGroups(self);
	}

	internal static unsafe void* DeletingDestroy(HCurveGroups* self, uint flags)
	{
		DestroyHCurveGroups(self);
		if ((flags & 1U) != 0U)
		{
			delete(self, 24UL);
		}
		return self;
	}

	/// <summary>
	/// Null-safe: only a non-null pointer is destroyed and freed.
	/// </summary>
	internal static unsafe void DeleteGroups(HCurveGroupsDeleter* self, HCurveGroups* _Ptr)
	{
		if (_Ptr != null)
		{
			DestroyHCurveGroups(_Ptr);
			delete(_Ptr, 24UL);
		}
	}

	internal static unsafe HCurveGroupsDeleter* GetDeleter(HCurveGroupsPtrPair* self)
	{
		return (HCurveGroupsDeleter*)self;
	}

	/// <summary>
	/// Frees the owned groups but does not zero the field.
	/// </summary>
	internal static unsafe void DestroyPtr(HCurveGroupsPtr* self)
	{
		ulong target = (ulong)(*(long*)self);
		if (target != 0UL)
		{
			HCurveGroups* groups = (HCurveGroups*)target;
			DestroyHCurveGroups(groups);
			delete(groups, 24UL);
		}
	}

	internal static unsafe Point2d* PeekOwnedPoint(Point2dPtr* self)
	{
		return *(Point2d**)self;
	}

	/// <summary>
	/// Move construction: self takes the point and _Right is zeroed, so only one Point2dPtr owns
	/// it.
	/// </summary>
	internal static unsafe Point2dPtr* InitPoint2dPtr(Point2dPtr* self, Point2dPtr* _Right)
	{
		Point2d* point = *(Point2d**)_Right;
		*(long*)_Right = 0L;
		*(long*)self = (long)point;
		return self;
	}

	/// <summary>
	/// Gives ownership to the caller and zeroes self, so FreeBuffer on self afterwards frees
	/// nothing.
	/// </summary>
	internal static unsafe Point2d* ReleaseOwnedPoint(Point2dPtr* self)
	{
		Point2d* result = *(Point2d**)self;
		*(long*)self = 0L;
		return result;
	}

	internal static unsafe AlignedDeleter* GetDeleter(Point2dPtr* self)
	{
		return (AlignedDeleter*)self;
	}

	internal static unsafe AlignedDeleter* Forward(AlignedDeleter* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The deleter argument is ignored because the deleter occupies no separate storage; only the
	/// pointer is copied.
	/// </summary>
	internal static unsafe Point2dPtrPair* InitPoint2dPtrPair(Point2dPtrPair* self, _One_then_variadic_args_t tag, AlignedDeleter* _Val1, Point2d** pointer)
	{
		*(long*)self = *(long*)pointer;
		return self;
	}

	internal static unsafe Point2d** ForwardCopy(Point2d** _Arg)
	{
		return _Arg;
	}

	internal static unsafe Point2d* Exchange(Point2d** _Val, void** _New_val)
	{
		Point2d* result = *_Val;
		*_Val = *(Point2d**)_New_val;
		return result;
	}

	internal static unsafe int* Forward(int* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Delegates to PushBackHCurveVector.
	/// </summary>
	internal static unsafe void PushBack(HCurveGroups* self, HCurveVector* _Val)
	{
		PushBackHCurveVector(self, _Val);
	}

	/// <summary>
	/// The first field of the vector is the address of its first curve.
	/// </summary>
	internal static unsafe HCurve* GetFirstCurve(HCurveVector* self)
	{
		return *(HCurve**)self;
	}

	internal static unsafe HCurve* GetFirstCurveConst(HCurveVector* self)
	{
		return *(HCurve**)self;
	}

	/// <summary>
	/// Delegates to PushBackHCurve.
	/// </summary>
	internal static unsafe void PushBack(HCurveVector* self, HCurve* _Val)
	{
		PushBackHCurve(self, _Val);
	}

	internal static unsafe Point2d* GetFirstPoint(Point2dVector* self)
	{
		return *(Point2d**)self;
	}

	/// <summary>
	/// Empty body: no per-element destruction is done for these ranges.
	/// </summary>
	internal static unsafe void DestroyElements(HCurveGroups* self, HCurveVector* _First, HCurveVector* _Last)
	{
	}

	internal static unsafe void DestroyElements(HCurveVector* self, HCurve* _First, HCurve* _Last)
	{
	}

	internal static unsafe HCurveVector* ForwardCopy(HCurveVector* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructVectorCopy(HCurveGroupsAllocator* allocator, HCurveVector* _Ptr, HCurveVector* source)
	{
		CopyConstructHCurveVector(_Ptr, source);
	}

	internal static unsafe HCurve* ForwardCopy(HCurve* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Discards the end pointer from UninitializedMoveHCurveVectors; UninitializedMoveEnd returns
	/// it.
	/// </summary>
	internal static unsafe void UninitializedMove(HCurveGroups* self, HCurveVector* _First, HCurveVector* _Last, HCurveVector* _Dest)
	{
		UninitializedMoveHCurveVectors(_First, _Last, _Dest, (HCurveGroupsAllocator*)self);
	}

	internal static unsafe HCurveVector* UninitializedMoveEnd(HCurveGroups* self, HCurveVector* _First, HCurveVector* _Last, HCurveVector* _Dest)
	{
		return UninitializedMoveHCurveVectors(_First, _Last, _Dest, (HCurveGroupsAllocator*)self);
	}

	/// <summary>
	/// Matches the bound checked in Allocate(HCurveGroupsAllocator*).
	/// </summary>
	internal static unsafe ulong GetMaxSize(HCurveGroups* self)
	{
		return 768614336404564650UL;
	}

	internal static unsafe HCurveGroupsAllocator* SelectOnCopy(HCurveGroupsAllocator* self)
	{
		return self;
	}

	internal static unsafe void UninitializedMove(HCurveVector* self, HCurve* _First, HCurve* _Last, HCurve* _Dest)
	{
		UninitializedMoveHCurves(_First, _Last, _Dest, (HCurveAllocator*)self);
	}

	internal static unsafe HCurve* UninitializedMoveEnd(HCurveVector* self, HCurve* _First, HCurve* _Last, HCurve* _Dest)
	{
		return UninitializedMoveHCurves(_First, _Last, _Dest, (HCurveAllocator*)self);
	}

	/// <summary>
	/// Matches the 48-byte curve bound used by Allocate(HCurveAllocator*).
	/// </summary>
	internal static unsafe ulong GetMaxSize(HCurveVector* self)
	{
		return 384307168202282325UL;
	}

	/// <summary>
	/// The tag is ignored; same as the four-argument overload.
	/// </summary>
	internal static unsafe void UninitializedMove(HCurveGroups* self, HCurveVector* _First, HCurveVector* _Last, HCurveVector* _Dest, NativeFalseType tag)
	{
		UninitializedMoveHCurveVectors(_First, _Last, _Dest, (HCurveGroupsAllocator*)self);
	}

	internal static unsafe ulong GetMaxSize(HCurveGroupsAllocator* allocator)
	{
		return 768614336404564650UL;
	}

	internal static unsafe void UninitializedMove(HCurveVector* self, HCurve* _First, HCurve* _Last, HCurve* _Dest, NativeFalseType tag)
	{
		UninitializedMoveHCurves(_First, _Last, _Dest, (HCurveAllocator*)self);
	}

	internal static unsafe ulong GetMaxSize(HCurveAllocator* allocator)
	{
		return 384307168202282325UL;
	}

	/// <summary>
	/// Both holder and wrapper keep their reference base at offset 0 and pass it to
	/// ReleaseNativeRef.
	/// </summary>
	internal static unsafe void ReleaseReference(NativeRefHolder* self)
	{
		ReleaseNativeRef((NativeRefBase*)self);
	}

	internal static unsafe double* AddressOfCopy(double* _Val)
	{
		return _Val;
	}

	internal static unsafe void ReleaseReference(NativeRefWrapper* self)
	{
		ReleaseNativeRef((NativeRefBase*)self);
	}

	/// <summary>
	/// 461168601842738790 times 40 is 18446744073709551600, so a tree of this many 40-byte nodes
	/// still has a byte count that fits in a ulong.
	/// </summary>
	internal static unsafe ulong GetMaxSize(DoubleTree* self)
	{
		return 461168601842738790UL;
	}

	internal static unsafe DoubleNodeAllocator* GetNodeAllocatorConst(DoubleTree* self)
	{
		return (DoubleNodeAllocator*)self;
	}

	internal static unsafe ulong GetMaxSize(DoubleNodeAllocator* allocator)
	{
		return 461168601842738790UL;
	}

	internal static unsafe DoubleNodeAllocator* GetNodeAllocatorConst(DoubleTreePair* self)
	{
		return (DoubleNodeAllocator*)self;
	}

	internal static unsafe double* ForwardCopy(double* _Arg)
	{
		return _Arg;
	}

	internal static unsafe DoubleSetIterator* Forward(DoubleSetIterator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe bool* Forward(bool* _Arg)
	{
		return _Arg;
	}

	internal static unsafe HCurveVector* ForwardMove(HCurveVector* _Arg)
	{
		return _Arg;
	}

	internal static unsafe HCurve* ForwardMove(HCurve* _Arg)
	{
		return _Arg;
	}

	internal static unsafe DoubleSetNode* Exchange(DoubleSetNode** _Val, void** _New_val)
	{
		DoubleSetNode* result = *_Val;
		*_Val = *(DoubleSetNode**)_New_val;
		return result;
	}

	/// <summary>
	/// Strict less-than on the pointed-to doubles; when either value is NaN both directions compare
	/// false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLessThanPointer(DoubleLess* self, double* _Left, double* _Right)
	{
		return *_Left < *_Right;
	}

	internal static unsafe double* AddressOfConst(double* _Val)
	{
		return _Val;
	}

	internal static unsafe DoubleSetNode** Forward(DoubleSetNode** _Arg)
	{
		return _Arg;
	}

	internal static unsafe bool* ForwardCopy(bool* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies one double into the target slot; the allocator is not used.
	/// </summary>
	internal static unsafe void ConstructValue(DoubleNodeAllocator* allocator, double* _Ptr, double* source)
	{
		*_Ptr = *source;
	}

	internal static unsafe void ConstructNodePointer(DoubleSetNode** _Obj, DoubleSetNode** source)
	{
		*(long*)_Obj = *(long*)source;
	}

	internal static unsafe DoubleSetNode** ForwardCopy(DoubleSetNode** _Arg)
	{
		return _Arg;
	}

	internal static unsafe HCurveVector* ForwardConst(HCurveVector* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Move-constructs into _Ptr; the allocator argument is not used.
	/// </summary>
	internal static unsafe void ConstructVectorMove(HCurveGroupsAllocator* allocator, HCurveVector* _Ptr, HCurveVector* source)
	{
		MoveConstructHCurveVector(_Ptr, source);
	}

	internal static unsafe HCurve* ForwardConst(HCurve* _Arg)
	{
		return _Arg;
	}

	internal static unsafe HCurveAllocator* ForwardCopy(HCurveAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe HCurve* Exchange(HCurve** _Val, void** _New_val)
	{
		HCurve* result = *_Val;
		*_Val = *(HCurve**)_New_val;
		return result;
	}

	internal static unsafe HCurve** Forward(HCurve** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void SwapProxy(_Container_base0* self, _Container_base0* other)
	{
	}

	/// <summary>
	/// The comparer sits at offset 0 of the tree, so the tree address is reinterpreted.
	/// </summary>
	internal static unsafe DoubleLess* GetComparer(DoubleTreeCompare* self)
	{
		return (DoubleLess*)self;
	}

	internal static unsafe DoubleLess* GetComparer(DoubleTree* self)
	{
		return (DoubleLess*)self;
	}

	internal static unsafe DoubleLess* Forward(DoubleLess* _Arg)
	{
		return _Arg;
	}

	internal static unsafe DoubleNodeAllocator* SelectOnCopy(DoubleNodeAllocator* self)
	{
		return self;
	}

	/// <summary>
	/// Byte count for 40-byte nodes with the same bound as Allocate(DoubleNodeAllocator*).
	/// </summary>
	internal static ulong GetTreeNodeArrayBytes(ulong _Count)
	{
		if (_Count > 461168601842738790UL)
		{
			ThrowBadArrayNewLength();
		}
		return _Count * 40UL;
	}

	internal static unsafe DoubleSetNode* Allocate(DoubleNodeAllocator* self, ulong _Count)
	{
		if (_Count > 461168601842738790UL)
		{
			ThrowBadArrayNewLength();
		}
		ulong bytes = _Count * 40UL;
		void* result;
		if (bytes >= 4096UL)
		{
			result = AllocateLarge(bytes);
		}
		else if (bytes != 0UL)
		{
			result = @new(bytes);
		}
		else
		{
			result = null;
		}
		return (DoubleSetNode*)result;
	}

	internal static unsafe void* Voidify(DoubleSetNode** _It)
	{
		return _It;
	}

	internal static unsafe DoubleSetNode** AddressOf(DoubleSetNode** _Val)
	{
		return _Val;
	}

	internal static unsafe DoubleSetNode** ForwardMove(DoubleSetNode** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void AssignNodePointer(DoubleSetNode** _Obj, DoubleSetNode** source)
	{
		*(long*)_Obj = *(long*)source;
	}

	/// <summary>
	/// The tree's first field receives a new head node and overwrites whatever was there.
	/// </summary>
	internal static unsafe void AllocateHeadNode(DoubleTree* self)
	{
		*(long*)self = (long)AllocateDoubleTreeHeadNode((DoubleNodeAllocator*)self);
	}

	internal static unsafe void DestroyRange(Point2d* _First, Point2d* _Last, Point2dAllocator* _Al)
	{
	}

	internal static unsafe void DestroyElements(Point2dVector* self, Point2d* _First, Point2d* _Last)
	{
	}

	internal static unsafe Point2dAllocator* GetPointAllocator(Point2dVectorPair* self)
	{
		return (Point2dAllocator*)self;
	}

	internal static unsafe Point2dAllocator* GetPointAllocator(Point2dVector* self)
	{
		return (Point2dAllocator*)self;
	}

	/// <summary>
	/// Delegates to DestroyPoint2dVector.
	/// </summary>
	internal static unsafe void DestroyVector(Point2dVector* self)
	{
		DestroyPoint2dVector(self);
	}

	internal static int IsFiniteValue(double v)
	{
		return _finite(v);
	}

	/// <summary>
	/// The float is widened to double before _finite, so the test applies to the widened value.
	/// </summary>
	internal static int IsFiniteValue(float v)
	{
		return _finite(v);
	}

	internal static int IsNotANumber(double v)
	{
		return _isnan(v);
	}

	/// <summary>
	/// Widened to double before _isnan.
	/// </summary>
	internal static int IsNotANumber(float v)
	{
		return _isnan(v);
	}

	/// <summary>
	/// True if d1 lies below d2 - eps, or if d1 and d2 differ by at most |eps|, tested with squares
	/// to avoid Math.Abs. With d1 = 1.0, d2 = 1.05 and eps = 0.1, the first test fails (1.0 is not
	/// below 0.95) but 0.05 squared, 0.0025, is at most 0.01, so the result is true. With d1 = 1.2
	/// and d2 = 1.0 the result is false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLessOrEqualWithTolerance(double d1, double d2, double eps)
	{
		if (d1 < d2 - eps)
		{
			return true;
		}
		double difference = d2 - d1;
		return difference * difference <= eps * eps;
	}

	/// <summary>
	/// Reads the three values through their pointers and compares the squared difference with the
	/// squared tolerance, so the sign of eps does not matter.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNearlyEqual(double* x, double* y, double* eps)
	{
		double tolerance = *eps;
		double difference = *y - *x;
		return difference * difference <= tolerance * tolerance;
	}

	/// <summary>
	/// Mirror of IsLessOrEqualWithTolerance: true above d2 + eps or within |eps| of d2. With d1 =
	/// 0.96, d2 = 1.0 and eps = 0.05 the squared difference 0.0016 is at most 0.0025, so the result
	/// is true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsGreaterOrEqualWithTolerance(double d1, double d2, double eps)
	{
		if (d1 > d2 + eps)
		{
			return true;
		}
		double difference = d2 - d1;
		return difference * difference <= eps * eps;
	}

	/// <summary>
	/// Strict test with no equality band: d1 = 1.1, d2 = 1.0, eps = 0.1 gives false because 1.1 is
	/// not greater than 1.1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsGreaterThanWithTolerance(double d1, double d2, double eps)
	{
		return d1 > d2 + eps;
	}

	/// <summary>
	/// Strict, like IsGreaterThanWithTolerance.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLessThanWithTolerance(double d1, double d2, double eps)
	{
		return d1 < d2 - eps;
	}

	internal static unsafe double Square(double* x)
	{
		double value = *x;
		return value * value;
	}

	/// <summary>
	/// Squared comparison, so the signs of x and eps are irrelevant: x = -0.001 with eps = 0.01
	/// gives 0.000001 at most 0.0001, so true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNearZero(double x, double eps)
	{
		return x * x <= eps * eps;
	}

	/// <summary>
	/// Squares in double and rounds the result back to float.
	/// </summary>
	internal static unsafe float Square(float* x)
	{
		double value = (double)(*x);
		return (float)(value * value);
	}

	/// <summary>
	/// Both squares are computed in double, then rounded to float before the comparison, so values
	/// near the threshold compare at float precision.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNearZero(float x, float eps)
	{
		double value = x;
		double tolerance = eps;
		return (double)(float)(value * value) <= (double)(float)(tolerance * tolerance);
	}

	/// <summary>
	/// Applies Max with minVal first, then Min with maxVal, so maxVal takes precedence if the
	/// bounds are reversed.
	/// </summary>
	internal static float ClampFloat(float x, float minVal, float maxVal)
	{
		return Min(Max(x, minVal), maxVal);
	}

	/// <summary>
	/// Equal edges return 0.5 instead of dividing by zero. Otherwise the fraction (x - edge0) /
	/// (edge1 - edge0) is computed in double and limited by Max and Min to 0 and 1: edges 2 and 6
	/// with x = 3 give 0.25.
	/// </summary>
	internal static float SmoothStepFloat(float edge0, float edge1, float x)
	{
		float result;
		if ((double)edge0 == (double)edge1)
		{
			result = 0.5f;
		}
		else
		{
			result = Min(Max((float)(((double)x - (double)edge0) / ((double)edge1 - (double)edge0)), 0f), 1f);
		}
		return result;
	}

	/// <summary>
	/// Double version of ClampFloat with the same order of Max then Min.
	/// </summary>
	internal static double ClampDouble(double x, double minVal, double maxVal)
	{
		return Min(Max(x, minVal), maxVal);
	}

	/// <summary>
	/// Same rule as SmoothStepFloat in double: edges 0 and 10 with x = 15 give 1.5 before the limit
	/// and 1 after it.
	/// </summary>
	internal static double SmoothStepDouble(double edge0, double edge1, double x)
	{
		double result;
		if (edge0 == edge1)
		{
			result = 0.5;
		}
		else
		{
			result = Min(Max((x - edge0) / (edge1 - edge0), 0.0), 1.0);
		}
		return result;
	}

	/// <summary>
	/// Returns 0 only when x is below edge; x equal to edge gives 1, and so does a NaN x, because
	/// the comparison is false.
	/// </summary>
	internal static float StepFloat(float edge, float x)
	{
		float result;
		if ((double)x < (double)edge)
		{
			result = 0f;
		}
		else
		{
			result = 1f;
		}
		return result;
	}

	/// <summary>
	/// Same rule in double.
	/// </summary>
	internal static double StepDouble(double edge, double x)
	{
		double result;
		if (x < edge)
		{
			result = 0.0;
		}
		else
		{
			result = 1.0;
		}
		return result;
	}

	/// <summary>
	/// Reinterprets a fixed 32-bit integer pattern as a float through BitConverter. Both
	/// conversions use the machine's byte order, so the bits pass through unchanged. NaNValue
	/// returns the same pattern.
	/// </summary>
	internal static float QuietNaN()
	{
		return BitConverter.ToSingle(BitConverter.GetBytes(2143289344), 0);
	}

	internal static float NaNValue()
	{
		return BitConverter.ToSingle(BitConverter.GetBytes(2143289344), 0);
	}

	/// <summary>
	/// Identical to PositiveInfinity.
	/// </summary>
	internal static float InfinityValue()
	{
		return float.PositiveInfinity;
	}

	internal static float PositiveInfinity()
	{
		return float.PositiveInfinity;
	}

	/// <summary>
	/// The map's value and node allocator both sit at offset 0.
	/// </summary>
	internal static unsafe void DestroyTree(DoublePairMap* self)
	{
		DestroyDoublePairNodes((DoublePairValue*)self, (DoublePairNodeAllocator*)self);
	}

	/// <summary>
	/// Advances through the const iterator form and returns the same iterator.
	/// </summary>
	internal static unsafe DoublePairIterator* Increment(DoublePairIterator* self)
	{
		IncrementDoublePairConstIterator((DoublePairConstIterator*)self);
		return self;
	}

	/// <summary>
	/// The pair sits 32 bytes into a 48-byte node, so it fills the node's last 16 bytes, room for
	/// two doubles.
	/// </summary>
	internal static unsafe DoublePair* GetValuePointer(DoublePairIterator* self)
	{
		return (DoublePair*)(*(long*)self + 32L);
	}

	internal static unsafe void DestroyTree(DoublePairTree* self)
	{
		DestroyDoublePairNodes((DoublePairValue*)self, (DoublePairNodeAllocator*)self);
	}

	/// <summary>
	/// Only the node pointer is stored; _Plist is ignored.
	/// </summary>
	internal static unsafe DoublePairIterator* InitIterator(DoublePairIterator* self, DoublePairNode* _Pnode, DoublePairValue* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe DoublePair* GetValuePointer(DoublePairConstIterator* self)
	{
		return (DoublePair*)(*(long*)self + 32L);
	}

	internal static unsafe DoublePairConstIterator* InitIterator(DoublePairConstIterator* self, DoublePairNode* _Pnode, DoublePairValue* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe DoublePairValue* GetTreeValue(DoublePairTree* self)
	{
		return (DoublePairValue*)self;
	}

	internal static unsafe DoublePairNodeAllocator* GetNodeAllocator(DoublePairTree* self)
	{
		return (DoublePairNodeAllocator*)self;
	}

	internal static unsafe DoublePairNodeAllocator* GetNodeAllocator(DoublePairTreePair* self)
	{
		return (DoublePairNodeAllocator*)self;
	}

	/// <summary>
	/// Overwrites the tree's first field with a new head node.
	/// </summary>
	internal static unsafe void AllocateHeadNode(DoublePairTree* self)
	{
		*(long*)self = (long)AllocateDoublePairHeadNode((DoublePairNodeAllocator*)self);
	}

	internal static unsafe DoublePairValue* AddressOf(DoublePairValue* _Val)
	{
		return _Val;
	}

	internal static unsafe DoublePairNode* Allocate(DoublePairNodeAllocator* self, ulong _Count)
	{
		if (_Count > 384307168202282325UL)
		{
			ThrowBadArrayNewLength();
		}
		ulong bytes = _Count * 48UL;
		void* result;
		if (bytes >= 4096UL)
		{
			result = AllocateLarge(bytes);
		}
		else if (bytes != 0UL)
		{
			result = @new(bytes);
		}
		else
		{
			result = null;
		}
		return (DoublePairNode*)result;
	}

	/// <summary>
	/// The 48-byte release size matches the node Allocate multiplier.
	/// </summary>
	internal static unsafe void Deallocate(DoublePairNodeAllocator* _Al, DoublePairNode* _Ptr)
	{
		delete(_Ptr, 48UL);
	}

	internal static unsafe void ConstructNodePointer(DoublePairNode** _Obj, DoublePairNode** source)
	{
		*(long*)_Obj = *(long*)source;
	}

	internal static unsafe DoublePairNodeAllocator* SelectOnCopy(DoublePairNodeAllocator* self)
	{
		return self;
	}

	internal static unsafe DoublePairNode* Exchange(DoublePairNode** _Val, DoublePairNode** _New_val)
	{
		DoublePairNode* result = *_Val;
		*_Val = *_New_val;
		return result;
	}

	internal static unsafe void FreeNode(DoublePairNodeAllocator* _Al, DoublePairNode* _Ptr)
	{
		delete(_Ptr, 48UL);
	}

	internal static unsafe void DestroyPointer(DoublePairNode** _Obj)
	{
	}

	internal static unsafe DoublePairNode** AddressOf(DoublePairNode** _Val)
	{
		return _Val;
	}

	internal static unsafe void* Voidify(DoublePairNode** _It)
	{
		return _It;
	}

	internal static unsafe DoublePairNode** Forward(DoublePairNode** _Arg)
	{
		return _Arg;
	}

	internal static unsafe DoublePair* AddressOf(DoublePair* _Val)
	{
		return _Val;
	}

	internal static unsafe void DestroyNodeValue(DoublePairNodeAllocator* allocator, DoublePair* _Ptr)
	{
	}

	/// <summary>
	/// Combines both classifications: codes 1 to 99 set the warning flag and still count as
	/// success. Examples: 0 gives warning false and result true; 5 gives true and true; 100 gives
	/// false and false; -3 gives false and true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSuccessStatusWithWarning(StatusCode statusCode, bool* isWarning)
	{
		bool warning = (uint)(statusCode - 1) <= 98U;
		*isWarning = warning;
		return (int)statusCode < 100;
	}

	/// <summary>
	/// Iterators differ when their stored node addresses differ; the values in the nodes are not
	/// compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorsDiffer(DoubleSetIterator* self, DoubleSetIterator* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	/// <summary>
	/// Advances through the const iterator form.
	/// </summary>
	internal static unsafe DoubleSetIterator* Increment(DoubleSetIterator* self)
	{
		IncrementDoubleSetConstIterator((DoubleSetConstIterator*)self);
		return self;
	}

	/// <summary>
	/// Copies the tree's first field, its head node pointer, into the iterator and returns that
	/// iterator.
	/// </summary>
	internal static unsafe DoubleSetIterator* GetBegin(DoubleTree* self, DoubleSetIterator* iterator)
	{
		*(long*)iterator = *(long*)self;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorsEqual(DoubleSetIterator* self, DoubleSetIterator* _Right)
	{
		// Equality by node address, the complement of IteratorsDiffer.
		return *(long*)self == *(long*)_Right;
	}

	/// <summary>
	/// Delegates to PushBackVCurveVector.
	/// </summary>
	internal static unsafe void PushBack(VCurveGroups* self, VCurveVector* _Val)
	{
		PushBackVCurveVector(self, _Val);
	}

	internal static unsafe VCurve* GetFirstCurve(VCurveVector* self)
	{
		return *(VCurve**)self;
	}

	internal static unsafe VCurve* GetFirstCurveConst(VCurveVector* self)
	{
		return *(VCurve**)self;
	}

	/// <summary>
	/// Delegates to PushBackVCurve.
	/// </summary>
	internal static unsafe void PushBack(VCurveVector* self, VCurve* _Val)
	{
		PushBackVCurve(self, _Val);
	}

	internal static unsafe void DestroyElements(VCurveGroups* self, VCurveVector* _First, VCurveVector* _Last)
	{
	}

	internal static unsafe void DestroyElements(VCurveVector* self, VCurve* _First, VCurve* _Last)
	{
	}

	internal static unsafe VCurveVector* ForwardCopy(VCurveVector* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructVectorCopy(VCurveGroupsAllocator* allocator, VCurveVector* _Ptr, VCurveVector* source)
	{
		CopyConstructVCurveVector(_Ptr, source);
	}

	internal static unsafe VCurve* ForwardCopy(VCurve* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns nothing; UninitializedMoveEnd gives back the end pointer from the same call.
	/// </summary>
	internal static unsafe void UninitializedMove(VCurveGroups* self, VCurveVector* _First, VCurveVector* _Last, VCurveVector* _Dest)
	{
		UninitializedMoveVCurveVectors(_First, _Last, _Dest, (VCurveGroupsAllocator*)self);
	}

	internal static unsafe VCurveVector* UninitializedMoveEnd(VCurveGroups* self, VCurveVector* _First, VCurveVector* _Last, VCurveVector* _Dest)
	{
		return UninitializedMoveVCurveVectors(_First, _Last, _Dest, (VCurveGroupsAllocator*)self);
	}

	/// <summary>
	/// Matches the 24-byte element bound of Allocate(VCurveGroupsAllocator*).
	/// </summary>
	internal static unsafe ulong GetMaxSize(VCurveGroups* self)
	{
		return 768614336404564650UL;
	}

	internal static unsafe VCurveGroupsAllocator* SelectOnCopy(VCurveGroupsAllocator* self)
	{
		return self;
	}

	internal static unsafe void UninitializedMove(VCurveVector* self, VCurve* _First, VCurve* _Last, VCurve* _Dest)
	{
		UninitializedMoveVCurves(_First, _Last, _Dest, (VCurveAllocator*)self);
	}

	internal static unsafe VCurve* UninitializedMoveEnd(VCurveVector* self, VCurve* _First, VCurve* _Last, VCurve* _Dest)
	{
		return UninitializedMoveVCurves(_First, _Last, _Dest, (VCurveAllocator*)self);
	}

	/// <summary>
	/// Matches the 48-byte curve bound of Allocate(VCurveAllocator*).
	/// </summary>
	internal static unsafe ulong GetMaxSize(VCurveVector* self)
	{
		return 384307168202282325UL;
	}

	internal static unsafe void UninitializedMove(VCurveGroups* self, VCurveVector* _First, VCurveVector* _Last, VCurveVector* _Dest, NativeFalseType tag)
	{
		UninitializedMoveVCurveVectors(_First, _Last, _Dest, (VCurveGroupsAllocator*)self);
	}

	internal static unsafe ulong GetMaxSize(VCurveGroupsAllocator* allocator)
	{
		return 768614336404564650UL;
	}

	internal static unsafe void UninitializedMove(VCurveVector* self, VCurve* _First, VCurve* _Last, VCurve* _Dest, NativeFalseType tag)
	{
		UninitializedMoveVCurves(_First, _Last, _Dest, (VCurveAllocator*)self);
	}

	internal static unsafe ulong GetMaxSize(VCurveAllocator* allocator)
	{
		return 384307168202282325UL;
	}

	internal static unsafe VCurveVector* ForwardMove(VCurveVector* _Arg)
	{
		return _Arg;
	}

	internal static unsafe VCurve* ForwardMove(VCurve* _Arg)
	{
		return _Arg;
	}

	internal static unsafe VCurveVector* ForwardConst(VCurveVector* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Move-constructs with MoveConstructVCurveVector; the allocator is not used.
	/// </summary>
	internal static unsafe void ConstructVectorMove(VCurveGroupsAllocator* allocator, VCurveVector* _Ptr, VCurveVector* source)
	{
		MoveConstructVCurveVector(_Ptr, source);
	}

	internal static unsafe VCurve* ForwardConst(VCurve* _Arg)
	{
		return _Arg;
	}

	internal static unsafe VCurveAllocator* ForwardCopy(VCurveAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe VCurve* Exchange(VCurve** _Val, void** _New_val)
	{
		VCurve* result = *_Val;
		*_Val = *(VCurve**)_New_val;
		return result;
	}

	internal static unsafe VCurve** Forward(VCurve** _Arg)
	{
		return _Arg;
	}

	internal static unsafe VCurveAllocator* SelectOnCopy(VCurveAllocator* self)
	{
		return self;
	}

	/// <summary>
	/// Placement form with a tag; the size is ignored and _Where is returned.
	/// </summary>
	internal static unsafe void* @new(ulong _Size, void* _Where, __clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Delegates to __ExceptionPtrDestroy.
	/// </summary>
	internal static unsafe void DestroyExceptionPtr(exception_ptr* self)
	{
		__ExceptionPtrDestroy(self);
	}

	/// <summary>
	/// Copies _Rhs into self with __ExceptionPtrCopy and returns self for chaining.
	/// </summary>
	[SpecialName]
	internal static unsafe exception_ptr* AssignExceptionPtr(exception_ptr* self, exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy(self, _Rhs);
		return self;
	}

	[SpecialName]
	internal static unsafe EmptyValue* AssignEmptyTraits(EmptyValue* self, EmptyValue* other)
	{
		return self;
	}

	/// <summary>
	/// With a parent, the iterator copies the parent's first field; without one it is zeroed, so it
	/// refers to no container.
	/// </summary>
	internal static unsafe void AdoptIterator(_Iterator_base12* self, _Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(long*)self = *(long*)_Parent;
		}
		else
		{
			*(long*)self = 0L;
		}
	}

	/// <summary>
	/// Widens count from int to ulong and calls the overload that takes a ulong. A negative count
	/// would become a very large value, so count must not be negative.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
	{
		__ehvec_dtor(ptr, size, (ulong)count, destructor);
	}

	/// <summary>
	/// Carries both the primary exception and the one raised during cleanup, so neither is lost.
	/// </summary>
	internal static void ThrowNestedLoadFailure(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadError(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	/// <summary>
	/// Used by LoadNativeModule with the text read from the message handle.
	/// </summary>
	internal static void ThrowModuleLoadErrorWithCause(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds the handler to ModuleUninitializer; InitializeUninitializer registers OnDomainUnload
	/// this way.
	/// </summary>
	internal static void RegisterUninitializer(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Only reason values above 1 count as ready for managed code: 0 and 1 give false, 2 gives
	/// true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		uint reason = __scrt_native_dllmain_reason;
		return reason > 1U;
	}

	/// <summary>
	/// The cookie is ignored; GC.KeepAlive receives a boxed int.MaxValue and the method returns 0.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe int KeepAliveGuard(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True in either of two cases: clm() holds while bel is false, or cln() holds while ber is
	/// false and the native startup state is still not initialized.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsDeferredCleanup()
	{
		return (clm() && !bel) || (cln() && !ber && __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_native_startup_not_initialized);
	}

	/// <summary>
	/// Reads bej; the IsReady field is not involved.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsRuntimeReady()
	{
		return bej;
	}

	internal static void ResetStartupState()
	{
		StartupState = 0;
	}

	internal static void ResetUnloadFlag()
	{
		UnloadInProgress = 0;
	}

	internal static void ResetReadyFlag()
	{
		IsReady = false;
	}

	internal static void ResetLoadProgressThree()
	{
		LoadProgressThree = Progress.Primary;
	}

	internal static void ResetLoadProgressOne()
	{
		LoadProgressOne = Progress.Primary;
	}

	internal static void ResetLoadProgressFour()
	{
		LoadProgressFour = Progress.Primary;
	}

	internal static void ResetLoadProgressTwo()
	{
		LoadProgressTwo = Progress.Primary;
	}

	/// <summary>
	/// The message is set before clq runs, so if clq throws, a handler that reads the message
	/// handle, as LoadNativeModule's catch does, reports this text.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe void InitializeDefaultAppDomain(LanguageSupport* self)
	{
		SetErrorMessage((MessageHandle*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		clq();
	}

	/// <summary>
	/// Sets its own message before registering, so a failure during registration is reported with
	/// this text.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void InitializeUninitializer(LanguageSupport* self)
	{
		SetErrorMessage((MessageHandle*)self, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUninitializer(new EventHandler(OnDomainUnload));
	}

	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback, then clears bel. Only when beo is set does it call _cexit, mark native
	/// startup as not initialized and clear beo. It then clears ber and returns 0; the cookie is
	/// not used.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int OnProcessExit(void* cookie)
	{
		_exit_callback();
		bel = false;
		if (beo)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_native_startup_not_initialized;
			beo = false;
		}
		ber = false;
		return 0;
	}

	/// <summary>
	/// Runs only after startup (StartupState nonzero) and only for the first caller to swap
	/// UnloadInProgress from 0 to 1. It then decrements moduleLoadCount, runs the app exit
	/// callback, and calls cmh only when the count reached 0. For example, with two loads the first
	/// unload leaves 1 and skips cmh.
	/// </summary>
	[PrePrepareMethod]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnDomainUnload(object sender, EventArgs e)
	{
		if (StartupState != 0 && Interlocked.Exchange(ref UnloadInProgress, 1) == 0)
		{
			bool lastReference = Interlocked.Decrement(ref moduleLoadCount) == 0;
			RunAppExitCallback();
			if (lastReference)
			{
				cmh();
			}
		}
	}

	/// <summary>
	/// Undoes the increment done by LoadNativeModule and runs the exit callback, calling cmh when
	/// the count reaches 0. Any exception here is rethrown with innerException as a nested load
	/// failure.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void ReleaseOnFailure(LanguageSupport* self, Exception innerException)
	{
		try
		{
			bool lastReference = Interlocked.Decrement(ref moduleLoadCount) == 0;
			RunAppExitCallback();
			if (lastReference)
			{
				cmh();
			}
		}
		catch (Exception nestedException)
		{
			ThrowNestedLoadFailure(innerException, nestedException);
		}
		catch
		{
			ThrowNestedLoadFailure(innerException, null);
		}
	}

	/// <summary>
	/// Must run before SetErrorMessage or GetErrorMessage, because both dereference the GCHandle
	/// this allocates.
	/// </summary>
	[SecurityCritical]
	internal static unsafe LanguageSupport* InitLanguageSupport(LanguageSupport* self)
	{
		AllocateMessageHandle((MessageHandle*)self);
		return self;
	}

	[SecurityCritical]
	internal static unsafe void DestroyLanguageSupport(LanguageSupport* self)
	{
		FreeMessageHandle((MessageHandle*)self);
	}

	/// <summary>
	/// The increment sits in the finally of an empty try, so it completes as one step, and
	/// registered records whether it ran. If an exception occurs before the increment, no release
	/// is attempted. After it, ReleaseOnFailure undoes the count. Either way the caller receives a
	/// ModuleLoadException carrying the message stored last, for example the general load-failure
	/// text set here.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal static unsafe void LoadNativeModule(LanguageSupport* self)
	{
		bool registered = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetErrorMessage((MessageHandle*)self, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref moduleLoadCount);
				registered = true;
			}
			cme(self);
		}
		catch (Exception innerException)
		{
			if (registered)
			{
				ReleaseOnFailure(self, innerException);
			}
			ThrowModuleLoadErrorWithCause(GetErrorMessage((MessageHandle*)self), innerException);
		}
		catch
		{
			if (registered)
			{
				ReleaseOnFailure(self, null);
			}
			ThrowModuleLoadErrorWithCause(GetErrorMessage((MessageHandle*)self), null);
		}
	}

	/// <summary>
	/// The handle must be allocated; a target that is not a string makes the cast throw.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe string GetErrorMessage(MessageHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)intPtr;
		return (string)handle.Target;
	}

	/// <summary>
	/// Replaces the handle's target in place without allocating a new handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe MessageHandle* SetErrorMessage(MessageHandle* self, string message)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)intPtr;
		handle.Target = message;
		return self;
	}

	/// <summary>
	/// Frees the handle and zeroes the field; DestroyLanguageSupport calls this.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeMessageHandle(MessageHandle* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle handle = (GCHandle)intPtr;
		handle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Creates a handle with a null target that SetErrorMessage fills later.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe MessageHandle* AllocateMessageHandle(MessageHandle* self)
	{
		IntPtr intPtr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		*(long*)self = (long)intPtr.ToPointer();
		return self;
	}

	/// <summary>
	/// Returns the GCHandle struct boxed as a ValueType, not the object it refers to; null when no
	/// handle is stored.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe ValueType GetRootObject()
	{
		if (RootObjectHandle != null)
		{
			IntPtr ptr = new IntPtr(RootObjectHandle);
			return (ValueType)GCHandle.FromIntPtr(ptr);
		}
		return null;
	}

	/// <summary>
	/// Clears the stored handle pointer first, then hands the value to StoreRootObject.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void SetRootObject(object value)
	{
		RootObjectHandle = null;
		StoreRootObject(value);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasRootObject()
	{
		return GetRootObjectTarget() != null;
	}

	/// <summary>
	/// On the first call no root exists, so a new object becomes the root and the count restarts at
	/// 0 before the increment. The first call leaves 1, the second 2.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void AcquireLockCount()
	{
		if (!HasRootObject())
		{
			SetRootObject(new object());
			LockCount = 0;
		}
		LockCount++;
	}

	/// <summary>
	/// The root is released only when the count returns to 0: from 2 the count drops to 1 and the
	/// root is kept; from 1 it drops to 0 and ReleaseRootObject runs.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseLockCount()
	{
		LockCount--;
		if (LockCount == 0)
		{
			ReleaseRootObject();
		}
	}

	/// <summary>
	/// Locks on the root target; with no root the target is null and Monitor.Enter throws
	/// ArgumentNullException, which TryEnterRootMonitor avoids by checking first.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void EnterRootMonitor()
	{
		Monitor.Enter(GetRootObjectTarget());
	}

	/// <summary>
	/// Must be called by the thread that entered, or Monitor.Exit throws
	/// SynchronizationLockException.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitRootMonitor()
	{
		Monitor.Exit(GetRootObjectTarget());
	}

	/// <summary>
	/// Enters only when a root exists and reports whether it did.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterRootMonitor()
	{
		bool result = false;
		if (HasRootObject())
		{
			EnterRootMonitor();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Exits only when a root exists.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitRootMonitor()
	{
		bool result = false;
		if (HasRootObject())
		{
			ExitRootMonitor();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Always increments the count, and therefore creates the root when missing, then reports
	/// whether a root is present.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryAcquireLockState()
	{
		AcquireLockCount();
		return HasRootObject();
	}

	/// <summary>
	/// Same as ReleaseLockCount.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void DecrementLockCount()
	{
		ReleaseLockCount();
	}

	/// <summary>
	/// On success, allocates 256 bytes for 32 entries of 8 bytes, stores the encoded start as both
	/// begin and end so the list is empty, and returns 1. It returns 0 when no root is present
	/// after acquiring. AllocHGlobal throws OutOfMemoryException if the block cannot be allocated.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_m()
	{
		bool expected = true;
		int result = 0;
		if (TryAcquireLockState() == expected)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			__onexitbegin_m = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size_m = 32UL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Builds the application-domain table the same way as _initatexit_m, but returns 1 whether or
	/// not the table was created.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_app_domain()
	{
		bool expected = true;
		if (TryAcquireLockState() == expected)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32UL;
		}
		return 1;
	}

	/// <summary>
	/// Uses the module that holds ThisModule as the resolution scope for ResolveMethodPointer.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The pointer value is treated as a metadata token: it is cast through nint to int, keeping
	/// the low 32 bits, resolved in this module, and the runtime's function pointer for that method
	/// is returned.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
