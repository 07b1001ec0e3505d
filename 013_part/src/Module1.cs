/*
 * Connects managed code to native model-access code and C++ runtime code through one static class.
 * Extern declarations reach native functions for exceptions, allocation, strings, model items,
 * properties and variants. Small helpers copy the C++ container rules for element limits, raw
 * pointer moves and placement construction on memory the caller already owns. Managed objects such
 * as DirectContext3D buffers, colour maps and string lists are kept in 8-byte native slots that
 * each hold a GCHandle, and are handled by Create (empty handle), Set (new handle), Get, Replace
 * (new target in the existing handle) and Free (release and zero) operations. The rest runs module
 * life: LoadNativeModule counts loads, OnProcessUnload and NotifyUnloadFailure reverse that count
 * and run the exit callbacks, and the fiber-value methods keep a lock object whose nesting depth
 * is shared by EnterNativeScope and ExitNativeScope.
 */
using Autodesk.Navisworks.CoreEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Text;
using System.Threading;
using System.Security;
using System.Diagnostics;
using System;
using std;


internal partial class Module1
{
	/// <summary>
	/// OnProcessUnload sets this to 1 with Interlocked.Exchange and returns early if it was already
	/// 1, so the exit work runs at most once even when several unload events arrive.
	/// ResetUnloadStarted puts it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int unloadStarted;

	/// <summary>
	/// End of the app-domain exit list. _initatexit_app_domain makes it equal to the begin pointer,
	/// so a new list holds no entries.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw GCHandle value read by GetModuleFiberValue, where null means no handle.
	/// SetModuleFiberValue sets it to null before calling StoreFiberValue.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* fiberCookieValue;

	/// <summary>
	/// Nesting depth of EnterNativeScope calls. It is reset to 0 only when a new fiber value is
	/// created, and ExitNativeScope calls ReleaseFiberValue when it falls back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int nativeLockDepth;

	/// <summary>
	/// Capacity of the app-domain exit list in entries. It is set to 32 together with a 256-byte
	/// block, which is 32 slots of 8 bytes each.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Start of the app-domain exit list, stored in the form returned by EncodePointer. Code that
	/// reads it has to pass it through DecodePointer before using it as an address.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// The four Progress fields that follow track separate start-up and shutdown phases. Each has a
	/// Reset method that puts it back to NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress initProgress;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress exitProgress;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress registerProgress;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress unloadProgress;

	/// <summary>
	/// OnProcessUnload returns at once while this is 0, so unload work needs at least one
	/// registered handler. ResetUnloadCounter sets it to zero.
	/// </summary>
	[FixedAddressValueType]
	internal static int unloadHandlerCount;

	[FixedAddressValueType]
	internal static bool isInitialized;

	/// <summary>
	/// Kernel32 pointer encoding. _initatexit_m and _initatexit_app_domain store their list start
	/// only in encoded form.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// Imports that carry DllImport bind to part.Native with the C calling convention and keep the
	/// native last-error value. The externs with only MethodImplOptions.Unmanaged name no library.
	/// </summary>
	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _invalid_parameter_noinfo_noreturn();

	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrDestroy(void* p0);

	/// <summary>
	/// Sized release used with the byte counts of one element: 72 for a tree node, 40 for a list
	/// node, 48 for a vector element and 32 for a device material.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0, ulong p1);

	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrCopy(void* p0, void* p1);

	/// <summary>
	/// Heap allocation used for requests of 1 to 4095 bytes. Requests of 4096 bytes or more go to
	/// AllocateLarge.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* Allocate(ulong p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FreeSized(void* p0, ulong p1);

	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __std_exception_destroy(__std_exception_data* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);

	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	/// <summary>
	/// Allocation behind AllocateNativeString. FreeNativeString releases that memory with Free.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* AllocateBytes(ulong p0);

	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// The model-access externs that follow take native interface pointers. Several of them also
	/// take a pointer of the type they return, next to their input.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IApplication* GetApplication();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AModelItemCollection* CombineItemCollections(AModelItemCollection* p0, AModelItemCollection* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseItemCollection(AModelItemCollection* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AModelItem* GetCollectionItem(AModelItemCollection* p0, AModelItem* p1, ulong p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* GetStringBufferData(AStringBuffer* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetStringBuffer(AStringBuffer* p0, sbyte* p1);

	/// <summary>
	/// The final bool is marshalled as a single byte (U1), matching a one-byte native bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void VisitFragments(AModelItem* p0, IFragmentVisitor* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void VisitProperties(AModelItem* p0, IPropertyVisitor* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void Free(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AModelItem* GetFragmentItem(AFragment* p0, AModelItem* p1);

	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void NativeTextCall(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GetPropertyName(AProperty* p0, AStringBuffer* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GetPropertyDescription(AProperty* p0, AStringBuffer* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ClearStringBuffer(AStringBuffer* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GetCategoryName(APropertyCategory* p0, AStringBuffer* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GetCategoryDisplayName(APropertyCategory* p0, AStringBuffer* p1);

	/// <summary>
	/// Reads the variant's type tag. The typed getters that follow each read one representation, so
	/// the tag decides which getter matches.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AVariantData.Type GetVariantType(AVariantData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double GetVariantDoubleValue(AVariantData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetVariantIntValue(AVariantData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool GetVariantBoolValue(AVariantData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetVariantString(AVariantData* p0, AStringBuffer* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long GetVariantLongValue(AVariantData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double GetVariantCurrency(AVariantData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double GetVariantDate(AVariantData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GetVariantString(AVariantData* p0, AStringBuffer* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GetVariantDisplayString(AVariantData* p0, AStringBuffer* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double GetVariantAngle(AVariantData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double GetVariantLength(AVariantData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Vector3d* GetVariantVector3(AVariantData* p0, Vector3d* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Vector2d* GetVariantVector2(AVariantData* p0, Vector2d* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AVariantData* GetPropertyVariant(AProperty* p0, AVariantData* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GetPropertyInternalName(AProperty* p0, AStringBuffer* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetPropertyFlags(AProperty* p0);

	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

	/// <summary>
	/// Bounded length scan, used by SafeStringLength so that a string without a terminator is never
	/// read past the given limit.
	/// </summary>
	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong strnlen(sbyte* p0, ulong p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern PickQuery* ClonePickQuery(PickQuery* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Camera* CloneCamera(Camera* p0);

	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void** __current_exception_context();

	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	[DllImport("part.Native", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void** __current_exception();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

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
	/// Placement form: it returns _Where unchanged and ignores the size, because the caller already
	/// owns the storage. The overloads of this shape differ only in the tag type that selects them.
	/// </summary>
	internal unsafe static void* @new(ulong __unnamed000, void* _Where, j.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void* @new(ulong _Size, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// Assigning an empty tag copies nothing, so only the target pointer comes back.
	/// </summary>
	[SpecialName]
	internal unsafe static cu* AssignTag(cu* r, cu* _Right)
	{
		return r;
	}

	internal static long GetMaxInt64()
	{
		return long.MaxValue;
	}

	internal unsafe static void DestroyExceptionPtr(exception_ptr* r)
	{
		__ExceptionPtrDestroy((void*)r);
	}

	/// <summary>
	/// The native call copies the exception reference from _Rhs into r. Returning r allows chained
	/// assignment.
	/// </summary>
	[SpecialName]
	internal unsafe static exception_ptr* CopyExceptionPtr(exception_ptr* r, exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy((void*)r, (void*)_Rhs);
		return r;
	}

	internal unsafe static void* AllocateRaw(ulong _Bytes)
	{
		return Allocate(_Bytes);
	}

	/// <summary>
	/// Empty on purpose: a base without a proxy has nothing to reset. The other empty helpers here
	/// do the same for types with no state.
	/// </summary>
	internal unsafe static void ResetContainerBase(_Container_base0* r)
	{
	}

	internal unsafe static void AllocContainerProxy(_Container_base0* r, _Fake_allocator* _Al)
	{
	}

	/// <summary>
	/// Copies the parent's first 8 bytes into the iterator, or writes 0 when there is no parent, so
	/// the iterator never keeps an old owner.
	/// </summary>
	internal unsafe static void AdoptIterator(_Iterator_base12* r, _Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(long*)r = *(long*)_Parent;
		}
		else
		{
			*(long*)r = 0L;
		}
	}

	internal unsafe static _Fake_proxy_ptr_impl* InitFakeProxy(_Fake_proxy_ptr_impl* r, _Fake_allocator* _Al, _Container_base0* _Mycont)
	{
		return r;
	}

	internal unsafe static void ReleaseFakeProxy(_Fake_proxy_ptr_impl* r)
	{
	}

	internal unsafe static void DestroyBlockN(StdBlockN* r)
	{
	}

	internal unsafe static void DestroyBlockJ(StdBlockJ* r)
	{
	}

	internal unsafe static void DestroyStringValueA(fe* r)
	{
	}

	internal unsafe static void DestroyStringValueB(ff* r)
	{
	}

	internal unsafe static fk* GetWideStringAllocator(dp* r)
	{
		return (fk*)r;
	}

	internal unsafe static void DestroyBufferA(fe._Bxty* r)
	{
	}

	internal unsafe static fl* GetNarrowStringAllocator(dn* r)
	{
		return (fl*)r;
	}

	internal unsafe static fl* GetNarrowStringAllocatorCopy(dn* r)
	{
		return (fl*)r;
	}

	internal unsafe static void DestroyBufferB(ff._Bxty* r)
	{
	}

	internal unsafe static fl* CopyNarrowAllocator(fl* r, fl* _Al)
	{
		return r;
	}

	/// <summary>
	/// Returns a pointer to the larger value rather than the value itself. On a tie it returns
	/// _Left: with *_Left = 5 and *_Right = 5 the result is _Left.
	/// </summary>
	internal unsafe static ulong* MaxOf(ulong* _Left, ulong* _Right)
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

	internal unsafe static fk* GetAllocatorFromBlockN(StdBlockN* r)
	{
		return (fk*)r;
	}

	internal unsafe static fk* GetWideStringAllocatorCopy(dp* r)
	{
		return (fk*)r;
	}

	internal unsafe static fk* CopyWideAllocator(fk* r, fk* _Al)
	{
		return r;
	}

	internal unsafe static fl* GetAllocatorFromBlockJ(StdBlockJ* r)
	{
		return (fl*)r;
	}

	internal unsafe static fl* GetAllocatorFromBlockJCopy(StdBlockJ* r)
	{
		return (fl*)r;
	}

	/// <summary>
	/// long.MaxValue as an unsigned count, which is the largest element count this string type
	/// accepts.
	/// </summary>
	internal unsafe static ulong GetNarrowMaxSize(dn* r)
	{
		return 9223372036854775807uL;
	}

	/// <summary>
	/// Characters are one byte here, so _Count is already a byte count. For example, 5000 goes to
	/// AllocateLarge, 100 goes to Allocate, and 0 returns null without allocating. No upper limit
	/// is checked, because one-byte elements cannot overflow the size.
	/// </summary>
	internal unsafe static sbyte* AllocateNarrowChars(fl* r, ulong _Count)
	{
		void* result;
		if (_Count >= 4096)
		{
			result = AllocateLarge(_Count);
		}
		else if (_Count != 0)
		{
			result = Allocate(_Count);
		}
		else
		{
			result = null;
		}
		return (sbyte*)result;
	}

	internal unsafe static void AssignNarrowChar(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	internal unsafe static void AssignWideChar(char* _Left, char* _Right)
	{
		*(ushort*)_Left = *(ushort*)_Right;
	}

	internal unsafe static fk* GetAllocatorFromBlockNCopy(StdBlockN* r)
	{
		return (fk*)r;
	}

	/// <summary>
	/// One less than long.MaxValue, which leaves one element free for the terminator after the
	/// largest allowed length.
	/// </summary>
	internal unsafe static ulong GetMaxStringLength(dp* r)
	{
		return 9223372036854775806uL;
	}

	/// <summary>
	/// Counts above long.MaxValue are sent to ThrowLengthError, because doubling them to bytes
	/// would not fit in 64 bits. Below that, the byte count decides the path: 3000 characters make
	/// 6000 bytes and go to AllocateLarge, 100 characters make 200 bytes and go to Allocate, and 0
	/// returns null.
	/// </summary>
	internal unsafe static char* AllocateWideChars(fk* r, ulong _Count)
	{
		if (_Count > 9223372036854775807uL)
		{
			ThrowLengthError();
		}
		ulong num = _Count * 2;
		void* result;
		if (num >= 4096)
		{
			result = AllocateLarge(num);
		}
		else if (num != 0)
		{
			result = Allocate(num);
		}
		else
		{
			result = null;
		}
		return (char*)result;
	}

	/// <summary>
	/// The largest count equals ulong.MaxValue divided by the element size. For 1-byte elements
	/// that is ulong.MaxValue itself. For 2-byte elements it is the long.MaxValue returned below.
	/// </summary>
	internal unsafe static ulong GetNarrowAllocatorMaxSize(fl* _Al)
	{
		return ulong.MaxValue;
	}

	internal unsafe static ulong GetWideAllocatorMaxSize(fk* _Al)
	{
		return 9223372036854775807uL;
	}

	/// <summary>
	/// Both integers are widened to double, so negative exponents give fractions: Power(2, -1) is
	/// 0.5 and Power(10, 3) is 1000.0.
	/// </summary>
	internal static double Power(int _Left, int _Right)
	{
		return Math.Pow((double)_Left, (double)_Right);
	}

	/// <summary>
	/// Returns _Right only when it is strictly smaller, so on a tie _Left wins, as in MaxOf. That
	/// keeps the two choices consistent when the values are equal.
	/// </summary>
	internal unsafe static ulong* MinOf(ulong* _Left, ulong* _Right)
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

	internal unsafe static fk* ForwardWideAllocator(fk* _Arg)
	{
		return _Arg;
	}

	internal unsafe static fl* ForwardNarrowAllocator(fl* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void DestroyWidePointer(char** _Obj)
	{
	}

	internal unsafe static char* UnfancyWide(char* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void DestroyNarrowPointer(sbyte** _Obj)
	{
	}

	/// <summary>
	/// Copies the 8-byte pointer from r into the slot at _Obj. The pointed-to characters are not
	/// copied.
	/// </summary>
	internal unsafe static void ConstructNarrowPointer(sbyte** _Obj, sbyte** r)
	{
		*(long*)_Obj = *(long*)r;
	}

	internal unsafe static sbyte* UnfancyNarrow(sbyte* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static fe* GetValueA(fe* _Val)
	{
		return _Val;
	}

	internal unsafe static void ConstructWidePointer(char** _Obj, char** r)
	{
		*(long*)_Obj = *(long*)r;
	}

	internal unsafe static fe* GetValueAConst(fe* _Val)
	{
		return _Val;
	}

	internal unsafe static ff* GetValueB(ff* _Val)
	{
		return _Val;
	}

	internal unsafe static ff* GetValueBConst(ff* _Val)
	{
		return _Val;
	}

	internal static ulong IdentityCount(ulong _Count)
	{
		return _Count;
	}

	/// <summary>
	/// Uses the same limits as the character allocators: 4096 bytes or more goes to AllocateLarge,
	/// 1 to 4095 goes to Allocate, and 0 gives null.
	/// </summary>
	internal unsafe static void* AllocateAligned(ulong _Bytes)
	{
		if (_Bytes >= 4096)
		{
			return AllocateLarge(_Bytes);
		}
		if (_Bytes != 0)
		{
			return Allocate(_Bytes);
		}
		return null;
	}

	/// <summary>
	/// Same check as AllocateWideChars, but it only computes the byte count: 10 gives 20.
	/// </summary>
	internal static ulong GetWideByteCount(ulong _Count)
	{
		if (_Count > 9223372036854775807uL)
		{
			ThrowLengthError();
		}
		return _Count * 2;
	}

	internal unsafe static fe._Bxty* InitBufferA(fe._Bxty* r)
	{
		return r;
	}

	internal unsafe static ff._Bxty* InitBufferB(ff._Bxty* r)
	{
		return r;
	}

	internal unsafe static fk* PassWideAllocator(fk* _Arg)
	{
		return _Arg;
	}

	internal unsafe static fl* PassNarrowAllocator(fl* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte** AddressOfNarrowPointer(sbyte** _Val)
	{
		return _Val;
	}

	internal unsafe static void* VoidifyNarrowPointer(sbyte** _It)
	{
		return (void*)_It;
	}

	internal unsafe static sbyte** ForwardNarrowPointer(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static char** AddressOfWidePointer(char** _Val)
	{
		return _Val;
	}

	internal unsafe static void* VoidifyWidePointer(char** _It)
	{
		return (void*)_It;
	}

	internal unsafe static char** ForwardWidePointer(char** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void* @new(ulong __unnamed000, void* _Where, f.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void* @new(ulong __unnamed000, void* _Where, u.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void AdoptIteratorBase(_Iterator_base0* r, void* _Parent)
	{
	}

	/// <summary>
	/// A model item is present when its first 8 bytes, the native reference, are non-zero. An empty
	/// item reads as 0 and gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasModelItem(AModelItem* r)
	{
		bool result;
		int num;
		if (*(long*)r == 0)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		result = (byte)num != 0;
		return result;
	}

	/// <summary>
	/// Passes the same address twice as two different typed views, the container part and the
	/// allocator part of the block.
	/// </summary>
	internal unsafe static void DestroyBlock16E(LayoutBlock16E* r)
	{
		bjp((kw*)r, (la*)r);
	}

	/// <summary>
	/// r is zeroed before SetStringBuffer runs, so the native call sees an empty buffer rather than
	/// leftover bytes. It then copies old's character data into r.
	/// </summary>
	[SpecialName]
	internal unsafe static AStringBuffer* AssignStringBuffer(AStringBuffer* r, AStringBuffer* old)
	{
		*(long*)r = 0L;
		SetStringBuffer(r, GetStringBufferData(old));
		return r;
	}

	/// <summary>
	/// Returns a fixed value and never reads the device. The two methods below do the same.
	/// </summary>
	internal unsafe static int GetDeviceCapabilityFive(NavisworksRenderDevice* r)
	{
		return 5;
	}

	internal unsafe static int GetDeviceMaxSize(NavisworksRenderDevice* r)
	{
		return 131072;
	}

	internal unsafe static int GetDeviceBufferSize(NavisworksRenderDevice* r)
	{
		return 65536;
	}

	internal unsafe static void DestroyTreeKe(ke* r)
	{
		bjo((kx*)r, (ky*)r);
	}

	/// <summary>
	/// The iterator's first 8 bytes hold the node address, and the value starts 32 bytes into the
	/// node. A node at address 1000 has its value at 1032.
	/// </summary>
	internal unsafe static ulong* GetListNodeValue(kf* r)
	{
		return (ulong*)(*(long*)r + 32);
	}

	internal unsafe static void DestroyTreeKh(kh* r)
	{
		bjo((kx*)r, (ky*)r);
	}

	/// <summary>
	/// The slot holds a GCHandle as a raw long, which is turned back into a handle and freed. The
	/// slot is then zeroed so it no longer refers to the freed handle. Every Free method below
	/// follows this pattern.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeVertexFormatHandle(EightByteTokenC* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Free();
		*(long*)r = 0L;
	}

	/// <summary>
	/// Allocates a new normal GCHandle, which keeps the object from being collected but does not
	/// pin it, and writes its value into the slot. Any handle already in the slot is overwritten
	/// without being freed, so this belongs on an empty slot.
	/// </summary>
	internal unsafe static EightByteTokenC* SetVertexFormatHandle(EightByteTokenC* r, Autodesk.Revit.DB.DirectContext3D.VertexFormat t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(long*)r = (long)intPtr.ToPointer();
		return r;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeIndexBufferHandle(EightByteTokenA* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Free();
		*(long*)r = 0L;
	}

	internal unsafe static EightByteTokenA* SetIndexBufferHandle(EightByteTokenA* r, Autodesk.Revit.DB.DirectContext3D.IndexBuffer t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(long*)r = (long)intPtr.ToPointer();
		return r;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeVertexBufferHandle(EightByteTokenB* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Free();
		*(long*)r = 0L;
	}

	internal unsafe static EightByteTokenB* SetVertexBufferHandle(EightByteTokenB* r, Autodesk.Revit.DB.DirectContext3D.VertexBuffer t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(long*)r = (long)intPtr.ToPointer();
		return r;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeIndexBufferArrayHandle(EightByteTokenN* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Free();
		*(long*)r = 0L;
	}

	internal unsafe static EightByteTokenN* SetIndexBufferArrayHandle(EightByteTokenN* r, Autodesk.Revit.DB.DirectContext3D.IndexBuffer[] t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(long*)r = (long)intPtr.ToPointer();
		return r;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeVertexBufferArrayHandle(EightByteTokenO* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Free();
		*(long*)r = 0L;
	}

	internal unsafe static EightByteTokenO* SetVertexBufferArrayHandle(EightByteTokenO* r, Autodesk.Revit.DB.DirectContext3D.VertexBuffer[] t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(long*)r = (long)intPtr.ToPointer();
		return r;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeEffectInstanceHandle(EightByteCookie* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Free();
		*(long*)r = 0L;
	}

	internal unsafe static EightByteCookie* SetEffectInstanceHandle(EightByteCookie* r, Autodesk.Revit.DB.DirectContext3D.EffectInstance t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(long*)r = (long)intPtr.ToPointer();
		return r;
	}

	/// <summary>
	/// Casts the handle's Target. A handle created with a null target gives null, and a target of
	/// another type raises InvalidCastException.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static List<Autodesk.Revit.DB.ExternalDataPropertyInfo> GetExternalDataPropertyList(EightByteTokenK* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (List<Autodesk.Revit.DB.ExternalDataPropertyInfo>)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeExternalDataPropertyHandle(EightByteTokenK* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Free();
		*(long*)r = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeStringIntMapHandle(EightByteTokenF* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Free();
		*(long*)r = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeStringHandle(EightByteTokenM* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Free();
		*(long*)r = 0L;
	}

	internal unsafe static void DestroyListKr(kr* r)
	{
		bjp((kw*)r, (la*)r);
	}

	[SecuritySafeCritical]
	internal unsafe static List<Autodesk.Revit.DB.Color> GetColorList(EightByteTokenJ* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (List<Autodesk.Revit.DB.Color>)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeColorListHandle(EightByteTokenJ* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Free();
		*(long*)r = 0L;
	}

	internal unsafe static EightByteTokenJ* SetColorListHandle(EightByteTokenJ* r, List<Autodesk.Revit.DB.Color> t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(long*)r = (long)intPtr.ToPointer();
		return r;
	}

	/// <summary>
	/// Hands over ownership: returns the stored pointer and clears the slot, so FreeNativeString on
	/// this slot later frees null instead of the returned memory.
	/// </summary>
	internal unsafe static sbyte* ReleaseNativeString(DetailBlockA* r)
	{
		long r2 = *(long*)r;
		*(long*)r = 0L;
		return (sbyte*)r2;
	}

	/// <summary>
	/// Reads the pointer but does not take ownership. The slot still owns the memory.
	/// </summary>
	internal unsafe static sbyte* PeekNativeString(DetailBlockA* r)
	{
		return (sbyte*)*(long*)r;
	}

	/// <summary>
	/// Frees the memory but leaves the slot as it is, so the slot still holds the released address
	/// until it is overwritten.
	/// </summary>
	internal unsafe static void FreeNativeString(DetailBlockA* r)
	{
		Free((void*)*(long*)r);
	}

	/// <summary>
	/// Stores new memory of _size bytes in the slot without releasing anything it held before.
	/// </summary>
	internal unsafe static DetailBlockA* AllocateNativeString(DetailBlockA* r, ulong _size)
	{
		*(long*)r = (long)AllocateBytes(_size);
		return r;
	}

	[SecuritySafeCritical]
	internal unsafe static NavisworksData GetNavisworksData(EightByteTokenD* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (NavisworksData)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeNavisworksDataHandle(EightByteTokenD* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Free();
		*(long*)r = 0L;
	}

	internal unsafe static EightByteTokenD* SetNavisworksDataHandle(EightByteTokenD* r, NavisworksData t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(long*)r = (long)intPtr.ToPointer();
		return r;
	}

	/// <summary>
	/// Only the node address is stored. The list argument is not recorded, so the iterator cannot
	/// check which list it belongs to.
	/// </summary>
	internal unsafe static kf* InitListIterator(kf* r, kv* _Pnode, kw* _Plist)
	{
		*(long*)r = (long)_Pnode;
		return r;
	}

	internal unsafe static kx* GetTreeScary(kh* r)
	{
		return (kx*)r;
	}

	internal unsafe static ky* GetTreeAllocator(kh* r)
	{
		return (ky*)r;
	}

	internal unsafe static kw* GetListScary(kr* r)
	{
		return (kw*)r;
	}

	internal unsafe static kw* GetListScaryCopy(kr* r)
	{
		return (kw*)r;
	}

	internal unsafe static la* GetListAllocator(kr* r)
	{
		return (la*)r;
	}

	internal unsafe static ky* GetAllocatorFromBlockL(StdBlockL* r)
	{
		return (ky*)r;
	}

	/// <summary>
	/// The head node is built through the allocator view of the same block and written into the
	/// container's first 8 bytes.
	/// </summary>
	internal unsafe static void InitTreeHead(kh* r)
	{
		*(long*)r = (long)CreateTreeHead((ky*)r);
	}

	internal unsafe static la* GetAllocatorFromBlockM(StdBlockM* r)
	{
		return (la*)r;
	}

	internal unsafe static kx* AddressOfTree(kx* _Val)
	{
		return _Val;
	}

	internal unsafe static kw* AddressOfList(kw* _Val)
	{
		return _Val;
	}

	internal unsafe static kw* AddressOfListConst(kw* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// 256204778801521550 is ulong.MaxValue divided by 72, rounded down, so larger counts would
	/// overflow the byte count and go to ThrowLengthError. For example, 60 nodes make 4320 bytes
	/// and go to AllocateLarge, and 10 nodes make 720 bytes and go to Allocate.
	/// </summary>
	internal unsafe static lj* AllocateTreeNodes(ky* r, ulong _Count)
	{
		if (_Count > 256204778801521550uL)
		{
			ThrowLengthError();
		}
		ulong num = _Count * 72;
		void* result;
		if (num >= 4096)
		{
			result = AllocateLarge(num);
		}
		else if (num != 0)
		{
			result = Allocate(num);
		}
		else
		{
			result = null;
		}
		return (lj*)result;
	}

	/// <summary>
	/// Always releases with size 72, one node. It is meant for memory that AllocateTreeNodes
	/// returned for a count of 1.
	/// </summary>
	internal unsafe static void DeallocateTreeNode(ky* _Al, lj* _Ptr)
	{
		void* ptr = (void*)_Ptr;
		ulong num = 72;
		delete((void*)_Ptr, 72uL);
	}

	/// <summary>
	/// Releases one 40-byte list node, matching AllocateListNodes for a count of 1.
	/// </summary>
	internal unsafe static void DeallocateListNode(la* _Al, kv* _Ptr)
	{
		void* ptr = (void*)_Ptr;
		ulong num = 40;
		delete((void*)_Ptr, 40uL);
	}

	internal unsafe static kz* ForwardCompare(kz* _Arg)
	{
		return _Arg;
	}

	internal unsafe static _Zero_then_variadic_args_t* ForwardZeroArgsTag(_Zero_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ConstructTreeNodePointer(lj** _Obj, lj** r)
	{
		*(long*)_Obj = *(long*)r;
	}

	internal static ulong GetTreeNodeByteCount(ulong _Count)
	{
		if (_Count > 256204778801521550uL)
		{
			ThrowLengthError();
		}
		return _Count * 72;
	}

	internal unsafe static ky* SelectTreeAllocator(ky* r)
	{
		return r;
	}

	/// <summary>
	/// Moves a pointer: the old value is returned and the new one stored. The other Exchange
	/// helpers work the same way for their node and element types.
	/// </summary>
	internal unsafe static lj* ExchangeTreeNode(lj** _Val, lj** _New_val)
	{
		lj* result = (lj*)*(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return result;
	}

	internal unsafe static void DestroyTreeNodePointer(lj** _Obj)
	{
	}

	internal unsafe static kv* ExchangeListNode(kv** _Val, kv** _New_val)
	{
		kv* result = (kv*)*(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return result;
	}

	internal unsafe static void DeallocateListNodeCopy(la* _Al, kv* _Ptr)
	{
		void* ptr = (void*)_Ptr;
		ulong num = 40;
		delete((void*)_Ptr, 40uL);
	}

	internal unsafe static void DestroyListNodePointer(kv** _Obj)
	{
	}

	internal unsafe static lj** AddressOfTreeNodePointer(lj** _Val)
	{
		return _Val;
	}

	internal unsafe static void* VoidifyTreeNodePointer(lj** _It)
	{
		return (void*)_It;
	}

	internal unsafe static lj** ForwardTreeNodePointer(lj** _Arg)
	{
		return _Arg;
	}

	internal unsafe static LayoutBlock40A* AddressOfBlock40A(LayoutBlock40A* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// The value inside the tree node is destroyed in place. The node memory itself is released
	/// separately through DeallocateTreeNode.
	/// </summary>
	internal unsafe static void DestroyTreeValue(ky* __unnamed000, LayoutBlock40A* _Ptr)
	{
		bkw(_Ptr, 0u);
	}

	internal unsafe static ulong* AddressOfULong(ulong* _Val)
	{
		return _Val;
	}

	internal unsafe static void DestroyULong(la* __unnamed000, ulong* _Ptr)
	{
	}

	internal unsafe static void* @new(ulong __unnamed000, void* _Where, e.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Works like HasModelItem: a fragment is present when its first 8 bytes are non-zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasFragment(AFragment* r)
	{
		bool result;
		int num;
		if (*(long*)r == 0)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		result = (byte)num != 0;
		return result;
	}

	/// <summary>
	/// Reads the list that the slot's handle points at. It returns null while the handle still has
	/// the null target given by CreateStringListHandle.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static List<string> GetStringList(EightByteTokenL* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (List<string>)gCHandle.Target;
	}

	/// <summary>
	/// Changes the target of the existing handle instead of allocating a new one, so the slot must
	/// already hold a live handle from CreateStringListHandle. A zeroed slot would give a handle
	/// value of 0.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static EightByteTokenL* SetStringListHandle(EightByteTokenL* r, List<string> t)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Target = t;
		return r;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeStringListHandle(EightByteTokenL* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Free();
		*(long*)r = 0L;
	}

	/// <summary>
	/// Allocates a handle with no target, so later Set calls can fill it in place. The order is
	/// Create, then Set or Get, then Free at the end.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static EightByteTokenL* CreateStringListHandle(EightByteTokenL* r)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)r = (long)intPtr.ToPointer();
		return r;
	}

	[SecuritySafeCritical]
	internal unsafe static Dictionary<string, ulong> GetStringUlongMap(EightByteTokenG* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Dictionary<string, ulong>)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static Dictionary<string, ulong> GetStringUlongMapCopy(EightByteTokenG* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Dictionary<string, ulong>)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static EightByteTokenG* SetStringUlongMapHandle(EightByteTokenG* r, Dictionary<string, ulong> t)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Target = t;
		return r;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeStringUlongMapHandle(EightByteTokenG* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Free();
		*(long*)r = 0L;
	}

	/// <summary>
	/// Same empty-handle start as CreateStringListHandle, for the string-to-ulong map slot.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static EightByteTokenG* CreateStringUlongMapHandle(EightByteTokenG* r)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)r = (long)intPtr.ToPointer();
		return r;
	}

	internal unsafe static void* @new(ulong __unnamed000, void* _Where, q.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void DestroyVectorKc(kc* r)
	{
		bmw((lb*)r, (lc*)r);
	}

	[SecuritySafeCritical]
	internal unsafe static Dictionary<ulong, Autodesk.Revit.DB.Color> GetColorByElementMap(EightByteTokenH* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Dictionary<ulong, Autodesk.Revit.DB.Color>)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static Dictionary<ulong, Autodesk.Revit.DB.Color> GetColorByElementMapCopy(EightByteTokenH* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Dictionary<ulong, Autodesk.Revit.DB.Color>)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeColorByElementMapHandle(EightByteTokenH* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Free();
		*(long*)r = 0L;
	}

	/// <summary>
	/// Allocates a new handle, unlike ReplaceColorByElementMap, which reuses the one already in the
	/// slot.
	/// </summary>
	internal unsafe static EightByteTokenH* SetColorByElementMap(EightByteTokenH* r, Dictionary<ulong, Autodesk.Revit.DB.Color> t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(long*)r = (long)intPtr.ToPointer();
		return r;
	}

	internal unsafe static void DestroyVectorJz(jz* r)
	{
		bmw((lb*)r, (lc*)r);
	}

	[SecuritySafeCritical]
	internal unsafe static List<Autodesk.Revit.DB.Color> GetColorListCopy(EightByteTokenJ* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (List<Autodesk.Revit.DB.Color>)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static EightByteTokenJ* CreateColorListHandle(EightByteTokenJ* r)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)r = (long)intPtr.ToPointer();
		return r;
	}

	internal unsafe static lb* GetVectorScary(jz* r)
	{
		return (lb*)r;
	}

	internal unsafe static lb* GetVectorScaryCopy(jz* r)
	{
		return (lb*)r;
	}

	internal unsafe static lc* GetVectorAllocator(jz* r)
	{
		return (lc*)r;
	}

	/// <summary>
	/// Builds the head node through the allocator view of the same block and stores it in the first
	/// 8 bytes, as InitTreeHead does for the tree.
	/// </summary>
	internal unsafe static void InitListHead(kr* r)
	{
		*(long*)r = (long)CreateListHead((la*)r);
	}

	internal unsafe static lc* GetAllocatorFromBlockK(StdBlockK* r)
	{
		return (lc*)r;
	}

	/// <summary>
	/// The value from bnc, created through the allocator view, fills the vector's first 8 bytes.
	/// </summary>
	internal unsafe static void InitVector(jz* r)
	{
		*(long*)r = (long)bnc((lc*)r);
	}

	internal unsafe static lc* GetVectorAllocatorCopy(jz* r)
	{
		return (lc*)r;
	}

	internal unsafe static kz* GetVectorCompare(jz* r)
	{
		return (kz*)r;
	}

	internal unsafe static kz* GetCompareFromBlockP(StdBlockP* r)
	{
		return (kz*)r;
	}

	internal unsafe static lc* GetAllocatorFromBlockKCopy(StdBlockK* r)
	{
		return (lc*)r;
	}

	internal unsafe static lb* AddressOfVector(lb* _Val)
	{
		return _Val;
	}

	internal unsafe static lb* AddressOfVectorConst(lb* _Val)
	{
		return _Val;
	}

	internal unsafe static mn* InitListConstIterator(mn* r, kv* _Pnode, kw* _Plist)
	{
		*(long*)r = (long)_Pnode;
		return r;
	}

	internal unsafe static void DestroyProxyMo(mo* r)
	{
		bnm((StdBlockA*)r);
	}

	/// <summary>
	/// 461168601842738790 is ulong.MaxValue divided by 40, rounded down. For example, 200 nodes
	/// make 8000 bytes and go to AllocateLarge, 3 nodes make 120 bytes and go to Allocate, and 0
	/// gives null.
	/// </summary>
	internal unsafe static kv* AllocateListNodes(la* r, ulong _Count)
	{
		if (_Count > 461168601842738790uL)
		{
			ThrowLengthError();
		}
		ulong num = _Count * 40;
		void* result;
		if (num >= 4096)
		{
			result = AllocateLarge(num);
		}
		else if (num != 0)
		{
			result = Allocate(num);
		}
		else
		{
			result = null;
		}
		return (kv*)result;
	}

	/// <summary>
	/// 384307168202282325 is ulong.MaxValue divided by 48, rounded down, so 48-byte elements never
	/// overflow the size. For example, 100 elements make 4800 bytes and go to AllocateLarge, and 2
	/// elements make 96 bytes and go to Allocate.
	/// </summary>
	internal unsafe static lh* AllocateVectorElements(lc* r, ulong _Count)
	{
		if (_Count > 384307168202282325uL)
		{
			ThrowLengthError();
		}
		ulong num = _Count * 48;
		void* result;
		if (num >= 4096)
		{
			result = AllocateLarge(num);
		}
		else if (num != 0)
		{
			result = Allocate(num);
		}
		else
		{
			result = null;
		}
		return (lh*)result;
	}

	internal unsafe static void DestroyProxyMp(mp* r)
	{
		bnm((StdBlockA*)r);
	}

	/// <summary>
	/// Same limit as AllocateVectorElements, so a size check and an allocation request agree on the
	/// largest allowed count.
	/// </summary>
	internal unsafe static ulong GetVectorMaxSize(jz* r)
	{
		return 384307168202282325uL;
	}

	internal unsafe static ulong GetVectorAllocatorMaxSize(lc* _Al)
	{
		return 384307168202282325uL;
	}

	internal unsafe static int* ForwardInt(int* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the address of the int, not its value, so the tuple refers to the caller's variable,
	/// which has to outlive it.
	/// </summary>
	internal unsafe static LayoutBlock8A* InitTupleBlock(LayoutBlock8A* r, int* s)
	{
		*(long*)r = (long)s;
		return r;
	}

	internal unsafe static cu* InitTag(cu* r)
	{
		return r;
	}

	/// <summary>
	/// Always releases 48 bytes, one element. It is meant for memory from AllocateVectorElements
	/// with a count of 1.
	/// </summary>
	internal unsafe static void DeallocateVectorElements(lc* _Al, lh* _Ptr)
	{
		void* ptr = (void*)_Ptr;
		ulong num = 48;
		delete((void*)_Ptr, 48uL);
	}

	internal unsafe static mj* ForwardLess(mj* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ConstructListNodePointer(kv** _Obj, kv** r)
	{
		*(long*)_Obj = *(long*)r;
	}

	internal unsafe static void ConstructVectorPointer(lh** _Obj, lh** r)
	{
		*(long*)_Obj = *(long*)r;
	}

	internal unsafe static lh* ExchangeVectorPointer(lh** _Val, lh** _New_val)
	{
		lh* result = (lh*)*(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return result;
	}

	internal unsafe static void DeallocateVectorElementsCopy(lc* _Al, lh* _Ptr)
	{
		void* ptr = (void*)_Ptr;
		ulong num = 48;
		delete((void*)_Ptr, 48uL);
	}

	internal unsafe static void DestroyVectorPointer(lh** _Obj)
	{
	}

	internal unsafe static ln* AddressOfVectorValue(ln* _Val)
	{
		return _Val;
	}

	internal unsafe static void DestroyVectorValue(lc* __unnamed000, ln* _Ptr)
	{
	}

	internal unsafe static lh* ExchangeVectorPointerRaw(lh** _Val, void** _New_val)
	{
		lh* result = (lh*)*(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return result;
	}

	/// <summary>
	/// Same limit as AllocateListNodes without allocating: 3 nodes give 120 bytes.
	/// </summary>
	internal static ulong GetListNodeByteCount(ulong _Count)
	{
		if (_Count > 461168601842738790uL)
		{
			ThrowLengthError();
		}
		return _Count * 40;
	}

	internal static ulong GetVectorByteCount(ulong _Count)
	{
		if (_Count > 384307168202282325uL)
		{
			ThrowLengthError();
		}
		return _Count * 48;
	}

	internal unsafe static void DestroyProxyMt(mt* r)
	{
		bpd((StdBlockC*)r);
	}

	internal unsafe static ulong* AddressOfULongConst(ulong* _Val)
	{
		return _Val;
	}

	internal unsafe static la* SelectListAllocator(la* r)
	{
		return r;
	}

	/// <summary>
	/// Strict ordering: equal keys compare false in both directions, which is how the tree treats
	/// two keys as equivalent.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LessInt(kz* r, int* _Left, int* _Right)
	{
		return (byte)((*_Left < *_Right) ? 1 : 0) != 0;
	}

	internal unsafe static lc* SelectVectorAllocator(lc* r)
	{
		return r;
	}

	internal unsafe static void DestroyProxyMw(mw* r)
	{
		bpd((StdBlockC*)r);
	}

	internal unsafe static ulong GetListMaxSize(kr* r)
	{
		return 461168601842738790uL;
	}

	internal unsafe static la* GetListAllocatorCopy(kr* r)
	{
		return (la*)r;
	}

	internal unsafe static ulong GetListAllocatorMaxSize(la* _Al)
	{
		return 461168601842738790uL;
	}

	internal unsafe static la* GetAllocatorFromBlockMCopy(StdBlockM* r)
	{
		return (la*)r;
	}

	internal unsafe static ulong* ForwardULong(ulong* _Arg)
	{
		return _Arg;
	}

	internal unsafe static mn* ForwardListConstIterator(mn* _Arg)
	{
		return _Arg;
	}

	internal unsafe static bool* ForwardBool(bool* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The int key is read from the first bytes of the element value.
	/// </summary>
	internal unsafe static int* GetVectorValueKey(ln* _Val)
	{
		return (int*)_Val;
	}

	internal unsafe static lh** ForwardVectorPointer(lh** _Arg)
	{
		return _Arg;
	}

	internal unsafe static bool* ForwardBoolArg(bool* _Arg)
	{
		return _Arg;
	}

	internal unsafe static LayoutBlock8A* InitTupleBlockFromArg(LayoutBlock8A* r, int* _This_arg)
	{
		*(long*)r = (long)_This_arg;
		return r;
	}

	internal unsafe static piecewise_construct_t* ForwardPiecewiseTag(piecewise_construct_t* _Arg)
	{
		return _Arg;
	}

	internal unsafe static LayoutBlock8A* ForwardTupleBlock(LayoutBlock8A* _Arg)
	{
		return _Arg;
	}

	internal unsafe static cu* ForwardTag(cu* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ConstructVectorPointerCopy(lh** _Obj, lh** r)
	{
		*(long*)_Obj = *(long*)r;
	}

	internal unsafe static lh** ForwardVectorPointerArg(lh** _Arg)
	{
		return _Arg;
	}

	internal unsafe static kv** AddressOfListNodePointer(kv** _Val)
	{
		return _Val;
	}

	internal unsafe static void* VoidifyListNodePointer(kv** _It)
	{
		return (void*)_It;
	}

	internal unsafe static kv** ForwardListNodePointer(kv** _Arg)
	{
		return _Arg;
	}

	internal unsafe static lh** AddressOfVectorPointer(lh** _Val)
	{
		return _Val;
	}

	internal unsafe static void* VoidifyVectorPointer(lh** _It)
	{
		return (void*)_It;
	}

	internal unsafe static kv* ExchangeListNodeRaw(kv** _Val, void** _New_val)
	{
		kv* result = (kv*)*(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return result;
	}

	/// <summary>
	/// Strict less-than on unsigned 64-bit values, used as the list ordering.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LessULong(mj* r, ulong* _Left, ulong* _Right)
	{
		return (byte)((*_Left < *_Right) ? 1 : 0) != 0;
	}

	internal unsafe static mj* GetListCompare(kr* r)
	{
		return (mj*)r;
	}

	internal unsafe static ulong* AddressOfULongKey(ulong* _Val)
	{
		return _Val;
	}

	internal unsafe static mj* GetCompareFromBlockR(StdBlockR* r)
	{
		return (mj*)r;
	}

	internal unsafe static kv** ForwardListNodePointerArg(kv** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ConstructULong(la* __unnamed000, ulong* _Ptr, ulong* r)
	{
		*(long*)_Ptr = *(long*)r;
	}

	internal unsafe static void ConstructListNodePointerCopy(kv** _Obj, kv** r)
	{
		*(long*)_Obj = *(long*)r;
	}

	internal unsafe static kv** ForwardListNodePointerValue(kv** _Arg)
	{
		return _Arg;
	}

	internal unsafe static LayoutBlock8A* InitTupleBlockExact(LayoutBlock8A* r, _Exact_args_t __unnamed000, int* _This_arg)
	{
		*(long*)r = (long)_This_arg;
		return r;
	}

	internal unsafe static lh** ForwardVectorPointerValue(lh** _Arg)
	{
		return _Arg;
	}

	internal unsafe static cu* InitTagExact(cu* r, _Exact_args_t _Tag)
	{
		return r;
	}

	/// <summary>
	/// Keeps the int's address, so the wrapper reads the caller's variable each time it is used.
	/// </summary>
	internal unsafe static na* InitRefWrapper(na* r, int* _Arg)
	{
		*(long*)r = (long)_Arg;
		return r;
	}

	/// <summary>
	/// Reads back the int address that InitTupleBlock stored in the tuple's first 8 bytes.
	/// </summary>
	internal unsafe static int* GetTupleValue(LayoutBlock8A* _Tuple)
	{
		return (int*)*(long*)_Tuple;
	}

	internal unsafe static LayoutBlock8A* ForwardTupleBlockArg(LayoutBlock8A* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void* @new(ulong __unnamed000, void* _Where, g.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Zeroes the native reference so the buffer starts empty. Nothing it held before is released
	/// here.
	/// </summary>
	internal unsafe static AStringBuffer* ResetStringBuffer(AStringBuffer* r)
	{
		*(long*)r = 0L;
		return r;
	}

	[SecuritySafeCritical]
	internal unsafe static List<Autodesk.Revit.DB.ExternalDataPropertyInfo> GetExternalDataPropertyListValue(EightByteTokenK* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (List<Autodesk.Revit.DB.ExternalDataPropertyInfo>)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static EightByteTokenK* SetExternalDataPropertyListValue(EightByteTokenK* r, List<Autodesk.Revit.DB.ExternalDataPropertyInfo> t)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Target = t;
		return r;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static EightByteTokenK* CreateExternalDataPropertyListHandle(EightByteTokenK* r)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)r = (long)intPtr.ToPointer();
		return r;
	}

	[SecuritySafeCritical]
	internal unsafe static Dictionary<string, int> GetStringIntMap(EightByteTokenF* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Dictionary<string, int>)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static Dictionary<string, int> GetStringIntMapCopy(EightByteTokenF* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Dictionary<string, int>)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static EightByteTokenF* SetStringIntMap(EightByteTokenF* r, Dictionary<string, int> t)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Target = t;
		return r;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static EightByteTokenF* CreateStringIntMapHandle(EightByteTokenF* r)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)r = (long)intPtr.ToPointer();
		return r;
	}

	/// <summary>
	/// Returns null until a string has been placed in the handle created by CreateStringHandle.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string GetManagedString(EightByteTokenM* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Both slots must hold live handles. The string object read from r becomes s's target, so both
	/// handles then point at the same immutable string.
	/// </summary>
	internal unsafe static EightByteTokenM* CopyManagedString(EightByteTokenM* s, EightByteTokenM* r)
	{
		string text = GetManagedString(r);
		nint v = new IntPtr(*(long*)s);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Target = text;
		return s;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static EightByteTokenM* SetManagedString(EightByteTokenM* r, string t)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Target = t;
		return r;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static EightByteTokenM* CreateStringHandle(EightByteTokenM* r)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)r = (long)intPtr.ToPointer();
		return r;
	}

	internal unsafe static void* @new(ulong __unnamed000, void* _Where, v.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	[SecuritySafeCritical]
	internal unsafe static HashSet<Autodesk.Revit.DB.ExternalDataPropertyInfo> GetExternalDataPropertySet(EightByteTokenI* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (HashSet<Autodesk.Revit.DB.ExternalDataPropertyInfo>)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static HashSet<Autodesk.Revit.DB.ExternalDataPropertyInfo> GetExternalDataPropertySetCopy(EightByteTokenI* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (HashSet<Autodesk.Revit.DB.ExternalDataPropertyInfo>)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static EightByteTokenI* SetExternalDataPropertySet(EightByteTokenI* r, HashSet<Autodesk.Revit.DB.ExternalDataPropertyInfo> t)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Target = t;
		return r;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeExternalDataPropertySetHandle(EightByteTokenI* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Free();
		*(long*)r = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static EightByteTokenI* CreateExternalDataPropertySetHandle(EightByteTokenI* r)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)r = (long)intPtr.ToPointer();
		return r;
	}

	internal unsafe static void* @new(ulong __unnamed000, void* _Where, w.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Returns true for every category, so no category is ever skipped.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ShouldVisitCategory(NavisworksPropertyVisitor* r, APropertyCategory* category)
	{
		return true;
	}

	[SecuritySafeCritical]
	internal unsafe static string GetManagedStringCopy(EightByteTokenM* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (string)gCHandle.Target;
	}

	internal unsafe static void* @new(ulong __unnamed000, void* _Where, n.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void SwapContainerBase(_Container_base0* r, _Container_base0* _Right)
	{
	}

	/// <summary>
	/// Inputs above 255 are clamped to 255 and the result is scaled to 0 to 1. So 128 gives about
	/// 0.502, 255 gives 1.0, and 300 is clamped and also gives 1.0.
	/// </summary>
	internal unsafe static void SetMaterialChannel(NavisworksDeviceMaterial* material, uint color)
	{
		uint num;
		if (color <= 255)
		{
			num = color;
		}
		else
		{
			num = 255u;
		}
		color = num;
		SetMaterialChannelValue(material, (double)color / 255.0);
	}

	/// <summary>
	/// Allocates 32 bytes and constructs the material in them. If ConstructDeviceMaterial throws,
	/// flag stays false and the finally block returns the 32 bytes. A null allocation skips
	/// construction and returns null.
	/// </summary>
	internal unsafe static IDeviceMaterial* CreateDeviceMaterial(NavisworksRenderDevice* r)
	{
		NavisworksDeviceMaterial* ptr = (NavisworksDeviceMaterial*)Allocate(32uL);
		bool flag = false;
		NavisworksDeviceMaterial* result;
		try
		{
			if (ptr != null)
			{
				result = ConstructDeviceMaterial(ptr, true);
			}
			else
			{
				result = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, 32uL);
			}
		}
		return (IDeviceMaterial*)result;
	}

	internal unsafe static IDeviceMaterial* AssignDeviceMaterial(IDeviceMaterial* r, IDeviceMaterial* _Right)
	{
		return r;
	}

	/// <summary>
	/// Two iterators are equal when they hold the same node address, the first 8 bytes of each.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorsEqual(nr* r, nr* _Right)
	{
		return (byte)((*(long*)r == *(long*)_Right) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Advances in place by moving the node pointer to the next node, and returns the same iterator
	/// so calls can be chained.
	/// </summary>
	internal unsafe static np* IncrementTreeIterator(np* r)
	{
		AdvanceTreeNode((ns*)r);
		return r;
	}

	/// <summary>
	/// Tree values also start 32 bytes into the node, the same offset GetListNodeValue uses for
	/// list nodes.
	/// </summary>
	internal unsafe static LayoutBlock40A* GetTreeIteratorValue(np* r)
	{
		return (LayoutBlock40A*)(*(long*)r + 32);
	}

	/// <summary>
	/// Stores the node found for the key in s. What a missing key yields depends on
	/// FindTreeNodeByKey.
	/// </summary>
	internal unsafe static nt* FindTreeNode(kh* r, nt* s, int* _Keyval)
	{
		*(long*)s = (long)FindTreeNodeByKey(r, _Keyval);
		return s;
	}

	/// <summary>
	/// Copies the tree's stored head node address into s.
	/// </summary>
	internal unsafe static nt* GetTreeHead(kh* r, nt* s)
	{
		*(long*)s = *(long*)r;
		return s;
	}

	/// <summary>
	/// The slot must already hold a handle, for example one from CreateColorListHandle. Only the
	/// target changes, and the handle value in the slot stays the same.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static EightByteTokenJ* ReplaceColorList(EightByteTokenJ* r, List<Autodesk.Revit.DB.Color> t)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Target = t;
		return r;
	}

	[SecuritySafeCritical]
	internal unsafe static Autodesk.Revit.DB.DirectContext3D.VertexFormat GetVertexFormat(EightByteTokenC* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Autodesk.Revit.DB.DirectContext3D.VertexFormat)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static Autodesk.Revit.DB.DirectContext3D.VertexFormat GetVertexFormatCopy(EightByteTokenC* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Autodesk.Revit.DB.DirectContext3D.VertexFormat)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static EightByteTokenC* ReplaceVertexFormat(EightByteTokenC* r, Autodesk.Revit.DB.DirectContext3D.VertexFormat t)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Target = t;
		return r;
	}

	[SecuritySafeCritical]
	internal unsafe static Autodesk.Revit.DB.DirectContext3D.IndexBuffer GetIndexBuffer(EightByteTokenA* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Autodesk.Revit.DB.DirectContext3D.IndexBuffer)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static Autodesk.Revit.DB.DirectContext3D.IndexBuffer GetIndexBufferCopy(EightByteTokenA* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Autodesk.Revit.DB.DirectContext3D.IndexBuffer)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static EightByteTokenA* ReplaceIndexBuffer(EightByteTokenA* r, Autodesk.Revit.DB.DirectContext3D.IndexBuffer t)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Target = t;
		return r;
	}

	[SecuritySafeCritical]
	internal unsafe static Autodesk.Revit.DB.DirectContext3D.VertexBuffer GetVertexBuffer(EightByteTokenB* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Autodesk.Revit.DB.DirectContext3D.VertexBuffer)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static Autodesk.Revit.DB.DirectContext3D.VertexBuffer GetVertexBufferCopy(EightByteTokenB* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Autodesk.Revit.DB.DirectContext3D.VertexBuffer)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static EightByteTokenB* ReplaceVertexBuffer(EightByteTokenB* r, Autodesk.Revit.DB.DirectContext3D.VertexBuffer t)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Target = t;
		return r;
	}

	[SecuritySafeCritical]
	internal unsafe static Autodesk.Revit.DB.DirectContext3D.IndexBuffer[] GetIndexBufferArray(EightByteTokenN* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Autodesk.Revit.DB.DirectContext3D.IndexBuffer[])gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static EightByteTokenN* ReplaceIndexBufferArray(EightByteTokenN* r, Autodesk.Revit.DB.DirectContext3D.IndexBuffer[] t)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Target = t;
		return r;
	}

	[SecuritySafeCritical]
	internal unsafe static Autodesk.Revit.DB.DirectContext3D.VertexBuffer[] GetVertexBufferArray(EightByteTokenO* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Autodesk.Revit.DB.DirectContext3D.VertexBuffer[])gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static EightByteTokenO* ReplaceVertexBufferArray(EightByteTokenO* r, Autodesk.Revit.DB.DirectContext3D.VertexBuffer[] t)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Target = t;
		return r;
	}

	[SecuritySafeCritical]
	internal unsafe static Autodesk.Revit.DB.DirectContext3D.EffectInstance GetEffectInstance(EightByteCookie* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Autodesk.Revit.DB.DirectContext3D.EffectInstance)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static Autodesk.Revit.DB.DirectContext3D.EffectInstance GetEffectInstanceCopy(EightByteCookie* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Autodesk.Revit.DB.DirectContext3D.EffectInstance)gCHandle.Target;
	}

	/// <summary>
	/// Both slots need live handles. s's handle is pointed at the same effect instance that r
	/// refers to, and no new handle is allocated.
	/// </summary>
	internal unsafe static EightByteCookie* CopyEffectInstance(EightByteCookie* s, EightByteCookie* r)
	{
		Autodesk.Revit.DB.DirectContext3D.EffectInstance effectInstance = GetEffectInstanceCopy(r);
		nint v = new IntPtr(*(long*)s);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Target = effectInstance;
		return s;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static EightByteCookie* ReplaceEffectInstance(EightByteCookie* r, Autodesk.Revit.DB.DirectContext3D.EffectInstance t)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Target = t;
		return r;
	}

	/// <summary>
	/// Allocates a second handle to the same effect instance and writes it into s. Both s and r
	/// then own separate handles, and each must be freed on its own.
	/// </summary>
	[SpecialName]
	internal unsafe static EightByteCookie* CloneEffectInstanceHandle(EightByteCookie* s, EightByteCookie* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(gCHandle.Target);
		*(long*)s = (long)intPtr.ToPointer();
		return s;
	}

	internal unsafe static nt* InitTreeIterator(nt* r, lj* _Pnode, kx* _Plist)
	{
		*(long*)r = (long)_Pnode;
		return r;
	}

	internal unsafe static np* InitTreeConstIterator(np* r, lj* _Pnode, kx* _Plist)
	{
		*(long*)r = (long)_Pnode;
		return r;
	}

	internal unsafe static nr* InitTreeUncheckedIterator(nr* r, lj* _Pnode, kx* _Plist)
	{
		*(long*)r = (long)_Pnode;
		return r;
	}

	internal unsafe static LayoutBlock40A* GetTreeNodeValue(ns* r)
	{
		return (LayoutBlock40A*)(*(long*)r + 32);
	}

	internal unsafe static ns* InitTreeIteratorBase(ns* r, lj* _Pnode, kx* _Plist)
	{
		*(long*)r = (long)_Pnode;
		return r;
	}

	internal unsafe static kx* GetTreeScaryCopy(kh* r)
	{
		return (kx*)r;
	}

	internal unsafe static kz* SelectVectorCompare(jz* r, kz* s)
	{
		return s;
	}

	internal unsafe static kc* ForwardVectorKc(kc* _Arg)
	{
		return _Arg;
	}

	internal unsafe static lc* ForwardVectorAllocator(lc* _Arg)
	{
		return _Arg;
	}

	internal unsafe static kx* AddressOfTreeConst(kx* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Swaps the two 8-byte pointers through a temporary. Nothing they point at moves.
	/// </summary>
	internal unsafe static void SwapVectorPointers(lh** _Left, lh** _Right)
	{
		lh* value = (lh*)*(long*)_Left;
		*(long*)_Left = *(long*)_Right;
		*(long*)_Right = (long)value;
	}

	internal unsafe static void SwapULongs(ulong* _Left, ulong* _Right)
	{
		long num = (long)(*(ulong*)_Left);
		*(long*)_Left = *(long*)_Right;
		*(long*)_Right = num;
	}

	internal unsafe static void DestroyProxyNx(nx* r)
	{
		bvn((StdBlockB*)r);
	}

	internal unsafe static ulong GetTreeMaxSize(kh* r)
	{
		return 256204778801521550uL;
	}

	internal unsafe static ky* GetTreeAllocatorCopy(kh* r)
	{
		return (ky*)r;
	}

	internal unsafe static ulong GetTreeAllocatorMaxSize(ky* _Al)
	{
		return 256204778801521550uL;
	}

	internal unsafe static ky* GetAllocatorFromBlockLCopy(StdBlockL* r)
	{
		return (ky*)r;
	}

	internal unsafe static void SwapVectorPointersCopy(lh** _Left, lh** _Right)
	{
		lh* value = (lh*)*(long*)_Left;
		*(long*)_Left = *(long*)_Right;
		*(long*)_Right = (long)value;
	}

	internal unsafe static kz* ForwardCompareArg(kz* _Arg)
	{
		return _Arg;
	}

	internal unsafe static _One_then_variadic_args_t* ForwardOneArgsTag(_One_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	internal unsafe static lc* ForwardVectorAllocatorArg(lc* _Arg)
	{
		return _Arg;
	}

	internal unsafe static ulong* ForwardULongArg(ulong* _Arg)
	{
		return _Arg;
	}

	internal unsafe static lj* ExchangeTreeNodeRaw(lj** _Val, void** _New_val)
	{
		lj* result = (lj*)*(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return result;
	}

	internal unsafe static kz* CastToKz(kh* r)
	{
		return (kz*)r;
	}

	internal unsafe static kz* GetCompareFromBlockQ(StdBlockQ* r)
	{
		return (kz*)r;
	}

	internal unsafe static lh** ForwardVectorPointerCopy(lh** _Arg)
	{
		return _Arg;
	}

	internal unsafe static int* GetBlock40AKey(LayoutBlock40A* _Val)
	{
		return (int*)_Val;
	}

	internal unsafe static void ConstructTreeNodePointerCopy(lj** _Obj, lj** r)
	{
		*(long*)_Obj = *(long*)r;
	}

	internal unsafe static lj** ForwardTreeNodePointerArg(lj** _Arg)
	{
		return _Arg;
	}

	internal unsafe static lj** ForwardTreeNodePointerValue(lj** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void* @new(ulong __unnamed000, void* _Where, p.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// A null string gives length 0 without calling strnlen. Otherwise the result stops at
	/// _MaxCount even when no terminator is found.
	/// </summary>
	internal unsafe static ulong SafeStringLength(sbyte* _String, ulong _MaxCount)
	{
		long result;
		if (_String == null)
		{
			result = 0L;
		}
		else
		{
			result = (long)strnlen(_String, _MaxCount);
		}
		return (ulong)result;
	}

	/// <summary>
	/// Reads at most 256 bytes. A 300-byte native string gives only its first 256 bytes. A
	/// multi-byte UTF-8 character split at that limit is decoded by Encoding.UTF8's usual
	/// replacement for broken sequences.
	/// </summary>
	internal unsafe static string ReadUtf8String(sbyte* input)
	{
		ulong length = SafeStringLength(input, 256uL);
		return new string(input, 0, (int)length, Encoding.UTF8);
	}

	internal unsafe static void* @new(ulong __unnamed000, void* _Where, i.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Matches the placement form of new: placement storage belongs to the caller, so nothing is
	/// released.
	/// </summary>
	internal unsafe static void delete(void* pointer, void* place, i.__clr_placement_new_t tag)
	{
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static EightByteTokenH* ReplaceColorByElementMap(EightByteTokenH* r, Dictionary<ulong, Autodesk.Revit.DB.Color> t)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Target = t;
		return r;
	}

	/// <summary>
	/// Casts both to the vector type and reuses AssignVector, including its check for
	/// self-assignment.
	/// </summary>
	internal unsafe static kc* AssignVectorKc(kc* r, kc* _Right)
	{
		AssignVector((jz*)r, (jz*)_Right);
		return r;
	}

	[SecuritySafeCritical]
	internal unsafe static Dictionary<Autodesk.Revit.DB.Document, Dictionary<Autodesk.Revit.DB.ElementId, Dictionary<ulong, Autodesk.Revit.DB.Color>>> GetDocumentColorMap(EightByteTokenE* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Dictionary<Autodesk.Revit.DB.Document, Dictionary<Autodesk.Revit.DB.ElementId, Dictionary<ulong, Autodesk.Revit.DB.Color>>>)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static Dictionary<Autodesk.Revit.DB.Document, Dictionary<Autodesk.Revit.DB.ElementId, Dictionary<ulong, Autodesk.Revit.DB.Color>>> GetDocumentColorMapCopy(EightByteTokenE* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		return (Dictionary<Autodesk.Revit.DB.Document, Dictionary<Autodesk.Revit.DB.ElementId, Dictionary<ulong, Autodesk.Revit.DB.Color>>>)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static EightByteTokenE* SetDocumentColorMap(EightByteTokenE* r, Dictionary<Autodesk.Revit.DB.Document, Dictionary<Autodesk.Revit.DB.ElementId, Dictionary<ulong, Autodesk.Revit.DB.Color>>> t)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Target = t;
		return r;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeDocumentColorMapHandle(EightByteTokenE* r)
	{
		nint v = new IntPtr(*(long*)r);
		GCHandle gCHandle = (GCHandle)v;
		gCHandle.Free();
		*(long*)r = 0L;
	}

	internal unsafe static EightByteTokenE* CreateDocumentColorMapHandle(EightByteTokenE* r, Dictionary<Autodesk.Revit.DB.Document, Dictionary<Autodesk.Revit.DB.ElementId, Dictionary<ulong, Autodesk.Revit.DB.Color>>> t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(long*)r = (long)intPtr.ToPointer();
		return r;
	}

	/// <summary>
	/// When r and _Right are the same vector, nothing is done. Otherwise byd clears r before byi
	/// copies, and clearing r first would empty the very source being copied.
	/// </summary>
	internal unsafe static jz* AssignVector(jz* r, jz* _Right)
	{
		if (r != _Right)
		{
			byd(r);
			jz._Copy_tag copy_tag = default(jz._Copy_tag);
			byi(r, _Right, copy_tag);
		}
		return r;
	}

	internal unsafe static lc* AssignVectorAllocator(lc* r, lc* _Al)
	{
		return r;
	}

	/// <summary>
	/// Same clear-then-copy steps as AssignVector but without the self check, so the two vectors
	/// must be distinct.
	/// </summary>
	internal unsafe static void CopyAssignVector(jz* r, jz* _Right, cr __unnamed001)
	{
		byd(r);
		jz._Copy_tag copy_tag = default(jz._Copy_tag);
		byi(r, _Right, copy_tag);
	}

	internal unsafe static kz* GetVectorCompareCopy(jz* r)
	{
		return (kz*)r;
	}

	internal unsafe static kz* GetCompareFromBlockPCopy(StdBlockP* r)
	{
		return (kz*)r;
	}

	internal unsafe static void OrphanRange(lb* r, lh* _Ptr)
	{
	}

	internal unsafe static jz* AddressOfVectorJz(jz* _Val)
	{
		return _Val;
	}

	internal unsafe static void PropagateAllocator(lc* _Left, lc* _Right)
	{
	}

	/// <summary>
	/// Passes the allocator view and the vector's first 8 bytes, its element start, to byt together
	/// with the value to copy.
	/// </summary>
	internal unsafe static lh* CopyVectorValue(jz* r, ln* _Val, jz._Copy_tag __unnamed001, cr __unnamed002)
	{
		return byt((lc*)r, *(long*)r, _Val);
	}

	internal unsafe static lh* CopyVectorValueDefault(jz* r, ln* s)
	{
		return byt((lc*)r, *(long*)r, s);
	}

	internal unsafe static ln* ForwardVectorValue(ln* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void* @new(ulong __unnamed000, void* _Where, d.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Widens the int count to ulong and forwards to the overload that takes an unsigned count.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
	{
		__ehvec_dtor(ptr, size, (ulong)count, destructor);
	}

	/// <summary>
	/// Keeps both failures: the exception that stopped the load and the one raised while cleaning
	/// up after it.
	/// </summary>
	internal static void ThrowNestedModuleLoadError(Exception innerException, Exception nestedException)
	{
		throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadError(string errorMessage)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadErrorWithInner(string errorMessage, Exception innerException)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterUninitializeHandler(EventHandler handler)
	{
		CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Returns false while the recorded native entry reason is 0 or 1, and true for any other
	/// value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		uint num = __scrt_native_dllmain_reason;
		switch (num)
		{
		case 0u:
		case 1u:
			return false;
		default:
			return true;
		}
	}

	/// <summary>
	/// The cookie is never read. The method always returns 0.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int KeepAliveCookie(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Gives true in either of two cases. bzd is set and axs is clear. Or bze is set, axy is clear
	/// and native start-up is still uninitialized.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldRunNativeExit()
	{
		int result;
		if (bzd() && !axs)
		{
			result = 1;
		}
		else if (bze() && !axy && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeStartupComplete()
	{
		return nativeStartupComplete;
	}

	internal static void ResetUnloadCounter()
	{
		unloadHandlerCount = 0;
	}

	internal static void ResetUnloadStarted()
	{
		unloadStarted = 0;
	}

	internal static void ResetIsInitialized()
	{
		isInitialized = false;
	}

	internal static void ResetRegisterProgress()
	{
		registerProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	internal static void ResetInitProgress()
	{
		initProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	internal static void ResetUnloadProgress()
	{
		unloadProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	internal static void ResetExitProgress()
	{
		exitProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	/// <summary>
	/// Writes the failure text into the language-support string slot before calling bzh, so a later
	/// load error can report it.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static void OnDefaultAppDomainLoadFailed(CrtImplementationDetails.LanguageSupport* r)
	{
		SetManagedString((EightByteTokenM*)r, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		bzh();
	}

	/// <summary>
	/// Sets the failure text first, so that if registration throws, the message describes that
	/// step. It then subscribes OnProcessUnload to module uninitialization.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void OnUnloadRegistrationFailed(CrtImplementationDetails.LanguageSupport* r)
	{
		SetManagedString((EightByteTokenM*)r, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUninitializeHandler(new EventHandler(OnProcessUnload));
	}

	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the exit callback and clears axs. Only when axv was set does it run _cexit and mark
	/// native start-up uninitialized. axy is cleared in every case. It always returns 0.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int OnNativeExit(void* cookie)
	{
		_exit_callback();
		axs = false;
		if (axv)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
			axv = false;
		}
		axy = false;
		return 0;
	}

	/// <summary>
	/// Returns without doing anything when no unload handler is registered or when another call
	/// already set unloadStarted. Otherwise it lowers the module load count and runs the app exit
	/// callback, and bzy runs only when this unload brings the count to zero.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void OnProcessUnload(object sender, EventArgs e)
	{
		if (unloadHandlerCount == 0 || Interlocked.Exchange(ref unloadStarted, 1) != 0)
		{
			return;
		}
		bool flag = Interlocked.Decrement(ref moduleLoadCount) == 0;
		RunAppExitCallback();
		if (flag)
		{
			bzy();
		}
	}

	/// <summary>
	/// Reverses the load count as OnProcessUnload does. Any exception raised here is wrapped
	/// together with innerException, so the original load failure is not lost.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void NotifyUnloadFailure(CrtImplementationDetails.LanguageSupport* r, Exception innerException)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref moduleLoadCount) == 0;
			RunAppExitCallback();
			if (flag)
			{
				bzy();
			}
		}
		catch (Exception nestedException)
		{
			ThrowNestedModuleLoadError(innerException, nestedException);
		}
		catch
		{
			ThrowNestedModuleLoadError(innerException, null);
		}
	}

	/// <summary>
	/// The language-support block begins with a managed-string slot, so it is used as that slot
	/// here and when the handle is freed.
	/// </summary>
	[SecurityCritical]
	internal unsafe static CrtImplementationDetails.LanguageSupport* CreateLanguageSupportHandle(CrtImplementationDetails.LanguageSupport* r)
	{
		CreateStringHandle((EightByteTokenM*)r);
		return r;
	}

	[SecurityCritical]
	internal unsafe static void FreeLanguageSupportHandle(CrtImplementationDetails.LanguageSupport* r)
	{
		FreeStringHandle((EightByteTokenM*)r);
	}

	/// <summary>
	/// Stores a default failure message first, so any exception reports at least that text. The
	/// load count is raised inside the finally of a constrained region, so a thread abort cannot
	/// separate it from setting flag. Because flag records whether the increment happened, the
	/// catch handlers undo the count only when it was taken. They then throw with whatever message
	/// is in the slot at that moment.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void LoadNativeModule(CrtImplementationDetails.LanguageSupport* r)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetManagedString((EightByteTokenM*)r, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref moduleLoadCount);
				flag = true;
			}
			bzv(r);
		}
		catch (Exception innerException)
		{
			if (flag)
			{
				NotifyUnloadFailure(r, innerException);
			}
			ThrowModuleLoadErrorWithInner(GetManagedString((EightByteTokenM*)r), innerException);
		}
		catch
		{
			if (flag)
			{
				NotifyUnloadFailure(r, null);
			}
			ThrowModuleLoadErrorWithInner(GetManagedString((EightByteTokenM*)r), null);
		}
	}

	/// <summary>
	/// Returns the GCHandle itself, boxed as a ValueType, not the handle's target. It returns null
	/// while no cookie is stored.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ValueType GetModuleFiberValue()
	{
		if (fiberCookieValue != null)
		{
			nint v = new IntPtr(fiberCookieValue);
			return (ValueType)GCHandle.FromIntPtr(v);
		}
		return null;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void SetModuleFiberValue(object value)
	{
		fiberCookieValue = null;
		StoreFiberValue(value);
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasFiberValue()
	{
		int result;
		if (ReadFiberValue() == null)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// The first entry, with no fiber value yet, creates a new lock object and restarts the depth
	/// at 0. Each call then adds one: three entries give a depth of 3, and the third matching exit
	/// releases the value.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void EnterNativeScope()
	{
		if (!HasFiberValue())
		{
			SetModuleFiberValue(new object());
			nativeLockDepth = 0;
		}
		nativeLockDepth++;
	}

	/// <summary>
	/// No guard against going below zero. An exit with no matching entry makes the depth negative,
	/// and ReleaseFiberValue is then never reached.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitNativeScope()
	{
		int num = nativeLockDepth - 1;
		nativeLockDepth = num;
		if (num == 0)
		{
			ReleaseFiberValue();
		}
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void LockFiberValue()
	{
		// The object from ReadFiberValue is the lock target. Monitor.Enter throws on null, so callers go
		// through TryLockFiberValue, which checks for a value first.
		Monitor.Enter(ReadFiberValue());
	}

	/// <summary>
	/// Monitor.Exit must run on the thread that holds the lock, or it throws
	/// SynchronizationLockException, so each call must match a LockFiberValue on that thread.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void UnlockFiberValue()
	{
		Monitor.Exit(ReadFiberValue());
	}

	/// <summary>
	/// Reports whether the lock was taken. It is false, and nothing is locked, when there is no
	/// fiber value.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryLockFiberValue()
	{
		bool result = false;
		if (HasFiberValue())
		{
			LockFiberValue();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryUnlockFiberValue()
	{
		bool result = false;
		if (HasFiberValue())
		{
			UnlockFiberValue();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Enters a scope, which raises the depth, before checking for a value. So every call needs a
	/// later ReleaseNativeScope, whatever it returns.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureFiberValue()
	{
		EnterNativeScope();
		return HasFiberValue();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseNativeScope()
	{
		ExitNativeScope();
	}

	/// <summary>
	/// Reserves 256 bytes, room for 32 entries of 8 bytes, and stores the start in encoded form.
	/// End equals start, so the list begins empty. Returns 1 on success, or 0 with nothing
	/// allocated when no fiber value can be set up.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (EnsureFiberValue())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			__onexitbegin_m = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size_m = 32uL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same set-up as _initatexit_m for the app-domain list, except that it returns 1 even when
	/// EnsureFiberValue fails and nothing was allocated.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain()
	{
		if (EnsureFiberValue())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer's value as a metadata token, resolves it to a method in this module and
	/// returns that method's native entry point. A value that is not a token of this module makes
	/// ResolveMethodHandle throw.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
		IntPtr pointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)pointer.ToPointer();
	}
}
