/*
 * Bridges managed objects and native pointer slots for B-rep, curve and polyline data. Surface and
 * ATFPVertexInfo objects are held in 64-bit slots through GCHandles, which the Alloc, Get and Free
 * helpers create, read and release in that order. Native objects are removed by Delete helpers
 * that run a destructor call and, when bit 0 of the flag is set, free a fixed byte count.
 * Single-pointer slots delete what they hold only when their first 8 bytes are nonzero. A growable
 * array of 8-byte slots gets its addressing, growth and byte sizing here, and many helpers only
 * reinterpret or pass a pointer on to one unshown call.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;

using ATF;

using ATFRevitProducer;

using Autodesk.Revit.DB;

using Detail;

using g;

using msclr;

using NativeStd;

internal partial class Module1
{
	/// <summary>
	/// Reads the 64-bit value in the slot as a GCHandle and casts its target to Surface, so the
	/// slot must hold a live handle from AllocSurfaceHandle that has not yet been passed to
	/// FreeSurfaceHandle.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Surface GetSurfaceFromHandle([In] GcHandleStorage* b)
	{
		Surface result;
		IntPtr intPtr = new IntPtr(*(long*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		result = (Surface)gCHandle.Target;
		return result;
	}

	/// <summary>
	/// Frees the handle in the slot and then writes zero into it, so the slot no longer refers to a
	/// freed handle; converting that zero back to a GCHandle throws InvalidOperationException
	/// rather than reaching a stale object.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeSurfaceHandle([In] GcHandleStorage* b)
	{
		IntPtr intPtr = new IntPtr(*(long*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)b = 0L;
	}

	/// <summary>
	/// GCHandle.Alloc with no type gives a normal handle, which keeps t reachable until the handle
	/// is freed; the raw handle value is stored as a 64-bit integer in b, and b is returned so the
	/// call can be chained.
	/// </summary>
	internal unsafe static GcHandleStorage* AllocSurfaceHandle([In] GcHandleStorage* b, [In] Surface t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(long*)b = (long)intPtr.ToPointer();
		return b;
	}

	/// <summary>
	/// Same steps as GetSurfaceFromHandle, but the target is cast to ATFPVertexInfo; the slot must
	/// come from AllocVertexInfoHandle.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static ATFPVertexInfo GetVertexInfoFromHandle([In] VertexGcHandleStorage* b)
	{
		ATFPVertexInfo result;
		IntPtr intPtr = new IntPtr(*(long*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		result = (ATFPVertexInfo)gCHandle.Target;
		return result;
	}

	/// <summary>
	/// Releases the vertex handle and zeroes the slot, pairing with AllocVertexInfoHandle in the
	/// same way the Surface helpers pair.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeVertexInfoHandle([In] VertexGcHandleStorage* b)
	{
		IntPtr intPtr = new IntPtr(*(long*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)b = 0L;
	}

	/// <summary>
	/// Pins nothing; it only roots t through a normal handle whose value is stored in b until
	/// FreeVertexInfoHandle runs.
	/// </summary>
	internal unsafe static VertexGcHandleStorage* AllocVertexInfoHandle([In] VertexGcHandleStorage* b, [In] ATFPVertexInfo t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(long*)b = (long)intPtr.ToPointer();
		return b;
	}

	/// <summary>
	/// Runs qos on the object first, then frees its 216 bytes only when bit 0 of A_0 is set; flag 1
	/// gives destroy-and-free, flag 0 gives destroy only. The pointer is returned in both cases.
	/// </summary>
	internal unsafe static void* DeleteBRep([In] ATFPBRep* b, [In] uint A_0)
	{
		qos(b);
		// Only the lowest bit is tested, so flag 3 frees just as flag 1 does.
		if ((A_0 & 1u) != 0)
		{
			Module1.delete(b, 216uL);
		}
		return b;
	}

	/// <summary>
	/// Each Destroy helper below only reinterprets the same address as the next type and passes it
	/// on, so this chain ends in one call to qof on the original pointer.
	/// </summary>
	internal unsafe static void DestroyDetailNz([In] nz* b)
	{
		DestroyDetailLg((lg*)b);
	}

	internal unsafe static void DestroyDetailLg([In] lg* b)
	{
		qof((kx*)b);
	}

	/// <summary>
	/// Chain Oa to Ob to Od to Of to Oh ends in qpm on the same address; no helper in the chain
	/// touches memory itself.
	/// </summary>
	internal unsafe static void DestroyStdOa([In] Block32Slot10* b)
	{
		DestroyStdOb((ob*)b);
	}

	/// <summary>
	/// Chain Jz to Oc to Oe to Og to Oi to Oj ends in qpl on the same address.
	/// </summary>
	internal unsafe static void DestroyStdJz([In] BlobHeader* b)
	{
		DestroyStdOc((oc*)b);
	}

	internal unsafe static void DestroyStdOb([In] ob* b)
	{
		DestroyStdOd((od*)b);
	}

	internal unsafe static void DestroyStdOc([In] oc* b)
	{
		DestroyStdOe((oe*)b);
	}

	internal unsafe static void DestroyStdOd([In] od* b)
	{
		DestroyStdOf((OptionalHolderB*)b);
	}

	internal unsafe static void DestroyStdOe([In] oe* b)
	{
		DestroyStdOg((OptionalHolderA*)b);
	}

	internal unsafe static void DestroyStdOf([In] OptionalHolderB* b)
	{
		DestroyStdOh((OptionalHolderBImpl*)b);
	}

	internal unsafe static void DestroyStdOg([In] OptionalHolderA* b)
	{
		DestroyStdOi((OptionalHolderAImpl*)b);
	}

	internal unsafe static void DestroyStdOh([In] OptionalHolderBImpl* b)
	{
		qpm((om*)b);
	}

	internal unsafe static void DestroyStdOi([In] OptionalHolderAImpl* b)
	{
		DestroyStdOj((oj*)b);
	}

	internal unsafe static void DestroyStdOj([In] oj* b)
	{
		qpl((ok*)b);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBRepValid([In] ATFPBRep* b)
	{
		bool result = true;
		return result;
	}

	internal unsafe static double GetBRepMinParameter([In] ATFPBRep* b)
	{
		double result = -1.0;
		return result;
	}

	internal unsafe static double GetBRepMaxParameter([In] ATFPBRep* b)
	{
		double result = -1.0;
		return result;
	}

	internal unsafe static double GetBRepTolerance([In] ATFPBRep* b)
	{
		double result = -1.0;
		return result;
	}

	/// <summary>
	/// Four calls deep, the result is just the first 8 bytes of b read as an ATFPObjectManager
	/// pointer, as LoadObjectManagerPtr shows.
	/// </summary>
	internal unsafe static ATFPObjectManager* GetObjectManagerFromBase([In] ObjectManagerBase* b)
	{
		ATFPObjectManager* result = GetObjectManagerPtr(b);
		return result;
	}

	/// <summary>
	/// The first 8 bytes of the slot hold the owned ATFPBRep pointer; a zero value means the slot
	/// is empty and nothing is deleted.
	/// </summary>
	internal unsafe static void ReleaseStdNx([In] JoinLink* b)
	{
		if (*(long*)b != 0)
		{
			oq* arg = CastStdOpToOq((op*)b);
			// The same first 8 bytes are read again as the pointer that ReleaseBRepPtr deletes
			// with flag 1, destroying the B-rep and freeing its 216 bytes.
			ATFPBRep* new_val = *(ATFPBRep**)b;
			ReleaseBRepPtr(arg, new_val);
		}
	}

	/// <summary>
	/// Both body-data getters return the pointer stored in the first 8 bytes of the slot without
	/// changing the slot.
	/// </summary>
	internal unsafe static ATFPBodyData* GetBodyDataFromPtr([In] jq* b)
	{
		ATFPBodyData* result = *(ATFPBodyData**)b;
		return result;
	}

	internal unsafe static ATFPBodyData* GetBodyDataPtr([In] jq* b)
	{
		ATFPBodyData* result = *(ATFPBodyData**)b;
		return result;
	}

	/// <summary>
	/// The unit is not read from b: Feet is always written to lengthUnit and reported as explicitly
	/// specified.
	/// </summary>
	internal unsafe static ATF.IsValueSpecifiedEnum GetLengthUnitSpecified([In] lg* b, [Out] ATF.UnitTypeEnum* lengthUnit)
	{
		ATF.IsValueSpecifiedEnum result = ATF.IsValueSpecifiedEnum.SpecifiedExplicitly;
		*lengthUnit = ATF.UnitTypeEnum.Feet;
		return result;
	}

	internal unsafe static void DestroyStdOo([In] oo* b)
	{
		DestroyStdOs((os*)b);
	}

	internal unsafe static ATFPObjectManager* GetObjectManagerPtr([In] ObjectManagerBase* b)
	{
		ATFPObjectManager* result = GetObjectManagerFromNy(b);
		return result;
	}

	internal unsafe static oq* CastStdOpToOq([In] op* b)
	{
		oq* result = (oq*)b;
		return result;
	}

	/// <summary>
	/// A null pointer is skipped; any other pointer is destroyed and freed through DeleteBRep with
	/// flag 1.
	/// </summary>
	internal unsafe static void ReleaseBRepPtr([In] oq* b, [In] ATFPBRep* _Ptr)
	{
		ATFPBRep* ptr = _Ptr;
		void* value;
		if (ptr != null)
		{
			value = DeleteBRep(ptr, 1u);
		}
		else
		{
			value = null;
		}
	}

	internal unsafe static ATF.UTF8String* GetUtf8StringFromStd([In] os* _Obj)
	{
		ATF.UTF8String* result = CastStdOsToUtf8String(_Obj);
		return result;
	}

	/// <summary>
	/// Reinterprets the slot address as a PartialChangeKey, which the later helpers treat as a
	/// UTF8String stored at the start of the key.
	/// </summary>
	internal unsafe static PartialChangeKey* GetPartialChangeKeyFromStd([In] os* _Obj)
	{
		PartialChangeKey* result = CastStdOvToPartialKey((ov*)_Obj);
		return result;
	}

	internal unsafe static void InvokeNoOpVisitor([In] eb.__l3.ou* b, [In] NativeBlock8_04 _Ref)
	{
	}

	internal unsafe static void DestroyStdOs([In] os* b)
	{
	}

	internal unsafe static ATFPObjectManager* GetObjectManagerFromNy([In] ObjectManagerBase* b)
	{
		ATFPObjectManager* result = LoadObjectManagerPtr((ByteTag*)b);
		return result;
	}

	internal unsafe static os* CastStdOoToOs([In] oo* b)
	{
		os* result = (os*)b;
		return result;
	}

	internal unsafe static ATF.UTF8String* CastStdOsToUtf8String([In] os* b)
	{
		ATF.UTF8String* result = (ATF.UTF8String*)b;
		return result;
	}

	internal unsafe static PartialChangeKey* CastStdOvToPartialKey([In] ov* b)
	{
		PartialChangeKey* result = (PartialChangeKey*)b;
		return result;
	}

	/// <summary>
	/// Reads the pointer stored in the first 8 bytes of b; the ByteTag type only sets how the
	/// address is read.
	/// </summary>
	internal unsafe static ATFPObjectManager* LoadObjectManagerPtr([In] ByteTag* b)
	{
		ATFPObjectManager* result = *(ATFPObjectManager**)b;
		return result;
	}

	/// <summary>
	/// The first argument is ignored; the result is the negation of HasBodyData, so a slot whose
	/// first 8 bytes are zero returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBodyDataNull([In] void* __unnamed000, [In] jq* _Right)
	{
		int num;
		if (!HasBodyData(_Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	/// <summary>
	/// Builds a default tag value and hands it to ZeroInitStdOp, which writes zero into the first 8
	/// bytes so the new slot starts out empty; A_0 is not used.
	/// </summary>
	internal unsafe static JoinLink* InitStdNxZero([In] JoinLink* b, [In] void* A_0)
	{
		_Zero_then_variadic_args_t zero_then_variadic_args_t = default(_Zero_then_variadic_args_t);
		ZeroInitStdOp((op*)b, zero_then_variadic_args_t);
		return b;
	}

	internal unsafe static ATFPObjectCommonData* ForwardObjectCommonData([In] ATFPObjectCommonData* _Arg)
	{
		ATFPObjectCommonData* result = _Arg;
		return result;
	}

	internal unsafe static jq* ForwardStdJq([In] jq* _Arg)
	{
		jq* result = _Arg;
		return result;
	}

	/// <summary>
	/// The index is raised by one before qrb receives it, so a caller passing 0 makes qrb see 1.
	/// </summary>
	internal unsafe static void ForEachStdOs([In] ulong _Idx, [In] os* _Obj, [In] eb.__l3.ou* _Func)
	{
		_Idx += 1uL;
		qrb(_Idx, _Func, _Obj);
	}

	internal unsafe static void DeletePartialChangeKey([In] PartialChangeKey* _Obj)
	{
		DeletePartialChangeKeyWithFlag(_Obj, 0u);
	}

	/// <summary>
	/// Destroys the key's string, then frees 24 bytes only when bit 0 of A_0 is set;
	/// DeletePartialChangeKey passes 0, so it destroys without freeing.
	/// </summary>
	internal unsafe static void* DeletePartialChangeKeyWithFlag([In] PartialChangeKey* b, [In] uint A_0)
	{
		DestroyPartialChangeKey(b);
		if ((A_0 & 1u) != 0)
		{
			Module1.delete(b, 24uL);
		}
		return b;
	}

	/// <summary>
	/// Destruction treats the key as a UTF8String at offset 0 and runs only that string's
	/// destructor.
	/// </summary>
	internal unsafe static void DestroyPartialChangeKey([In] PartialChangeKey* b)
	{
		Module1.DestroyUtf8String((ATF.UTF8String*)b);
	}

	/// <summary>
	/// Reports whether the first 8 bytes of the slot are nonzero; IsBodyDataNull returns the
	/// opposite.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasBodyData([In] jq* b)
	{
		int num;
		if (*(long*)b != 0L)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	internal unsafe static jy* GetStdJyFromJq([In] jq* b)
	{
		jy* result = plz((jx*)b);
		return result;
	}

	/// <summary>
	/// Writing zero into the first 8 bytes is the whole construction; the tag argument is not used.
	/// </summary>
	internal unsafe static op* ZeroInitStdOp([In] op* b, [In] _Zero_then_variadic_args_t A_0)
	{
		*(long*)b = 0L;
		return b;
	}

	internal unsafe static jy* ForwardStdJy([In] jy* _Arg)
	{
		jy* result = _Arg;
		return result;
	}

	/// <summary>
	/// The jy argument is only passed through ForwardStdJy; the new slot's first 8 bytes receive
	/// the body-data pointer read from c.
	/// </summary>
	internal unsafe static jx* ConstructStdJxFromBody([In] jx* b, [In] _One_then_variadic_args_t __unnamed000, [In] jy* _Val1, [In] ATFPBodyData** c)
	{
		ForwardStdJy(_Val1);
		*(long*)b = *(long*)ForwardBodyDataPtr(c);
		return b;
	}

	/// <summary>
	/// Copies the ATFPBRep pointer held at c into the first 8 bytes of the new slot, which then
	/// owns it for ReleaseStdNx.
	/// </summary>
	internal unsafe static op* ConstructStdOpFromBRep([In] op* b, [In] _Zero_then_variadic_args_t __unnamed000, [In] ATFPBRep** c)
	{
		*(long*)b = *(long*)ForwardBRepPtr(c);
		return b;
	}

	internal unsafe static ATFPRevitProducerImpl** ForwardRevitProducerImpl([In] ATFPRevitProducerImpl** _Arg)
	{
		ATFPRevitProducerImpl** result = _Arg;
		return result;
	}

	internal unsafe static ATFPObjectCommonData* ForwardCommonDataPtr([In] ATFPObjectCommonData* _Arg)
	{
		ATFPObjectCommonData* result = _Arg;
		return result;
	}

	/// <summary>
	/// Returns the old pointer and stores the new one as a plain 8-byte read and write; for
	/// example, an old value of 4096 and a new value of 0 leave the slot empty and return 4096.
	/// </summary>
	internal unsafe static ATFPBodyData* ExchangeBodyData([In] ATFPBodyData** _Val, [In] void** _New_val)
	{
		ATFPBodyData* result = *_Val;
		*(long*)_Val = *(long*)_New_val;
		return result;
	}

	internal unsafe static ATFPBodyData** ForwardBodyDataPtr([In] ATFPBodyData** _Arg)
	{
		ATFPBodyData** result = _Arg;
		return result;
	}

	internal unsafe static ATFPBRep** ForwardBRepPtr([In] ATFPBRep** _Arg)
	{
		ATFPBRep** result = _Arg;
		return result;
	}

	/// <summary>
	/// Assignment chain Oa to Ob to Od ends in qrq on the reinterpreted source and destination;
	/// each step returns the destination.
	/// </summary>
	internal unsafe static Block32Slot10* AssignStdOa([In] Block32Slot10* b, [In] Block32Slot10* A_0)
	{
		AssignStdOb((ob*)b, (ob*)A_0);
		return b;
	}

	internal unsafe static ob* AssignStdOb([In] ob* b, [In] ob* A_0)
	{
		AssignStdOd((od*)b, (od*)A_0);
		return b;
	}

	internal unsafe static od* AssignStdOd([In] od* b, [In] od* A_0)
	{
		qrq((OptionalHolderB*)b, (OptionalHolderB*)A_0);
		return b;
	}

	/// <summary>
	/// Assignment chain Jz to Oc to Oe ends in qrp, with the same pass-through of both pointers.
	/// </summary>
	internal unsafe static BlobHeader* AssignStdJz([In] BlobHeader* b, [In] BlobHeader* A_0)
	{
		AssignStdOc((oc*)b, (oc*)A_0);
		return b;
	}

	internal unsafe static oc* AssignStdOc([In] oc* b, [In] oc* A_0)
	{
		AssignStdOe((oe*)b, (oe*)A_0);
		return b;
	}

	internal unsafe static oe* AssignStdOe([In] oe* b, [In] oe* A_0)
	{
		qrp((OptionalHolderA*)b, (OptionalHolderA*)A_0);
		return b;
	}

	/// <summary>
	/// The move chain Oi to Oj ends in qrv and returns the original pointer.
	/// </summary>
	internal unsafe static OptionalHolderAImpl* MoveStdOi([In] OptionalHolderAImpl* b)
	{
		MoveStdOj((oj*)b);
		return b;
	}

	internal unsafe static oj* MoveStdOj([In] oj* b)
	{
		qrv((ok*)b);
		return b;
	}

	/// <summary>
	/// The move chain Oh to Om ends in qrz and returns the original pointer.
	/// </summary>
	internal unsafe static OptionalHolderBImpl* MoveStdOh([In] OptionalHolderBImpl* b)
	{
		MoveStdOm((om*)b);
		return b;
	}

	internal unsafe static om* MoveStdOm([In] om* b)
	{
		qrz((oo*)b);
		return b;
	}

	internal unsafe static ATF.UTF8String* GetUtf8StringFromStdOs([In] os* _Obj)
	{
		ATF.UTF8String* result = GetUtf8StringFromStdOsPtr(_Obj);
		return result;
	}

	internal unsafe static PartialChangeKey* GetPartialKeyFromStdOs([In] os* _Obj)
	{
		PartialChangeKey* result = GetPartialKeyFromStdOv((ov*)_Obj);
		return result;
	}

	internal unsafe static os* GetStdOsFromStdOo([In] oo* b)
	{
		os* result = (os*)ForwardStdOo(b);
		return result;
	}

	internal unsafe static ATF.UTF8String* GetUtf8StringFromStdOsPtr([In] os* b)
	{
		ATF.UTF8String* result = ForwardUtf8String((ATF.UTF8String*)b);
		return result;
	}

	internal unsafe static os* ForwardStdOs([In] os* b)
	{
		return b;
	}

	internal unsafe static PartialChangeKey* GetPartialKeyFromStdOv([In] ov* b)
	{
		PartialChangeKey* result = ForwardPartialChangeKey((PartialChangeKey*)b);
		return result;
	}

	internal unsafe static oo* ForwardStdOo([In] oo* _Arg)
	{
		oo* result = _Arg;
		return result;
	}

	/// <summary>
	/// Raises the index by one before handing it to qsi, matching ForEachStdOs.
	/// </summary>
	internal unsafe static void ForEachStdOsWithFunc([In] ulong _Idx, [In] os* _Obj, [In] oz* _Func)
	{
		_Idx += 1uL;
		qsi(_Idx, _Func, _Obj);
	}

	internal unsafe static ATF.UTF8String* ForwardUtf8String([In] ATF.UTF8String* _Arg)
	{
		ATF.UTF8String* result = _Arg;
		return result;
	}

	internal unsafe static PartialChangeKey* ForwardPartialChangeKey([In] PartialChangeKey* _Arg)
	{
		PartialChangeKey* result = _Arg;
		return result;
	}

	internal unsafe static oj* ForwardStdOj([In] oj* _Arg)
	{
		oj* result = _Arg;
		return result;
	}

	/// <summary>
	/// The oz value holds a pointer whose target is read as a UTF8String and filled by qsn from the
	/// string pointer stored in _Source; qso is then called with 0.
	/// </summary>
	internal unsafe static void AssignUtf8FromSource([In] oz* b, [Out] pa* _Source)
	{
		ATF.UTF8String* b2 = GetUtf8StringFromStd(CastStdOoToOs(*(oo**)b));
		qsn(b2, *(ATF.UTF8String**)_Source);
		// Passing 0 here and 1 in AssignPartialKeyFromSource is the only difference qso sees
		// between the string path and the key path.
		qso(*(oo**)b, 0uL);
	}

	internal unsafe static void AssignEmptySource([In] oz* b, [Out] NativeBlock8_03* _Source)
	{
	}

	/// <summary>
	/// Same steps as AssignUtf8FromSource, but the target is read as a PartialChangeKey and filled
	/// by CopyPartialChangeKey before qso receives 1.
	/// </summary>
	internal unsafe static void AssignPartialKeyFromSource([In] oz* b, [Out] NativeBlock8_01* _Source)
	{
		PartialChangeKey* b2 = GetPartialChangeKeyFromStd(CastStdOoToOs(*(oo**)b));
		CopyPartialChangeKey(b2, *(PartialChangeKey**)_Source);
		qso(*(oo**)b, 1uL);
	}

	internal unsafe static ATF.UTF8String* ForwardUtf8StringPtr([In] ATF.UTF8String* _Arg)
	{
		ATF.UTF8String* result = _Arg;
		return result;
	}

	/// <summary>
	/// PlacementNew returns the address it is given, so this builds a key in the memory of _Obj
	/// rather than in new storage.
	/// </summary>
	internal unsafe static void CopyPartialChangeKey([In] PartialChangeKey* _Obj, [In] PartialChangeKey* b)
	{
		// The key built over _Obj gets its string assigned from b, which copies b's value into
		// _Obj's 24-byte key.
		AssignPartialChangeKey((PartialChangeKey*)PlacementNew(24uL, GetPartialKeyVoidPtr(ForwardPartialKeyValue(_Obj)), default(__clr_placement_new_t)), ForwardPartialKeyArg(b));
	}

	internal unsafe static ATF.UTF8String* ForwardUtf8StringValue([In] ATF.UTF8String* _Val)
	{
		ATF.UTF8String* result = _Val;
		return result;
	}

	internal unsafe static void* GetUtf8StringVoidPtr([In] ATF.UTF8String* _It)
	{
		return _It;
	}

	internal unsafe static PartialChangeKey* AssignPartialChangeKey([In] PartialChangeKey* b, [In] PartialChangeKey* A_0)
	{
		Module1.AssignUtf8String((ATF.UTF8String*)b, (ATF.UTF8String*)A_0);
		return b;
	}

	internal unsafe static PartialChangeKey* ForwardPartialKeyValue([In] PartialChangeKey* _Val)
	{
		PartialChangeKey* result = _Val;
		return result;
	}

	internal unsafe static void* GetPartialKeyVoidPtr([In] PartialChangeKey* _It)
	{
		return _It;
	}

	internal unsafe static PartialChangeKey* ForwardPartialKeyArg([In] PartialChangeKey* _Arg)
	{
		PartialChangeKey* result = _Arg;
		return result;
	}

	internal unsafe static _Nontrivial_dummy_type* ForwardDummyType([In] _Nontrivial_dummy_type* b)
	{
		return b;
	}

	/// <summary>
	/// The size and tag are ignored; the call only returns _Where, which lets a constructor run on
	/// memory already owned by the caller.
	/// </summary>
	internal unsafe static void* PlacementNew([In] ulong __unnamed000, [In] void* _Where, [In] __clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Runs qun, then frees 256 bytes when bit 0 of A_0 is set; the pointer is returned in both
	/// cases.
	/// </summary>
	internal unsafe static void* DeleteCurveSco([In] ATFPCurveSCO* b, [In] uint A_0)
	{
		qun(b);
		if ((A_0 & 1u) != 0)
		{
			Module1.delete(b, 256uL);
		}
		return b;
	}

	/// <summary>
	/// Chain Pt to Pu ends in qum on the same address.
	/// </summary>
	internal unsafe static void DestroyDetailPt([In] pt* b)
	{
		DestroyDetailPu((pu*)b);
	}

	internal unsafe static void DestroyDetailPu([In] pu* b)
	{
		qum((pv*)b);
	}

	internal unsafe static double GetCurveStartParameter([In] ATFPCurveSCO* b)
	{
		double result = -1.0;
		return result;
	}

	internal unsafe static double GetCurveEndParameter([In] ATFPCurveSCO* b)
	{
		double result = -1.0;
		return result;
	}

	internal unsafe static double GetCurveTolerance([In] ATFPCurveSCO* b)
	{
		double result = -1.0;
		return result;
	}

	/// <summary>
	/// A nonzero first 8 bytes means the slot owns an ATFPPolyLine, which ReleasePolyLinePtr
	/// destroys and frees through DeletePolyLine with flag 1.
	/// </summary>
	internal unsafe static void ReleaseStdPs([In] LogoMark* b)
	{
		if (*(long*)b != 0)
		{
			py* arg = CastStdPxToPy((px*)b);
			ATFPPolyLine* new_val = *(ATFPPolyLine**)b;
			ReleasePolyLinePtr(arg, new_val);
		}
	}

	internal unsafe static ATFPICurveCreator* GetCurveCreatorPtr([In] LeafLink* b)
	{
		ATFPICurveCreator* result = *(ATFPICurveCreator**)b;
		return result;
	}

	/// <summary>
	/// For a nonzero slot the stored curve-creator pointer goes to qvo; a zero slot does nothing.
	/// </summary>
	internal unsafe static void ReleaseStdPr([In] LeafLink* b)
	{
		if (*(long*)b != 0)
		{
			qa* arg = CastStdPzToQa((pz*)b);
			ATFPICurveCreator* new_val = *(ATFPICurveCreator**)b;
			qvo(arg, new_val);
		}
	}

	/// <summary>
	/// A nonzero slot hands its ATFPCurveSCO pointer to ReleaseCurveScoPtr, which destroys it and
	/// frees 256 bytes.
	/// </summary>
	internal unsafe static void ReleaseStdPp([In] ZoneLink* b)
	{
		if (*(long*)b != 0)
		{
			qc* arg = CastStdQbToQc((qb*)b);
			ATFPCurveSCO* new_val = *(ATFPCurveSCO**)b;
			ReleaseCurveScoPtr(arg, new_val);
		}
	}

	/// <summary>
	/// The first 8 bytes of the array header hold the base address of an array of 8-byte slots.
	/// </summary>
	internal unsafe static LeafLink* GetStdPqElementAt([In] Block24Slot23* b, [In] ulong _Pos)
	{
		qj* data = (qj*)b;
		// The slot address is base plus _Pos times 8, with no bounds check; position 3 over a base
		// of 4096 gives 4120.
		LeafLink* result = (LeafLink*)(*(long*)data + (long)(_Pos * 8));
		return result;
	}

	/// <summary>
	/// Appending goes through qvb with the slot forwarded unchanged.
	/// </summary>
	internal unsafe static void PushStdPqElement([In] Block24Slot23* b, [In] LeafLink* _Val)
	{
		qvb(b, ForwardStdPr(_Val));
	}

	internal unsafe static void ClearStdPq([In] Block24Slot23* b)
	{
		qvt(b);
	}

	/// <summary>
	/// Like GetLengthUnitSpecified, this ignores b, writes Feet and reports it as explicitly
	/// specified.
	/// </summary>
	internal unsafe static ATF.IsValueSpecifiedEnum GetPuLengthUnitSpecified([In] pu* b, [Out] ATF.UnitTypeEnum* lengthUnit)
	{
		ATF.IsValueSpecifiedEnum result = ATF.IsValueSpecifiedEnum.SpecifiedExplicitly;
		*lengthUnit = ATF.UnitTypeEnum.Feet;
		return result;
	}

	internal unsafe static py* CastStdPxToPy([In] px* b)
	{
		py* result = (py*)b;
		return result;
	}

	/// <summary>
	/// Null is skipped; any other polyline is destroyed and freed through DeletePolyLine with flag
	/// 1.
	/// </summary>
	internal unsafe static void ReleasePolyLinePtr([In] py* b, [In] ATFPPolyLine* _Ptr)
	{
		ATFPPolyLine* ptr = _Ptr;
		void* value;
		if (ptr != null)
		{
			value = DeletePolyLine(ptr, 1u);
		}
		else
		{
			value = null;
		}
	}

	internal unsafe static qa* CastStdPzToQa([In] pz* b)
	{
		qa* result = (qa*)b;
		return result;
	}

	internal unsafe static qc* CastStdQbToQc([In] qb* b)
	{
		qc* result = (qc*)b;
		return result;
	}

	internal unsafe static void ReleaseCurveScoPtr([In] qc* b, [In] ATFPCurveSCO* _Ptr)
	{
		ATFPCurveSCO* ptr = _Ptr;
		void* value;
		if (ptr != null)
		{
			value = DeleteCurveSco(ptr, 1u);
		}
		else
		{
			value = null;
		}
	}

	internal unsafe static qd* GetStdPqAllocator([In] Block24Slot23* b)
	{
		qd* result = CastStdQgToQd((qg*)b);
		return result;
	}

	internal unsafe static void EraseStdPqRange([In] Block24Slot23* b, [In] LeafLink* _First, [In] LeafLink* _Last)
	{
	}

	/// <summary>
	/// Runs qvv, then frees 64 bytes when bit 0 of A_0 is set.
	/// </summary>
	internal unsafe static void* DeletePolyLine([In] ATFPPolyLine* b, [In] uint A_0)
	{
		qvv(b);
		if ((A_0 & 1u) != 0)
		{
			Module1.delete(b, 64uL);
		}
		return b;
	}

	/// <summary>
	/// Frees a handle stored in a HandleStorage slot and zeroes the slot, the same pattern as the
	/// Surface and vertex Free helpers.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeHandleQf([In] HandleStorage* b)
	{
		IntPtr intPtr = new IntPtr(*(long*)b);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(long*)b = 0L;
	}

	internal unsafe static qd* CastStdQgToQd([In] qg* b)
	{
		qd* result = (qd*)b;
		return result;
	}

	/// <summary>
	/// Runs qwr over the range from _First to _Last using the allocator view, which is the array
	/// header's own address reinterpreted.
	/// </summary>
	internal unsafe static void DestroyStdPqRange([In] Block24Slot23* b, [In] LeafLink* _First, [In] LeafLink* _Last)
	{
		qwr(_First, _Last, GetStdPqAllocator(b));
	}

	/// <summary>
	/// Frees _Count times 8 bytes at _Ptr through pjd, so _Count must be the element count the
	/// block was allocated with.
	/// </summary>
	internal unsafe static void DeallocateStdPr([In] qd* b, [In] LeafLink* _Ptr, [In] ulong _Count)
	{
		Module1.pjd(_Ptr, _Count * 8);
	}

	/// <summary>
	/// Starts an empty ATFPCurveSCO slot by zeroing its first 8 bytes; A_0 is not used.
	/// </summary>
	internal unsafe static ZoneLink* ZeroInitStdPp([In] ZoneLink* b, [In] void* A_0)
	{
		_Zero_then_variadic_args_t zero_then_variadic_args_t = default(_Zero_then_variadic_args_t);
		ZeroInitStdQb((qb*)b, zero_then_variadic_args_t);
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsStdPrNull([In] void* __unnamed000, [In] LeafLink* _Right)
	{
		int num;
		if (!HasStdPrValue(_Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	internal unsafe static LeafLink* ForwardStdPr([In] LeafLink* _Arg)
	{
		LeafLink* result = _Arg;
		return result;
	}

	internal unsafe static Block24Slot23* ForwardStdPq([In] Block24Slot23* _Arg)
	{
		Block24Slot23* result = _Arg;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsStdPsNull([In] void* __unnamed000, [In] LogoMark* _Right)
	{
		int num;
		if (!HasStdPsValue(_Right))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	internal unsafe static LogoMark* ForwardStdPs([In] LogoMark* _Arg)
	{
		LogoMark* result = _Arg;
		return result;
	}

	internal unsafe static LeafLink* ForwardStdPrArg([In] LeafLink* _Arg)
	{
		LeafLink* result = _Arg;
		return result;
	}

	internal unsafe static LeafLink* ForwardStdPrPtr([In] LeafLink* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// PlacementNew returns _Ptr unchanged, so qxj fills the 8-byte slot at _Ptr from b.
	/// </summary>
	internal unsafe static void ConstructStdPrRange([In] qd* __unnamed000, [In] LeafLink* _Ptr, [In] LeafLink* b)
	{
		qxj((LeafLink*)PlacementNew(8uL, _Ptr, default(__clr_placement_new_t)), ForwardStdPrArg(b));
	}

	internal unsafe static qd* ForwardStdQd([In] qd* _Arg)
	{
		qd* result = _Arg;
		return result;
	}

	/// <summary>
	/// Returns the old slot pointer and writes the new one with plain 8-byte accesses, like
	/// ExchangeBodyData.
	/// </summary>
	internal unsafe static LeafLink* ExchangeStdPr([In] LeafLink** _Val, [In] void** _New_val)
	{
		LeafLink* result = *_Val;
		*(long*)_Val = *(long*)_New_val;
		return result;
	}

	/// <summary>
	/// The allocator argument is only forwarded; the three pointer values read from c, e and f are
	/// passed in that order to qwx to set the array header.
	/// </summary>
	internal unsafe static qg* ConstructStdQgRange([In] qg* b, [In] _One_then_variadic_args_t __unnamed000, [In] qd* _Val1, [In] LeafLink** c, [In] LeafLink** e, [In] LeafLink** f)
	{
		ForwardStdQdArg(_Val1);
		long mylast = *(long*)ForwardStdPrPtrPtr(c);
		long myend = *(long*)ForwardStdPrPtrPtr(e);
		long memory4 = *(long*)ForwardStdPrPtrPtr(f);
		qwx((qj*)b, mylast, myend, memory4);
		return b;
	}

	/// <summary>
	/// The allocator forward has no effect; qwx with no extra arguments initializes the header.
	/// </summary>
	internal unsafe static qg* ZeroInitStdQg([In] qg* b, [In] _Zero_then_variadic_args_t A_0)
	{
		ForwardStdQdAlloc((qd*)b);
		qwx((qj*)b);
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasStdPsValue([In] LogoMark* b)
	{
		int num;
		if (*(long*)b != 0L)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	internal unsafe static py* CastStdPsToPy([In] LogoMark* b)
	{
		py* result = CastStdPxToPy((px*)b);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasStdPrValue([In] LeafLink* b)
	{
		int num;
		if (*(long*)b != 0L)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	/// <summary>
	/// Computes a new element count for the array from qxh and qxd: half again the qxh value, but
	/// never past the qxd value and never below _Newsize.
	/// </summary>
	internal unsafe static ulong CalculateStdPqGrowth([In] Block24Slot23* b, [In] ulong _Newsize)
	{
		ulong result;
		ulong num = qxh(b);
		ulong num3;
		ulong num2 = qxd(b);
		// Written as a subtraction so that adding half of num cannot overflow; with num 10 and qxd
		// 12, 10 exceeds 12 minus 5, so 12 is returned.
		if (num > num2 - num / 2uL)
		{
			result = num2;
		}
		else
		{
			// With num 10 the candidate is 15: a _Newsize of 12 returns 15, a _Newsize of 20
			// returns 20, and num 0 yields 0, so _Newsize is returned.
			num3 = num + num / 2uL;
			if (num3 < _Newsize)
			{
				result = _Newsize;
			}
			else
			{
				result = num3;
			}
		}
		return result;
	}

	internal unsafe static LeafLink* CopyStdPqRange([In] Block24Slot23* b, [In] LeafLink* _First, [In] LeafLink* _Last, [In] LeafLink* _Dest)
	{
		LeafLink* result = qxu(_First, _Last, _Dest, GetStdPqAllocator(b));
		return result;
	}

	/// <summary>
	/// Gets its byte count from CalculateStdPrBytes, so a count over the limit reaches pjq before
	/// pjt allocates.
	/// </summary>
	internal unsafe static LeafLink* AllocateStdPr([In] qd* b, [In] ulong _Count)
	{
		LeafLink* result = (LeafLink*)Module1.pjt(CalculateStdPrBytes(_Count));
		return result;
	}

	internal unsafe static qd* ForwardStdQdAlloc([In] qd* b)
	{
		return b;
	}

	internal unsafe static qd* GetStdPqAllocatorRef([In] Block24Slot23* b)
	{
		qd* result = CastStdQgToQdRef((qg*)b);
		return result;
	}

	/// <summary>
	/// The tag argument is not used; the copy is the same qxu call as CopyStdPqRange, with its
	/// result discarded.
	/// </summary>
	internal unsafe static void CopyStdPqRangeTagged([In] Block24Slot23* b, [In] LeafLink* _First, [In] LeafLink* _Last, [In] LeafLink* _Dest, [In] ew A_4)
	{
		qxu(_First, _Last, _Dest, GetStdPqAllocator(b));
	}

	/// <summary>
	/// The limit is the largest count whose product with 8 fits in a ulong, which matches the
	/// 8-byte slots; A_0 is not used.
	/// </summary>
	internal unsafe static ulong GetStdPqMaxSize([In] qd* A_0)
	{
		ulong result = 2305843009213693951uL;
		return result;
	}

	internal unsafe static qd* CastStdQgToQdRef([In] qg* b)
	{
		qd* result = (qd*)b;
		return result;
	}

	internal unsafe static qb* ZeroInitStdQb([In] qb* b, [In] _Zero_then_variadic_args_t A_0)
	{
		*(long*)b = 0L;
		return b;
	}

	/// <summary>
	/// AssignStdQaFromCurve returns its first argument without changes, so only the pointer read
	/// from the GetCurveSlot result reaches the first 8 bytes of b.
	/// </summary>
	internal unsafe static pz* ConstructStdPzFromCurve([In] pz* b, [In] _One_then_variadic_args_t __unnamed000, [In] ig* A_2, [In] ATFPICurve** c)
	{
		AssignStdQaFromCurve((qa*)b, ReturnCurveArgument(A_2));
		*(long*)b = *(long*)GetCurveSlot(c);
		return b;
	}

	internal unsafe static qb* ConstructStdQbFromSco([In] qb* b, [In] _Zero_then_variadic_args_t __unnamed000, [In] ATFPCurveSCO** c)
	{
		*(long*)b = *(long*)ForwardCurveScoPtr(c);
		return b;
	}

	internal unsafe static py* ForwardStdPy([In] py* _Arg)
	{
		py* result = _Arg;
		return result;
	}

	/// <summary>
	/// Stores a pointer 48 bytes into the polyline rather than its start address; a polyline at
	/// 4096 gives 4144.
	/// </summary>
	internal unsafe static pz* ConstructStdPzFromPolyLine([In] pz* b, [In] _One_then_variadic_args_t __unnamed000, [In] py* _Val1, [In] ATFPPolyLine** c)
	{
		AssignStdQaFromPy((qa*)b, ForwardStdPy(_Val1));
		long num;
		long memory2 = *(long*)ForwardPolyLinePtr(c);
		// Null is checked before adding the offset so that an empty input stays 0 instead of
		// becoming 48.
		if (memory2 != 0)
		{
			num = memory2 + 48;
		}
		else
		{
			num = 0L;
		}
		*(long*)b = num;
		return b;
	}

	internal unsafe static qd* ForwardStdQdArg([In] qd* _Arg)
	{
		qd* result = _Arg;
		return result;
	}

	internal unsafe static LeafLink** ForwardStdPrPtrPtr([In] LeafLink** _Arg)
	{
		LeafLink** result = _Arg;
		return result;
	}

	/// <summary>
	/// Flag 0 releases what the slot holds without freeing the 8-byte slot, because the array owns
	/// that memory.
	/// </summary>
	internal unsafe static void DeallocateStdPrElement([In] qd* __unnamed000, [In] LeafLink* _Ptr)
	{
		DeleteStdPr(_Ptr, 0u);
	}

	internal unsafe static ATFPPolyLine* ExchangePolyLine([In] ATFPPolyLine** _Val, [In] void** _New_val)
	{
		ATFPPolyLine* result = *_Val;
		*(long*)_Val = *(long*)_New_val;
		return result;
	}

	internal unsafe static LeafLink* GetStdPrFromIterator([In] LeafLink** _It)
	{
		LeafLink* result = *_It;
		return result;
	}

	/// <summary>
	/// 2305843009213693951 is ulong.MaxValue divided by 8, rounded down, so any count within it
	/// multiplied by 8 fits in a ulong.
	/// </summary>
	internal static ulong CalculateStdPrBytes([In] ulong _Count)
	{
		ulong result;
		// Counts over the limit make a call to pjq before the multiplication.
		if (_Count > 2305843009213693951uL)
		{
			Module1.pjq();
		}
		result = _Count * 8;
		return result;
	}

	/// <summary>
	/// Releases the curve creator the slot holds, then frees the 8-byte slot itself when bit 0 of
	/// A_0 is set.
	/// </summary>
	internal unsafe static void* DeleteStdPr([In] LeafLink* b, [In] uint A_0)
	{
		ReleaseStdPr(b);
		if ((A_0 & 1u) != 0)
		{
			Module1.delete(b, 8uL);
		}
		return b;
	}

	internal unsafe static qa* CastStdPrToQa([In] LeafLink* b)
	{
		qa* result = CastStdPzToQa((pz*)b);
		return result;
	}

	internal unsafe static qa* AssignStdQaFromCurve([In] qa* b, [In] ig* A_1)
	{
		return b;
	}

	internal unsafe static qa* AssignStdQaFromPy([In] qa* b, [In] py* A_1)
	{
		return b;
	}

	internal unsafe static qa* ForwardStdQa([In] qa* _Arg)
	{
		qa* result = _Arg;
		return result;
	}

	/// <summary>
	/// The qa argument is only forwarded; the new slot takes the curve-creator pointer read from c.
	/// </summary>
	internal unsafe static pz* ConstructStdPzFromQa([In] pz* b, [In] _One_then_variadic_args_t __unnamed000, [In] qa* _Val1, [In] ATFPICurveCreator** c)
	{
		ForwardStdQa(_Val1);
		*(long*)b = *(long*)ForwardCurveCreatorPtr(c);
		return b;
	}

	internal unsafe static ATFPCurveSCO** ForwardCurveScoPtr([In] ATFPCurveSCO** _Arg)
	{
		ATFPCurveSCO** result = _Arg;
		return result;
	}

	internal unsafe static ATFPPolyLine** ForwardPolyLinePtr([In] ATFPPolyLine** _Arg)
	{
		ATFPPolyLine** result = _Arg;
		return result;
	}

	/// <summary>
	/// Swaps in the new curve-creator pointer and returns the old one, with no synchronization
	/// between the read and the write.
	/// </summary>
	internal unsafe static ATFPICurveCreator* ExchangeCurveCreator([In] ATFPICurveCreator** _Val, [In] void** _New_val)
	{
		ATFPICurveCreator* result = *_Val;
		*(long*)_Val = *(long*)_New_val;
		return result;
	}

	internal unsafe static ATFPICurveCreator** ForwardCurveCreatorPtr([In] ATFPICurveCreator** _Arg)
	{
		ATFPICurveCreator** result = _Arg;
		return result;
	}

	internal unsafe static void AssignContainerBase([In] _Container_base0* b, [In] _Container_base0* A_1)
	{
	}

	internal unsafe static void AssignFakeAllocator([In] _Container_base0* b, [In] _Fake_allocator* A_1)
	{
	}

	/// <summary>
	/// Runs qzz, then frees 16 bytes when bit 0 of A_0 is set, returning the pointer in both cases.
	/// </summary>
	internal unsafe static void* DeleteFileChildAdder([In] ATFPFileChildAdder* b, [In] uint A_0)
	{
		qzz(b);
		if ((A_0 & 1u) != 0)
		{
			Module1.delete(b, 16uL);
		}
		return b;
	}
}
