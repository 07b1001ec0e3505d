/*
 * Binds native construct, destroy, option and run functions as cdecl P/Invoke entries and supplies
 * the managed helpers they need. Pointer helpers mirror standard-library container internals.
 * Allocator accessors reinterpret a container's address, byte-size checks keep count times element
 * size from overflowing, and allocators send 4096 bytes or more to AllocateLarge, smaller nonzero
 * sizes to @new and zero to null. ConvertObjectIDs fills a native HistoryObjectVector from managed
 * pairs. Initialize raises moduleLoadCount and runs bbw, undoing the count through Cleanup on
 * failure, and DomainUnload reverses it once per domain. A reference-counted lock precedes the
 * encoded at-exit tables.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal unsafe partial class Module1
{
  /// <summary>
  /// FixedAddressValueType keeps each of these static value-type fields at one address for its
  /// whole lifetime. Uninitialized is the once-only flag for DomainUnload: the first call swaps it
  /// from 0 to 1 with Interlocked.Exchange, and later calls see 1 and skip the shutdown work.
  /// ResetUninitialized puts it back to 0.
  /// </summary>
  [FixedAddressValueType]
  internal static int Uninitialized;

  /// <summary>
  /// In the code shown, the Progress fields are touched only by the Reset methods, which set them
  /// to default.
  /// </summary>
  [FixedAddressValueType]
  internal static CrtImplementationDetails.Progress InitializedVtables;

  [FixedAddressValueType]
  internal static CrtImplementationDetails.Progress InitializedNative;

  /// <summary>
  /// DomainUnload does nothing while this is 0, and ResetInitialized sets it back to 0.
  /// </summary>
  [FixedAddressValueType]
  internal static int Initialized;

  [FixedAddressValueType]
  internal static bool IsDefaultDomain;

  [FixedAddressValueType]
  internal static CrtImplementationDetails.Progress InitializedPerProcess;

  [FixedAddressValueType]
  internal static CrtImplementationDetails.Progress InitializedPerAppDomain;

  /// <summary>
  /// End of the app-domain at-exit table. _initatexit_app_domain sets it equal to
  /// __onexitbegin_app_domain, so an empty table has begin equal to end, and both hold the encoded
  /// value rather than the raw address.
  /// </summary>
  [FixedAddressValueType]
  internal static delegate*<void>* __onexitend_app_domain;

  /// <summary>
  /// Holds the lock's GCHandle as a raw pointer, and null means no lock object exists.
  /// GetLockHandle turns a non-null value back into a GCHandle, and SetLockObject clears it before
  /// AllocLockHandle runs.
  /// </summary>
  [FixedAddressValueType]
  internal static void* LockHandle;

  /// <summary>
  /// Counts outstanding InitializeLock calls. AddLockReference restarts it at 0 when it creates a
  /// new lock object and then adds 1, and ReleaseLockReference calls FreeLockHandle when it falls
  /// to 0.
  /// </summary>
  [FixedAddressValueType]
  internal static int LockRefCount;

  /// <summary>
  /// Capacity of the app-domain table in entries, set to 32 for a 256-byte block: 256 / 32 = 8
  /// bytes per function pointer, the 64-bit pointer width the long casts throughout this class rely
  /// on.
  /// </summary>
  [FixedAddressValueType]
  internal static ulong __exit_list_size_app_domain;

  /// <summary>
  /// Start of the app-domain at-exit table, stored as EncodePointer returned it, so it must pass
  /// through DecodePointer before it is dereferenced.
  /// </summary>
  [FixedAddressValueType]
  internal static delegate*<void>* __onexitbegin_app_domain;

  /// <summary>
  /// DecodePointer reverses EncodePointer within the same process, and the at-exit table pointers
  /// in this class are kept in encoded form.
  /// </summary>
  [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
  [SecurityCritical]
  [SuppressUnmanagedCodeSecurity]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  public static extern void* DecodePointer(void* _Ptr);

  [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
  [SuppressUnmanagedCodeSecurity]
  [SecurityCritical]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  public static extern void* EncodePointer(void* _Ptr);

  /// <summary>
  /// Every entry bound to part.Native uses cdecl with SetLastError, and each bool argument or
  /// result crosses as a single byte through UnmanagedType.U1. Entries named ...Construct take the
  /// storage to build in as their first argument and return a pointer of that type, and the
  /// matching ...Destroy takes a pointer of the same type.
  /// </summary>
  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern _Cvtvec* GetCvt(std._Locinfo* p0, _Cvtvec* p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern ushort* LocinfoGetWideDays(std._Locinfo* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern ushort* LocinfoGetWideMonths(std._Locinfo* p0);

  /// <summary>
  /// ResultConstruct takes one 64-bit value, ResultConstructWithStatus takes a pointer to such a
  /// value plus a one-byte flag, and ResultIsSuccess reads a Result back as a one-byte bool.
  /// </summary>
  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern WSM.Result* ResultConstruct(WSM.Result* p0, ulong p1);

  /// <summary>
  /// This setter and the Set*Option functions below each pass one bool, as a single byte, to an
  /// object of the type its matching ...Construct entry returns.
  /// </summary>
  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void TranslationProcessorSetFlag(ATF.TranslationProcessor* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void SetEditableFilterOption1(ATF.EditableFilterOptions* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void SetEditableFilterOption2(ATF.EditableFilterOptions* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void SetEditableFilterOption3(ATF.EditableFilterOptions* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void SetEditableFilterOption4(ATF.EditableFilterOptions* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void AXMConsumerDestroy(ATF.AXMConsumer* p0);

  /// <summary>
  /// The consumer takes a 64-bit value, an AXMConsumerOptions pointer of the type
  /// AXMConsumerOptionsConstruct returns and SetAXMConsumerOption1 and SetAXMConsumerOption2 write,
  /// and a camera-data pointer.
  /// </summary>
  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern ATF.AXMConsumer* AXMConsumerConstruct(ATF.AXMConsumer* p0, ulong p1, ATF.AXMConsumerOptions* p2, WSM.ATFCameraData* p3);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void SetAXMConsumerOption1(ATF.AXMConsumerOptions* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void SetAXMConsumerOption2(ATF.AXMConsumerOptions* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void AXMConsumerOptionsDestroy(ATF.AXMConsumerOptions* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern ATF.AXMConsumerOptions* AXMConsumerOptionsConstruct(ATF.AXMConsumerOptions* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void XMLProducerDestroy(ATF.XMLProducer* p0);

  /// <summary>
  /// XMLProducer and XMLConsumer are both built from a UTF16String, the type UTF16StringConstruct
  /// builds from a char pointer, plus their own options object.
  /// </summary>
  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern ATF.XMLProducer* XMLProducerConstruct(ATF.XMLProducer* p0, ATF.UTF16String* p1, ATF.XMLProducerOptions* p2);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void XMLProducerOptionsDestroy(ATF.XMLProducerOptions* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern ATF.XMLProducerOptions* XMLProducerOptionsConstruct(ATF.XMLProducerOptions* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static extern bool ResultIsSuccess(WSM.Result* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern WSM.Result* ResultConstructWithStatus(WSM.Result* p0, ulong* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

  /// <summary>
  /// The run result crosses as a one-byte bool, so only that byte of the native return is read.
  /// </summary>
  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static extern bool TranslationProcessorRun(ATF.TranslationProcessor* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void TranslationProcessorDestroy(ATF.TranslationProcessor* p0);

  /// <summary>
  /// The processor is built from a producer and a consumer passed through the IProducer and
  /// IConsumer pointer types, plus a ProcessorOptions object that SetProcessorOption writes.
  /// </summary>
  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern ATF.TranslationProcessor* TranslationProcessorConstruct(ATF.TranslationProcessor* p0, ATF.IProducer* p1, ATF.IConsumer* p2, ATF.ProcessorOptions* p3);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void SetProcessorOption(ATF.ProcessorOptions* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void SetEditableFilterOption5(ATF.EditableFilterOptions* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void ProcessorOptionsDestroy(ATF.ProcessorOptions* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern ATF.ProcessorOptions* ProcessorOptionsConstruct(ATF.ProcessorOptions* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void XMLConsumerDestroy(ATF.XMLConsumer* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern ATF.XMLConsumer* XMLConsumerConstruct(ATF.XMLConsumer* p0, ATF.UTF16String* p1, ATF.XMLConsumerOptions* p2);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void SetXMLConsumerOption1(ATF.XMLConsumerOptions* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void SetXMLConsumerOption2(ATF.XMLConsumerOptions* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void SetXMLConsumerOption3(ATF.XMLConsumerOptions* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void XMLConsumerOptionsDestroy(ATF.XMLConsumerOptions* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern ATF.XMLConsumerOptions* XMLConsumerOptionsConstruct(ATF.XMLConsumerOptions* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void AXMProducerDestroy(ATF.AXMProducer* p0);

  /// <summary>
  /// Takes nine arguments, among them two HistoryObjectVector pointers. That is the type
  /// ConvertObjectIDs fills through HistoryObjectVectorReserve and HistoryObjectVectorAdd.
  /// </summary>
  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern ATF.AXMProducer* AXMProducerConstruct(ATF.AXMProducer* p0, ulong p1, ATF.AXMProducerOptions* p2, ATF.ObjectVector* p3, ATF.HistoryObjectVector* p4, ATF.Color* p5, ATF.UTF16String* p6, ATF.AXMCameraData* p7, ATF.HistoryObjectVector* p8);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void UTF16StringDestroy(ATF.UTF16String* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern ATF.UTF16String* UTF16StringConstruct(ATF.UTF16String* p0, char* p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void HistoryObjectVectorDestroy(ATF.HistoryObjectVector* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern ATF.HistoryObjectVector* HistoryObjectVectorConstruct(ATF.HistoryObjectVector* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void ObjectVectorDestroy(ATF.ObjectVector* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern ATF.ObjectVector* ObjectVectorConstruct(ATF.ObjectVector* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void SetAXMProducerOption1(ATF.AXMProducerOptions* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void SetAXMProducerOption2(ATF.AXMProducerOptions* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void SetAXMProducerOption3(ATF.AXMProducerOptions* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void SetAXMProducerOption4(ATF.AXMProducerOptions* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void AXMProducerOptionsDestroy(ATF.AXMProducerOptions* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern ATF.AXMProducerOptions* AXMProducerOptionsConstruct(ATF.AXMProducerOptions* p0);

  /// <summary>
  /// ConvertObjectIDs passes each pair's Key as p1 and its Value as p2.
  /// </summary>
  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void HistoryObjectVectorAdd(ATF.HistoryObjectVector* p0, ulong p1, ulong p2);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void HistoryObjectVectorReserve(ATF.HistoryObjectVector* p0, ulong p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void ThrowBadArrayNewLength();

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void* calloc(ulong p0, ulong p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int _Mbrtowc(char* p0, sbyte* p1, ulong p2, _Mbstatet* p3, _Cvtvec* p4);

  /// <summary>
  /// Takes a message pointer. The allocation helpers below call a parameterless ThrowLengthError
  /// when a count exceeds its limit.
  /// </summary>
  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void ThrowLengthError(sbyte* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void _invalid_parameter_noinfo_noreturn();

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void* @new(ulong p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void __ExceptionPtrCopy(void* p0, void* p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void __ExceptionPtrDestroy(void* p0);

  /// <summary>
  /// DeleteArray and delete take the block and its byte size. PathScalarDeletingDestructor passes
  /// 24 to delete, the element size AllocatePaths uses.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void DeleteArray(void* p0, ulong p1);

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void delete(void* p0, ulong p1);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void __std_exception_destroy(__std_exception_data* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

  /// <summary>
  /// memmove allows source and destination to overlap, and CopyChars passes it a byte count of
  /// twice the char count.
  /// </summary>
  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void* memmove(void* p0, void* p1, ulong p2);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void** __current_exception_context();

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void terminate();

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void** __current_exception();

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void* _getFiberPtrId();

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void _cexit();

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void Sleep(uint p0);

  [DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void abort();

  [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void __security_init_cookie();

  /// <summary>
  /// Placement form: returns _Where unchanged and ignores _Size, so no memory is allocated and the
  /// caller supplies the storage.
  /// </summary>
  internal static void* @new(ulong _Size, void* _Where)
  {
    return _Where;
  }

  /// <summary>
  /// Returns long.MaxValue, 9223372036854775807. CharMaxSize returns the same number, and
  /// StringMaxSize returns one less.
  /// </summary>
  internal static long MaxSize()
  {
    return long.MaxValue;
  }

  internal static void ExceptionPtrDestroy(std.exception_ptr* s)
  {
    Module1.__ExceptionPtrDestroy(s);
  }

  /// <summary>
  /// Copies _Rhs into s through __ExceptionPtrCopy and returns s so the assignment can be chained.
  /// </summary>
  [SpecialName]
  internal static std.exception_ptr* ExceptionPtrAssign(std.exception_ptr* s, std.exception_ptr* _Rhs)
  {
    Module1.__ExceptionPtrCopy(s, _Rhs);
    return s;
  }

  internal static void* AllocateBytes(ulong _Bytes)
  {
    return Module1.@new(_Bytes);
  }

  internal static ulong ConvertLength(ulong _Len)
  {
    return _Len;
  }

  internal static void ConstructContainerBase(std._Container_base0* s)
  {
  }

  internal static void AllocContainerProxy(std._Container_base0* s, std._Fake_allocator* _Al)
  {
  }

  /// <summary>
  /// Copies the first eight bytes of the parent container into the iterator, or stores 0 when there
  /// is no parent. For example, a null _Parent leaves the iterator's first field at 0.
  /// </summary>
  internal static void AdoptIterator(std._Iterator_base12* s, std._Container_base12* _Parent)
  {
    if (_Parent != null)
    {
      *(long*)s = *(long*)_Parent;
    }
    else
    {
      *(long*)s = 0L;
    }
  }

  /// <summary>
  /// Returns s without writing to it, and neither _Al nor _Cont is read.
  /// </summary>
  internal static std._Fake_proxy_ptr_impl* ConstructFakeProxy(std._Fake_proxy_ptr_impl* s, std._Fake_allocator* _Al, std._Container_base0* _Cont)
  {
    return s;
  }

  internal static void ReleaseFakeProxy(std._Fake_proxy_ptr_impl* s)
  {
  }

  [SpecialName]
  internal static std.er* ExceptionAssign(std.er* s, std.er* _Right)
  {
    return s;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsSlash(std._Is_slash_oper* s, [MarshalAs(UnmanagedType.U2)] char _Ch)
  {
    // Both '\\' and '/' count as separators, and every other character, including ':', returns
    // false.
    switch (_Ch)
    {
      case '\\':
      case '/':
      {
        return true;
      }
      default:
      {
        return false;
      }
    }
  }

  /// <summary>
  /// Reads the first two chars at _First as one 32-bit value, so two chars must be readable there.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsDrivePrefix(char* _First)
  {
    // The mask -33 clears bit 5 (0x20) of the combined value. Subtracting the constant and
    // comparing unsigned against 26 accepts exactly 26 consecutive masked values. Anything below
    // the constant wraps to a huge unsigned number and fails the same test as anything too high.
    return (uint)((*(int*)_First & -33) - 3801153) < 26u;
  }

  /// <summary>
  /// Treats the first eight bytes of s as a char pointer and returns it.
  /// </summary>
  internal static char* ReadStringPointer(std.bm* s)
  {
    return *(char**)s;
  }

  internal static char* ParsePathPart(char* _First, char* _Last)
  {
    // FindRootNameEnd gives the position where the root name stops. FindIfNot with
    // IsSlashPredicate then moves past the separators that follow it, and _Last bounds both calls.
    return Module1.FindIfNot(Module1.FindRootNameEnd(_First, _Last), _Last, Module1.IsSlashPredicate);
  }

  internal static std.filesystem.path* PathAssign(std.filesystem.path* s, std.filesystem.path* _Right)
  {
    // Both paths are reinterpreted as the string type std.et, so the assignment is a string copy
    // from _Right into s, and s is returned for chaining.
    Module1.AssignString((std.et*)s, (std.et*)_Right);
    return s;
  }

  internal static void ConvertObjectIDs(ref List<KeyValuePair<ulong, ulong>> managedObjectIDs, ATF.HistoryObjectVector* nativeObjectIDs)
  {
    // A null list leaves the native vector untouched. The local and the loop refer to the same
    // list object, since the ref parameter is not reassigned here.
    List<KeyValuePair<ulong, ulong>> objectIDs = managedObjectIDs;
    if (objectIDs != null)
    {
      ulong count = (ulong)objectIDs.Count;
      // An empty list returns before HistoryObjectVectorReserve, so nothing is reserved. For 3
      // pairs the vector gets Reserve(3) and then three Add calls in list order.
      if (count != 0UL)
      {
        Module1.HistoryObjectVectorReserve(nativeObjectIDs, count);
        foreach (KeyValuePair<ulong, ulong> pair in managedObjectIDs)
        {
          // Key goes to the native call as the first ID and Value as the second, the reverse of
          // the order they are read here.
          ulong value = pair.Value;
          ulong key = pair.Key;
          Module1.HistoryObjectVectorAdd(nativeObjectIDs, key, value);
        }
      }
    }
  }

  internal static void PathDestroy(std.ht* s)
  {
    Module1.PathDestructor(s);
  }

  /// <summary>
  /// Returns 9223372036854775806, one less than long.MaxValue, without reading s.
  /// </summary>
  internal static ulong StringMaxSize(std.et* s)
  {
    return 9223372036854775806ul;
  }

  internal static ulong* MaxPointer(ulong* _Left, ulong* _Right)
  {
    ulong* result;
    // Compares the pointed-to values as unsigned numbers, not the addresses. Ties return _Left:
    // with 5 and 5, _Left is returned, and with *_Left = 5 and *_Right = 9, _Right is returned.
    if ((ulong)(*(long*)_Left) >= (ulong)(*(long*)_Right))
    {
      result = _Left;
    }
    else
    {
      result = _Right;
    }
    return result;
  }

  internal static std.hz* ForwardString(std.hz* s)
  {
    return s;
  }

  internal static void ReleaseLocale(std.ij* s)
  {
  }

  internal static void ReleaseCodecvtBase(std.ik* s)
  {
  }

  internal static void ReleaseStringbuf(std.io* s)
  {
  }

  internal static void ReleaseWStringbuf(std.ip* s)
  {
  }

  /// <summary>
  /// Each ReleaseOwnedPointer method reads the first eight bytes of s as an owned pointer and
  /// passes it to its release routine only when it is nonzero. The slot is not cleared afterwards,
  /// so the same value is still there after the release.
  /// </summary>
  internal static void ReleaseOwnedPointer1(std.iq* s)
  {
    ulong value = (ulong)(*(long*)s);
    if (value != 0UL)
    {
      Module1.asp(value);
    }
  }

  internal static void ReleaseOwnedPointer2(std.ir* s)
  {
    ulong value = (ulong)(*(long*)s);
    if (value != 0UL)
    {
      Module1.asl(value);
    }
  }

  /// <summary>
  /// Same pattern as the other ReleaseOwnedPointer methods, releasing through PathDestructor.
  /// </summary>
  internal static void ReleaseOwnedPointer3(std.it* s)
  {
    ulong value = (ulong)(*(long*)s);
    if (value != 0UL)
    {
      Module1.PathDestructor(value);
    }
  }

  internal static void ReleaseOwnedPointer4(std.iu* s)
  {
    ulong value = (ulong)(*(long*)s);
    if (value != 0UL)
    {
      Module1.asd(value);
    }
  }

  internal static void ReleaseOwnedPointer5(std.iv* s)
  {
    ulong value = (ulong)(*(long*)s);
    if (value != 0UL)
    {
      Module1.arz(value);
    }
  }

  internal static void ReleaseOwnedPointer6(std.iw* s)
  {
    ulong value = (ulong)(*(long*)s);
    if (value != 0UL)
    {
      Module1.art(value);
    }
  }

  /// <summary>
  /// These accessors return the container's own address under the allocator type, so no separate
  /// allocator object is read. The Const variants behave the same way.
  /// </summary>
  internal static std.hp* GetHistoryIDAllocator(std.eu* s)
  {
    return (std.hp*)s;
  }

  internal static std.hp* GetHistoryIDAllocatorConst(std.eu* s)
  {
    return (std.hp*)s;
  }

  internal static void DestroyHistoryIDRange(std.eu* s, WSM.ObjectHistoryID* _First, WSM.ObjectHistoryID* _Last)
  {
  }

  /// <summary>
  /// Allocator copies return s without reading _Al.
  /// </summary>
  internal static std.hp* HistoryIDAllocatorCopy(std.hp* s, std.hp* _Al)
  {
    return s;
  }

  internal static std.jm* GetSurfaceIDAllocator(std.hr* s)
  {
    return (std.jm*)s;
  }

  internal static std.jm* SurfaceIDAllocatorCopy(std.jm* s, std.jm* _Al)
  {
    return s;
  }

  internal static std.jo* GetColorAllocator(std.hs* s)
  {
    return (std.jo*)s;
  }

  internal static std.jo* ColorAllocatorCopy(std.jo* s, std.jo* _Al)
  {
    return s;
  }

  internal static std.hu* GetObjectIDAllocator(std.ht* s)
  {
    return (std.hu*)s;
  }

  internal static std.hu* ObjectIDAllocatorCopy(std.hu* s, std.hu* _Al)
  {
    return s;
  }

  internal static std.jr* GetPathAllocator(std.hv* s)
  {
    return (std.jr*)s;
  }

  internal static std.jr* PathAllocatorCopy(std.jr* s, std.jr* _Al)
  {
    return s;
  }

  internal static std.jt* GetPointAllocator(std.hw* s)
  {
    return (std.jt*)s;
  }

  internal static std.jt* PointAllocatorCopy(std.jt* s, std.jt* _Al)
  {
    return s;
  }

  internal static std.hz* GetCharAllocator(std.et* s)
  {
    return (std.hz*)s;
  }

  internal static std.hz* GetCharAllocatorConst(std.et* s)
  {
    return (std.hz*)s;
  }

  internal static void ReleaseStringStorage(std.io._Bxty* s)
  {
  }

  internal static std.hz* CharAllocatorCopy(std.hz* s, std.hz* _Al)
  {
    return s;
  }

  /// <summary>
  /// Unlike StringMaxSize, this returns long.MaxValue itself.
  /// </summary>
  internal static ulong CharMaxSize(std.hz* _Al)
  {
    return 9223372036854775807ul;
  }

  internal static std.ia* GetCharPtrAllocator(std.es* s)
  {
    return (std.ia*)s;
  }

  internal static std.ia* GetCharPtrAllocatorConst(std.es* s)
  {
    return (std.ia*)s;
  }

  internal static void ReleaseWStringStorage(std.ip._Bxty* s)
  {
  }

  internal static std.ia* CharPtrAllocatorCopy(std.ia* s, std.ia* _Al)
  {
    return s;
  }

  /// <summary>
  /// Copies one 16-bit code unit from _Right to _Left.
  /// </summary>
  internal static void AssignChar(char* _Left, char* _Right)
  {
    *(ushort*)_Left = *(ushort*)_Right;
  }

  internal static char* CopyChars(char* _First1, char* _First2, ulong _Count)
  {
    // The byte count is _Count * 2 because each char is two bytes, so 10 chars move 20 bytes.
    Module1.memmove(_First1, _First2, _Count * 2ul);
    return _First1;
  }

  internal static std.hp* GetHistoryIDAllocatorFromStorage(std.kh* s)
  {
    return (std.hp*)s;
  }

  internal static std.hp* GetHistoryIDAllocatorFromStorageConst(std.kh* s)
  {
    return (std.hp*)s;
  }

  internal static WSM.ObjectHistoryID* AllocateHistoryIDs(std.hp* s, ulong _Count)
  {
    // 1152921504606846975 is ulong.MaxValue / 16, the largest count whose 16-byte product still
    // fits in a ulong.
    if (_Count > 1152921504606846975ul)
    {
      Module1.ThrowLengthError();
    }
    ulong size = _Count * 16ul;
    void* pointer;
    // Requests of 4096 bytes or more go to AllocateLarge, smaller ones to @new, and zero bytes returns null
    // without allocating. For example, 256 IDs is 4096 bytes and takes the AllocateLarge path, while 255 IDs
    // is 4080 bytes and takes @new.
    if (size >= 4096UL)
    {
      pointer = Module1.AllocateLarge(size);
    }
    else if (size != 0UL)
    {
      pointer = Module1.@new(size);
    }
    else
    {
      pointer = null;
    }
    return (WSM.ObjectHistoryID*)pointer;
  }

  internal static std.jm* GetSurfaceIDAllocatorFromStorage(std.ki* s)
  {
    return (std.jm*)s;
  }

  internal static std.jm* GetSurfaceIDAllocatorConst(std.hr* s)
  {
    return (std.jm*)s;
  }

  internal static std.kj* AllocateSurfaceIDs(std.jm* s, ulong _Count)
  {
    // The limit is ulong.MaxValue / 64 for 64-byte elements. 64 elements make 4096 bytes and take
    // the AllocateLarge path, while 63 make 4032 bytes and use @new.
    if (_Count > 288230376151711743ul)
    {
      Module1.ThrowLengthError();
    }
    ulong size = _Count * 64ul;
    void* pointer;
    if (size >= 4096UL)
    {
      pointer = Module1.AllocateLarge(size);
    }
    else if (size != 0UL)
    {
      pointer = Module1.@new(size);
    }
    else
    {
      pointer = null;
    }
    return (std.kj*)pointer;
  }

  internal static std.jo* GetColorAllocatorFromStorage(std.kk* s)
  {
    return (std.jo*)s;
  }

  internal static std.jo* GetColorAllocatorConst(std.hs* s)
  {
    return (std.jo*)s;
  }

  internal static void DestroyColorRange(std.hs* s, WSM.Color* _First, WSM.Color* _Last)
  {
  }

  internal static WSM.Color* AllocateColors(std.jo* s, ulong _Count)
  {
    // 4611686018427387903 is ulong.MaxValue / 4. With 4-byte colors, 1024 colors make 4096 bytes
    // and use AllocateLarge, while 1023 make 4092 bytes and use @new.
    if (_Count > 4611686018427387903ul)
    {
      Module1.ThrowLengthError();
    }
    ulong size = _Count * 4ul;
    void* pointer;
    if (size >= 4096UL)
    {
      pointer = Module1.AllocateLarge(size);
    }
    else if (size != 0UL)
    {
      pointer = Module1.@new(size);
    }
    else
    {
      pointer = null;
    }
    return (WSM.Color*)pointer;
  }

  internal static std.hu* GetObjectIDAllocatorFromStorage(std.kl* s)
  {
    return (std.hu*)s;
  }

  internal static std.hu* GetObjectIDAllocatorConst(std.ht* s)
  {
    return (std.hu*)s;
  }

  internal static void DestroyObjectIDRange(std.ht* s, ulong* _First, ulong* _Last)
  {
  }

  internal static ulong* AllocateObjectIDs(std.hu* s, ulong _Count)
  {
    // 2305843009213693951 is ulong.MaxValue / 8. 512 IDs of 8 bytes make 4096 bytes and use
    // AllocateLarge, while 511 make 4088 bytes and use @new.
    if (_Count > 2305843009213693951ul)
    {
      Module1.ThrowLengthError();
    }
    ulong size = _Count * 8ul;
    void* pointer;
    if (size >= 4096UL)
    {
      pointer = Module1.AllocateLarge(size);
    }
    else if (size != 0UL)
    {
      pointer = Module1.@new(size);
    }
    else
    {
      pointer = null;
    }
    return (ulong*)pointer;
  }

  internal static std.jr* GetPathAllocatorFromStorage(std.km* s)
  {
    return (std.jr*)s;
  }

  internal static std.jr* GetPathAllocatorConst(std.hv* s)
  {
    return (std.jr*)s;
  }

  internal static std.ht* AllocatePaths(std.jr* s, ulong _Count)
  {
    // The limit is ulong.MaxValue / 24, rounded down. 170 paths are 4080 bytes and use @new, while
    // 171 are 4104 bytes and use AllocateLarge.
    if (_Count > 768614336404564650ul)
    {
      Module1.ThrowLengthError();
    }
    ulong size = _Count * 24ul;
    void* pointer;
    if (size >= 4096UL)
    {
      pointer = Module1.AllocateLarge(size);
    }
    else if (size != 0UL)
    {
      pointer = Module1.@new(size);
    }
    else
    {
      pointer = null;
    }
    return (std.ht*)pointer;
  }

  internal static std.jt* GetPointAllocatorFromStorage(std.kn* s)
  {
    return (std.jt*)s;
  }

  internal static std.jt* GetPointAllocatorConst(std.hw* s)
  {
    return (std.jt*)s;
  }

  internal static void DestroyPointRange(std.hw* s, WSM.Point3d* _First, WSM.Point3d* _Last)
  {
  }

  internal static WSM.Point3d* AllocatePoints(std.jt* s, ulong _Count)
  {
    // This uses the same 24-byte element size and limit as AllocatePaths, so 171 points is the
    // first count to use AllocateLarge.
    if (_Count > 768614336404564650ul)
    {
      Module1.ThrowLengthError();
    }
    ulong size = _Count * 24ul;
    void* pointer;
    if (size >= 4096UL)
    {
      pointer = Module1.AllocateLarge(size);
    }
    else if (size != 0UL)
    {
      pointer = Module1.@new(size);
    }
    else
    {
      pointer = null;
    }
    return (WSM.Point3d*)pointer;
  }

  internal static std.hz* GetCharBuffer(std.ij* s)
  {
    return (std.hz*)s;
  }

  internal static std.hz* GetCharBufferConst(std.ij* s)
  {
    return (std.hz*)s;
  }

  internal static char* AllocateWideChars(std.hz* s, ulong _Count)
  {
    // 9223372036854775807 is ulong.MaxValue / 2 for 2-byte chars. 2048 chars make 4096 bytes and
    // use AllocateLarge, while 2047 make 4094 bytes and use @new.
    if (_Count > 9223372036854775807ul)
    {
      Module1.ThrowLengthError();
    }
    ulong size = _Count * 2ul;
    void* pointer;
    if (size >= 4096UL)
    {
      pointer = Module1.AllocateLarge(size);
    }
    else if (size != 0UL)
    {
      pointer = Module1.@new(size);
    }
    else
    {
      pointer = null;
    }
    return (char*)pointer;
  }

  internal static std.ia* GetCharPtrBuffer(std.ik* s)
  {
    return (std.ia*)s;
  }

  internal static std.ia* GetCharPtrBufferConst(std.ik* s)
  {
    return (std.ia*)s;
  }

  internal static ulong CharPtrMaxSize(std.es* s)
  {
    return 9223372036854775807ul;
  }

  internal static sbyte* AllocateSBytes(std.ia* s, ulong _Count)
  {
    void* pointer;
    // The count is already a byte count, so there is no multiply and no limit check. 4096 goes to
    // AllocateLarge, 4095 to @new, and 0 yields null.
    if (_Count >= 4096UL)
    {
      pointer = Module1.AllocateLarge(_Count);
    }
    else if (_Count != 0UL)
    {
      pointer = Module1.@new(_Count);
    }
    else
    {
      pointer = null;
    }
    return (sbyte*)pointer;
  }

  internal static void AssignByte(sbyte* _Left, sbyte* _Right)
  {
    *_Left = *_Right;
  }

  internal static std.jm* GetSurfaceIDAllocatorFromStorageConst(std.ki* s)
  {
    return (std.jm*)s;
  }

  internal static std.jo* GetColorAllocatorFromStorageConst(std.kk* s)
  {
    return (std.jo*)s;
  }

  internal static std.hu* GetObjectIDAllocatorFromStorageConst(std.kl* s)
  {
    return (std.hu*)s;
  }

  internal static std.jr* GetPathAllocatorFromStorageConst(std.km* s)
  {
    return (std.jr*)s;
  }

  internal static std.jt* GetPointAllocatorFromStorageConst(std.kn* s)
  {
    return (std.jt*)s;
  }

  /// <summary>
  /// Returns ulong.MaxValue, 18446744073709551615, without reading _Al.
  /// </summary>
  internal static ulong UnsignedMaxSize(std.ia* _Al)
  {
    return ulong.MaxValue;
  }

  internal static void DestroyCharPtrRange(char** _First, char** _Last)
  {
  }

  internal static char* ReadCharPtr(char** _It)
  {
    return *_It;
  }

  internal static char* ReadCharPtrMutable(char** _It)
  {
    return *_It;
  }

  internal static char** ForwardCharPtrPtr(char** _Arg)
  {
    return _Arg;
  }

  internal static ulong* MinPointer(ulong* _Left, ulong* _Right)
  {
    ulong* result;
    // Ties return _Left here too, since _Left is chosen whenever *_Right >= *_Left. With *_Left =
    // 3 and *_Right = 7, _Left is returned, and with 7 and 3, _Right is returned.
    if ((ulong)(*(long*)_Right) >= (ulong)(*(long*)_Left))
    {
      result = _Left;
    }
    else
    {
      result = _Right;
    }
    return result;
  }

  internal static WSM.ObjectHistoryID* ForwardHistoryID(WSM.ObjectHistoryID* _Ptr)
  {
    return _Ptr;
  }

  internal static WSM.ObjectHistoryID* MoveHistoryIDs(std.eu* s, WSM.ObjectHistoryID* _First, WSM.ObjectHistoryID* _Last, WSM.ObjectHistoryID* _Dest)
  {
    // Each Move method reinterprets the container s as its allocator, as the Get*Allocator
    // accessors do, and hands the range and destination to the matching Move*Range routine.
    return Module1.MoveHistoryIDRange(_First, _Last, _Dest, (std.hp*)s);
  }

  internal static std.kj* MoveSurfaceIDs(std.hr* s, std.kj* _First, std.kj* _Last, std.kj* _Dest)
  {
    return Module1.MoveSurfaceIDRange(_First, _Last, _Dest, (std.jm*)s);
  }

  internal static WSM.Color* MoveColors(std.hs* s, WSM.Color* _First, WSM.Color* _Last, WSM.Color* _Dest)
  {
    return Module1.MoveColorRange(_First, _Last, _Dest, (std.jo*)s);
  }

  internal static std.ht* MovePaths(std.hv* s, std.ht* _First, std.ht* _Last, std.ht* _Dest)
  {
    return Module1.MovePathRange(_First, _Last, _Dest, (std.jr*)s);
  }

  internal static WSM.Point3d* MovePoints(std.hw* s, WSM.Point3d* _First, WSM.Point3d* _Last, WSM.Point3d* _Dest)
  {
    return Module1.MovePointRange(_First, _Last, _Dest, (std.jt*)s);
  }

  internal static std.io* ForwardStringbuf(std.io* _Val)
  {
    return _Val;
  }

  internal static std.io* ForwardStringbuf2(std.io* _Val)
  {
    return _Val;
  }

  internal static std.hz* ForwardCharBuffer(std.hz* _Arg)
  {
    return _Arg;
  }

  internal static std.ip* ForwardWStringbuf(std.ip* _Val)
  {
    return _Val;
  }

  internal static std.ia* ForwardCharPtrBuffer(std.ia* _Arg)
  {
    return _Arg;
  }

  internal static void DestroyHistoryIDs(WSM.ObjectHistoryID* _First, WSM.ObjectHistoryID* _Last, std.hp* _Al)
  {
  }

  internal static void DestroyCharPtr(char** _Obj)
  {
  }

  internal static char* ForwardCharPtr(char* _Ptr)
  {
    return _Ptr;
  }

  /// <summary>
  /// The destination comes first: eight bytes are copied from s into _Obj.
  /// </summary>
  internal static void CopyCharPtr(char** _Obj, char** s)
  {
    *(long*)_Obj = *(long*)s;
  }

  internal static void DestroySBytePtr(sbyte** _Obj)
  {
  }

  internal static sbyte* ForwardSBytePtr(sbyte* _Ptr)
  {
    return _Ptr;
  }

  internal static void CopySBytePtr(sbyte** _Obj, sbyte** s)
  {
    *(long*)_Obj = *(long*)s;
  }

  internal static void* AllocateRaw(ulong _Bytes)
  {
    if (_Bytes >= 4096UL)
    {
      return Module1.AllocateLarge(_Bytes);
    }
    if (_Bytes != 0UL)
    {
      return Module1.@new(_Bytes);
    }
    return null;
  }

  /// <summary>
  /// The *Bytes methods apply the same count limits as the matching Allocate* methods but only
  /// return the product. For example, 3 history IDs give 48 bytes.
  /// </summary>
  internal static ulong HistoryIDBytes(ulong _Count)
  {
    if (_Count > 1152921504606846975ul)
    {
      Module1.ThrowLengthError();
    }
    return _Count * 16ul;
  }

  internal static ulong SurfaceIDBytes(ulong _Count)
  {
    if (_Count > 288230376151711743ul)
    {
      Module1.ThrowLengthError();
    }
    return _Count * 64ul;
  }

  internal static void DestroyColors(WSM.Color* _First, WSM.Color* _Last, std.jo* _Al)
  {
  }

  internal static ulong ColorBytes(ulong _Count)
  {
    if (_Count > 4611686018427387903ul)
    {
      Module1.ThrowLengthError();
    }
    return _Count * 4ul;
  }

  internal static void DestroyObjectIDs(ulong* _First, ulong* _Last, std.hu* _Al)
  {
  }

  internal static ulong ObjectIDBytes(ulong _Count)
  {
    if (_Count > 2305843009213693951ul)
    {
      Module1.ThrowLengthError();
    }
    return _Count * 8ul;
  }

  /// <summary>
  /// PathBytes(171) returns 4104, the first path count past 4096 bytes, while PathBytes(170)
  /// returns 4080.
  /// </summary>
  internal static ulong PathBytes(ulong _Count)
  {
    if (_Count > 768614336404564650ul)
    {
      Module1.ThrowLengthError();
    }
    return _Count * 24ul;
  }

  internal static void DestroyPoints(WSM.Point3d* _First, WSM.Point3d* _Last, std.jt* _Al)
  {
  }

  internal static ulong WideCharBytes(ulong _Count)
  {
    if (_Count > 9223372036854775807ul)
    {
      Module1.ThrowLengthError();
    }
    return _Count * 2ul;
  }

  internal static std.ip* ForwardWStringbuf2(std.ip* _Val)
  {
    return _Val;
  }

  internal static ulong ForwardCount(ulong _Count)
  {
    return _Count;
  }

  internal static std.io._Bxty* ForwardStringStorage(std.io._Bxty* s)
  {
    return s;
  }

  internal static std.ip._Bxty* ForwardWStringStorage(std.ip._Bxty* s)
  {
    return s;
  }

  internal static void CopyCharPtrSlot(char** _It, char** _UIt)
  {
    *(long*)_It = *(long*)_UIt;
  }

  internal static std.hp* ForwardHistoryIDAllocator(std.hp* _Arg)
  {
    return _Arg;
  }

  internal static WSM.ObjectHistoryID* ReadHistoryIDPointer(WSM.ObjectHistoryID** _It)
  {
    return *_It;
  }

  internal static std.jm* ForwardSurfaceIDAllocator(std.jm* _Arg)
  {
    return _Arg;
  }

  internal static std.kj* ReadSurfaceIDPointer(std.kj** _It)
  {
    return *_It;
  }

  internal static std.jo* ForwardColorAllocator(std.jo* _Arg)
  {
    return _Arg;
  }

  internal static WSM.Color* ReadColorPointer(WSM.Color** _It)
  {
    return *_It;
  }

  internal static std.hu* ForwardObjectIDAllocator(std.hu* _Arg)
  {
    return _Arg;
  }

  internal static ulong* ReadObjectIDPointer(ulong** _It)
  {
    return *_It;
  }

  internal static std.jr* ForwardPathAllocator(std.jr* _Arg)
  {
    return _Arg;
  }

  internal static std.ht* ReadPathPointer(std.ht** _It)
  {
    return *_It;
  }

  internal static std.jt* ForwardPointAllocator(std.jt* _Arg)
  {
    return _Arg;
  }

  internal static WSM.Point3d* ReadPointPointer(WSM.Point3d** _It)
  {
    return *_It;
  }

  internal static std.hz* ForwardCharBuffer2(std.hz* _Arg)
  {
    return _Arg;
  }

  internal static std.ia* ForwardCharPtrBuffer2(std.ia* _Arg)
  {
    return _Arg;
  }

  internal static char** ForwardCharPtrPtr2(char** _Val)
  {
    return _Val;
  }

  internal static void* CharPtrPtrToVoid(char** _It)
  {
    return _It;
  }

  internal static char** ForwardCharPtrPtr3(char** _Arg)
  {
    return _Arg;
  }

  internal static sbyte** ForwardSBytePtrPtr(sbyte** _Val)
  {
    return _Val;
  }

  internal static void* SBytePtrPtrToVoid(sbyte** _It)
  {
    return _It;
  }

  internal static sbyte** ForwardSBytePtrPtr2(sbyte** _Arg)
  {
    return _Arg;
  }

  internal static std.kj* ForwardSurfaceIDPointer(std.kj* _Ptr)
  {
    return _Ptr;
  }

  internal static std.ht* ForwardPathPointer(std.ht* _Ptr)
  {
    return _Ptr;
  }

  /// <summary>
  /// The allocator argument is not read. Only PathDestructor runs, and the storage is not freed
  /// here.
  /// </summary>
  internal static void DestroyPath(std.jr* __unnamed000, std.ht* _Ptr)
  {
    Module1.PathDestructor(_Ptr);
  }

  /// <summary>
  /// Bit 0 of flags decides whether the 24-byte storage is freed after PathDestructor runs. That size matches
  /// the 24-byte elements in AllocatePaths. The returned pointer is dangling when the bit is set.
  /// </summary>
  internal static void* PathScalarDeletingDestructor(std.ht* s, uint flags)
  {
    Module1.PathDestructor(s);
    if ((flags & 1u) != 0u)
    {
      Module1.delete(s, 24UL);
    }
    return s;
  }

  internal static void ReleaseCtypeBase(std.ml* s)
  {
  }

  internal static void ReleaseCodecvtBase2(std.mj* s)
  {
  }

  internal static void ReleaseLocaleId(std.mh* s)
  {
  }

  internal static std.hz* ForwardCharBuffer3(std.hz* _Arg)
  {
    return _Arg;
  }

  internal static ulong* ForwardObjectIDPointer(ulong* _Ptr)
  {
    return _Ptr;
  }

  internal static WSM.ObjectHistoryID* ForwardHistoryID2(WSM.ObjectHistoryID* _Arg)
  {
    return _Arg;
  }

  internal static std.kj* ForwardSurfaceIDPointer2(std.kj* _Arg)
  {
    return _Arg;
  }

  /// <summary>
  /// The allocator argument is ignored, and the range from _Ptr to s goes to DestroySurfaceIDRange.
  /// </summary>
  internal static void DeallocateSurfaceIDs(std.jm* __unnamed000, std.kj* _Ptr, std.kj* s)
  {
    Module1.DestroySurfaceIDRange(_Ptr, s);
  }

  internal static WSM.Color* ForwardColor(WSM.Color* _Ptr)
  {
    return _Ptr;
  }

  internal static WSM.Color* ForwardColor2(WSM.Color* _Arg)
  {
    return _Arg;
  }

  internal static std.ht* ForwardPathPointer2(std.ht* _Arg)
  {
    return _Arg;
  }

  /// <summary>
  /// DestroyPathRange receives _Ptr as the start of the range and s as its end.
  /// </summary>
  internal static void DeallocatePaths(std.jr* __unnamed000, std.ht* _Ptr, std.ht* s)
  {
    Module1.DestroyPathRange(_Ptr, s);
  }

  internal static WSM.Point3d* ForwardPoint(WSM.Point3d* _Ptr)
  {
    return _Ptr;
  }

  internal static WSM.Point3d* ForwardPoint2(WSM.Point3d* _Arg)
  {
    return _Arg;
  }

  internal static void* @new(ulong __unnamed000, void* _Where, d.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  [SecurityCritical]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  internal static void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
  {
    // Widens the int count to ulong to call the ulong overload of __ehvec_dtor. ptr, size and
    // destructor pass through unchanged, so a count of 3 becomes 3UL.
    __ehvec_dtor(ptr, size, (ulong)count, destructor);
  }

  internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
  {
    // These throw helpers never return. The nested form keeps both the exception that stopped the
    // load and the one raised during cleanup, and Cleanup passes null as the nested exception when
    // the thrown object is not an Exception.
    throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
  }

  internal static void ThrowModuleLoadException(string errorMessage)
  {
    throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
  }

  internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
  {
    throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
  }

  internal static void RegisterModuleUninitializer(EventHandler handler)
  {
    // Adds the handler to the module uninitializer, which is how InitializeUninitializer attaches
    // DomainUnload.
    CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool __scrt_is_safe_for_managed_code()
  {
    // Values 0 and 1 return false, and every other value, such as 2 or 3, returns true.
    uint reason = Module1.__scrt_native_dllmain_reason;
    switch (reason)
    {
      case 0:
      case 1:
      {
        return false;
      }
      default:
      {
        return true;
      }
    }
  }

  [SecuritySafeCritical]
  internal static int DefaultDomainCallback(void* cookie)
  {
    // Only keeps a boxed int alive and returns 0, without reading the cookie.
    GC.KeepAlive((object)int.MaxValue);
    return 0;
  }

  [SecuritySafeCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool NeedsNativeInitialization()
  {
    // Because && binds tighter than ||, this is true when bbe() holds and ake is false, or when
    // bbf() holds, akk is false and the native startup state is uninitialized.
    // NativeUninitializeCallback clears ake and akk, so this can report true again afterwards.
    return Module1.bbe() && !Module1.ake || Module1.bbf() && !Module1.akk && Module1.__scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool GetInitializationFlag()
  {
    // Returns the field akc unchanged.
    return Module1.akc;
  }

  internal static void ResetInitialized()
  {
    // Each Reset method returns one module-state field to its zero or default value.
    Module1.Initialized = 0;
  }

  internal static void ResetUninitialized()
  {
    Module1.Uninitialized = 0;
  }

  internal static void ResetIsDefaultDomain()
  {
    Module1.IsDefaultDomain = false;
  }

  internal static void ResetInitializedPerProcess()
  {
    Module1.InitializedPerProcess = default;
  }

  internal static void ResetInitializedVtables()
  {
    Module1.InitializedVtables = default;
  }

  internal static void ResetInitializedPerAppDomain()
  {
    Module1.InitializedPerAppDomain = default;
  }

  internal static void ResetInitializedNative()
  {
    Module1.InitializedNative = default;
  }

  [SecuritySafeCritical]
  internal static void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* s)
  {
    // The message is set before bbi runs, so if bbi fails, GetErrorMessage on the same s returns
    // this default-appdomain text.
    Module1.SetErrorMessage((qo*)s, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
    Module1.bbi();
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* s)
  {
    // Sets the stage message first and then registers DomainUnload as the handler, so a failure in
    // registration reports this text.
    Module1.SetErrorMessage((qo*)s, "The C++ module failed to load during registration for the unload events.\n");
    Module1.RegisterModuleUninitializer(new EventHandler(Module1.DomainUnload));
  }

  [SecurityCritical]
  internal static void ExitAppDomain()
  {
    Module1._app_exit_callback();
  }

  [SecurityCritical]
  internal static int NativeUninitializeCallback(void* cookie)
  {
    // Runs _exit_callback first and then clears ake. _cexit and the reset of the native startup
    // state happen only when akh is set, and akk is cleared in every case before the method
    // returns 0.
    Module1._exit_callback();
    Module1.ake = false;
    if (Module1.akh)
    {
      Module1._cexit();
      Module1.__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
      Module1.akh = false;
    }
    Module1.akk = false;
    return 0;
  }

  [PrePrepareMethod]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [SecurityCritical]
  internal static void DomainUnload(object sender, EventArgs e)
  {
    // Both conditions must hold before any work is done. The module must be marked Initialized,
    // and only the caller that swaps Uninitialized from 0 to 1 continues, so a second unload event
    // returns without decrementing moduleLoadCount again.
    if (Module1.Initialized != 0 && Interlocked.Exchange(ref Module1.Uninitialized, 1) == 0)
    {
      // The decrement comes before ExitAppDomain, but bbz runs only after the app-domain exit
      // callbacks, and only for the domain that takes moduleLoadCount to zero.
      bool lastDomain = Interlocked.Decrement(ref Module1.moduleLoadCount) == 0;
      Module1.ExitAppDomain();
      if (lastDomain)
      {
        Module1.bbz();
      }
    }
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  internal static void Cleanup(CrtImplementationDetails.LanguageSupport* s, Exception innerException)
  {
    // This follows the same sequence as DomainUnload but without the once-only guard. It is
    // reached only from Initialize when the moduleLoadCount increment is known to have happened.
    try
    {
      bool lastDomain = Interlocked.Decrement(ref Module1.moduleLoadCount) == 0;
      Module1.ExitAppDomain();
      if (lastDomain)
      {
        Module1.bbz();
      }
    }
    catch (Exception nestedException)
    {
      // A failure during cleanup is wrapped together with the exception that started the cleanup,
      // so both reach the caller.
      Module1.ThrowNestedModuleLoadException(innerException, nestedException);
    }
    catch
    {
      // Thrown objects not derived from Exception land here and are reported with a null nested
      // exception.
      Module1.ThrowNestedModuleLoadException(innerException, null);
    }
  }

  [SecurityCritical]
  internal static CrtImplementationDetails.LanguageSupport* LanguageSupportConstruct(CrtImplementationDetails.LanguageSupport* s)
  {
    // LanguageSupport begins with the error-message slot, so constructing it only allocates that
    // slot's GCHandle.
    Module1.ErrorMessageConstruct((qo*)s);
    return s;
  }

  [SecurityCritical]
  internal static void LanguageSupportDestroy(CrtImplementationDetails.LanguageSupport* s)
  {
    // Frees the GCHandle and zeroes the slot. GetErrorMessage and SetErrorMessage must not be
    // called on s afterwards, because a zero value cannot be turned back into a GCHandle.
    Module1.ErrorMessageDestroy((qo*)s);
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  internal static void Initialize(CrtImplementationDetails.LanguageSupport* s)
  {
    bool finallyCalled = false;
    RuntimeHelpers.PrepareConstrainedRegions();
    try
    {
      // InitializeDefaultAppDomain and InitializeUninitializer overwrite this message through
      // SetErrorMessage before their own steps, so the message thrown on failure is the one set
      // most recently.
      Module1.SetErrorMessage((qo*)s, "The C++ module failed to load.\n");
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
      }
      finally
      {
        // The increment sits in the finally of an empty try inside a constrained region, where a
        // thread abort cannot cut in, so the moduleLoadCount increment and finallyCalled = true always happen
        // together. Cleanup decrements moduleLoadCount only when finallyCalled says the increment took place,
        // which keeps the count balanced.
        Interlocked.Increment(ref Module1.moduleLoadCount);
        finallyCalled = true;
      }
      // Any exception from bbw reaches the catch blocks below with finallyCalled already true, so
      // Cleanup always runs for it.
      Module1.bbw(s);
    }
    catch (Exception innerException)
    {
      // Cleanup runs only if moduleLoadCount was raised. The load exception is thrown afterwards in both
      // branches, so this method never returns normally after a failure.
      if (finallyCalled)
      {
        Module1.Cleanup(s, innerException);
      }
      // The thrown ModuleLoadException carries the stage message, with the original exception as
      // its inner exception.
      Module1.ThrowModuleLoadException(Module1.GetErrorMessage((qo*)s), innerException);
    }
    catch
    {
      if (finallyCalled)
      {
        Module1.Cleanup(s, null);
      }
      Module1.ThrowModuleLoadException(Module1.GetErrorMessage((qo*)s), null);
    }
  }

  [SecuritySafeCritical]
  internal static string GetErrorMessage(qo* s)
  {
    // The first eight bytes of s hold a GCHandle as an integer, so ErrorMessageConstruct must have
    // stored it first. Converting a zero value back to a GCHandle throws.
    IntPtr value = new IntPtr(*(long*)s);
    GCHandle handle = (GCHandle)value;
    return (string)handle.Target;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static qo* SetErrorMessage(qo* s, string errorMessage)
  {
    IntPtr value = new IntPtr(*(long*)s);
    GCHandle handle = (GCHandle)value;
    // Only the handle's target changes, while the handle stored in s stays the same, so no new
    // handle is allocated for each stage.
    handle.Target = errorMessage;
    return s;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static void ErrorMessageDestroy(qo* s)
  {
    IntPtr value = new IntPtr(*(long*)s);
    GCHandle handle = (GCHandle)value;
    handle.Free();
    *(long*)s = 0L;
  }

  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static qo* ErrorMessageConstruct(qo* s)
  {
    // The handle starts with a null target, so GetErrorMessage returns null until SetErrorMessage
    // runs.
    IntPtr value = (IntPtr)GCHandle.Alloc(null);
    *(long*)s = (long)value;
    return s;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static ValueType GetLockHandle()
  {
    // A null LockHandle yields null. Otherwise the stored pointer is converted back to a GCHandle
    // and returned boxed.
    if (Module1.LockHandle != null)
    {
      IntPtr value = new IntPtr(Module1.LockHandle);
      return (ValueType)GCHandle.FromIntPtr(value);
    }
    return null;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static void SetLockObject(object value)
  {
    // LockHandle is cleared first, so AllocLockHandle starts from an empty slot.
    Module1.LockHandle = null;
    Module1.AllocLockHandle(value);
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsLockCreated()
  {
    return Module1.GetLockObject() != null;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static void AddLockReference()
  {
    // The first reference creates the lock object and restarts the count at 0, so the count
    // becomes 1. Two InitializeLock calls leave it at 2, and two matching UninitializeLock calls
    // bring it back to 0 and free the handle.
    if (!Module1.IsLockCreated())
    {
      Module1.SetLockObject(new object());
      Module1.LockRefCount = 0;
    }
    Module1.LockRefCount = Module1.LockRefCount + 1;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static void ReleaseLockReference()
  {
    // FreeLockHandle runs only when the count reaches exactly zero. An extra release drives the count
    // negative and FreeLockHandle is not called again.
    Module1.LockRefCount = Module1.LockRefCount - 1;
    if (Module1.LockRefCount == 0)
    {
      Module1.FreeLockHandle();
    }
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static void EnterLock()
  {
    // Monitor.Enter throws ArgumentNullException if GetLockObject returns null. TryEnterLock
    // checks IsLockCreated before getting here.
    Monitor.Enter(Module1.GetLockObject());
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static void ExitLock()
  {
    // Must follow a matching EnterLock on the same thread, because Monitor.Exit throws
    // SynchronizationLockException when the caller does not own the lock.
    Monitor.Exit(Module1.GetLockObject());
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool TryEnterLock()
  {
    bool res = false;
    // Returns false without entering when no lock object exists. A true result means EnterLock ran
    // and a matching exit is still owed.
    if (Module1.IsLockCreated())
    {
      Module1.EnterLock();
      res = true;
    }
    return res;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool TryExitLock()
  {
    bool res = false;
    if (Module1.IsLockCreated())
    {
      Module1.ExitLock();
      res = true;
    }
    return res;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool InitializeLock()
  {
    // Adds a reference and then reports whether a lock object now exists. The at-exit initializers
    // compare this result with true.
    Module1.AddLockReference();
    return Module1.IsLockCreated();
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static void UninitializeLock()
  {
    Module1.ReleaseLockReference();
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static int _initatexit_m()
  {
    // The 256-byte table is allocated and 1 returned only when the lock is ready. Otherwise the
    // method returns 0 and the table fields keep their previous values.
    bool lockReady = true;
    int retval = 0;
    if (Module1.InitializeLock() == lockReady)
    {
      // Marshal.AllocHGlobal throws OutOfMemoryException rather than returning zero. The 256 bytes
      // hold 32 eight-byte entries, the capacity set just below.
      IntPtr value = Marshal.AllocHGlobal(256);
      // The stored pointer is encoded, and it must go through DecodePointer before it is
      // dereferenced. __onexitend_m copies the encoded value, not a decoded one.
      Module1.__onexitbegin_m = (delegate*<void>*)Module1.EncodePointer(value.ToPointer());
      // Begin equal to end marks the table as empty.
      Module1.__onexitend_m = Module1.__onexitbegin_m;
      Module1.__exit_list_size_m = 32ul;
      retval = 1;
    }
    return retval;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static int _initatexit_app_domain()
  {
    bool lockReady = true;
    // Sets up the app-domain fields the same way as _initatexit_m, but the result is 1 even when
    // the lock is not ready and no table is allocated.
    if (Module1.InitializeLock() == lockReady)
    {
      IntPtr value = Marshal.AllocHGlobal(256);
      Module1.__onexitbegin_app_domain = (delegate*<void>*)Module1.EncodePointer(value.ToPointer());
      Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
      Module1.__exit_list_size_app_domain = 32ul;
    }
    return 1;
  }

  [DebuggerStepThrough]
  internal static ModuleHandle GetThisModuleHandle()
  {
    // The module that defines CrtImplementationDetails.ThisModule is the one whose tokens
    // ResolveFunctionPointer resolves.
    return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
  {
    ModuleHandle module = Module1.GetThisModuleHandle();
    // The "pointer" carries a metadata token, and it is truncated to 32 bits here. The token must
    // belong to the module that defines CrtImplementationDetails.ThisModule, or resolution throws.
    RuntimeMethodHandle method = module.ResolveMethodHandle((int)(nint)methodToken);
    // GetFunctionPointer gives the entry address of the resolved method, which is returned as a
    // parameterless function pointer that yields void*.
    IntPtr pointer = method.GetFunctionPointer();
    return (delegate*<void*>)pointer.ToPointer();
  }
}
