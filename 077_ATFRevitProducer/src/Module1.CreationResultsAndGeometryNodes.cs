/*
 * Low-level helpers let the managed exporter work with native geometry holders, creation results
 * and category maps through raw pointers. Most methods read or write the first word of a native
 * block: holder types count as set when that 8-byte word is non-zero, result tuples and iterators
 * keep their pointer there, and GCHandle roots keep a handle there that ties a native slot to a
 * managed Revit object or exporter node. Allocation helpers turn element counts into byte sizes
 * using fixed widths of 32, 40 and 48 bytes, and each free helper must get the count used to
 * allocate. Creation results are stored as an int enum, ordered by that value and turned into
 * text. The last method gathers an element's category, family and own names.
 */
using System;
using ATFRevitProducer;
using System.Runtime.InteropServices;
using Autodesk.Revit.ApplicationServices;
using ATF;

internal partial class Module1
{
    /// <summary>
    /// Treats the first 8 bytes of the block as a pointer and reports whether it is non-zero; the
    /// same test is repeated below for every other holder type.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool IsZkSet(NativeStd.SpanLink* b)
    {
        return *(long*)b != 0L;
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool IsYeSet(NativeStd.TwigLink* b)
    {
        return *(long*)b != 0L;
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool IsZlSet(NativeStd.EdgeLink* b)
    {
        return *(long*)b != 0L;
    }

    /// <summary>
    /// Strict ordering of two creation results by the integer value of their stored enum; the
    /// comparator object b is never read, so any instance orders the same way.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool IsCreationResultLess(NativeStd.CreationResultLess* b, ATFPGeometryCreationResult* _Left, 
      ATFPGeometryCreationResult* _Right)
    {
        return GetCreationResultEnum(_Left) < GetCreationResultEnum(_Right);
    }

    /// <summary>
    /// Reinterprets the block as a comparator pair and then as the comparator, so the comparator
    /// sits at the block's own address.
    /// </summary>
    internal static unsafe NativeStd.CreationResultLess* CastAetToAgj(NativeStd.NativeBlock16_22* b)
    {
        return ConvertAgmToAgj((NativeStd.CreationResultLessPair*)b);
    }

    /// <summary>
    /// Writes the tag pointer into the first word of the iterator, which is where the iterator
    /// keeps its position.
    /// </summary>
    internal static unsafe void StoreObjectTag(NativeStd.ObjectTagIterator* b, ATFPGeometryObjectTag *_It)
    {
        *(ATFPGeometryObjectTag**)b = PassThroughObjectTag(_It);
    }

    /// <summary>
    /// Strict less-than on the pointed-to ints, so equal values give false, e.g. 3 and 3.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool IsIntLess(NativeStd.IntLess* b, Int32 *_Left, Int32 *_Right)
    {
        return (*_Left) < (*_Right);
    }

    /// <summary>
    /// Returns the same address as CastAeuToAfh on the same block, so the int comparator and the
    /// int allocator share that address.
    /// </summary>
    internal static unsafe NativeStd.IntLess* CastAeuToAfi(NativeStd.NativeBlock16_34* b)
    {
        return ConvertAfsToAfi((NativeStd.IntLessPair*)b);
    }

    /// <summary>
    /// Frees _Count elements of 32 bytes each, e.g. a count of 2 releases 64 bytes; the count must
    /// match the one used to allocate. The allocator argument is not used.
    /// </summary>
    internal static unsafe void FreeAfcBuffer32(NativeStd.IntAllocator* __unnamed000, NativeStd.NativeBlock32_93 *_Ptr, ulong _Count)
    {
        ulong num = _Count * 32;
        DeallocateBytes(_Ptr, num);
    }

    /// <summary>
    /// Identity helper; it and the other one-line pass-through helpers below return their argument
    /// unchanged.
    /// </summary>
    internal static unsafe NativeStd.IntAllocator* IdentityAfh(NativeStd.IntAllocator* b)
    {
        return b;
    }

    internal static unsafe Int32 *IdentityIntPtr(Int32 *_Val)
    {
        Int32 *num = _Val;
        return num;
    }

    /// <summary>
    /// Copy-assigns through the core part of the text value and returns the destination, so
    /// assignments can be chained.
    /// </summary>
    internal static unsafe NativeStd.TextValueA* CopyAssignOc(NativeStd.TextValueA *b, NativeStd.TextValueA *_That)
    {
        CopyAssignOj((NativeStd.TextValueCoreA *)b, (NativeStd.TextValueCoreA *)_That);
        return b;
    }

    internal static unsafe NativeStd.TextValueB* CopyAssignOb(NativeStd.TextValueB *b, NativeStd.TextValueB *_That)
    {
        CopyAssignOo((NativeStd.TextValueCoreB *)b, (NativeStd.TextValueCoreB *)_That);
        return b;
    }

    internal static unsafe void ResetAgl(NativeStd.NativeBlock16_125 *b)
    {
        ResetAgh((NativeStd.ResultTreeCore*)b);
    }

    /// <summary>
    /// Pointer cast only: the comparator is laid out at the start of the pair.
    /// </summary>
    internal static unsafe NativeStd.CreationResultLess* ConvertAgmToAgj(NativeStd.CreationResultLessPair *b)
    {
        return (NativeStd.CreationResultLess*)b;
    }

    internal static unsafe NativeStd.IntLess* ConvertAfsToAfi(NativeStd.IntLessPair *b)
    {
        return (NativeStd.IntLess*)b;
    }

    /// <summary>
    /// Gets storage for _Count 40-byte elements; ComputeAllocSize40 throws before any allocation if
    /// the byte count would overflow.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock40_97* AllocateAfaArray(NativeStd.AfaAllocator* b, ulong _Count)
    {
        return (NativeStd.NativeBlock40_97 *)AllocateBytes(ComputeAllocSize40(_Count));
    }

    internal static unsafe NativeStd.IntAllocator* CastAeuToAfh(NativeStd.NativeBlock16_34 *b)
    {
        return CastAfmToAfh((NativeStd.IntAllocatorPair*)b);
    }

    /// <summary>
    /// Fixed element limit for this allocator; multiplied by 32 it still fits in 64 bits, which
    /// keeps FreeAfcBuffer's byte count from overflowing.
    /// </summary>
    internal static unsafe ulong MaxAfhElementCount(NativeStd.IntAllocator* A_0)
    {
        return 576460752303423487;
    }

    /// <summary>
    /// Same as FreeAfcBuffer32: byte count is _Count times 32 and must match the allocation.
    /// </summary>
    internal static unsafe void FreeAfcBuffer(NativeStd.IntAllocator* b, NativeStd.NativeBlock32_93* _Ptr, ulong _Count)
    {
        ulong num = _Count * 32;
        DeallocateBytes(_Ptr, num);
    }

    internal static unsafe NativeStd.IntAllocator* CastAfmToAfh(NativeStd.IntAllocatorPair *b)
    {
        return (NativeStd.IntAllocator*)b;
    }

    /// <summary>
    /// In-place construction passes the tag and converter down through the base, storage and core
    /// layers in turn, each layer casting the same address; the outermost pointer is returned.
    /// </summary>
    internal static unsafe NativeStd.ConverterOptional* ConstructAeeInPlace(NativeStd.ConverterOptional *b, NativeStd.in_place_t __param0, ATFPGeometryConverter *__param1)
    {
        ConstructAegInPlace((NativeStd.ConverterOptionalBase *)b, __param0, __param1);
        return b;
    }

    internal static unsafe NativeStd.NativeBlock8_37* IdentityAdm(NativeStd.NativeBlock8_37* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ATFPGeometryObjectTag** IdentityObjectTagPtr(ATFPGeometryObjectTag** _Arg)
    {
        return _Arg;
    }

    internal static unsafe Detail.LinkContextSetter** IdentityLinkContextPtr(Detail.LinkContextSetter** _Arg)
    {
        return _Arg;
    }

    internal static unsafe ATFPExporterContextNodeProcessor** IdentityNodeProcessorPtr(ATFPExporterContextNodeProcessor** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reinterprets the small tag block as a creation result; both are read as an int in their
    /// first 4 bytes.
    /// </summary>
    internal static unsafe ATFPGeometryCreationResult* CastAerToCreationResult(NativeStd.TinyTag* _Val)
    {
        ATFPGeometryCreationResult* pGeometryCreationResult = (ATFPGeometryCreationResult*)_Val;
        return pGeometryCreationResult;
    }

    internal static unsafe NativeStd.NativeBlock40_97** IdentityAfaPtr(NativeStd.NativeBlock40_97** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Builds the result tuple with a default exact-arguments tag; see ConstructAgcExact for the
    /// steps.
    /// </summary>
    internal static unsafe NativeStd.DigitPad* ConstructAgcFromResult(NativeStd.DigitPad* b, ATFPGeometryCreationResult *_This_arg)
    {
        NativeStd._Exact_args_t exact_args_t = default(NativeStd._Exact_args_t);
        ConstructAgcExact(b, exact_args_t, _This_arg);
        return b;
    }

    internal static unsafe NativeStd.DigitPad* IdentityAgc(NativeStd.DigitPad* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void CopyConstructAfaPtr(NativeStd.NativeBlock40_97** _Obj, NativeStd.NativeBlock40_97 **b)
    {
        NativeStd.NativeBlock40_97 **num = (NativeStd.NativeBlock40_97 **)@new(8, AfaPtrToVoid(ForwardAfaPtrAgain(_Obj)));
        *num = *ReturnAfaPtr(b);
    }

    internal static unsafe NativeStd.NativeBlock40_97** ForwardAfaPtr(NativeStd.NativeBlock40_97** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Swap-style exchange: stores the new pointer and hands back the previous one so the caller
    /// can still reach it.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock32_93* SwapAfcPointer(NativeStd.NativeBlock32_93** _Val, NativeStd.NativeBlock32_93** _New_val)
    {
        NativeStd.NativeBlock32_93* _Old_val = *_Val;
        *_Val = *_New_val;
        return _Old_val;
    }

    /// <summary>
    /// Destroying a raw pointer slot needs no work, so this is empty.
    /// </summary>
    internal static unsafe void NoOpDestroyAfc(NativeStd.NativeBlock32_93** _Obj)
    {
    }

    internal static unsafe NativeStd.NativeBlock32_93** IdentityAfcPtr(NativeStd.NativeBlock32_93** _Val)
    {
        return _Val;
    }

    internal static unsafe void* AfcPtrToVoid(NativeStd.NativeBlock32_93** _It)
    {
        void *num = _It;
        return num;
    }

    internal static unsafe NativeStd.NativeBlock32_93** ForwardAfcPtr(NativeStd.NativeBlock32_93** _Arg)
    {
        return _Arg;
    }

    internal static unsafe ATFPGeometryObjectTag* IdentityObjectTag(ATFPGeometryObjectTag* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same exchange as SwapAfcPointer, but the new value comes in as an untyped pointer and is
    /// cast before storing.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock32_93 *ExchangeAfcPointer(NativeStd.NativeBlock32_93 **_Val, void **_New_val)
    {
        NativeStd.NativeBlock32_93 *_Old_val = *_Val;
        NativeStd.NativeBlock32_93 *num = (NativeStd.NativeBlock32_93 *)*_New_val;
        *_Val = num;
        return _Old_val;
    }

    internal static unsafe ATFPGeometryObjectTag* PassThroughObjectTag(ATFPGeometryObjectTag *_Ptr)
    {
        ATFPGeometryObjectTag *atfpGeometryObjectTag = _Ptr;
        return atfpGeometryObjectTag;
    }

    /// <summary>
    /// Shifts the index up by one before dispatching, so index 0 reaches slot 1 of the visitor
    /// table, then calls the visitor with the storage.
    /// </summary>
    internal static unsafe void InvokeAgoAtIndex(ulong _Idx, NativeStd.VariantStorage* _Obj, NativeStd.VariantVisitor* _Func)
    {
        _Idx = _Idx + 1;
        InvokeAgoFunc(_Idx, _Func, _Obj);
    }

    /// <summary>
    /// Throws before multiplying when the count is too large, so the product never wraps; the
    /// threshold times 40 is just below 2^64. For example, a count of 3 gives 120 bytes.
    /// </summary>
    internal static ulong ComputeAllocSize40(ulong _Count)
    {
        if (_Count > 461168601842738790)
        {
            ThrowBadArrayLength();
        }
        ulong num2 = _Count * 40;
        return num2;
    }

    /// <summary>
    /// Releases _Count 40-byte elements, e.g. a count of 5 frees 200 bytes; the count must match
    /// the one given to AllocateAfaArray.
    /// </summary>
    internal static unsafe void FreeAfaBuffer40(NativeStd.AfaAllocator* __unnamed000, NativeStd.NativeBlock40_97 *_Ptr, ulong _Count)
    {
        ulong num = _Count * 40;
        DeallocateBytes(_Ptr, num);
    }

    internal static unsafe NativeStd.ConverterOptionalBase* ConstructAegInPlace(NativeStd.ConverterOptionalBase *b, NativeStd.in_place_t __param0, ATFPGeometryConverter* __param1)
    {
        ConstructAeiInPlace((NativeStd.ConverterOptionalStorage *)b, __param0, __param1);
        return b;
    }

    internal static unsafe NativeStd.NativeBlock32_93** ForwardAfcPtrAgain(NativeStd.NativeBlock32_93** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void CopyIntToAfh(NativeStd.IntAllocator* __unnamed000, Int32 *_Ptr, Int32 *b)
    {
        Int32 *num = (Int32 *)@new(4, _Ptr);
        Int32 *num2 = ForwardIntPtr(b);
        *num = *num2;
    }

    /// <summary>
    /// Same pattern as CopyConstructAfaPtr for the 32-byte block type: an 8-byte slot at _Obj
    /// receives the pointer held in *b.
    /// </summary>
    internal static unsafe void CopyConstructAfcPtr(NativeStd.NativeBlock32_93** _Obj, NativeStd.NativeBlock32_93 **b)
    {
        NativeStd.NativeBlock32_93 **num = (NativeStd.NativeBlock32_93 **)@new(8, AfcPtrToVoid(IdentityAfcPtr(_Obj)));
        *num = *ForwardAfcPtrAgain(b);
    }

    internal static unsafe NativeStd.NativeBlock32_93** ReturnAfcPtr(NativeStd.NativeBlock32_93** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Builds a 144-byte common-data object at _Obj and copy-constructs it from b; _Obj must have
    /// room for 144 bytes.
    /// </summary>
    internal static unsafe void CreateCommonDataCopy(ATFPObjectCommonData *_Obj, ATFPObjectCommonData *b)
    {
        ConstructCommonDataCopy((ATFPObjectCommonData *)@new(144, CommonDataToVoid(IdentityCommonDataPtr(_Obj))), ForwardCommonDataPtr(b));
    }

    /// <summary>
    /// First constructs the empty tuple base, then writes the result pointer into the tuple's first
    /// word; GetResultFromAgc reads it back from there.
    /// </summary>
    internal static unsafe NativeStd.DigitPad* ConstructAgcExact(NativeStd.DigitPad *b, NativeStd._Exact_args_t __unnamed000, ATFPGeometryCreationResult *_This_arg)
    {
        NativeStd._Exact_args_t exact_args_t = default(NativeStd._Exact_args_t);
        ConstructIxExact((NativeStd.TupleBase *)b, exact_args_t);
        StoreResultInAgp((NativeStd.ResultTuple *)b, ForwardCreationResult(_This_arg));
        return b;
    }

    internal static unsafe NativeStd.NativeBlock40_97** ForwardAfaPtrAgain(NativeStd.NativeBlock40_97** _Val)
    {
        return _Val;
    }

    internal static unsafe void* AfaPtrToVoid(NativeStd.NativeBlock40_97** _It)
    {
        void *num = _It;
        return num;
    }

    internal static unsafe NativeStd.NativeBlock40_97** ReturnAfaPtr(NativeStd.NativeBlock40_97** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Exchange for the 40-byte block pointer: new value in, previous value returned.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock40_97* ExchangeAfaPointer(NativeStd.NativeBlock40_97** _Val, NativeStd.NativeBlock40_97 **_New_val)
    {
        NativeStd.NativeBlock40_97 *_Old_val = *_Val;
        *_Val = *_New_val;
        return _Old_val;
    }

    internal static unsafe ATFPGeometryObjectTag* ForwardObjectTag(ATFPGeometryObjectTag *_Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.ConverterOptionalStorage* ConstructAeiInPlace(NativeStd.ConverterOptionalStorage *b, NativeStd.in_place_t __param0, ATFPGeometryConverter* __param1)
    {
        ConstructAelInPlace((NativeStd.ConverterOptionalCore *)b, __param0, __param1);
        return b;
    }

    /// <summary>
    /// Ignores _Source and clears the text value whose pointer sits in the visitor's first word.
    /// </summary>
    internal static unsafe void ReleaseAgo(NativeStd.VariantVisitor* b, NativeStd.NativeBlock8_03 *_Source)
    {
        ClearAndResizeOo(*(NativeStd.TextValueCoreB**)b);
    }

    internal static unsafe void* CommonDataToVoid(ATFPObjectCommonData *_It)
    {
        void *atfpObjectCommonData = _It;
        return atfpObjectCommonData;
    }

    /// <summary>
    /// The tuple's only stored member is the result pointer at offset zero.
    /// </summary>
    internal static unsafe NativeStd.ResultTuple* StoreResultInAgp(NativeStd.ResultTuple *b, ATFPGeometryCreationResult *_Arg)
    {
        *(ATFPGeometryCreationResult**)b = ForwardCreationResult(_Arg);
        return b;
    }

    internal static unsafe ATFPGeometryCreationResult* GetResultFromAgc(NativeStd.DigitPad* _Tuple)
    {
        ATFPGeometryCreationResult *num = *(ATFPGeometryCreationResult**)_Tuple;
        return num;
    }

    /// <summary>
    /// A partial change key is assigned as a UTF-8 string, so the key is laid out as that string.
    /// </summary>
    internal static unsafe PartialChangeKey* AssignPartialChangeKey2(PartialChangeKey *b, PartialChangeKey *A_0)
    {
        AssignUtf8String2((UTF8String *)b, (UTF8String *)A_0);
        return b;
    }

    /// <summary>
    /// Tidies the text value first, then resets its capacity; the order matters because the reset
    /// works on the tidied value.
    /// </summary>
    internal static unsafe void ClearAndResizeOo(NativeStd.TextValueCoreB* b)
    {
        TidyOo(b);
        ResetOoCapacity(b, 0xFFFFFFFFFFFFFFFF);
    }

    internal static unsafe NativeStd.DigitPad* ForwardAgc(NativeStd.DigitPad* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copying a root allocates a second GCHandle to the same managed target instead of sharing the
    /// pointer, so each root owns its own handle and freeing one leaves the other valid.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe msclr.GeometryNodeRoot* CopyGcHandle(msclr.GeometryNodeRoot *b, msclr.GeometryNodeRoot *r)
    {
        GCHandle a = (GCHandle)new IntPtr(*(void **)r);
        *(void**)b = ((IntPtr)GCHandle.Alloc(a.Target)).ToPointer();
        return b;
    }

    /// <summary>
    /// Always returns null: this iterator base tracks no container.
    /// </summary>
    internal static unsafe NativeStd._Container_base0* NullContainerBase(NativeStd._Iterator_base0* b)
    {
        return null;
    }

    /// <summary>
    /// Placement form: ignores the size and returns the given address, so construction happens in
    /// storage the caller already owns.
    /// </summary>
    internal static unsafe void* PlacementNew(UInt64 __unnamed000, void* _Where, NativeRuntime.__clr_placement_new_t __unnamed002)
    {
        void *num = _Where;
        return num;
    }

    /// <summary>
    /// Both null gives true, exactly one null gives false; otherwise an ordinal, case-blind
    /// compare, so "Wall" and "WALL" are equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EqualsIgnoreCase(String hStr1, String hStr2)
    {
        return ((null == hStr1) ? (null == hStr2) : (0 == string.Compare(hStr1, hStr2, StringComparison.OrdinalIgnoreCase)));
    }

    /// <summary>
    /// Asks the converter's node for its type rather than storing a type on the converter.
    /// </summary>
    internal static unsafe ATFPExporterContextNodeType GetNodeTypeOfConverter(ATFPGeometryConverter* b)
    {
        return GetConverterNode(b).getNodeType();
    }

    /// <summary>
    /// Reads the handle from the root's first word and casts its target to the node interface; the
    /// cast throws if the target is some other type.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe ATFPIExporterContextGeometryNode GetGeometryNodeFromHandle(msclr.GeometryNodeRoot *b)
    {
        ATFPIExporterContextGeometryNode interfaceInstance = (ATFPIExporterContextGeometryNode)GCHandle.FromIntPtr(new IntPtr(*(void **)b)).Target;
        return interfaceInstance;
    }

    /// <summary>
    /// A normal GCHandle keeps the node reachable while native code holds the handle pointer in the
    /// root's first word.
    /// </summary>
    internal static unsafe msclr.GeometryNodeRoot *CreateGcHandleFromNode(msclr.GeometryNodeRoot *b, ATFPIExporterContextGeometryNode t)
    {
        msclr.GeometryNodeRoot *pNode = (msclr.GeometryNodeRoot *)GCHandle.ToIntPtr(GCHandle.Alloc(t)).ToPointer();
        *(void**)b = (msclr.GeometryNodeRoot *)pNode;
        return b;
    }

    /// <summary>
    /// Reads the point pointer from the holder's first word; the holder must be set, see
    /// HasPointValue.
    /// </summary>
    internal static unsafe ATFPPoint* GetPointFromPtr(NativeStd.TokenMark* b)
    {
        return *(ATFPPoint**)b;
    }

    internal static unsafe ATFPCurveSCO* GetCurveScoFromPtr(NativeStd.ZoneLink* b)
    {
        return *(ATFPCurveSCO**)b;
    }

    internal static unsafe ATFPPolygonMesh* GetPolygonMeshFromPtr(NativeStd.SealMark* b)
    {
        return *(ATFPPolygonMesh**)b;
    }

    internal static unsafe ATFPBRep* GetBRepFromPtr(NativeStd.JoinLink* b)
    {
        return *(ATFPBRep**)b;
    }

    internal static unsafe Autodesk.Revit.DB.Solid* IdentitySolid(Autodesk.Revit.DB.Solid*_Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Comparison with null: the first argument is ignored and the result is true only when the
    /// holder's word is zero; the three sibling methods below work the same way.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBRepNotEqual(void* __unnamed000, NativeStd.JoinLink* _Right)
    {
        return !HasBRepValue(_Right);
    }

    internal static unsafe Autodesk.Revit.DB.Mesh* IdentityMesh(Autodesk.Revit.DB.Mesh*_Arg)
    {
        return _Arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPolygonMeshNotEqual(void* __unnamed000, NativeStd.SealMark* _Right)
    {
        return !HasPolygonMeshValue(_Right);
    }

    internal static unsafe Autodesk.Revit.DB.PolyLine* IdentityPolyLine(Autodesk.Revit.DB.PolyLine*_Arg)
    {
        return _Arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCurveScoNotEqual(void* __unnamed000, NativeStd.ZoneLink* _Right)
    {
        return !HasCurveScoValue(_Right);
    }

    internal static unsafe Autodesk.Revit.DB.Curve* IdentityCurve(Autodesk.Revit.DB.Curve*_Arg)
    {
        return _Arg;
    }

    internal static unsafe Autodesk.Revit.DB.XYZ* IdentityXyz(Autodesk.Revit.DB.XYZ*_Arg)
    {
        return _Arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPointNotEqual(void* __unnamed000, NativeStd.TokenMark* _Right)
    {
        return !HasPointValue(_Right);
    }

    /// <summary>
    /// Exchange for the point holder: new pointer in, previous returned; the three methods below do
    /// the same for their types.
    /// </summary>
    internal static unsafe ATFPPoint* ExchangePoint(ATFPPoint **_Val, void **_New_val)
    {
        ATFPPoint *_Old_val = *_Val;
        void *num = *_New_val;
        *_Val = (ATFPPoint *)num;
        return _Old_val;
    }

    internal static unsafe ATFPCurveSCO* ExchangeCurveSco(ATFPCurveSCO **_Val, void **_New_val)
    {
        ATFPCurveSCO *_Old_val = *_Val;
        void *num = *_New_val;
        *_Val = (ATFPCurveSCO *)num;
        return _Old_val;
    }

    internal static unsafe ATFPPolygonMesh* ExchangePolygonMesh(ATFPPolygonMesh **_Val, void **_New_val)
    {
        ATFPPolygonMesh *_Old_val = *_Val;
        void *num = *_New_val;
        *_Val = (ATFPPolygonMesh *)num;
        return _Old_val;
    }

    internal static unsafe ATFPBRep* ExchangeBRep(ATFPBRep **_Val, void **_New_val)
    {
        ATFPBRep *_Old_val = *_Val;
        void *num = *_New_val;
        *_Val = (ATFPBRep *)num;
        return _Old_val;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasPointValue(NativeStd.TokenMark* b)
    {
        return *(long*)b != 0L;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasCurveScoValue(NativeStd.ZoneLink* b)
    {
        return *(long*)b != 0L;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasPolygonMeshValue(NativeStd.SealMark* b)
    {
        return *(long*)b != 0L;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasBRepValue(NativeStd.JoinLink* b)
    {
        return *(long*)b != 0L;
    }

    /// <summary>
    /// The enum is stored as a 4-byte int at the start of the result; the result pointer is
    /// returned for chaining.
    /// </summary>
    internal static unsafe ATFPGeometryCreationResult* SetCreationResultEnum(ATFPGeometryCreationResult *b, ATFPGeometryCreationResult.Enum value)
    {
        *(int*)b = (int)value;
        return b;
    }

    internal static unsafe ATFPGeometryCreationResult.Enum GetCreationResultEnum(ATFPGeometryCreationResult *b)
    {
        return (ATFPGeometryCreationResult.Enum)(*(int*)b);
    }

    /// <summary>
    /// Maps each known enum value to its text; any other int falls to the default branch, which
    /// posts an in-house debug warning and returns "Unknown value" instead of throwing.
    /// </summary>
    internal static unsafe String CreationResultToString(ATFPGeometryCreationResult *b)
    {
        switch (*(ATFPGeometryCreationResult.Enum*)b)
        {
            case ATFPGeometryCreationResult.Enum.eEnumWrongType:
                return "WrongType";
            case ATFPGeometryCreationResult.Enum.eEnumInvalid:
                return "Invalid";
            case ATFPGeometryCreationResult.Enum.eEnumOK:
                return "OK";
            case ATFPGeometryCreationResult.Enum.eEnumEmpty:
                return "Empty";
            case ATFPGeometryCreationResult.Enum.eEnumFailed:
                return "Failed";
            case ATFPGeometryCreationResult.Enum.eEnumUnset:
                return "Unset";
            default:
                Application.PostInHouseDbgWarn("ATFPGeometryCreationResult is malformed", "Sam Rivers", "2019-07-10", 30, 
                  "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\Source\\ATFPGeometryCreationResult.cpp");
                return "Unknown value";
        }
    }

    /// <summary>
    /// Same as CreateGcHandleFromNode but for a category, kept reachable by a normal handle stored
    /// in the root.
    /// </summary>
    internal static unsafe msclr.CategoryRoot *CreateGcHandleFromCategory(msclr.CategoryRoot *b, Autodesk.Revit.DB.Category t)
    {
        void* pCategory = GCHandle.ToIntPtr(GCHandle.Alloc(t)).ToPointer();
        *(void * *)b = pCategory;
        return b;
    }

    /// <summary>
    /// The assembly pointer is the first word of the reference.
    /// </summary>
    internal static unsafe ATFPAssemblyWithIGroups* GetAssemblyFromZq(AssemblyGroupsRef *b)
    {
        return GetAssemblyPtr((NativeStd.NodeTag*)b);
    }

    /// <summary>
    /// Iterators are compared only by the node pointer they hold, not by the list they belong to.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMapNotEqual(NativeStd.NativeBlock8_43* b, NativeStd.NativeBlock8_43* _Right)
    {
        return !IsMapEqual(b, _Right);
    }

    /// <summary>
    /// Follows the iterator's node pointer and steps 32 bytes into that node, where the key-value
    /// cell starts.
    /// </summary>
    internal static unsafe NativeStd.QuadCell* GetMapHeadOffset(NativeStd.NativeBlock8_43* b)
    {
        return (NativeStd.QuadCell*)(*(long*)b + 32L);
    }

    /// <summary>
    /// Gets the list, buys a new node holding the key, then sets iterator c to that node in that
    /// list and returns c.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock8_43* InsertMapEntry(NativeStd.NativeBlock16_26 *b, NativeStd.NativeBlock8_43 *c, msclr.CategoryRoot *_Keyval)
    {
        NativeStd.AssemblyChildStorage* head = GetListFromContainer(b);
        NativeStd.NativeBlock48_101* lnode = BuyMapNode(b, _Keyval);
        NativeStd.NativeBlock8_43* p = c;
        LinkMapNode(p, lnode, head);

        NativeStd.NativeBlock8_43 *ret = c;
        return ret;
    }

    /// <summary>
    /// Sets c to the head node of the container's list, see CopyMapFromList.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock8_43* CopyMapFromContainer(NativeStd.NativeBlock16_26* b, NativeStd.NativeBlock8_43* c)
    {
        CopyMapFromList(b, c);
        NativeStd.NativeBlock8_43* pv = c;
        return pv;
    }

    internal static unsafe ATFPCategoryGroup* GetCategoryGroupFromValue(NativeStd.LinkTag* value)
    {
        return GetCategoryGroupPtr(value);
    }

    internal static unsafe ATFPAssemblyWithIGroups* GetAssemblyPtr(NativeStd.NodeTag *b)
    {
        return *(ATFPAssemblyWithIGroups **)b;
    }

    /// <summary>
    /// Despite its name this only initializes iterator b to the node and list; it does not change
    /// the list.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock8_43* LinkMapNode(NativeStd.NativeBlock8_43 *b, NativeStd.NativeBlock48_101 *A_0, NativeStd.AssemblyChildStorage *A_1)
    {
        InitMapIterator((NativeStd.MapIteratorBase *)b, A_0, A_1);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMapEqual(NativeStd.NativeBlock8_43* b, NativeStd.NativeBlock8_43* _Right)
    {
        return *(NativeStd.NativeBlock48_101 **)b == *(NativeStd.NativeBlock48_101 **)_Right;
    }

    /// <summary>
    /// Node pointer goes in the first word, then the iterator is adopted by the list.
    /// </summary>
    internal static unsafe NativeStd.MapIteratorBase* InitMapIterator(NativeStd.MapIteratorBase* b, NativeStd.NativeBlock48_101 *_Pnode, NativeStd.AssemblyChildStorage *_Plist)
    {
        *(NativeStd.NativeBlock48_101 **)b = _Pnode;
        AdoptIterator((NativeStd._Iterator_base0 *)b, _Plist);
        return b;
    }

    internal static unsafe ATFPCategoryGroup* GetCategoryGroupPtr(NativeStd.LinkTag* b)
    {
        ATFPCategoryGroup *num = *(ATFPCategoryGroup **)b;
        return num;
    }

    internal static unsafe NativeStd.AssemblyChildStorage* GetListFromContainer(NativeStd.NativeBlock16_26* b)
    {
        return IdentityZx((NativeStd.AssemblyChildStorage*)b);
    }

    /// <summary>
    /// The head node pointer is the first word of the list storage, so c ends up at the head node.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock8_43* CopyMapFromList(NativeStd.NativeBlock16_26* b, NativeStd.NativeBlock8_43* c)
    {
        NativeStd.AssemblyChildStorage *num = GetListFromContainer(b);
        LinkMapNode(c, *(NativeStd.NativeBlock48_101 **)num, num);
        return c;
    }

    /// <summary>
    /// The zero write is immediately replaced, so the word finally holds the group pointer.
    /// </summary>
    internal static unsafe NativeStd.LinkTag* AssignCategoryGroup(NativeStd.LinkTag *b, ATFPCategoryGroup *_Val)
    {
        *(long*)b = 0L;
        *(ATFPCategoryGroup **)b = IdentityCategoryGroup(_Val);
        return b;
    }

    internal static unsafe NativeStd.LinkTag* ConvertAalToAgw(NativeStd.QuadCell* _Pr)
    {
        return GetAgwFromAal(_Pr);
    }

    internal static unsafe NativeStd.AssemblyChildStorage* IdentityZx(NativeStd.AssemblyChildStorage *_Val)
    {
        return _Val;
    }

    /// <summary>
    /// Reuses LinkMapNode by treating this iterator type as the same layout.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock8_85* LinkMapNodeAhe(NativeStd.NativeBlock8_85 *b, NativeStd.NativeBlock48_101 *A_0, NativeStd.AssemblyChildStorage *A_1)
    {
        LinkMapNode((NativeStd.NativeBlock8_43 *)b, A_0, A_1);
        return b;
    }

    internal static unsafe ATFPCategoryGroup* GetCategoryGroupFromTe(NativeStd.TieLink* b)
    {
        return *(ATFPCategoryGroup**)b;
    }

    internal static unsafe Autodesk.Revit.DB.Category* IdentityCategory(Autodesk.Revit.DB.Category*_Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Null comparison for the category-group holder: true only when its first word is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCategoryGroupNotEqual(void* __unnamed000, NativeStd.TieLink* _Right)
    {
        return !HasCategoryGroupValue(_Right);
    }

    internal static unsafe ATFPCategoryGroup* IdentityCategoryGroup(ATFPCategoryGroup *_Val)
    {
        ATFPCategoryGroup *num = _Val;
        return num;
    }

    internal static unsafe msclr.CategoryRoot* IdentityHandle(msclr.CategoryRoot *_Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.LinkTag* IdentityAgw(NativeStd.LinkTag *_Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Exchange for the category-group pointer: new value in, previous returned.
    /// </summary>
    internal static unsafe ATFPCategoryGroup *ExchangeCategoryGroup(ATFPCategoryGroup **_Val, void **_New_val)
    {
        ATFPCategoryGroup *_Old_val = *_Val;
        void *num = *_New_val;
        *_Val = (ATFPCategoryGroup *)num;
        return _Old_val;
    }

    /// <summary>
    /// Returns the handle unchanged; the second argument is not read.
    /// </summary>
    internal static unsafe msclr.CategoryRoot *IdentityHandleWithAgw(msclr.CategoryRoot *_Val, NativeStd.LinkTag* __unnamed001)
    {
        msclr.CategoryRoot *pCategoryGroup = _Val;
        return pCategoryGroup;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasCategoryGroupValue(NativeStd.TieLink* b)
    {
        return *(long*)b != 0L;
    }

    /// <summary>
    /// Pointer cast only: the count argument lives at the container's address.
    /// </summary>
    internal static unsafe NativeStd.AssemblyChildCountArg* GetAaeFromContainer(NativeStd.NativeBlock16_26 *b)
    {
        return CastAafToAae((NativeStd.AssemblyChildRangeOwner *)b);
    }

    internal static unsafe void ResetAhl(NativeStd.NativeBlock16_133 *b)
    {
        ResetAhj((NativeStd.NativeBlock16Core *)b);
    }

    internal static unsafe NativeStd.AssemblyChildCountArg* CastAafToAae(NativeStd.AssemblyChildRangeOwner *b)
    {
        return (NativeStd.AssemblyChildCountArg*)b;
    }

    internal static unsafe NativeStd.AssemblyChildStorageOwner* GetZyFromContainer(NativeStd.NativeBlock16_26* b)
    {
        return CastAabToZy((NativeStd.AssemblyChildStorageOwnerC*)b);
    }

    /// <summary>
    /// Element limit for 48-byte nodes; multiplied by 48 it stays within 64 bits, so
    /// FreeZyBuffer48's byte count cannot wrap.
    /// </summary>
    internal static unsafe ulong MaxZyElementCount(NativeStd.AssemblyChildStorageOwner* A_0)
    {
        return 384307168202282325;
    }

    /// <summary>
    /// Releases _Count 48-byte nodes, e.g. 4 nodes free 192 bytes; the count must match the
    /// allocation.
    /// </summary>
    internal static unsafe void FreeZyBuffer48(NativeStd.AssemblyChildStorageOwner* b, NativeStd.NativeBlock48_101 *_Ptr, ulong _Count)
    {
        ulong num = _Count * 48;
        DeallocateBytes(_Ptr, num);
    }

    internal static unsafe NativeStd.AssemblyChildStorageOwner* CastAabToZy(NativeStd.AssemblyChildStorageOwnerC* b)
    {
        return (NativeStd.AssemblyChildStorageOwner*)b;
    }

    internal static unsafe NativeStd.NativeBlock8_85* IdentityAhe(NativeStd.NativeBlock8_85* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The key-value cell starts with the category handle, so the cell's address is also the
    /// handle's.
    /// </summary>
    internal static unsafe msclr.CategoryRoot *CastAalToAam(NativeStd.QuadCell *_Val)
    {
        msclr.CategoryRoot *pair = (msclr.CategoryRoot *)_Val;
        return pair;
    }

    /// <summary>
    /// Exchange for the 48-byte node pointer: new value in, previous returned.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock48_101 *ExchangeAagPointer(NativeStd.NativeBlock48_101 **_Val, void **_New_val)
    {
        NativeStd.NativeBlock48_101 *_Old_val = *_Val;
        void *num = *_New_val;
        *_Val = (NativeStd.NativeBlock48_101 *)num;
        return _Old_val;
    }

    internal static unsafe NativeStd.NativeBlock48_101** IdentityAagPtr(NativeStd.NativeBlock48_101** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Constructs a 16-byte key-value cell at _Ptr from the category handle and the group holder.
    /// </summary>
    internal static unsafe void ConstructZyNode(NativeStd.AssemblyChildStorageOwner* __unnamed000, NativeStd.QuadCell* _Ptr, msclr.CategoryRoot* b, NativeStd.LinkTag* c)
    {
        void* num = @new(16, _Ptr);
        msclr.CategoryRoot *val = IdentityHandle(b);
        NativeStd.LinkTag* num2 = IdentityAgw(c);
        ConstructQuadCell((NativeStd.QuadCell*)num, val, num2);
    }

    internal static unsafe void CopyConstructAagPtr(NativeStd.NativeBlock48_101 ** _Obj, NativeStd.NativeBlock48_101 **b)
    {
        NativeStd.NativeBlock48_101 **num = (NativeStd.NativeBlock48_101 **)@new(8, AagPtrToVoid(IdentityAagSlot(_Obj)));
        *num = *IdentityAagPtr(b);
    }

    internal static unsafe NativeStd.NativeBlock48_101** ReturnAagPtr(NativeStd.NativeBlock48_101** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Like CopyGcHandle: the copy gets its own new GCHandle to the same category, so each root can
    /// be freed on its own.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe msclr.CategoryRoot *CopyCategoryHandle(msclr.CategoryRoot *b, msclr.CategoryRoot *r)
    {
        GCHandle d = (GCHandle)new IntPtr(*(void **)r);
        *(void**)b = ((IntPtr)GCHandle.Alloc(d.Target)).ToPointer();
        return b;
    }

    internal static int MinIntValue()
    {
        int num = Int32.MinValue;
        return num;
    }

    /// <summary>
    /// Returns null for a null element, otherwise a list that may be empty. Names are added in the
    /// order category name, type family name, element name, skipping null or empty ones and keeping
    /// duplicates; e.g. category "Walls", no type and name "Generic" give ["Walls", "Generic"].
    /// </summary>
    internal static System.Collections.Generic.List<String> GetElementNameList(Autodesk.Revit.DB.Element hElem)
    {
        System.Collections.Generic.List<String> hCategoryNamesList = null;
        Autodesk.Revit.DB.ElementType ptype;
        Autodesk.Revit.DB.Category hCategory = null;
        ptype = null;

        if (null == hElem)
        {
            return null;
        }

        //
        // Create an empty list.
        //
        hCategoryNamesList = new System.Collections.Generic.List<String>();

        // The category may be null, so it is checked before its name is read.
        hCategory = GetElementCategory(hElem);
        if (null != hCategory && false == String.IsNullOrEmpty(hCategory.Name))
        {
            hCategoryNamesList.Add(hCategory.Name);
        }

        // The type may be null, so it is checked before its family name is read.
        ptype = GetElementType(hElem);
        if (null != ptype && false == String.IsNullOrEmpty(ptype.FamilyName))
        {
            hCategoryNamesList.Add(ptype.FamilyName);
        }

        if (false == String.IsNullOrEmpty(hElem.Name))
        {
            hCategoryNamesList.Add(hElem.Name);
        }

        return hCategoryNamesList;
    }
}
