/*
 * Supplies the low-level native-memory helpers behind the part, assembly, family-group and
 * category-group objects. These cover owning-pointer slots that delete what they hold, growable
 * arrays of 16-byte child ids, GC-handle cells, and in-place construction of optionals and UTF-8
 * strings. Most methods act on raw pointers. They reinterpret one address as another struct type
 * and pass it down a chain of one-step calls, so an object's first 8 bytes usually hold the owned
 * pointer or handle. Deletion follows one pattern: a Delete method runs the destructor, and bit 0
 * of its flag decides whether the fixed-size memory is also released. A slot must be zeroed or
 * filled by an Init method before a Clear method reads its first word.
 */
using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

internal partial class Module1
{
    /// <summary>
    /// Ignores the node pointer and always returns true, even for null, so callers learn nothing
    /// about the node from it.
    /// </summary>
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsTrue(ATFRevitProducer.ATFPFamilyGroup.FamilyGroupNode* _Arg)
    {
        bool result;

        result = true;
        return result;
    }

    /// <summary>
    /// Returns its argument unchanged; like every Pass method here, it only lets a pointer flow
    /// through a call without reading or altering what it points to.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPFamilyGroup.FamilyGroupNode* PassFamilyGroupNode(ATFRevitProducer.ATFPFamilyGroup.FamilyGroupNode* _Arg)
    {
        ATFRevitProducer.ATFPFamilyGroup.FamilyGroupNode* result;

        result = _Arg;
        return result;
    }

    /// <summary>
    /// Identity on the pointer-to-pointer; the group it refers to is never read.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPTypeGroup** PassTypeGroupRef(ATFRevitProducer.ATFPTypeGroup** _Arg)
    {
        ATFRevitProducer.ATFPTypeGroup** result;

        result = _Arg;
        return result;
    }

    /// <summary>
    /// Behaves exactly like PassTypeGroupRef; either returns the same address it was given.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPTypeGroup** PassTypeGroupRefAlt(ATFRevitProducer.ATFPTypeGroup** _Arg)
    {
        ATFRevitProducer.ATFPTypeGroup** result;

        result = _Arg;
        return result;
    }

    /// <summary>
    /// Exchange: stores the pointer held in *_New_val into *_Val and returns what *_Val held
    /// before, leaving *_New_val itself untouched. Example: with *_Val = p and *_New_val = q,
    /// afterwards *_Val = q and the call returns p.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock48_103* SwapVectorNodeA(NativeStd.NativeBlock48_103** _Val, NativeStd.NativeBlock48_103** _New_val)
    {
        NativeStd.NativeBlock48_103* result;
        NativeStd.NativeBlock48_103* _Result;
        NativeStd.NativeBlock48_103* _Ptr;

        // The old value has to be read before the write below, otherwise the method would return
        // the new pointer instead of the replaced one.
        _Ptr = *_Val;
        *_Val = *_New_val;
        _Result = _Ptr;
        result = _Result;
        return result;
    }

    internal static unsafe void ReleaseVectorNodeA(NativeStd.NativeBlock48_103** _Obj)
    {
    }


    /// <summary>
    /// Identity pass-through; the handle is returned as given.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock8_87* PassNodeHandleA(NativeStd.NativeBlock8_87* _Arg)
    {
        NativeStd.NativeBlock8_87* result;

        result = _Arg;
        return result;
    }

    /// <summary>
    /// Same exchange as SwapVectorNodeA for the 48_106 node type: the new pointer is stored and the
    /// previous one is returned.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock48_106* SwapVectorNodeB(NativeStd.NativeBlock48_106** _Val, NativeStd.NativeBlock48_106** _New_val)
    {
        NativeStd.NativeBlock48_106* result;
        NativeStd.NativeBlock48_106* _Result;
        NativeStd.NativeBlock48_106* _Ptr;

        _Ptr = *_Val;
        *_Val = *_New_val;
        _Result = _Ptr;
        result = _Result;
        return result;
    }

    internal static unsafe void ReleaseVectorNodeB(NativeStd.NativeBlock48_106** _Obj)
    {
    }


    internal static unsafe NativeStd.NativeBlock8_90* PassNodeHandleB(NativeStd.NativeBlock8_90* _Arg)
    {
        NativeStd.NativeBlock8_90* result;

        result = _Arg;
        return result;
    }

    /// <summary>
    /// Same exchange for the 56_92 node type; the caller receives the pointer that was displaced
    /// and becomes responsible for it.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock56_92* SwapVectorNodeC(NativeStd.NativeBlock56_92** _Val, NativeStd.NativeBlock56_92** _New_val)
    {
        NativeStd.NativeBlock56_92* result;
        NativeStd.NativeBlock56_92* _Result;
        NativeStd.NativeBlock56_92* _Ptr;

        _Ptr = *_Val;
        *_Val = *_New_val;
        _Result = _Ptr;
        result = _Result;
        return result;
    }

    internal static unsafe void ReleaseVectorNodeC(NativeStd.NativeBlock56_92** _Obj)
    {
    }


    internal static unsafe void DisposeIdSet(ATF.IdSet* _Obj)
    {
        DestroyIdSet((ATF.IdSet*)@new(8ul, GetIdSetAddress(AddressOfIdSet((ATF.IdSet*)_Obj))));
    }

    /// <summary>
    /// Reinterprets a RowCell as the GC-root element handle at the same address. This works because
    /// the handle sits at the start of the cell, which is also how ClearChildBufferB frees it.
    /// </summary>
    internal static unsafe msclr.GcRootElementType* CastChildBufferToNative(NativeStd.RowCell* _Val)
    {
        msclr.GcRootElementType* result;

        result = (msclr.GcRootElementType*)_Val;
        return result;
    }

    /// <summary>
    /// Same reinterpretation for a GridCell and its GC-root string, matching the cast
    /// ClearChildBuffer performs before freeing the handle.
    /// </summary>
    internal static unsafe msclr.GcRootString* CastChildBufferToManaged(NativeStd.GridCell* _Val)
    {
        msclr.GcRootString* result;

        result = (msclr.GcRootString*)_Val;
        return result;
    }

    internal static unsafe NativeStd.NativeBlock56_92** PassVectorNodeCRef(NativeStd.NativeBlock56_92** _Val)
    {
        NativeStd.NativeBlock56_92** result;

        result = _Val;
        return result;
    }

    internal static unsafe void* GetVectorNodeCAddress(NativeStd.NativeBlock56_92** _It)
    {
        void* result;

        result = _It;
        return result;
    }

    internal static unsafe NativeStd.NativeBlock56_92** PassVectorNodeCArg(NativeStd.NativeBlock56_92** _Arg)
    {
        NativeStd.NativeBlock56_92** result;

        result = _Arg;
        return result;
    }

    internal static unsafe NativeStd.NativeBlock48_103** PassVectorNodeARef(NativeStd.NativeBlock48_103** _Val)
    {
        NativeStd.NativeBlock48_103** result;

        result = _Val;
        return result;
    }

    internal static unsafe void* GetVectorNodeAAddress(NativeStd.NativeBlock48_103** _It)
    {
        void* result;

        result = _It;
        return result;
    }

    internal static unsafe NativeStd.NativeBlock48_103** PassVectorNodeAArg(NativeStd.NativeBlock48_103** _Arg)
    {
        NativeStd.NativeBlock48_103** result;

        result = _Arg;
        return result;
    }

    internal static unsafe NativeStd.NativeBlock48_106** PassVectorNodeBRef(NativeStd.NativeBlock48_106** _Val)
    {
        NativeStd.NativeBlock48_106** result;

        result = _Val;
        return result;
    }

    internal static unsafe void* GetVectorNodeBAddress(NativeStd.NativeBlock48_106** _It)
    {
        void* result;

        result = _It;
        return result;
    }

    internal static unsafe NativeStd.NativeBlock48_106** PassVectorNodeBArg(NativeStd.NativeBlock48_106** _Arg)
    {
        NativeStd.NativeBlock48_106** result;

        result = _Arg;
        return result;
    }

    /// <summary>
    /// Identity pass-through for the object manager pointer.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPObjectManager* PassObjectManager(ATFRevitProducer.ATFPObjectManager* _Val)
    {
        ATFRevitProducer.ATFPObjectManager* result;

        result = _Val;
        return result;
    }

    internal static unsafe NativeStd.GridCell* PassChildBuffer(NativeStd.GridCell* _Val)
    {
        NativeStd.GridCell* result;

        result = _Val;
        return result;
    }

    /// <summary>
    /// Runs the cell's cleanup through DeleteChildBuffer with flag 0, so the GC handle is freed but
    /// the 16-byte cell is not. The allocator argument is unused, and the cell storage stays owned
    /// by its container.
    /// </summary>
    internal static unsafe void DestroyChildBuffer(NativeStd.ChildAllocatorA* __unnamed000, NativeStd.GridCell* _Ptr)
    {
        DeleteChildBuffer((NativeStd.GridCell*)_Ptr, 0u);
    }


    /// <summary>
    /// Like SwapVectorNodeB, but the new value arrives as void**, so it is cast to the node type
    /// before being stored; the previous pointer is returned.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock48_106* SwapVectorNodeBPointer(NativeStd.NativeBlock48_106** _Val, void** _New_val)
    {
        NativeStd.NativeBlock48_106* result;
        NativeStd.NativeBlock48_106* _Result;
        NativeStd.NativeBlock48_106* _Ptr;

        _Ptr = *_Val;
        *_Val = (NativeStd.NativeBlock48_106*)*_New_val;
        _Result = _Ptr;
        result = _Result;
        return result;
    }

    internal static unsafe NativeStd.RowCell* PassChildBufferB(NativeStd.RowCell* _Val)
    {
        NativeStd.RowCell* result;

        result = _Val;
        return result;
    }

    /// <summary>
    /// Row-cell counterpart of DestroyChildBuffer: flag 0 frees the element handle but leaves the
    /// cell memory to its owner.
    /// </summary>
    internal static unsafe void DestroyChildBufferB(NativeStd.ChildAllocatorB* __unnamed000, NativeStd.RowCell* _Ptr)
    {
        DeleteChildBufferB((NativeStd.RowCell*)_Ptr, 0u);
    }


    /// <summary>
    /// Exchange for 48_103 nodes taking the new value as void**; the cast keeps the stored value
    /// typed while the returned pointer is the displaced one.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock48_103* SwapVectorNodeAPointer(NativeStd.NativeBlock48_103** _Val, void** _New_val)
    {
        NativeStd.NativeBlock48_103* result;
        NativeStd.NativeBlock48_103* _Result;
        NativeStd.NativeBlock48_103* _Ptr;

        _Ptr = *_Val;
        *_Val = (NativeStd.NativeBlock48_103*)*_New_val;
        _Result = _Ptr;
        result = _Result;
        return result;
    }

    internal static unsafe ATFRevitProducer.ATFPFamilyGroup.FamilyGroupNode* PassFamilyGroupNodeB(ATFRevitProducer.ATFPFamilyGroup.FamilyGroupNode* _Val)
    {
        ATFRevitProducer.ATFPFamilyGroup.FamilyGroupNode* result;

        result = _Val;
        return result;
    }

    /// <summary>
    /// Destroys the node in place through DestroyFamilyGroupNode, which in turn calls
    /// ReleaseFamilyGroupSx; the node's own memory is not freed here.
    /// </summary>
    internal static unsafe void DisposeFamilyGroupNode(ATFRevitProducer.ATFPFamilyGroup.FamilyGroupNode* _Func)
    {
        DestroyFamilyGroupNode((ATFRevitProducer.ATFPFamilyGroup.FamilyGroupNode*)_Func);
    }


    internal static unsafe ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeA* PassCategoryNodeA(ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeA* _Val)
    {
        ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeA* result;

        result = _Val;
        return result;
    }

    /// <summary>
    /// Destroys a type-A category node in place via DestroyCategoryNodeA and
    /// ReleaseCategoryGroupSw, without releasing its memory.
    /// </summary>
    internal static unsafe void DisposeCategoryNodeA(ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeA* _Func)
    {
        DestroyCategoryNodeA((ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeA*)_Func);
    }


    internal static unsafe ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeB* PassCategoryNodeB(ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeB* _Val)
    {
        ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeB* result;

        result = _Val;
        return result;
    }

    /// <summary>
    /// Destroys a type-B category node in place via DestroyCategoryNodeB and
    /// ReleaseCategoryGroupSv, without releasing its memory.
    /// </summary>
    internal static unsafe void DisposeCategoryNodeB(ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeB* _Func)
    {
        DestroyCategoryNodeB((ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeB*)_Func);
    }


    /// <summary>
    /// Exchange for 56_92 nodes with a void** source; the old pointer is returned and the source is
    /// not modified.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock56_92* SwapVectorNodeCPointer(NativeStd.NativeBlock56_92** _Val, void** _New_val)
    {
        NativeStd.NativeBlock56_92* result;
        NativeStd.NativeBlock56_92* _Result;
        NativeStd.NativeBlock56_92* _Ptr;

        _Ptr = *_Val;
        *_Val = (NativeStd.NativeBlock56_92*)*_New_val;
        _Result = _Ptr;
        result = _Result;
        return result;
    }

    internal static unsafe NativeStd.WordBlock* PassWordBlock(NativeStd.WordBlock* b)
    {
        return b;
    }

    /// <summary>
    /// Two-stage delete. It first releases the GC string handle held in the cell, then returns the
    /// cell's 16 bytes through delete only when bit 0 of A_0 is set. Example: A_0 = 1 frees the
    /// memory, while A_0 = 0, as DestroyChildBuffer passes, only clears the handle. The pointer is
    /// returned in both cases, but after freeing it must not be dereferenced.
    /// </summary>
    internal static unsafe void* DeleteChildBuffer(NativeStd.GridCell* b, uint A_0)
    {
        ClearChildBuffer((NativeStd.GridCell*)b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 16ul);
        }
        return b;
    }

    /// <summary>
    /// Same two-stage delete for a RowCell: its element handle is always freed, and the 16 bytes
    /// are released only when bit 0 of A_0 is set.
    /// </summary>
    internal static unsafe void* DeleteChildBufferB(NativeStd.RowCell* b, uint A_0)
    {
        ClearChildBufferB((NativeStd.RowCell*)b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 16ul);
        }
        return b;
    }

    /// <summary>
    /// Views the start of the cell as its GC-root string and frees that handle; the cell memory
    /// itself is untouched.
    /// </summary>
    internal static unsafe void ClearChildBuffer(NativeStd.GridCell* b)
    {
        FreeGcHandleString((msclr.GcRootString*)b);
    }

    /// <summary>
    /// Views the start of the row cell as its GC-root element handle and frees it, leaving the cell
    /// memory in place.
    /// </summary>
    internal static unsafe void ClearChildBufferB(NativeStd.RowCell* b)
    {
        FreeGcHandle((msclr.GcRootElementType*)b);
    }

    /// <summary>
    /// Ignores the comparer object b and yields Utf8StringLess(_Left, _Right). Equal strings
    /// therefore compare false in both directions, and any ordering built on this treats them as
    /// equivalent.
    /// </summary>
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareUtf8Strings(NativeStd.StringComparerPair* b, ATF.UTF8String* _Left, ATF.UTF8String* _Right)
    {
        bool result;
        bool _Result;

        _Result = Utf8StringLess((ATF.UTF8String*)_Left, (ATF.UTF8String*)_Right);
        result = (bool)_Result;
        return result;
    }

    /// <summary>
    /// Builds the optional's value in place from the UTF-8 string by passing the same address down
    /// ConstructOptionalImplA, ConstructOptionalJ and ConstructOptionalStorageK. Each layer returns
    /// its own pointer, so the caller gets back b.
    /// </summary>
    internal static unsafe NativeStd.OptionalHolderA* ConstructOptionalA(NativeStd.OptionalHolderA* b, NativeStd.in_place_t __param0, ATF.UTF8String* __param1)
    {
        ConstructOptionalImplA((NativeStd.OptionalHolderAImpl*)b, __param0, (ATF.UTF8String*)__param1);
        return b;
    }

    /// <summary>
    /// Second optional family: the same address goes through ConstructOptionalImplB,
    /// ConstructOptionalM and ConstructOptionalStorageO, and b is returned.
    /// </summary>
    internal static unsafe NativeStd.OptionalHolderB* ConstructOptionalB(NativeStd.OptionalHolderB* b, NativeStd.InPlaceTagB __param0, ATF.UTF8String* __param1)
    {
        ConstructOptionalImplB((NativeStd.OptionalHolderBImpl*)b, __param0, (ATF.UTF8String*)__param1);
        return b;
    }

    internal static unsafe NativeStd.NativeBlock56_92** PassVectorNodeCArgB(NativeStd.NativeBlock56_92** _Arg)
    {
        NativeStd.NativeBlock56_92** result;

        result = _Arg;
        return result;
    }

    internal static unsafe void AssignVectorNodeC(NativeStd.NativeBlock56_92** _Obj, NativeStd.NativeBlock56_92** b)
    {
        *((NativeStd.NativeBlock56_92**)@new(8ul, GetVectorNodeCAddress((NativeStd.NativeBlock56_92**)PassVectorNodeCRef(_Obj)))) = *PassVectorNodeCArgB((NativeStd.NativeBlock56_92**)b);
    }


    internal static unsafe NativeStd.NativeBlock56_92** PassVectorNodeCArgC(NativeStd.NativeBlock56_92** _Arg)
    {
        NativeStd.NativeBlock56_92** result;

        result = _Arg;
        return result;
    }

    internal static unsafe NativeStd.NativeBlock48_103** PassVectorNodeArgB(NativeStd.NativeBlock48_103** _Arg)
    {
        NativeStd.NativeBlock48_103** result;

        result = _Arg;
        return result;
    }

    /// <summary>
    /// Constructs a RowCell at _Ptr from a GC-root element handle and a tag. The allocator is
    /// unused, and both arguments pass through their Forward helpers before ConstructRowCell
    /// receives them.
    /// </summary>
    internal static unsafe void ConstructChildBufferEntry(NativeStd.ChildAllocatorB* __unnamed000, NativeStd.RowCell* _Ptr, msclr.GcRootElementType* b, NativeStd.PlainTag* c)
    {
        void* _Where;
        NativeStd.PlainTag* _Arg2_ref_tmp_temp;
        msclr.GcRootElementType* _Arg1_ref_tmp_temp;

        // The size 16 matches what DeleteChildBufferB frees, so a cell built here can later be
        // released by that method with flag 1.
        _Where = @new(16ul, _Ptr);
        _Arg1_ref_tmp_temp = ForwardGcRootElementType((msclr.GcRootElementType*)b);
        _Arg2_ref_tmp_temp = ForwardPlainTag((NativeStd.PlainTag*)c);
        ConstructRowCell((NativeStd.RowCell*)_Where, (msclr.GcRootElementType*)_Arg1_ref_tmp_temp, (NativeStd.PlainTag*)_Arg2_ref_tmp_temp);
    }

    internal static unsafe void AssignVectorNodeA(NativeStd.NativeBlock48_103** _Obj, NativeStd.NativeBlock48_103** b)
    {
        *((NativeStd.NativeBlock48_103**)@new(8ul, GetVectorNodeAAddress((NativeStd.NativeBlock48_103**)PassVectorNodeARef(_Obj)))) = *PassVectorNodeArgB((NativeStd.NativeBlock48_103**)b);
    }


    internal static unsafe NativeStd.NativeBlock48_103** PassVectorNodeArgC(NativeStd.NativeBlock48_103** _Arg)
    {
        NativeStd.NativeBlock48_103** result;

        result = _Arg;
        return result;
    }

    internal static unsafe NativeStd.NativeBlock48_106** PassVectorNodeBArgB(NativeStd.NativeBlock48_106** _Arg)
    {
        NativeStd.NativeBlock48_106** result;

        result = _Arg;
        return result;
    }

    /// <summary>
    /// Grid-cell twin of ConstructChildBufferEntry: places a 16-byte GridCell at _Ptr, built from a
    /// forwarded GC-root string and MetaTag.
    /// </summary>
    internal static unsafe void ConstructChildBufferPair(NativeStd.ChildAllocatorA* __unnamed000, NativeStd.GridCell* _Ptr, msclr.GcRootString* b, NativeStd.MetaTag* c)
    {
        void* _Where;
        NativeStd.MetaTag* _Arg2_ref_tmp_temp;
        msclr.GcRootString* _Arg1_ref_tmp_temp;

        _Where = @new(16ul, _Ptr);
        _Arg1_ref_tmp_temp = ForwardGcRootString((msclr.GcRootString*)b);
        _Arg2_ref_tmp_temp = ForwardMetaTag((NativeStd.MetaTag*)c);
        ConstructGridCell((NativeStd.GridCell*)_Where, (msclr.GcRootString*)_Arg1_ref_tmp_temp, (NativeStd.MetaTag*)_Arg2_ref_tmp_temp);
    }

    /// <summary>
    /// Slot assignment for 48_106 nodes, copying the pointer in *b into _Obj the same way as the
    /// other Assign methods.
    /// </summary>
    internal static unsafe void AssignVectorNodeB(NativeStd.NativeBlock48_106** _Obj, NativeStd.NativeBlock48_106** b)
    {
        *((NativeStd.NativeBlock48_106**)@new(8ul, GetVectorNodeBAddress((NativeStd.NativeBlock48_106**)PassVectorNodeBRef(_Obj)))) = *PassVectorNodeBArgB((NativeStd.NativeBlock48_106**)b);
    }


    internal static unsafe NativeStd.NativeBlock48_106** PassVectorNodeBArgC(NativeStd.NativeBlock48_106** _Arg)
    {
        NativeStd.NativeBlock48_106** result;

        result = _Arg;
        return result;
    }

    internal static unsafe void* GetIdSetAddress(ATF.IdSet* _It)
    {
        void* result;

        result = _It;
        return result;
    }

    /// <summary>
    /// Destruction of a family-group node consists only of ReleaseFamilyGroupSx on the same
    /// address.
    /// </summary>
    internal static unsafe void DestroyFamilyGroupNode(ATFRevitProducer.ATFPFamilyGroup.FamilyGroupNode* _Obj)
    {
        ReleaseFamilyGroupSx((ATFRevitProducer.ATFPFamilyGroup.FamilyGroupNode*)_Obj);
    }

    internal static unsafe ATFRevitProducer.ATFPFamilyGroup.FamilyGroupNode* PassFamilyGroupNodeC(ATFRevitProducer.ATFPFamilyGroup.FamilyGroupNode* _Arg)
    {
        ATFRevitProducer.ATFPFamilyGroup.FamilyGroupNode* result;

        result = _Arg;
        return result;
    }

    /// <summary>
    /// Destruction of a type-A category node consists only of ReleaseCategoryGroupSw.
    /// </summary>
    internal static unsafe void DestroyCategoryNodeA(ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeA* _Obj)
    {
        ReleaseCategoryGroupSw((ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeA*)_Obj);
    }

    internal static unsafe ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeA* PassCategoryNodeC(ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeA* _Arg)
    {
        ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeA* result;

        result = _Arg;
        return result;
    }

    /// <summary>
    /// Destruction of a type-B category node consists only of ReleaseCategoryGroupSv.
    /// </summary>
    internal static unsafe void DestroyCategoryNodeB(ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeB* _Obj)
    {
        ReleaseCategoryGroupSv((ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeB*)_Obj);
    }

    internal static unsafe ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeB* PassCategoryNodeD(ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeB* _Arg)
    {
        ATFRevitProducer.ATFPCategoryGroup.CategoryGroupNodeB* result;

        result = _Arg;
        return result;
    }

    internal static unsafe sbyte* PassSbytePointer(sbyte* _Arg)
    {
        sbyte* result;

        result = _Arg;
        return result;
    }

    /// <summary>
    /// Middle step of the first optional chain: reinterprets the same address as OptionalHolderJ
    /// and continues construction there.
    /// </summary>
    internal static unsafe NativeStd.OptionalHolderAImpl* ConstructOptionalImplA(NativeStd.OptionalHolderAImpl* b, NativeStd.in_place_t __param0, ATF.UTF8String* __param1)
    {
        ConstructOptionalJ((NativeStd.OptionalHolderJ*)b, __param0, (ATF.UTF8String*)__param1);
        return b;
    }

    /// <summary>
    /// Middle step of the second optional chain, continuing at OptionalHolderM on the same address.
    /// </summary>
    internal static unsafe NativeStd.OptionalHolderBImpl* ConstructOptionalImplB(NativeStd.OptionalHolderBImpl* b, NativeStd.InPlaceTagB __param0, ATF.UTF8String* __param1)
    {
        ConstructOptionalM((NativeStd.OptionalHolderM*)b, __param0, (ATF.UTF8String*)__param1);
        return b;
    }

    /// <summary>
    /// Copies a GC root by target. It reads the 8-byte handle stored at r, allocates a fresh handle
    /// to the same managed object, and stores that handle at b. Afterwards b and r hold separate
    /// handles, so freeing one through FreeGcHandle leaves the other usable.
    /// </summary>
    internal static unsafe msclr.GcRootElementType* AssignGCHandleA(msclr.GcRootElementType* b, msclr.GcRootElementType* r)
    {
        GCHandle source;
        IntPtr copy;

        // The explicit IntPtr-to-GCHandle conversion throws InvalidOperationException when the
        // stored value is zero, so r must hold a live handle.
        source = (GCHandle)new IntPtr(*(long*)r);
        // GCHandle.Alloc without a type creates a Normal handle, which keeps the target alive
        // until the handle is freed; a null target is accepted.
        copy = (IntPtr)GCHandle.Alloc(source.Target);
        *(void**)b = copy.ToPointer();
        return b;
    }

    /// <summary>
    /// Same handle copy for GC-root strings: a new Normal handle to r's target is written into b.
    /// </summary>
    internal static unsafe msclr.GcRootString* AssignGCHandleB(msclr.GcRootString* b, msclr.GcRootString* r)
    {
        GCHandle source;
        IntPtr copy;

        source = (GCHandle)new IntPtr(*(long*)r);
        copy = (IntPtr)GCHandle.Alloc(source.Target);
        *(void**)b = copy.ToPointer();
        return b;
    }

    /// <summary>
    /// Final optional step for the first chain before ConstructOptionalStorageK builds the value at
    /// the same address.
    /// </summary>
    internal static unsafe NativeStd.OptionalHolderJ* ConstructOptionalJ(NativeStd.OptionalHolderJ* b, NativeStd.in_place_t __param0, ATF.UTF8String* __param1)
    {
        ConstructOptionalStorageK((NativeStd.OptionalStorageK*)b, __param0, (ATF.UTF8String*)__param1);
        return b;
    }

    /// <summary>
    /// Final optional step for the second chain before ConstructOptionalStorageO builds the value.
    /// </summary>
    internal static unsafe NativeStd.OptionalHolderM* ConstructOptionalM(NativeStd.OptionalHolderM* b, NativeStd.InPlaceTagB __param0, ATF.UTF8String* __param1)
    {
        ConstructOptionalStorageO((NativeStd.OptionalStorageO*)b, __param0, (ATF.UTF8String*)__param1);
        return b;
    }

    /// <summary>
    /// Treats the holder's start as a UTF8String and copies c into it with CopyUtf8String; the tag
    /// argument only selects this constructor.
    /// </summary>
    internal static unsafe NativeStd.StringHolder* ConstructStringHolder(NativeStd.StringHolder* b, NativeStd.InPlaceTagC __unnamed000, ATF.UTF8String* c)
    {
        CopyUtf8String((ATF.UTF8String*)b, (ATF.UTF8String*)c);
        return b;
    }

    /// <summary>
    /// Allocates nothing: the size and tag are ignored and the given address is returned, so the
    /// caller constructs the object in memory it already owns.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, CrtDetails.__clr_placement_new_t __unnamed002)
    {
        void* result;

        result = _Where;
        return result;
    }

    /// <summary>
    /// Destroys the instance, then frees its 224 bytes only when bit 0 of A_0 is set.
    /// ReleaseInstancePair always passes 1, so instances released through a pair slot are both
    /// destroyed and freed.
    /// </summary>
    internal static unsafe void* DeleteInstance(ATFRevitProducer.ATFPInstance* b, uint A_0)
    {
        DestroyInstance((ATFRevitProducer.ATFPInstance*)b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 224ul);
        }
        return b;
    }

    /// <summary>
    /// Detail-node destruction runs down a chain of casts on one address: A goes to B, which goes
    /// to C.
    /// </summary>
    internal static unsafe void DestroyDetailNodeA(Detail.DetailNodeA* b)
    {
        DestroyDetailNodeB((Detail.DetailNodeB*)b);
    }

    internal static unsafe void DestroyDetailNodeB(Detail.DetailNodeB* b)
    {
        DestroyDetailNodeC((Detail.DetailNodeC*)b);
    }

    /// <summary>
    /// Releases the instance owned by a pair slot whose first 8 bytes hold an ATFPInstance pointer.
    /// A zero word, as written by InitPairB, means there is nothing to free. Otherwise the slot is
    /// viewed as its owner type and ReleaseInstancePair deletes and frees the instance. The word is
    /// not reset afterwards, so the slot must not be cleared twice.
    /// </summary>
    internal static unsafe void ClearPairA(NativeStd.TwigLink* b)
    {
        NativeStd.PartChildPairC* _Func;

        if (*(long*)b != 0L)
        {
            _Func = CastPairToOwner((NativeStd.PartChildPairB*)b);
            ReleaseInstancePair((NativeStd.PartChildPairC*)_Func, *(ATFRevitProducer.ATFPInstance**)b);
        }
    }

    /// <summary>
    /// Never reads the node: it always sets *lengthUnit to LengthUnit and reports the value as
    /// specified.
    /// </summary>
    internal static unsafe ATF.IsValueSpecifiedEnum GetLengthUnitSpecified(Detail.DetailNodeB* b, ATF.UnitTypeEnum* lengthUnit)
    {
        ATF.IsValueSpecifiedEnum result;

        *lengthUnit = ATF.UnitTypeEnum.LengthUnit;
        result = ATF.IsValueSpecifiedEnum.ValueSpecified;
        return result;
    }

    internal static unsafe NativeStd.PartChildPairC* CastPairToOwner(NativeStd.PartChildPairB* b)
    {
        NativeStd.PartChildPairC* result;

        result = (NativeStd.PartChildPairC*)b;
        return result;
    }

    /// <summary>
    /// A null pointer means an empty slot and is skipped. Otherwise DeleteInstance runs with flag
    /// 1, so the destructor runs and the 224 bytes are freed. The owner argument b is unused.
    /// </summary>
    internal static unsafe void ReleaseInstancePair(NativeStd.PartChildPairC* b, ATFRevitProducer.ATFPInstance* _Ptr)
    {
        ATFRevitProducer.ATFPInstance* _H;

        _H = _Ptr;
        if (_H != null)
        {
            DeleteInstance((ATFRevitProducer.ATFPInstance*)_H, 1u);
        }
    }

    internal static unsafe ATF.Matrix3d* PassMatrix3d(ATF.Matrix3d* _Arg)
    {
        ATF.Matrix3d* result;

        result = _Arg;
        return result;
    }

    /// <summary>
    /// Empty-constructs a pair slot. A_0 is ignored, and InitPairB zeroes the 8-byte pointer so
    /// that ClearPairA later sees no owned instance.
    /// </summary>
    internal static unsafe NativeStd.TwigLink* InitPairA(NativeStd.TwigLink* b, void* A_0)
    {
        NativeStd._Zero_then_variadic_args_t _Passed_as = default(NativeStd._Zero_then_variadic_args_t);

        InitPairB((NativeStd.PartChildPairB*)b, _Passed_as);
        return b;
    }

    internal static unsafe NativeStd.PartChildPairB* InitPairB(NativeStd.PartChildPairB* b, NativeStd._Zero_then_variadic_args_t A_0)
    {
        *(long*)b = 0L;
        return b;
    }

    /// <summary>
    /// Takes ownership by copying the pointer held in *c into the slot's first 8 bytes. *c is left
    /// unchanged, so only one of the two places may later delete that instance.
    /// </summary>
    internal static unsafe NativeStd.PartChildPairB* InitPairWithInstance(NativeStd.PartChildPairB* b, NativeStd._Zero_then_variadic_args_t __unnamed000, ATFRevitProducer.ATFPInstance** c)
    {
        *(long*)b = *(long*)PassInstanceRef((ATFRevitProducer.ATFPInstance**)c);
        return b;
    }

    internal static unsafe ATFRevitProducer.ATFPInstance** PassInstanceRef(ATFRevitProducer.ATFPInstance** _Arg)
    {
        ATFRevitProducer.ATFPInstance** result;

        result = _Arg;
        return result;
    }

    /// <summary>
    /// Destroys a part-child adder and, when bit 0 of A_0 is set, frees its 16 bytes.
    /// </summary>
    internal static unsafe void* DeletePartChildAdder(Detail.ATFPPartChildAdder* b, uint A_0)
    {
        DestroyPartChildAdder((Detail.ATFPPartChildAdder*)b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 16ul);
        }
        return b;
    }

    /// <summary>
    /// Destroys a part and, when bit 0 of A_0 is set, frees its 224 bytes; ReleasePartOwner passes
    /// 1.
    /// </summary>
    internal static unsafe void* DeletePart(ATFRevitProducer.ATFPPart* b, uint A_0)
    {
        DestroyPart((ATFRevitProducer.ATFPPart*)b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 224ul);
        }
        return b;
    }

    /// <summary>
    /// Always returns null whatever part is passed, so callers must cope with a part that has no
    /// file properties.
    /// </summary>
    internal static unsafe ATF.FileProperties* NullFileProperties(ATFRevitProducer.ATFPPart* b)
    {
        ATF.FileProperties* result;

        result = null;
        return result;
    }

    /// <summary>
    /// Same pattern as ClearPairA for an owned ATFPPart: a nonzero first word is treated as the
    /// part and handed to ReleasePartOwner, which deletes and frees it.
    /// </summary>
    internal static unsafe void ClearPartSlot(NativeStd.FlagMark* b)
    {
        NativeStd.PartChildOwnerB* _Func;

        if (*(long*)b != 0L)
        {
            _Func = CastPartOwner((NativeStd.PartChildOwnerA*)b);
            ReleasePartOwner((NativeStd.PartChildOwnerB*)_Func, *(ATFRevitProducer.ATFPPart**)b);
        }
    }

    /// <summary>
    /// Same pattern for an owned ATFPPartChildAdder, released through ReleasePartChildIterator with
    /// its 16 bytes freed.
    /// </summary>
    internal static unsafe void ClearPartSlotB(NativeStd.ChromaMark* b)
    {
        NativeStd.PartChildIterator* _Func;

        if (*(long*)b != 0L)
        {
            _Func = CastPartIteratorOwner((NativeStd.PartChildIteratorOwner*)b);
            ReleasePartChildIterator((NativeStd.PartChildIterator*)_Func, *(Detail.ATFPPartChildAdder**)b);
        }
    }

    /// <summary>
    /// Views the list's own address as its storage object via CastPartStorageOwner, so both
    /// pointers name the same memory.
    /// </summary>
    internal static unsafe NativeStd.PartChildStorage* GetPartChildStorage(NativeStd.Block24Slot13* b)
    {
        NativeStd.PartChildStorage* result;

        result = CastPartStorageOwner((NativeStd.PartChildStorageOwner*)b);
        return result;
    }

    internal static unsafe void NoOpPartChildRange(NativeStd.Block24Slot13* b, ATF.PartChildId* _First, ATF.PartChildId* _Last)
    {
    }


    /// <summary>
    /// Like GetLengthUnitSpecified, ignores the node and always yields LengthUnit as a specified
    /// value.
    /// </summary>
    internal static unsafe ATF.IsValueSpecifiedEnum GetLengthUnitSpecifiedB(Detail.DetailNodeD* b, ATF.UnitTypeEnum* lengthUnit)
    {
        ATF.IsValueSpecifiedEnum result;

        *lengthUnit = ATF.UnitTypeEnum.LengthUnit;
        result = ATF.IsValueSpecifiedEnum.ValueSpecified;
        return result;
    }

    /// <summary>
    /// Chain of casts on one address: F goes to D, which goes to E.
    /// </summary>
    internal static unsafe void DestroyDetailNodeF(Detail.DetailNodeF* b)
    {
        DestroyDetailNodeD((Detail.DetailNodeD*)b);
    }

    internal static unsafe void DestroyDetailNodeD(Detail.DetailNodeD* b)
    {
        DestroyDetailNodeE((Detail.DetailNodeE*)b);
    }

    internal static unsafe NativeStd.PartChildOwnerB* CastPartOwner(NativeStd.PartChildOwnerA* b)
    {
        NativeStd.PartChildOwnerB* result;

        result = (NativeStd.PartChildOwnerB*)b;
        return result;
    }

    /// <summary>
    /// A null part is skipped; otherwise DeletePart runs with flag 1, destroying the part and
    /// freeing its 224 bytes. The owner argument is unused.
    /// </summary>
    internal static unsafe void ReleasePartOwner(NativeStd.PartChildOwnerB* b, ATFRevitProducer.ATFPPart* _Ptr)
    {
        ATFRevitProducer.ATFPPart* _H;

        _H = _Ptr;
        if (_H != null)
        {
            DeletePart((ATFRevitProducer.ATFPPart*)_H, 1u);
        }
    }

    internal static unsafe NativeStd.PartChildIterator* CastPartIteratorOwner(NativeStd.PartChildIteratorOwner* b)
    {
        NativeStd.PartChildIterator* result;

        result = (NativeStd.PartChildIterator*)b;
        return result;
    }

    /// <summary>
    /// A null adder is skipped; otherwise DeletePartChildAdder runs with flag 1, so its 16 bytes
    /// are freed after destruction.
    /// </summary>
    internal static unsafe void ReleasePartChildIterator(NativeStd.PartChildIterator* b, Detail.ATFPPartChildAdder* _Ptr)
    {
        Detail.ATFPPartChildAdder* _H;

        _H = _Ptr;
        if (_H != null)
        {
            DeletePartChildAdder((Detail.ATFPPartChildAdder*)_H, 1u);
        }
    }

    internal static unsafe NativeStd.PartChildStorage* CastPartStorageOwner(NativeStd.PartChildStorageOwner* b)
    {
        NativeStd.PartChildStorage* result;

        result = (NativeStd.PartChildStorage*)b;
        return result;
    }

    /// <summary>
    /// Resetting the list is delegated entirely to TidyPartChildList on the same address.
    /// </summary>
    internal static unsafe void ResetPartChildList(NativeStd.Block24Slot13* b)
    {
        TidyPartChildList((NativeStd.Block24Slot13*)b);
    }

    /// <summary>
    /// Destroys the ids between _First and _Last using the list's storage object; the array memory
    /// itself is not released here.
    /// </summary>
    internal static unsafe void ErasePartChildRange(NativeStd.Block24Slot13* b, ATF.PartChildId* _First, ATF.PartChildId* _Last)
    {
        DestroyPartChildRange((ATF.PartChildId*)_First, (ATF.PartChildId*)_Last, (NativeStd.PartChildStorage*)GetPartChildStorage((NativeStd.Block24Slot13*)b));
    }

    /// <summary>
    /// Frees _Count ids of 16 bytes each; for example, 3 ids release 48 bytes. The count must match
    /// the one used when the array was allocated. The storage argument b is unused.
    /// </summary>
    internal static unsafe void DeallocatePartChildren(NativeStd.PartChildStorage* b, ATF.PartChildId* _Ptr, ulong _Count)
    {
        DeallocateBytes(_Ptr, _Count * 16ul);
    }

    internal static unsafe ATF.IGeometry** PassGeometryRef(ATF.IGeometry** _Arg)
    {
        ATF.IGeometry** result;

        result = _Arg;
        return result;
    }

    internal static unsafe ATF.PartChildId* PassPartChildId(ATF.PartChildId* _Ptr)
    {
        ATF.PartChildId* result;

        result = _Ptr;
        return result;
    }

    internal static unsafe NativeStd.PartChildIterator* CastPartChildSlot(NativeStd.ChromaMark* b)
    {
        NativeStd.PartChildIterator* result;

        result = CastPartIteratorOwner((NativeStd.PartChildIteratorOwner*)b);
        return result;
    }

    /// <summary>
    /// Chooses a new capacity for the part-child array from the value returned by
    /// PartChildCapacity, the bound returned by MaxPartChildSize, and the requested _Newsize. It
    /// grows by half, takes _Newsize if that is larger, and never exceeds the bound.
    /// </summary>
    internal static unsafe ulong GrowPartChildCapacity(NativeStd.Block24Slot13* b, ulong _Newsize)
    {
        ulong result;
        ulong _Size;
        ulong _Ty;
        ulong _Oldcapacity;

        _Size = PartChildCapacity((NativeStd.Block24Slot13*)b);
        _Oldcapacity = MaxPartChildSize((NativeStd.Block24Slot13*)b);
        // The test is written as a subtraction so that the 1.5x sum is never formed when it would
        // pass the bound. In that case the bound itself is returned. Example: with 800 and a bound
        // of 1000, 800 > 1000 - 400 = 600, so the result is 1000.
        if (_Size > _Oldcapacity - (_Size >> 1))
        {
            result = _Oldcapacity;
        }
        else
        {
            // Normal growth is by half: 10 becomes 15. A larger request, such as 20, wins; with 12
            // the result stays 15. Starting from 0 the growth is 0, so _Newsize is used.
            _Ty = _Size + (_Size >> 1);
            if (_Ty < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = _Ty;
            }
        }
        return result;
    }

    /// <summary>
    /// Moves the ids between _First and _Last into raw memory at _Dest using the list's storage,
    /// and returns whatever UninitializedMovePartChildren returns.
    /// </summary>
    internal static unsafe ATF.PartChildId* MovePartChildren(NativeStd.Block24Slot13* b, ATF.PartChildId* _First, ATF.PartChildId* _Last, ATF.PartChildId* _Dest)
    {
        ATF.PartChildId* result;

        result = (ATF.PartChildId*)UninitializedMovePartChildren((ATF.PartChildId*)_First, (ATF.PartChildId*)_Last, (ATF.PartChildId*)_Dest, (NativeStd.PartChildStorage*)GetPartChildStorage((NativeStd.Block24Slot13*)b));
        return result;
    }

    /// <summary>
    /// The byte count comes from ComputeFileChildBytes(_Count); the storage argument b is unused.
    /// </summary>
    internal static unsafe ATF.PartChildId* AllocatePartChildren(NativeStd.PartChildStorage* b, ulong _Count)
    {
        ATF.PartChildId* result;

        result = (ATF.PartChildId*)AllocateBytes(ComputeFileChildBytes(_Count));
        return result;
    }

    /// <summary>
    /// Another view of the list address as its storage, obtained through CastPartStorage instead of
    /// CastPartStorageOwner.
    /// </summary>
    internal static unsafe NativeStd.PartChildStorage* GetPartChildStorageB(NativeStd.Block24Slot13* b)
    {
        NativeStd.PartChildStorage* result;

        result = CastPartStorage((NativeStd.PartChildStorageOwner*)b);
        return result;
    }

    /// <summary>
    /// Performs the same move as MovePartChildren but discards the returned pointer; the tag only
    /// selects this overload.
    /// </summary>
    internal static unsafe void MovePartChildrenUnchecked(NativeStd.Block24Slot13* b, ATF.PartChildId* _First, ATF.PartChildId* _Last, ATF.PartChildId* _Dest, NativeStd.MoveTag __unnamed003)
    {
        UninitializedMovePartChildren((ATF.PartChildId*)_First, (ATF.PartChildId*)_Last, (ATF.PartChildId*)_Dest, (NativeStd.PartChildStorage*)GetPartChildStorage((NativeStd.Block24Slot13*)b));
    }

    /// <summary>
    /// The bound is ulong.MaxValue / 16 with integer division, which is 2^60 - 1. Any count up to
    /// it, multiplied by the 16-byte id size used in DeallocatePartChildren, still fits in a ulong.
    /// </summary>
    internal static unsafe ulong MaxPartChildCount(NativeStd.PartChildStorage* A_0)
    {
        ulong result;

        result = 1152921504606846975ul;
        return result;
    }

    internal static unsafe NativeStd.PartChildStorage* CastPartStorage(NativeStd.PartChildStorageOwner* b)
    {
        NativeStd.PartChildStorage* result;

        result = (NativeStd.PartChildStorage*)b;
        return result;
    }

    internal static unsafe NativeStd.Block24Slot13** PassPartChildListRef(NativeStd.Block24Slot13** _Arg)
    {
        NativeStd.Block24Slot13** result;

        result = _Arg;
        return result;
    }

    internal static unsafe NativeStd.PartChildIterator* PassPartChildIterator(NativeStd.PartChildIterator* _Arg)
    {
        NativeStd.PartChildIterator* result;

        result = _Arg;
        return result;
    }

    /// <summary>
    /// InitPairHolderBase leaves the memory untouched, and _Val1 is not stored. Only the holder's
    /// first 8 bytes are written, receiving the adder pointer copied from *c.
    /// </summary>
    internal static unsafe NativeStd.PairHolder* ConstructPairHolder(NativeStd.PairHolder* b, NativeStd._One_then_variadic_args_t __unnamed000, NativeStd.PartChildIterator* _Val1, Detail.ATFPPartChildAdder** c)
    {
        InitPairHolderBase((NativeStd.PairHolderBase*)b, PassPartChildIterator((NativeStd.PartChildIterator*)_Val1));
        *(long*)b = *(long*)PassPartChildAdderRef((Detail.ATFPPartChildAdder**)c);
        return b;
    }

    /// <summary>
    /// Stores the part pointer copied from *c as the slot's first word, which ClearPartSlot later
    /// reads to delete the part; *c is not cleared.
    /// </summary>
    internal static unsafe NativeStd.PartChildOwnerA* InitPartOwner(NativeStd.PartChildOwnerA* b, NativeStd._Zero_then_variadic_args_t __unnamed000, ATFRevitProducer.ATFPPart** c)
    {
        *(long*)b = *(long*)PassPartRef((ATFRevitProducer.ATFPPart**)c);
        return b;
    }

    /// <summary>
    /// Exchange for adder pointers: the void** source is cast and stored, and the adder previously
    /// in *_Val is returned for the caller to dispose of.
    /// </summary>
    internal static unsafe Detail.ATFPPartChildAdder* SwapPartChildAdder(Detail.ATFPPartChildAdder** _Val, void** _New_val)
    {
        Detail.ATFPPartChildAdder* result;
        Detail.ATFPPartChildAdder* _Result;
        Detail.ATFPPartChildAdder* _Ptr;

        _Ptr = *_Val;
        *_Val = (Detail.ATFPPartChildAdder*)*_New_val;
        _Result = _Ptr;
        result = _Result;
        return result;
    }

    /// <summary>
    /// Reads the id pointer stored at _It, turning an iterator slot into the element address.
    /// </summary>
    internal static unsafe ATF.PartChildId* DereferencePartChildId(ATF.PartChildId** _It)
    {
        ATF.PartChildId* result;

        result = *_It;
        return result;
    }

    /// <summary>
    /// The result of PassPartChildStorage is discarded; only InitPartChildStorageBase initialises
    /// the memory at b.
    /// </summary>
    internal static unsafe NativeStd.PartChildStorageOwner* InitPartStorage(NativeStd.PartChildStorageOwner* b, NativeStd._Zero_then_variadic_args_t A_0)
    {
        PassPartChildStorage((NativeStd.PartChildStorage*)b);
        InitPartChildStorageBase((NativeStd.PartChildStorageBase*)b);
        return b;
    }

    internal static unsafe NativeStd.PartChildStorage* PassPartChildStorage(NativeStd.PartChildStorage* b)
    {
        return b;
    }

    internal static unsafe NativeStd.PairHolderBase* InitPairHolderBase(NativeStd.PairHolderBase* b, NativeStd.PartChildIterator* A_0)
    {
        return b;
    }

    /// <summary>
    /// Stores the adder pointer from *c as the first word, so ClearPartSlotB can later find and
    /// delete it; *c keeps its value.
    /// </summary>
    internal static unsafe NativeStd.PartChildIteratorOwner* InitPartIteratorOwner(NativeStd.PartChildIteratorOwner* b, NativeStd._Zero_then_variadic_args_t __unnamed000, Detail.ATFPPartChildAdder** c)
    {
        *(long*)b = *(long*)PassPartChildAdderRefB((Detail.ATFPPartChildAdder**)c);
        return b;
    }

    internal static unsafe Detail.ATFPPartChildAdder** PassPartChildAdderRef(Detail.ATFPPartChildAdder** _Arg)
    {
        Detail.ATFPPartChildAdder** result;

        result = _Arg;
        return result;
    }

    internal static unsafe ATFRevitProducer.ATFPPart** PassPartRef(ATFRevitProducer.ATFPPart** _Arg)
    {
        ATFRevitProducer.ATFPPart** result;

        result = _Arg;
        return result;
    }

    internal static unsafe ATF.PartChildId* PassPartChildIdB(ATF.PartChildId* _Arg)
    {
        ATF.PartChildId* result;

        result = _Arg;
        return result;
    }

    internal static unsafe Detail.ATFPPartChildAdder** PassPartChildAdderRefB(Detail.ATFPPartChildAdder** _Arg)
    {
        Detail.ATFPPartChildAdder** result;

        result = _Arg;
        return result;
    }

    internal static unsafe ATF.PartChildId* PassPartChildIdC(ATF.PartChildId* _Arg)
    {
        ATF.PartChildId* result;

        result = _Arg;
        return result;
    }

    /// <summary>
    /// Destroys an assembly-child adder and, when bit 0 of A_0 is set, frees its 16 bytes.
    /// </summary>
    internal static unsafe void* DeleteAssemblyChildAdder(Detail.ATFPAssemblyChildAdder* b, uint A_0)
    {
        DestroyAssemblyChildAdder((Detail.ATFPAssemblyChildAdder*)b);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)b, 16ul);
        }
        return b;
    }

    /// <summary>
    /// Always returns null for an assembly, just as NullFileProperties does for a part.
    /// </summary>
    internal static unsafe ATF.FileProperties* NullAssemblyFileProperties(ATFRevitProducer.ATFPAssembly* b)
    {
        ATF.FileProperties* result;

        result = null;
        return result;
    }

    /// <summary>
    /// Clears this slot by treating it as an assembly-child list and handing it to
    /// ClearAssemblyChildList.
    /// </summary>
    internal static unsafe void ClearAssemblyChildSlotC(NativeStd.AssemblyChildSlotC* b)
    {
        ClearAssemblyChildList((NativeStd.NativeBlock16_26*)b);
    }

    /// <summary>
    /// Stores the caller pointer at the start of the holder through InitAssemblyWithGroups;
    /// GetAssemblyWithGroups reads it back from the same word.
    /// </summary>
    internal static unsafe ATFRevitProducer.AssemblyWithGroupsHolder* ConstructAssemblyWithGroups(ATFRevitProducer.AssemblyWithGroupsHolder* b, ATFRevitProducer.ATFPAssemblyWithIGroups* pCaller)
    {
        InitAssemblyWithGroups((NativeStd.NodeTag*)b, (ATFRevitProducer.ATFPAssemblyWithIGroups*)pCaller);
        return b;
    }

    /// <summary>
    /// A nonzero first word marks an owned child. It is passed on as a raw 64-bit value, not a
    /// typed pointer, to ReleaseAssemblyChildOwnerB through the owner view of the slot.
    /// </summary>
    internal static unsafe void ClearAssemblyChildSlotB(NativeStd.EdgeLink* b)
    {
        NativeStd.AssemblyChildOwnerB* _Func;

        if (*(long*)b != 0L)
        {
            _Func = CastAssemblyOwnerA((NativeStd.AssemblyChildOwnerA*)b);
            ReleaseAssemblyChildOwnerB((NativeStd.AssemblyChildOwnerB*)_Func, *(long*)b);
        }
    }

    /// <summary>
    /// The nullopt tag is ignored. The same address is reset through ResetOptionalBaseA to
    /// ResetOptionalBaseE, each of which returns its own pointer, and b comes back.
    /// </summary>
    internal static unsafe NativeStd.ExtendedRecord* ConstructEmptyOptional(NativeStd.ExtendedRecord* b, NativeStd.nullopt_t A_0)
    {
        ResetOptionalBaseA((NativeStd.OptionalBaseA*)b);
        return b;
    }

    internal static unsafe NativeStd.OptionalBaseA* ResetOptionalBaseA(NativeStd.OptionalBaseA* b)
    {
        ResetOptionalBaseB((NativeStd.OptionalBaseB*)b);
        return b;
    }

    internal static unsafe NativeStd.OptionalBaseB* ResetOptionalBaseB(NativeStd.OptionalBaseB* b)
    {
        ResetOptionalBaseC((NativeStd.OptionalBaseC*)b);
        return b;
    }

    internal static unsafe NativeStd.OptionalBaseC* ResetOptionalBaseC(NativeStd.OptionalBaseC* b)
    {
        ResetOptionalBaseD((NativeStd.OptionalBaseD*)b);
        return b;
    }

    internal static unsafe NativeStd.OptionalBaseD* ResetOptionalBaseD(NativeStd.OptionalBaseD* b)
    {
        ResetOptionalBaseE((NativeStd.OptionalBaseE*)b);
        return b;
    }

    /// <summary>
    /// Same nonzero check as ClearAssemblyChildSlotB for another owner type: the raw first word
    /// goes to ReleaseAssemblyChildOwnerD.
    /// </summary>
    internal static unsafe void ClearAssemblyChildSlotA(NativeStd.SpanLink* b)
    {
        NativeStd.AssemblyChildOwnerD* _Func;

        if (*(long*)b != 0L)
        {
            _Func = CastAssemblyOwnerC((NativeStd.AssemblyChildOwnerC*)b);
            ReleaseAssemblyChildOwnerD((NativeStd.AssemblyChildOwnerD*)_Func, *(long*)b);
        }
    }

    /// <summary>
    /// Treats a nonzero first word as an owned assembly-child adder and deletes it through
    /// ReleaseAssemblyChildAdder, which frees its 16 bytes.
    /// </summary>
    internal static unsafe void ClearAssemblyChildSlotD(NativeStd.ShadeMark* b)
    {
        NativeStd.AssemblyChildOwnerF* _Func;

        if (*(long*)b != 0L)
        {
            _Func = CastAssemblyOwnerE((NativeStd.AssemblyChildOwnerE*)b);
            ReleaseAssemblyChildAdder((NativeStd.AssemblyChildOwnerF*)_Func, *(Detail.ATFPAssemblyChildAdder**)b);
        }
    }

    /// <summary>
    /// Views the container address as its assembly-child storage, so the two pointers are equal.
    /// </summary>
    internal static unsafe NativeStd.AssemblyChildStorageB* GetAssemblyChildStorage(NativeStd.Block24Slot11* b)
    {
        NativeStd.AssemblyChildStorageB* result;

        result = CastAssemblyStorageB((NativeStd.AssemblyChildStorageOwnerB*)b);
        return result;
    }

    internal static unsafe void NoOpAssemblyChildRange(NativeStd.Block24Slot11* b, ATF.AssemblyChildId* _First, ATF.AssemblyChildId* _Last)
    {
    }


    /// <summary>
    /// Ignores the node and always reports LengthUnit as a specified value, like the part-side
    /// versions.
    /// </summary>
    internal static unsafe ATF.IsValueSpecifiedEnum GetLengthUnitSpecifiedC(Detail.DetailNodeG* b, ATF.UnitTypeEnum* lengthUnit)
    {
        ATF.IsValueSpecifiedEnum result;

        *lengthUnit = ATF.UnitTypeEnum.LengthUnit;
        result = ATF.IsValueSpecifiedEnum.ValueSpecified;
        return result;
    }

    /// <summary>
    /// Both the storage and its owner are derived from b itself, so DestroyAssemblyChildStorage
    /// receives two typed views of one address.
    /// </summary>
    internal static unsafe void ClearAssemblyChildList(NativeStd.NativeBlock16_26* b)
    {
        NativeStd.AssemblyChildStorage* storage;

        storage = GetAssemblyChildStorageB((NativeStd.NativeBlock16_26*)b);
        DestroyAssemblyChildStorage((NativeStd.AssemblyChildStorage*)storage, (NativeStd.AssemblyChildStorageOwner*)GetAssemblyChildStorageOwner((NativeStd.NativeBlock16_26*)b));
    }

    internal static unsafe void NoOpGroupDetail(ATFRevitProducer.Group.Detail.GroupDetailScope.GroupDetailNode* b)
    {
    }

    internal static unsafe void DestroyDetailNodeI(Detail.DetailNodeI* b)
    {
        DestroyDetailNodeG((Detail.DetailNodeG*)b);
    }

    internal static unsafe void DestroyDetailNodeG(Detail.DetailNodeG* b)
    {
        DestroyDetailNodeH((Detail.DetailNodeH*)b);
    }

    /// <summary>
    /// Returns the assembly pointer stored in the holder's first word, the one
    /// InitAssemblyWithGroups wrote.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPAssemblyWithIGroups* GetAssemblyWithGroups(ATFRevitProducer.AssemblyWithGroupsHolder* b)
    {
        ATFRevitProducer.ATFPAssemblyWithIGroups* result;

        result = GetAssemblyWithGroupsValue((NativeStd.NodeTag*)b);
        return result;
    }

    internal static unsafe NativeStd.AssemblyChildOwnerB* CastAssemblyOwnerA(NativeStd.AssemblyChildOwnerA* b)
    {
        NativeStd.AssemblyChildOwnerB* result;

        result = (NativeStd.AssemblyChildOwnerB*)b;
        return result;
    }

    internal static unsafe NativeStd.AssemblyChildOwnerD* CastAssemblyOwnerC(NativeStd.AssemblyChildOwnerC* b)
    {
        NativeStd.AssemblyChildOwnerD* result;

        result = (NativeStd.AssemblyChildOwnerD*)b;
        return result;
    }

    internal static unsafe NativeStd.AssemblyChildOwnerF* CastAssemblyOwnerE(NativeStd.AssemblyChildOwnerE* b)
    {
        NativeStd.AssemblyChildOwnerF* result;

        result = (NativeStd.AssemblyChildOwnerF*)b;
        return result;
    }

    /// <summary>
    /// A null adder is skipped; otherwise it is destroyed and its 16 bytes are freed through
    /// DeleteAssemblyChildAdder with flag 1.
    /// </summary>
    internal static unsafe void ReleaseAssemblyChildAdder(NativeStd.AssemblyChildOwnerF* b, Detail.ATFPAssemblyChildAdder* _Ptr)
    {
        Detail.ATFPAssemblyChildAdder* _H;

        _H = _Ptr;
        if (_H != null)
        {
            DeleteAssemblyChildAdder((Detail.ATFPAssemblyChildAdder*)_H, 1u);
        }
    }

    internal static unsafe NativeStd.AssemblyChildStorageB* CastAssemblyStorageB(NativeStd.AssemblyChildStorageOwnerB* b)
    {
        NativeStd.AssemblyChildStorageB* result;

        result = (NativeStd.AssemblyChildStorageB*)b;
        return result;
    }

    /// <summary>
    /// Resetting the container is delegated entirely to TidyAssemblyChildContainer.
    /// </summary>
    internal static unsafe void ResetAssemblyChildContainer(NativeStd.Block24Slot11* b)
    {
        TidyAssemblyChildContainer((NativeStd.Block24Slot11*)b);
    }

    internal static unsafe NativeStd.AssemblyChildStorage* GetAssemblyChildStorageB(NativeStd.NativeBlock16_26* b)
    {
        NativeStd.AssemblyChildStorage* result;

        result = PassAssemblyChildStorage((NativeStd.AssemblyChildStorage*)b);
        return result;
    }

    internal static unsafe NativeStd.AssemblyChildStorageOwner* GetAssemblyChildStorageOwner(NativeStd.NativeBlock16_26* b)
    {
        NativeStd.AssemblyChildStorageOwner* result;

        result = CastAssemblyStorageOwnerC((NativeStd.AssemblyChildStorageOwnerC*)b);
        return result;
    }

    internal static unsafe NativeStd.AssemblyChildStorageOwner* CastAssemblyStorageOwnerC(NativeStd.AssemblyChildStorageOwnerC* b)
    {
        NativeStd.AssemblyChildStorageOwner* result;

        result = (NativeStd.AssemblyChildStorageOwner*)b;
        return result;
    }

    /// <summary>
    /// Reads the first 8 bytes of the tag as the stored assembly pointer.
    /// </summary>
    internal static unsafe ATFRevitProducer.ATFPAssemblyWithIGroups* GetAssemblyWithGroupsValue(NativeStd.NodeTag* b)
    {
        ATFRevitProducer.ATFPAssemblyWithIGroups* result;

        result = *(ATFRevitProducer.ATFPAssemblyWithIGroups**)b;
        return result;
    }

    /// <summary>
    /// Destroys the assembly-child ids between _First and _Last using the container's storage view;
    /// the array memory itself is kept.
    /// </summary>
    internal static unsafe void EraseAssemblyChildRange(NativeStd.Block24Slot11* b, ATF.AssemblyChildId* _First, ATF.AssemblyChildId* _Last)
    {
        DestroyAssemblyChildRange((ATF.AssemblyChildId*)_First, (ATF.AssemblyChildId*)_Last, GetAssemblyChildStorage((NativeStd.Block24Slot11*)b));
    }

    /// <summary>
    /// Frees _Count ids of 16 bytes each; for example, 5 ids release 80 bytes. The count must match
    /// the allocation.
    /// </summary>
    internal static unsafe void DeallocateAssemblyChildren(NativeStd.AssemblyChildStorageB* b, ATF.AssemblyChildId* _Ptr, ulong _Count)
    {
        DeallocateBytes(_Ptr, _Count * 16ul);
    }

    internal static unsafe ATF.AssemblyChildId* PassAssemblyChildId(ATF.AssemblyChildId* _Ptr)
    {
        ATF.AssemblyChildId* result;

        result = _Ptr;
        return result;
    }

    internal static unsafe ATF.IInstance** PassInstanceInterfaceRef(ATF.IInstance** _Arg)
    {
        ATF.IInstance** result;

        result = _Arg;
        return result;
    }

    /// <summary>
    /// The word is zeroed first and then overwritten with the pointer ForwardAssemblyWithGroups
    /// returns for _Val, so the final content is that pointer.
    /// </summary>
    internal static unsafe NativeStd.NodeTag* InitAssemblyWithGroups(NativeStd.NodeTag* b, ATFRevitProducer.ATFPAssemblyWithIGroups* _Val)
    {
        *(long*)b = 0L;
        *(ATFRevitProducer.ATFPAssemblyWithIGroups**)b = ForwardAssemblyWithGroups((ATFRevitProducer.ATFPAssemblyWithIGroups*)_Val);
        return b;
    }

    internal static unsafe NativeStd.AssemblyChildStorage* PassAssemblyChildStorage(NativeStd.AssemblyChildStorage* _Val)
    {
        NativeStd.AssemblyChildStorage* result;

        result = _Val;
        return result;
    }

    /// <summary>
    /// The count argument passes through ForwardAssemblyChildCountArg, but the result is discarded
    /// and nothing from it is stored. Only InitAssemblyChildStorage initialises b, using a copy of
    /// the zero-args tag from c.
    /// </summary>
    internal static unsafe NativeStd.AssemblyChildRangeOwner* ConstructAssemblyChildRange(NativeStd.AssemblyChildRangeOwner* b, NativeStd._One_then_variadic_args_t __unnamed000, NativeStd.AssemblyChildCountArg* _Val1, NativeStd._Zero_then_variadic_args_t* c)
    {
        ForwardAssemblyChildCountArg((NativeStd.AssemblyChildCountArg*)_Val1);
        InitAssemblyChildStorage((NativeStd.AssemblyChildStorageOwnerC*)b, (NativeStd._Zero_then_variadic_args_t)(*(NativeStd._Zero_then_variadic_args_t*)ForwardZeroArgs(c)));
        return b;
    }

    internal static unsafe NativeStd.AssemblyChildOwnerF* CastAssemblyChildSlotD(NativeStd.ShadeMark* b)
    {
        NativeStd.AssemblyChildOwnerF* result;

        result = CastAssemblyOwnerE((NativeStd.AssemblyChildOwnerE*)b);
        return result;
    }

    /// <summary>
    /// Applies the same growth rule as GrowPartChildCapacity to assembly children. It grows by
    /// half, takes _Newsize if that is larger, and returns the bound from MaxAssemblyChildSize when
    /// 1.5x would pass it. Example: 10 with a request of 12 gives 15.
    /// </summary>
    internal static unsafe ulong GrowAssemblyChildCapacity(NativeStd.Block24Slot11* b, ulong _Newsize)
    {
        ulong result;
        ulong _Size;
        ulong _Ty;
        ulong _Oldcapacity;

        _Size = AssemblyChildCapacity((NativeStd.Block24Slot11*)b);
        _Oldcapacity = MaxAssemblyChildSize((NativeStd.Block24Slot11*)b);
        if (_Size > _Oldcapacity - (_Size >> 1))
        {
            result = _Oldcapacity;
        }
        else
        {
            _Ty = _Size + (_Size >> 1);
            if (_Ty < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = _Ty;
            }
        }
        return result;
    }

    /// <summary>
    /// Moves the assembly-child ids between _First and _Last into raw memory at _Dest and returns
    /// whatever UninitializedMoveAssemblyChildren returns.
    /// </summary>
    internal static unsafe ATF.AssemblyChildId* MoveAssemblyChildren(NativeStd.Block24Slot11* b, ATF.AssemblyChildId* _First, ATF.AssemblyChildId* _Last, ATF.AssemblyChildId* _Dest)
    {
        ATF.AssemblyChildId* result;

        result = (ATF.AssemblyChildId*)UninitializedMoveAssemblyChildren((ATF.AssemblyChildId*)_First, (ATF.AssemblyChildId*)_Last, (ATF.AssemblyChildId*)_Dest, (NativeStd.AssemblyChildStorageB*)GetAssemblyChildStorage((NativeStd.Block24Slot11*)b));
        return result;
    }

    /// <summary>
    /// Sizes the allocation with ComputeFileChildBytes(_Count); the storage argument is unused.
    /// </summary>
    internal static unsafe ATF.AssemblyChildId* AllocateAssemblyChildren(NativeStd.AssemblyChildStorageB* b, ulong _Count)
    {
        ATF.AssemblyChildId* result;

        result = (ATF.AssemblyChildId*)AllocateBytes(ComputeFileChildBytes(_Count));
        return result;
    }

    /// <summary>
    /// Sizes this buffer with ComputeBlockBytes rather than ComputeFileChildBytes; the owner
    /// argument is unused.
    /// </summary>
    internal static unsafe NativeStd.NativeBlock48_101* AllocateAssemblyChildBuffer(NativeStd.AssemblyChildStorageOwner* b, ulong _Count)
    {
        NativeStd.NativeBlock48_101* result;

        result = (NativeStd.NativeBlock48_101*)AllocateBytes(ComputeBlockBytes(_Count));
        return result;
    }

    internal static unsafe NativeStd.AssemblyChildStorageB* GetAssemblyChildStorageC(NativeStd.Block24Slot11* b)
    {
        NativeStd.AssemblyChildStorageB* result;

        result = CastAssemblyStorageOwnerB((NativeStd.AssemblyChildStorageOwnerB*)b);
        return result;
    }

    /// <summary>
    /// Same move as MoveAssemblyChildren, with the returned pointer discarded; the tag only selects
    /// the overload.
    /// </summary>
    internal static unsafe void MoveAssemblyChildrenUnchecked(NativeStd.Block24Slot11* b, ATF.AssemblyChildId* _First, ATF.AssemblyChildId* _Last, ATF.AssemblyChildId* _Dest, NativeStd.MoveTag __unnamed003)
    {
        UninitializedMoveAssemblyChildren((ATF.AssemblyChildId*)_First, (ATF.AssemblyChildId*)_Last, (ATF.AssemblyChildId*)_Dest, (NativeStd.AssemblyChildStorageB*)GetAssemblyChildStorage((NativeStd.Block24Slot11*)b));
    }

    /// <summary>
    /// Same bound as MaxPartChildCount: ulong.MaxValue / 16, so count times 16 bytes cannot
    /// overflow.
    /// </summary>
    internal static unsafe ulong MaxAssemblyChildCount(NativeStd.AssemblyChildStorageB* A_0)
    {
        ulong result;

        result = 1152921504606846975ul;
        return result;
    }

    internal static unsafe NativeStd.AssemblyChildStorageB* CastAssemblyStorageOwnerB(NativeStd.AssemblyChildStorageOwnerB* b)
    {
        NativeStd.AssemblyChildStorageB* result;

        result = (NativeStd.AssemblyChildStorageB*)b;
        return result;
    }

    /// <summary>
    /// The result of PassAssemblyStorageOwner is discarded; InitAssemblyChildVector initialises the
    /// storage at the same address.
    /// </summary>
    internal static unsafe NativeStd.AssemblyChildStorageOwnerC* InitAssemblyChildStorage(NativeStd.AssemblyChildStorageOwnerC* b, NativeStd._Zero_then_variadic_args_t A_0)
    {
        PassAssemblyStorageOwner((NativeStd.AssemblyChildStorageOwner*)b);
        InitAssemblyChildVector((NativeStd.AssemblyChildStorage*)b);
        return b;
    }

    internal static unsafe NativeStd.Block24Slot11** PassAssemblyChildContainerRef(NativeStd.Block24Slot11** _Arg)
    {
        NativeStd.Block24Slot11** result;

        result = _Arg;
        return result;
    }

    internal static unsafe NativeStd.AssemblyChildOwnerF* PassAssemblyChildOwner(NativeStd.AssemblyChildOwnerF* _Arg)
    {
        NativeStd.AssemblyChildOwnerF* result;

        result = _Arg;
        return result;
    }

    /// <summary>
    /// Mirrors ConstructPairHolder. The base init leaves memory untouched and _Val1 is not stored,
    /// and the first 8 bytes receive the adder pointer copied from *c.
    /// </summary>
    internal static unsafe NativeStd.PairHolder* ConstructAssemblyChildPair(NativeStd.PairHolder* b, NativeStd._One_then_variadic_args_t __unnamed000, NativeStd.AssemblyChildOwnerF* _Val1, Detail.ATFPAssemblyChildAdder** c)
    {
        InitAssemblyPairHolderBase((NativeStd.PairHolderBase*)b, PassAssemblyChildOwner((NativeStd.AssemblyChildOwnerF*)_Val1));
        *(long*)b = *(long*)PassAssemblyChildAdderRef((Detail.ATFPAssemblyChildAdder**)c);
        return b;
    }
}
