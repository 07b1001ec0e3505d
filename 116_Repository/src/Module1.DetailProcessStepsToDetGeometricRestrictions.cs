/*
 * Invalidates per-table repository caches, and reads, writes and compares the int keys of
 * fixed-layout detail records reached through raw pointers. Each invalidation method uses the
 * caller's cache index as given. When that index is negative, it instead asks the data-source
 * manager for its kind and index, and returns early for a cached repository kind whose index is
 * below 2. Otherwise it passes its table to DropTableCache. Key getters and setters treat the
 * first four bytes of a record as its key, and comparers pass two such key pointers to berl after
 * a null check.
 */
using System.Runtime.InteropServices;
using AST.Meta;
using AST.GenRunTime;
using static System.Runtime.CompilerServices.MethodImplOptions;
using System.Runtime.CompilerServices;
using System.Security;


internal partial class Module1
{
    /// <summary>
    /// As a partial method with an access modifier, this declaration needs an implementing
    /// declaration with a body in the class. SuppressUnmanagedCodeSecurity asks the .NET Framework
    /// to skip the unmanaged-code permission stack walk when this is called. Newer runtimes do not
    /// enforce code access security.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal unsafe static partial void delete(void* pointer, ulong size);

    /// <summary>
    /// Drops the eAnnotations table cache. The early return inside the negative-index branch is the
    /// only path that leaves that cache in place.
    /// </summary>
    internal unsafe static void InvalidateProcessSelectionCache(int cacheIdx)
    {
        // A negative cacheIdx means the caller did not name a cache, so the index is taken from
        // GetDsnIndex(GetDsnManager()) instead. A zero or positive cacheIdx is passed to DropTableCache unchanged, and no
        // data-source check is made for it.
        int index = cacheIdx;
        if ((cacheIdx < 0))
        {
            // The kind is read before the index. Both reads start from a separate call to GetDsnManager(),
            // so the two values come from two separate calls.
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = ((int)(GetDsnIndex(GetDsnManager())));
            // The table is left as it is only when the data source kind is one of the two cached
            // repository kinds and the looked-up index is below 2. For example, a kind of
            // Cached_ASRepository with index 1 returns here, and the same kind with index 2 falls
            // through to DropTableCache. Any other kind always reaches DropTableCache, whatever the index.
            if (((dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepository) || (dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepositoryProxy)) && (index < 2))
            {
                return;
            }
        }
        // With cacheIdx 4 this call receives 4. With cacheIdx -1, a non-cached kind and a
        // looked-up index of 0, it receives 0.
        DropTableCache(ASRepositoryProxyMan.eTables.eAnnotations, index);
    }

    /// <summary>
    /// Reads the first four bytes of the record as its int key, so the key must sit at offset 0 of
    /// StructDetailProcessSelection. There is no null check, so structure must point to readable
    /// memory.
    /// </summary>
    internal unsafe static int GetProcessSelectionKey(StructDetailProcessSelection* structure)
    {
        return (*((int*)(structure)));
    }

    /// <summary>
    /// Writes *key into the same leading four bytes that GetProcessSelectionKey reads, so a set
    /// followed by a get returns the written value. Neither pointer is checked for null before it
    /// is dereferenced.
    /// </summary>
    internal unsafe static void SetProcessSelectionKey(int* key, StructDetailProcessSelection* structure)
    {
        *((int*)(structure)) = (*key);
    }

    /// <summary>
    /// x1 and x2 are read as pointers to int keys, the same leading int the key accessors use, so
    /// record pointers can be passed directly. When either is null, -1 comes back without calling
    /// berl: compare(null, p), compare(p, null) and compare(null, null) all give -1.
    /// </summary>
    internal unsafe static int CompareProcessSelectionKeys(void* x1, void* x2)
    {
        if (((x1 != null) && (x2 != null)))
        {
            // berl receives the two int pointers themselves rather than the values they point to,
            // and its result is returned unchanged.
            return berl(((int*)(x1)), ((int*)(x2)));
        }
        return -1;
    }

    internal unsafe static int LoadProcessSelectionRow(NativeQuill* native, RowBuffer* row, StructDetailProcessSelection* result)
    {
        return 0;
    }

    internal unsafe static int StoreProcessSelectionRow(NativeQuill* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int BindProcessSelectionColumns(NativeQuill* native, ColumnSet* columns)
    {
        return 0;
    }

    internal unsafe static int GetProcessSelectionCount(SizedBlock0992* block)
    {
        return 1;
    }

    internal unsafe static int HasProcessSelectionIndex(SizedBlock0992* block, int idx)
    {
        return 1;
    }

    internal unsafe static int IsValidProcessSelectionIndex(SizedBlock0992* block, int idx)
    {
        return 1;
    }

    internal unsafe static int AddProcessSelection(SizedBlock0992* block, StructDetailProcessSelection* el)
    {
        return 0;
    }

    internal unsafe static StructDetailProcessSortMarshal* ToNativeProcessSort(StructDetailProcessSortMarshal* target, StructDetailProcessSortMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetailProcessSortMarshal* FromNativeProcessSort(StructDetailProcessSortMarshal* target, StructDetailProcessSortMarshal* source)
    {
        return target;
    }

    internal unsafe static void InvalidateProcessSortCache(int cacheIdx)
    {
        // A cacheIdx of 0 does not count as unnamed: it reaches DropTableCache as 0, while -1
        // starts the data-source lookup.
        int index = cacheIdx;
        if ((cacheIdx < 0))
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = ((int)(GetDsnIndex(GetDsnManager())));
            // The sort cache is kept only for a cached repository kind with fewer than 2 looked-up
            // caches. In every other case the process details table is passed to DropTableCache.
            if (((dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepository) || (dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepositoryProxy)) && (index < 2))
            {
                return;
            }
        }
        // Once cacheIdx is negative, the index passed here is the looked-up one, not cacheIdx.
        DropTableCache(ASRepositoryProxyMan.eTables.eProcessDetails, index);
    }

    /// <summary>
    /// The int at the start of StructDetailProcessSort is its key, read with no null check and no
    /// bounds check.
    /// </summary>
    internal unsafe static int GetProcessSortKey(StructDetailProcessSort* structure)
    {
        return (*((int*)(structure)));
    }

    /// <summary>
    /// Overwrites only the leading int of the sort record with *key. The rest of the record keeps
    /// its bytes.
    /// </summary>
    internal unsafe static void SetProcessSortKey(int* key, StructDetailProcessSort* structure)
    {
        *((int*)(structure)) = (*key);
    }

    /// <summary>
    /// Null handling matches the other comparers: -1 when x1 or x2 is null, otherwise whatever berl
    /// returns for the two leading ints.
    /// </summary>
    internal unsafe static int CompareProcessSortKeys(void* x1, void* x2)
    {
        if (((x1 != null) && (x2 != null)))
        {
            return berl(((int*)(x1)), ((int*)(x2)));
        }
        return -1;
    }

    internal unsafe static int LoadProcessSortRow(NativeRampart* native, RowBuffer* row, StructDetailProcessSort* result)
    {
        return 0;
    }

    internal unsafe static int StoreProcessSortRow(NativeRampart* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int BindProcessSortColumns(NativeRampart* native, ColumnSet* columns)
    {
        return 0;
    }

    internal unsafe static int GetProcessSortCount(SizedBlock1002* block)
    {
        return 1;
    }

    internal unsafe static int HasProcessSortIndex(SizedBlock1002* block, int idx)
    {
        return 1;
    }

    internal unsafe static int IsValidProcessSortIndex(SizedBlock1002* block, int idx)
    {
        return 1;
    }

    internal unsafe static int AddProcessSort(SizedBlock1002* block, StructDetailProcessSort* el)
    {
        return 0;
    }

    internal unsafe static StructDetailProcessStepMarshal* ToNativeProcessStep(StructDetailProcessStepMarshal* target, StructDetailProcessStepMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetailProcessStepMarshal* FromNativeProcessStep(StructDetailProcessStepMarshal* target, StructDetailProcessStepMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops the eProcessStepDetails cache. For example, cacheIdx -2 with a Cached_ASRepository
    /// kind and a looked-up index of 1 returns early. The same call with a looked-up index of 3
    /// drops index 3.
    /// </summary>
    internal unsafe static void InvalidateProcessStepCache(int cacheIdx)
    {
        int index = cacheIdx;
        if ((cacheIdx < 0))
        {
            // GetDsnManager is called once for the kind and again for the index. No manager
            // reference is kept between the two calls.
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = ((int)(GetDsnIndex(GetDsnManager())));
            if (((dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepository) || (dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepositoryProxy)) && (index < 2))
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.eProcessStepDetails, index);
    }

    /// <summary>
    /// Step records keep their int key at offset 0, so this read only works on a pointer to the
    /// start of a StructDetailProcessStep.
    /// </summary>
    internal unsafe static int GetProcessStepKey(StructDetailProcessStep* structure)
    {
        return (*((int*)(structure)));
    }

    /// <summary>
    /// Copies the int that key points to into the step record's first four bytes, where
    /// GetProcessStepKey will find it.
    /// </summary>
    internal unsafe static void SetProcessStepKey(int* key, StructDetailProcessStep* structure)
    {
        *((int*)(structure)) = (*key);
    }

    /// <summary>
    /// Both arguments must point at int-sized keys. A null in either position gives -1 before berl
    /// is reached, so berl never sees a null pointer from this method.
    /// </summary>
    internal unsafe static int CompareProcessStepKeys(void* x1, void* x2)
    {
        if (((x1 != null) && (x2 != null)))
        {
            return berl(((int*)(x1)), ((int*)(x2)));
        }
        return -1;
    }

    internal unsafe static int LoadProcessStepRow(NativeSeam* native, RowBuffer* row, StructDetailProcessStep* result)
    {
        return 0;
    }

    internal unsafe static int StoreProcessStepRow(NativeSeam* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int BindProcessStepColumns(NativeSeam* native, ColumnSet* columns)
    {
        return 0;
    }

    internal unsafe static int GetProcessStepCount(SizedBlock1012* block)
    {
        return 1;
    }

    internal unsafe static int HasProcessStepIndex(SizedBlock1012* block, int idx)
    {
        return 1;
    }

    internal unsafe static int IsValidProcessStepIndex(SizedBlock1012* block, int idx)
    {
        return 1;
    }

    internal unsafe static int AddProcessStep(SizedBlock1012* block, StructDetailProcessStep* el)
    {
        return 0;
    }

    internal unsafe static StructDetailProcessStepPreconditionMarshal* ToNativeProcessStepPrecondition(StructDetailProcessStepPreconditionMarshal* target, StructDetailProcessStepPreconditionMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetailProcessStepPreconditionMarshal* FromNativeProcessStepPrecondition(StructDetailProcessStepPreconditionMarshal* target, StructDetailProcessStepPreconditionMarshal* source)
    {
        return target;
    }

    internal unsafe static void InvalidateProcessStepPreconditionCache(int cacheIdx)
    {
        // This follows the same negative-index rule. The precondition table is passed to DropTableCache
        // unless a cached kind reports an index below 2.
        int index = cacheIdx;
        if ((cacheIdx < 0))
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = ((int)(GetDsnIndex(GetDsnManager())));
            if (((dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepository) || (dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepositoryProxy)) && (index < 2))
            {
                return;
            }
        }
        // Once cacheIdx is negative, the value passed here is whatever GetDsnIndex returned, cast
        // to int, not cacheIdx.
        DropTableCache(ASRepositoryProxyMan.eTables.eProcessStepPreconditions, index);
    }

    /// <summary>
    /// Reads the precondition record's key as the int at its start. The record layout must keep
    /// that field first for this cast to hold.
    /// </summary>
    internal unsafe static int GetProcessStepPreconditionKey(StructDetailProcessStepPrecondition* structure)
    {
        return (*((int*)(structure)));
    }

    /// <summary>
    /// Stores *key at offset 0 of the precondition record. A later GetProcessStepPreconditionKey on
    /// the same pointer returns that value.
    /// </summary>
    internal unsafe static void SetProcessStepPreconditionKey(int* key, StructDetailProcessStepPrecondition* structure)
    {
        *((int*)(structure)) = (*key);
    }

    /// <summary>
    /// Returns -1 when either pointer is null. Otherwise the answer is berl's result for the two
    /// ints at x1 and x2.
    /// </summary>
    internal unsafe static int CompareProcessStepPreconditionKeys(void* x1, void* x2)
    {
        if (((x1 != null) && (x2 != null)))
        {
            return berl(((int*)(x1)), ((int*)(x2)));
        }
        return -1;
    }

    internal unsafe static int LoadProcessStepPreconditionRow(NativeTenon* native, RowBuffer* row, StructDetailProcessStepPrecondition* result)
    {
        return 0;
    }

    internal unsafe static int StoreProcessStepPreconditionRow(NativeTenon* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int BindProcessStepPreconditionColumns(NativeTenon* native, ColumnSet* columns)
    {
        return 0;
    }

    internal unsafe static int GetProcessStepPreconditionCount(SizedBlock1022* block)
    {
        return 1;
    }

    internal unsafe static int HasProcessStepPreconditionIndex(SizedBlock1022* block, int idx)
    {
        return 1;
    }

    internal unsafe static int IsValidProcessStepPreconditionIndex(SizedBlock1022* block, int idx)
    {
        return 1;
    }

    internal unsafe static int AddProcessStepPrecondition(SizedBlock1022* block, StructDetailProcessStepPrecondition* el)
    {
        return 0;
    }

    internal unsafe static StructDetailReferenceAxisMarshal* ToNativeReferenceAxis(StructDetailReferenceAxisMarshal* target, StructDetailReferenceAxisMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetailReferenceAxisMarshal* FromNativeReferenceAxis(StructDetailReferenceAxisMarshal* target, StructDetailReferenceAxisMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops the eAxes cache. A looked-up index of exactly 2 is not below 2, so with a cached kind
    /// the call still reaches DropTableCache(eAxes, 2).
    /// </summary>
    internal unsafe static void InvalidateReferenceAxisCache(int cacheIdx)
    {
        int index = cacheIdx;
        if ((cacheIdx < 0))
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = ((int)(GetDsnIndex(GetDsnManager())));
            // Both conditions must hold to skip the drop. A Cached_ASRepositoryProxy kind with
            // index 5, or any other kind with index 0, still reaches DropTableCache.
            if (((dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepository) || (dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepositoryProxy)) && (index < 2))
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.eAxes, index);
    }

    /// <summary>
    /// The reference axis key is the int at the start of the record, read through a cast of the
    /// record pointer.
    /// </summary>
    internal unsafe static int GetReferenceAxisKey(StructDetailReferenceAxis* structure)
    {
        return (*((int*)(structure)));
    }

    /// <summary>
    /// Writes the key into the reference axis record's first four bytes. The value is taken through
    /// the key pointer, so key must not be null.
    /// </summary>
    internal unsafe static void SetReferenceAxisKey(int* key, StructDetailReferenceAxis* structure)
    {
        *((int*)(structure)) = (*key);
    }

    /// <summary>
    /// A null x1 or x2 gives -1. Two non-null pointers are passed to berl, which sees the int at
    /// the start of each.
    /// </summary>
    internal unsafe static int CompareReferenceAxisKeys(void* x1, void* x2)
    {
        if (((x1 != null) && (x2 != null)))
        {
            return berl(((int*)(x1)), ((int*)(x2)));
        }
        return -1;
    }

    internal unsafe static int LoadReferenceAxisRow(NativeUndercroft* native, RowBuffer* row, StructDetailReferenceAxis* result)
    {
        return 0;
    }

    internal unsafe static int StoreReferenceAxisRow(NativeUndercroft* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int BindReferenceAxisColumns(NativeUndercroft* native, ColumnSet* columns)
    {
        return 0;
    }

    internal unsafe static int GetReferenceAxisCount(SizedBlock1032* block)
    {
        return 1;
    }

    internal unsafe static int HasReferenceAxisIndex(SizedBlock1032* block, int idx)
    {
        return 1;
    }

    internal unsafe static int IsValidReferenceAxisIndex(SizedBlock1032* block, int idx)
    {
        return 1;
    }

    internal unsafe static int AddReferenceAxis(SizedBlock1032* block, StructDetailReferenceAxis* el)
    {
        return 0;
    }

    internal unsafe static StructDetailStyleMapItemMarshal* ToNativeStyleMapItem(StructDetailStyleMapItemMarshal* target, StructDetailStyleMapItemMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetailStyleMapItemMarshal* FromNativeStyleMapItem(StructDetailStyleMapItemMarshal* target, StructDetailStyleMapItemMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops the eStyleMapItems cache unless a negative cacheIdx leads to a cached kind with a
    /// looked-up index below 2.
    /// </summary>
    internal unsafe static void InvalidateStyleMapItemCache(int cacheIdx)
    {
        int index = cacheIdx;
        if ((cacheIdx < 0))
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = ((int)(GetDsnIndex(GetDsnManager())));
            if (((dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepository) || (dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepositoryProxy)) && (index < 2))
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.eStyleMapItems, index);
    }

    /// <summary>
    /// Like the other key getters, this reads the leading int of StructDetailStyleMapItem as the
    /// key, with no null check.
    /// </summary>
    internal unsafe static int GetStyleMapItemKey(StructDetailStyleMapItem* structure)
    {
        return (*((int*)(structure)));
    }

    /// <summary>
    /// Puts *key into the style map item's first four bytes, the same slot GetStyleMapItemKey reads
    /// back.
    /// </summary>
    internal unsafe static void SetStyleMapItemKey(int* key, StructDetailStyleMapItem* structure)
    {
        *((int*)(structure)) = (*key);
    }

    internal unsafe static int LoadStyleMapItemRow(NativeYardarm* native, RowBuffer* row, StructDetailStyleMapItem* result)
    {
        return 0;
    }

    internal unsafe static int StoreStyleMapItemRow(NativeYardarm* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int BindStyleMapItemColumns(NativeYardarm* native, ColumnSet* columns)
    {
        return 0;
    }

    internal unsafe static int GetStyleMapItemCount(SizedBlock106* block)
    {
        return 1;
    }

    internal unsafe static int HasStyleMapItemIndex(SizedBlock106* block, int idx)
    {
        return 1;
    }

    internal unsafe static int IsValidStyleMapItemIndex(SizedBlock106* block, int idx)
    {
        return 1;
    }

    internal unsafe static int AddStyleMapItem(SizedBlock106* block, StructDetailStyleMapItem* el)
    {
        return 0;
    }

    internal unsafe static StructDetailStyleMapMarshal* ToNativeStyleMap(StructDetailStyleMapMarshal* target, StructDetailStyleMapMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetailStyleMapMarshal* FromNativeStyleMap(StructDetailStyleMapMarshal* target, StructDetailStyleMapMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops the eStyleMaps cache. With cacheIdx -1, Cached_ASRepository and a looked-up index of
    /// 0, it returns without dropping anything.
    /// </summary>
    internal unsafe static void InvalidateStyleMapCache(int cacheIdx)
    {
        int index = cacheIdx;
        if ((cacheIdx < 0))
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = ((int)(GetDsnIndex(GetDsnManager())));
            if (((dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepository) || (dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepositoryProxy)) && (index < 2))
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.eStyleMaps, index);
    }

    /// <summary>
    /// The style map key is the int at offset 0 of the record.
    /// </summary>
    internal unsafe static int GetStyleMapKey(StructDetailStyleMap* structure)
    {
        return (*((int*)(structure)));
    }

    /// <summary>
    /// Overwrites the leading int of the style map record. The key pointer and the record pointer
    /// are both dereferenced unchecked.
    /// </summary>
    internal unsafe static void SetStyleMapKey(int* key, StructDetailStyleMap* structure)
    {
        *((int*)(structure)) = (*key);
    }

    /// <summary>
    /// When either pointer is null, -1 is returned. Otherwise the two leading ints go to berl, and
    /// its result is passed back.
    /// </summary>
    internal unsafe static int CompareStyleMapKeys(void* x1, void* x2)
    {
        if (((x1 != null) && (x2 != null)))
        {
            return berl(((int*)(x1)), ((int*)(x2)));
        }
        return -1;
    }

    internal unsafe static int LoadStyleMapRow(NativeWeir* native, RowBuffer* row, StructDetailStyleMap* result)
    {
        return 0;
    }

    internal unsafe static int StoreStyleMapRow(NativeWeir* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int BindStyleMapColumns(NativeWeir* native, ColumnSet* columns)
    {
        return 0;
    }

    internal unsafe static int GetStyleMapCount(SizedBlock105* block)
    {
        return 1;
    }

    internal unsafe static int HasStyleMapIndex(SizedBlock105* block, int idx)
    {
        return 1;
    }

    internal unsafe static int IsValidStyleMapIndex(SizedBlock105* block, int idx)
    {
        return 1;
    }

    internal unsafe static int AddStyleMap(SizedBlock105* block, StructDetailStyleMap* el)
    {
        return 0;
    }

    internal unsafe static void ReleaseStyleMapHandle(StyleMapHandle* handle)
    {
    }

    /// <summary>
    /// This overload differs from the two-argument delete by its placement tag. Its body is empty,
    /// so pointer, place and the tag are all unused.
    /// </summary>
    internal unsafe static void delete(void* pointer, void* place, CppRuntime.__clr_placement_new_t tag)
    {
    }

    internal unsafe static StructDetailStyleMarshal* ToNativeStyle(StructDetailStyleMarshal* target, StructDetailStyleMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetailStyleMarshal* FromNativeStyle(StructDetailStyleMarshal* target, StructDetailStyleMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops the eObjectStyles cache, following the same rule: a cached kind with a looked-up index
    /// below 2 ends the call first.
    /// </summary>
    internal unsafe static void InvalidateStyleCache(int cacheIdx)
    {
        int index = cacheIdx;
        if ((cacheIdx < 0))
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = ((int)(GetDsnIndex(GetDsnManager())));
            if (((dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepository) || (dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepositoryProxy)) && (index < 2))
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.eObjectStyles, index);
    }

    internal unsafe static int LoadStyleRow(NativeVestibule* native, RowBuffer* row, StructDetailStyle* result)
    {
        return 0;
    }

    internal unsafe static int StoreStyleRow(NativeVestibule* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int BindStyleColumns(NativeVestibule* native, ColumnSet* columns)
    {
        return 0;
    }

    internal unsafe static int GetStyleCount(SizedBlock104* block)
    {
        return 1;
    }

    internal unsafe static int HasStyleIndex(SizedBlock104* block, int idx)
    {
        return 1;
    }

    internal unsafe static int IsValidStyleIndex(SizedBlock104* block, int idx)
    {
        return 1;
    }

    internal unsafe static int AddStyle(SizedBlock104* block, StructDetailStyle* el)
    {
        return 0;
    }

    internal unsafe static StructDetailStyleOverridesMarshal* ToNativeStyleOverrides(StructDetailStyleOverridesMarshal* target, StructDetailStyleOverridesMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetailStyleOverridesMarshal* FromNativeStyleOverrides(StructDetailStyleOverridesMarshal* target, StructDetailStyleOverridesMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops the eProcessStepOverrides cache. For example, cacheIdx 7 drops index 7 with no
    /// data-source lookup, whatever the current kind is.
    /// </summary>
    internal unsafe static void InvalidateStyleOverridesCache(int cacheIdx)
    {
        int index = cacheIdx;
        if ((cacheIdx < 0))
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = ((int)(GetDsnIndex(GetDsnManager())));
            if (((dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepository) || (dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepositoryProxy)) && (index < 2))
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.eProcessStepOverrides, index);
    }

    /// <summary>
    /// Reads the overrides record's key from its first four bytes.
    /// </summary>
    internal unsafe static int GetStyleOverridesKey(StructDetailStyleOverrides* structure)
    {
        return (*((int*)(structure)));
    }

    /// <summary>
    /// Writes *key to offset 0 of the overrides record, where GetStyleOverridesKey reads it.
    /// </summary>
    internal unsafe static void SetStyleOverridesKey(int* key, StructDetailStyleOverrides* structure)
    {
        *((int*)(structure)) = (*key);
    }

    /// <summary>
    /// Returns -1 if x1 or x2 is null. Otherwise berl compares the ints at the two addresses, and
    /// its result is returned.
    /// </summary>
    internal unsafe static int CompareStyleOverridesKeys(void* x1, void* x2)
    {
        if (((x1 != null) && (x2 != null)))
        {
            return berl(((int*)(x1)), ((int*)(x2)));
        }
        return -1;
    }

    internal unsafe static int LoadStyleOverridesRow(NativeZinc* native, RowBuffer* row, StructDetailStyleOverrides* result)
    {
        return 0;
    }

    internal unsafe static int StoreStyleOverridesRow(NativeZinc* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int BindStyleOverridesColumns(NativeZinc* native, ColumnSet* columns)
    {
        return 0;
    }

    internal unsafe static int GetStyleOverridesCount(SizedBlock107* block)
    {
        return 1;
    }

    internal unsafe static int HasStyleOverridesIndex(SizedBlock107* block, int idx)
    {
        return 1;
    }

    internal unsafe static int IsValidStyleOverridesIndex(SizedBlock107* block, int idx)
    {
        return 1;
    }

    internal unsafe static int AddStyleOverrides(SizedBlock107* block, StructDetailStyleOverrides* el)
    {
        return 0;
    }

    internal unsafe static StructDetailVisibilityStatusMarshal* ToNativeVisibilityStatus(StructDetailVisibilityStatusMarshal* target, StructDetailVisibilityStatusMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetailVisibilityStatusMarshal* FromNativeVisibilityStatus(StructDetailVisibilityStatusMarshal* target, StructDetailVisibilityStatusMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops the eObjectProcessVisibilities cache. A negative cacheIdx under a non-cached kind
    /// drops whatever index the lookup returns, even 0 or 1.
    /// </summary>
    internal unsafe static void InvalidateVisibilityStatusCache(int cacheIdx)
    {
        int index = cacheIdx;
        if ((cacheIdx < 0))
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = ((int)(GetDsnIndex(GetDsnManager())));
            if (((dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepository) || (dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepositoryProxy)) && (index < 2))
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.eObjectProcessVisibilities, index);
    }

    /// <summary>
    /// The visibility status key is the leading int of the record.
    /// </summary>
    internal unsafe static int GetVisibilityStatusKey(StructDetailVisibilityStatus* structure)
    {
        return (*((int*)(structure)));
    }

    /// <summary>
    /// Stores the key value into the visibility status record's first int slot.
    /// </summary>
    internal unsafe static void SetVisibilityStatusKey(int* key, StructDetailVisibilityStatus* structure)
    {
        *((int*)(structure)) = (*key);
    }

    /// <summary>
    /// Null in either argument yields -1. Two non-null key pointers are handed to berl.
    /// </summary>
    internal unsafe static int CompareVisibilityStatusKeys(void* x1, void* x2)
    {
        if (((x1 != null) && (x2 != null)))
        {
            return berl(((int*)(x1)), ((int*)(x2)));
        }
        return -1;
    }

    internal unsafe static int LoadVisibilityStatusRow(NativeBollard* native, RowBuffer* row, StructDetailVisibilityStatus* result)
    {
        return 0;
    }

    internal unsafe static int StoreVisibilityStatusRow(NativeBollard* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int BindVisibilityStatusColumns(NativeBollard* native, ColumnSet* columns)
    {
        return 0;
    }

    internal unsafe static int GetVisibilityStatusCount(SizedBlock108* block)
    {
        return 1;
    }

    internal unsafe static int HasVisibilityStatusIndex(SizedBlock108* block, int idx)
    {
        return 1;
    }

    internal unsafe static int IsValidVisibilityStatusIndex(SizedBlock108* block, int idx)
    {
        return 1;
    }

    internal unsafe static int AddVisibilityStatus(SizedBlock108* block, StructDetailVisibilityStatus* el)
    {
        return 0;
    }

    internal unsafe static StructDetAnnotationTypeMarshal* ToNativeAnnotationType(StructDetAnnotationTypeMarshal* target, StructDetAnnotationTypeMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetAnnotationTypeMarshal* FromNativeAnnotationType(StructDetAnnotationTypeMarshal* target, StructDetAnnotationTypeMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops the eAnnotationTypes cache. Cached_ASRepositoryProxy with a looked-up index of 1
    /// returns early; the same kind with index 2 drops index 2.
    /// </summary>
    internal unsafe static void InvalidateAnnotationTypeCache(int cacheIdx)
    {
        int index = cacheIdx;
        if ((cacheIdx < 0))
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = ((int)(GetDsnIndex(GetDsnManager())));
            if (((dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepository) || (dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepositoryProxy)) && (index < 2))
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.eAnnotationTypes, index);
    }

    /// <summary>
    /// Reads the annotation type key as the int at the start of StructDetAnnotationType.
    /// </summary>
    internal unsafe static int GetAnnotationTypeKey(StructDetAnnotationType* structure)
    {
        return (*((int*)(structure)));
    }

    /// <summary>
    /// Writes *key into the first four bytes of the annotation type record.
    /// </summary>
    internal unsafe static void SetAnnotationTypeKey(int* key, StructDetAnnotationType* structure)
    {
        *((int*)(structure)) = (*key);
    }

    /// <summary>
    /// Gives -1 for a null x1 or x2. Otherwise it returns berl's result for the two leading ints.
    /// </summary>
    internal unsafe static int CompareAnnotationTypeKeys(void* x1, void* x2)
    {
        if (((x1 != null) && (x2 != null)))
        {
            return berl(((int*)(x1)), ((int*)(x2)));
        }
        return -1;
    }

    internal unsafe static int LoadAnnotationTypeRow(NativeGlyph* native, RowBuffer* row, StructDetAnnotationType* result)
    {
        return 0;
    }

    internal unsafe static int StoreAnnotationTypeRow(NativeGlyph* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int BindAnnotationTypeColumns(NativeGlyph* native, ColumnSet* columns)
    {
        return 0;
    }

    internal unsafe static int GetAnnotationTypeCount(SizedBlock038* block)
    {
        return 1;
    }

    internal unsafe static int HasAnnotationTypeIndex(SizedBlock038* block, int idx)
    {
        return 1;
    }

    internal unsafe static int IsValidAnnotationTypeIndex(SizedBlock038* block, int idx)
    {
        return 1;
    }

    internal unsafe static int AddAnnotationType(SizedBlock038* block, StructDetAnnotationType* el)
    {
        return 0;
    }

    internal unsafe static StructDetArrangerControlMarshal* ToNativeArrangerControl(StructDetArrangerControlMarshal* target, StructDetArrangerControlMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetArrangerControlMarshal* FromNativeArrangerControl(StructDetArrangerControlMarshal* target, StructDetArrangerControlMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops the eArrangerControls cache under the same negative-index and cached-kind rule as the
    /// other invalidation methods.
    /// </summary>
    internal unsafe static void InvalidateArrangerControlCache(int cacheIdx)
    {
        int index = cacheIdx;
        if ((cacheIdx < 0))
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = ((int)(GetDsnIndex(GetDsnManager())));
            if (((dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepository) || (dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepositoryProxy)) && (index < 2))
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.eArrangerControls, index);
    }

    internal unsafe static int LoadArrangerControlRow(NativeHatch* native, RowBuffer* row, StructDetArrangerControl* result)
    {
        return 0;
    }

    internal unsafe static int StoreArrangerControlRow(NativeHatch* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int BindArrangerControlColumns(NativeHatch* native, ColumnSet* columns)
    {
        return 0;
    }

    internal unsafe static int GetArrangerControlCount(SizedBlock039* block)
    {
        return 1;
    }

    internal unsafe static int HasArrangerControlIndex(SizedBlock039* block, int idx)
    {
        return 1;
    }

    internal unsafe static int IsValidArrangerControlIndex(SizedBlock039* block, int idx)
    {
        return 1;
    }

    internal unsafe static int AddArrangerControl(SizedBlock039* block, StructDetArrangerControl* el)
    {
        return 0;
    }

    /// <summary>
    /// Reads the slot curArray points to as a 64-bit value and calls bakz only when it is non-zero,
    /// so a null slot skips bakz. bakz receives the slot's address, not the array, so it works on
    /// the caller's pointer variable. owner and numElements are not read.
    /// </summary>
    internal unsafe static void ReleaseArrangerControlStepArray(ArrangerControlStepArray* owner, StructDetArrangerControlStep** curArray, int numElements)
    {
        if ((*((long*)(curArray)) != 0))
        {
            bakz(((byte**)(curArray)));
        }
    }

    internal unsafe static StructDetArrangerControlStepMarshal* ToNativeArrangerControlStep(StructDetArrangerControlStepMarshal* target, StructDetArrangerControlStepMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetArrangerControlStepMarshal* FromNativeArrangerControlStep(StructDetArrangerControlStepMarshal* target, StructDetArrangerControlStepMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetArrangerStrategyItemMarshal* ToNativeArrangerStrategyItem(StructDetArrangerStrategyItemMarshal* target, StructDetArrangerStrategyItemMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetArrangerStrategyItemMarshal* FromNativeArrangerStrategyItem(StructDetArrangerStrategyItemMarshal* target, StructDetArrangerStrategyItemMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetArrangerStrategyMarshal* ToNativeArrangerStrategyMarshal(StructDetArrangerStrategyMarshal* target, StructDetArrangerStrategyMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetArrangerStrategyMarshal* FromNativeArrangerStrategyMarshal(StructDetArrangerStrategyMarshal* target, StructDetArrangerStrategyMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops the eArrangerStrategies cache unless a negative cacheIdx resolves to a cached kind
    /// with an index below 2.
    /// </summary>
    internal unsafe static void InvalidateArrangerStrategyCache(int cacheIdx)
    {
        int index = cacheIdx;
        if ((cacheIdx < 0))
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = ((int)(GetDsnIndex(GetDsnManager())));
            if (((dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepository) || (dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepositoryProxy)) && (index < 2))
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.eArrangerStrategies, index);
    }

    internal unsafe static int LoadArrangerStrategyRow(NativeIngot* native, RowBuffer* row, StructDetArrangerStrategy* result)
    {
        return 0;
    }

    internal unsafe static int StoreArrangerStrategyRow(NativeIngot* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int BindArrangerStrategyColumns(NativeIngot* native, ColumnSet* columns)
    {
        return 0;
    }

    internal unsafe static int GetArrangerStrategyCount(SizedBlock040* block)
    {
        return 1;
    }

    internal unsafe static int HasArrangerStrategyIndex(SizedBlock040* block, int idx)
    {
        return 1;
    }

    internal unsafe static int IsValidArrangerStrategyIndex(SizedBlock040* block, int idx)
    {
        return 1;
    }

    internal unsafe static int AddArrangerStrategy(SizedBlock040* block, StructDetArrangerStrategy* el)
    {
        return 0;
    }

    /// <summary>
    /// Same rule as ReleaseArrangerControlStepArray. A zero slot means no call, and a non-zero slot
    /// has its address passed to bakz. owner and numElements play no part in the result.
    /// </summary>
    internal unsafe static void ReleaseArrangerStrategyItemArray(ArrangerStrategyItemArray* owner, StructDetArrangerStrategyItem** curArray, int numElements)
    {
        if ((*((long*)(curArray)) != 0))
        {
            bakz(((byte**)(curArray)));
        }
    }

    internal unsafe static StructDetBaseCategoryMarshal* ToNativeBaseCategory(StructDetBaseCategoryMarshal* target, StructDetBaseCategoryMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetBaseCategoryMarshal* FromNativeBaseCategory(StructDetBaseCategoryMarshal* target, StructDetBaseCategoryMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops the eBaseCategories cache. A looked-up index of -1 under a cached kind is below 2, so
    /// the call returns early.
    /// </summary>
    internal unsafe static void InvalidateBaseCategoryCache(int cacheIdx)
    {
        int index = cacheIdx;
        if ((cacheIdx < 0))
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = ((int)(GetDsnIndex(GetDsnManager())));
            if (((dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepository) || (dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepositoryProxy)) && (index < 2))
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.eBaseCategories, index);
    }

    /// <summary>
    /// The base category key is the int stored first in the record.
    /// </summary>
    internal unsafe static int GetBaseCategoryKey(StructDetBaseCategory* structure)
    {
        return (*((int*)(structure)));
    }

    /// <summary>
    /// Copies the key value into the base category record's first four bytes.
    /// </summary>
    internal unsafe static void SetBaseCategoryKey(int* key, StructDetBaseCategory* structure)
    {
        *((int*)(structure)) = (*key);
    }

    /// <summary>
    /// -1 for a null argument. Otherwise the two leading ints are compared through berl.
    /// </summary>
    internal unsafe static int CompareBaseCategoryKeys(void* x1, void* x2)
    {
        if (((x1 != null) && (x2 != null)))
        {
            return berl(((int*)(x1)), ((int*)(x2)));
        }
        return -1;
    }

    internal unsafe static int LoadBaseCategoryRow(NativeJumper* native, RowBuffer* row, StructDetBaseCategory* result)
    {
        return 0;
    }

    internal unsafe static int StoreBaseCategoryRow(NativeJumper* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int BindBaseCategoryColumns(NativeJumper* native, ColumnSet* columns)
    {
        return 0;
    }

    internal unsafe static int GetBaseCategoryCount(SizedBlock041* block)
    {
        return 1;
    }

    internal unsafe static int HasBaseCategoryIndex(SizedBlock041* block, int idx)
    {
        return 1;
    }

    internal unsafe static int IsValidBaseCategoryIndex(SizedBlock041* block, int idx)
    {
        return 1;
    }

    internal unsafe static int AddBaseCategory(SizedBlock041* block, StructDetBaseCategory* el)
    {
        return 0;
    }

    internal unsafe static StructDetExternalObjectMarshal* ToNativeExternalObject(StructDetExternalObjectMarshal* target, StructDetExternalObjectMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetExternalObjectMarshal* FromNativeExternalObject(StructDetExternalObjectMarshal* target, StructDetExternalObjectMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops the eExternalObjects cache. Only a negative cacheIdx reads the data-source kind; any
    /// other value is passed through unchanged.
    /// </summary>
    internal unsafe static void InvalidateExternalObjectCache(int cacheIdx)
    {
        int index = cacheIdx;
        if ((cacheIdx < 0))
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = ((int)(GetDsnIndex(GetDsnManager())));
            if (((dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepository) || (dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepositoryProxy)) && (index < 2))
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.eExternalObjects, index);
    }

    /// <summary>
    /// Reads the external object's key from offset 0 of the record.
    /// </summary>
    internal unsafe static int GetExternalObjectKey(StructDetExternalObject* structure)
    {
        return (*((int*)(structure)));
    }

    /// <summary>
    /// Writes *key to the external object record's leading int.
    /// </summary>
    internal unsafe static void SetExternalObjectKey(int* key, StructDetExternalObject* structure)
    {
        *((int*)(structure)) = (*key);
    }

    /// <summary>
    /// Either pointer being null gives -1. Otherwise berl's result for the ints at x1 and x2 is
    /// returned.
    /// </summary>
    internal unsafe static int CompareExternalObjectKeys(void* x1, void* x2)
    {
        if (((x1 != null) && (x2 != null)))
        {
            return berl(((int*)(x1)), ((int*)(x2)));
        }
        return -1;
    }

    internal unsafe static int LoadExternalObjectRow(NativeKiln* native, RowBuffer* row, StructDetExternalObject* result)
    {
        return 0;
    }

    internal unsafe static int StoreExternalObjectRow(NativeKiln* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int BindExternalObjectColumns(NativeKiln* native, ColumnSet* columns)
    {
        return 0;
    }

    internal unsafe static int GetExternalObjectCount(SizedBlock042* block)
    {
        return 1;
    }

    internal unsafe static int HasExternalObjectIndex(SizedBlock042* block, int idx)
    {
        return 1;
    }

    internal unsafe static int IsValidExternalObjectIndex(SizedBlock042* block, int idx)
    {
        return 1;
    }

    internal unsafe static int AddExternalObject(SizedBlock042* block, StructDetExternalObject* el)
    {
        return 0;
    }

    internal unsafe static StructDetExternalObjectPropertyMapMarshal* ToNativeExternalObjectPropertyMap(StructDetExternalObjectPropertyMapMarshal* target, StructDetExternalObjectPropertyMapMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetExternalObjectPropertyMapMarshal* FromNativeExternalObjectPropertyMap(StructDetExternalObjectPropertyMapMarshal* target, StructDetExternalObjectPropertyMapMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops the eExternalObjectMaps cache. With cacheIdx -3 and a non-cached kind, the looked-up
    /// index is what DropTableCache receives.
    /// </summary>
    internal unsafe static void InvalidateExternalObjectPropertyMapCache(int cacheIdx)
    {
        int index = cacheIdx;
        if ((cacheIdx < 0))
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = ((int)(GetDsnIndex(GetDsnManager())));
            if (((dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepository) || (dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepositoryProxy)) && (index < 2))
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.eExternalObjectMaps, index);
    }

    /// <summary>
    /// The property map key is the first int in StructDetExternalObjectPropertyMap.
    /// </summary>
    internal unsafe static int GetExternalObjectPropertyMapKey(StructDetExternalObjectPropertyMap* structure)
    {
        return (*((int*)(structure)));
    }

    /// <summary>
    /// Stores *key into the property map record's first four bytes.
    /// </summary>
    internal unsafe static void SetExternalObjectPropertyMapKey(int* key, StructDetExternalObjectPropertyMap* structure)
    {
        *((int*)(structure)) = (*key);
    }

    /// <summary>
    /// Null in x1 or x2 gives -1. Non-null pointers go to berl as int pointers to the leading keys.
    /// </summary>
    internal unsafe static int CompareExternalObjectPropertyMapKeys(void* x1, void* x2)
    {
        if (((x1 != null) && (x2 != null)))
        {
            return berl(((int*)(x1)), ((int*)(x2)));
        }
        return -1;
    }

    internal unsafe static int LoadExternalObjectPropertyMapRow(NativeLedger* native, RowBuffer* row, StructDetExternalObjectPropertyMap* result)
    {
        return 0;
    }

    internal unsafe static int StoreExternalObjectPropertyMapRow(NativeLedger* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int BindExternalObjectPropertyMapColumns(NativeLedger* native, ColumnSet* columns)
    {
        return 0;
    }

    internal unsafe static int GetExternalObjectPropertyMapCount(SizedBlock043* block)
    {
        return 1;
    }

    internal unsafe static int HasExternalObjectPropertyMapIndex(SizedBlock043* block, int idx)
    {
        return 1;
    }

    internal unsafe static int IsValidExternalObjectPropertyMapIndex(SizedBlock043* block, int idx)
    {
        return 1;
    }

    internal unsafe static int AddExternalObjectPropertyMap(SizedBlock043* block, StructDetExternalObjectPropertyMap* el)
    {
        return 0;
    }

    internal unsafe static StructDetGeometricRestrictionsMarshal* ToNativeGeometricRestrictions(StructDetGeometricRestrictionsMarshal* target, StructDetGeometricRestrictionsMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetGeometricRestrictionsMarshal* FromNativeGeometricRestrictions(StructDetGeometricRestrictionsMarshal* target, StructDetGeometricRestrictionsMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops the eInstanceRestrictions cache. A cached kind keeps it only while the looked-up index
    /// is below 2; an index of 2 or more still drops it.
    /// </summary>
    internal unsafe static void InvalidateGeometricRestrictionsCache(int cacheIdx)
    {
        int index = cacheIdx;
        if ((cacheIdx < 0))
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = ((int)(GetDsnIndex(GetDsnManager())));
            if (((dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepository) || (dsnKind == AstDSNDefinitions.DsnKind.Cached_ASRepositoryProxy)) && (index < 2))
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.eInstanceRestrictions, index);
    }

    /// <summary>
    /// Reads the restrictions record's key as the int at its start, with no null check.
    /// </summary>
    internal unsafe static int GetGeometricRestrictionsKey(StructDetGeometricRestrictions* structure)
    {
        return (*((int*)(structure)));
    }

    /// <summary>
    /// Writes *key into the leading int of the restrictions record, the same slot
    /// GetGeometricRestrictionsKey reads.
    /// </summary>
    internal unsafe static void SetGeometricRestrictionsKey(int* key, StructDetGeometricRestrictions* structure)
    {
        *((int*)(structure)) = (*key);
    }

    /// <summary>
    /// Returns -1 when either pointer is null. Otherwise the answer is whatever berl gives for the
    /// two leading int keys.
    /// </summary>
    internal unsafe static int CompareGeometricRestrictionsKeys(void* x1, void* x2)
    {
        if (((x1 != null) && (x2 != null)))
        {
            return berl(((int*)(x1)), ((int*)(x2)));
        }
        return -1;
    }

    internal unsafe static int LoadGeometricRestrictionsRow(NativeMast* native, RowBuffer* row, StructDetGeometricRestrictions* result)
    {
        return 0;
    }

    internal unsafe static int StoreGeometricRestrictionsRow(NativeMast* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int BindGeometricRestrictionsColumns(NativeMast* native, ColumnSet* columns)
    {
        return 0;
    }

    internal unsafe static int GetGeometricRestrictionsCount(SizedBlock044* block)
    {
        return 1;
    }

    internal unsafe static int HasGeometricRestrictionsIndex(SizedBlock044* block, int idx)
    {
        return 1;
    }

    internal unsafe static int IsValidGeometricRestrictionsIndex(SizedBlock044* block, int idx)
    {
        return 1;
    }

    internal unsafe static int AddGeometricRestrictions(SizedBlock044* block, StructDetGeometricRestrictions* el)
    {
        return 0;
    }

    internal unsafe static StructDetGridRefSettingsMarshal* ToNativeGridRefSettings(StructDetGridRefSettingsMarshal* target, StructDetGridRefSettingsMarshal* source)
    {
        return target;
    }

    internal unsafe static StructDetGridRefSettingsMarshal* FromNativeGridRefSettings(StructDetGridRefSettingsMarshal* target, StructDetGridRefSettingsMarshal* source)
    {
        return target;
    }
}
