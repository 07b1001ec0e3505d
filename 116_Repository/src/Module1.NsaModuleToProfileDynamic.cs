/*
 * Groups, for a run of repository tables, a cache-invalidation method and helpers that read, write
 * and compare the key stored at the start of that table's native record struct. Invalidation
 * passes a table enum value and a cache index to DropTableCache. A negative index makes the method
 * ask the DSN manager for the current DSN's kind and index instead, and it skips the drop for root
 * or local DSNs at index 0 or 1. Most tables key on an int, plate thickness keys on a double, and
 * opening object types, dynamic profile class descriptions and dynamic profiles key on an
 * AstString written through bala. Object structures also get a copy from the managed ASDataObjects
 * record into the native struct, and object group and object structure arrays are released only
 * when the array pointer is non-null.
 */
using ASDataObjects;
using System.Collections.Generic;
using System.Linq;

internal unsafe partial class Module1
{
    /// <summary>
    /// Hands back the first pointer exactly as it came in, so the result aliases the caller's own
    /// record and no copy is made.
    /// </summary>
    internal static unsafe StructNSAModuleDefinitionMarshal* PassModuleDefinitionRecordMarshal(StructNSAModuleDefinitionMarshal* record, StructNSAModuleDefinitionMarshal* other)
    {
        return record;
    }

    internal static unsafe StructNSAModuleDefinitionMarshal* PassModuleDefinitionRecordMarshalAlt(StructNSAModuleDefinitionMarshal* record, StructNSAModuleDefinitionMarshal* other)
    {
        return record;
    }

    /// <summary>
    /// Drops the cached General_NSAModuleDefinition table for one cache index. A non-negative
    /// cacheIdx is used as given, with no DSN lookup and no guard, so 0 and 1 are dropped when
    /// passed explicitly. A negative one means the index is taken from the current DSN through the
    /// DSN manager.
    /// </summary>
    internal static unsafe void InvalidateModuleDefinitionCache(int cacheIdx)
    {
        int index = cacheIdx;
        // Any negative value takes the DSN path, not just -1, and the value passed in is then
        // discarded in favour of the DSN index.
        if (cacheIdx < 0)
        {
            // The kind and the index each come from their own GetDsnManager call, and the guard
            // below combines the two results.
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            // The index is cast to int so that it can be compared with 2 and passed to
            // DropTableCache.
            index = (int)GetDsnIndex(GetDsnManager());
            // Worked cases: kind dsnLocal with index 1 returns without dropping anything. Kind
            // dsnRoot with index 2 falls through and drops cache 2. Any other kind drops the cache
            // even at index 0 or 1.
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        // Reached either with the caller's non-negative index or with a resolved DSN index that
        // passed the guard.
        DropTableCache(ASRepositoryProxyMan.eTables.General_NSAModuleDefinition, index);
    }

    /// <summary>
    /// Reinterprets the first four bytes of the record as the int key, so the key field has to stay
    /// at offset 0 of StructNSAModuleDefinition. If the struct's fields were reordered, this would
    /// return another field's bits.
    /// </summary>
    internal static unsafe int ReadModuleDefinitionKey(StructNSAModuleDefinition* structure)
    {
        return *((int*)structure);
    }

    /// <summary>
    /// Copies the int that key points to over the first four bytes of the record. No other field is
    /// touched, and both pointers must be valid because nothing is checked.
    /// </summary>
    internal static unsafe void WriteModuleDefinitionKey(int* key, StructNSAModuleDefinition* structure)
    {
        *((int*)structure) = *(int*)key;
    }

    /// <summary>
    /// Comparator over two key pointers typed as void*, so that it can be handed to code that does
    /// not know the record type. Non-null pointers are read as ints, and the result is whatever
    /// berl returns for them.
    /// </summary>
    internal static unsafe int CompareModuleDefinitionKeys(void* x1, void* x2)
    {
        // Both pointers are checked before any cast or dereference, so a null on either side never
        // reaches berl.
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        // A null on either side, including both sides null, yields -1. A null key therefore never
        // compares equal to anything, not even to another null.
        return -1;
    }

    internal static unsafe int FetchModuleDefinitionRow(SizedBlock014* block, RowBuffer* row, StructNSAModuleDefinition* result)
    {
        return 0;
    }

    internal static unsafe int FetchModuleDefinitionRowAt(SizedBlock014* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int FetchModuleDefinitionColumns(SizedBlock014* block, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int IsModuleDefinitionReady(NativeBlock0232* block)
    {
        return 1;
    }

    internal static unsafe int HasModuleDefinitionIndex(NativeBlock0232* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CanSeekModuleDefinition(NativeBlock0232* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RemoveModuleDefinition(NativeBlock0232* block, StructNSAModuleDefinition* el)
    {
        return 0;
    }

    /// <summary>
    /// Same pass-through as the module definition variant: the returned pointer is the record
    /// argument itself.
    /// </summary>
    internal static unsafe StructNSAModuleDllSignedMarshal* PassDllSignedModuleRecordMarshal(StructNSAModuleDllSignedMarshal* record, StructNSAModuleDllSignedMarshal* other)
    {
        return record;
    }

    internal static unsafe StructNSAModuleDllSignedMarshal* PassDllSignedModuleRecordMarshalAlt(StructNSAModuleDllSignedMarshal* record, StructNSAModuleDllSignedMarshal* other)
    {
        return record;
    }

    /// <summary>
    /// Same index resolution as InvalidateModuleDefinitionCache, applied to
    /// General_NSAModuleDllSigned. For example, cacheIdx 5 drops cache 5 at once, while cacheIdx -1
    /// with the current DSN local at index 0 drops nothing.
    /// </summary>
    internal static unsafe void InvalidateDllSignedModuleCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            // Replaces the negative argument with the current DSN index before the guard is
            // evaluated.
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.General_NSAModuleDllSigned, index);
    }

    /// <summary>
    /// Signed-DLL records also keep their int key at offset 0 of StructNSAModuleDllSigned, and it
    /// is read without a null check.
    /// </summary>
    internal static unsafe int ReadDllSignedModuleKey(StructNSAModuleDllSigned* structure)
    {
        return *((int*)structure);
    }

    /// <summary>
    /// Overwrites only the leading int key, so a record built from scratch needs its other fields
    /// filled separately.
    /// </summary>
    internal static unsafe void WriteDllSignedModuleKey(int* key, StructNSAModuleDllSigned* structure)
    {
        *((int*)structure) = *(int*)key;
    }

    /// <summary>
    /// Int-key comparison through berl when both pointers are non-null, and -1 as soon as either
    /// one is null.
    /// </summary>
    internal static unsafe int CompareDllSignedModuleKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchDllSignedModuleRow(SizedBlock015* block, RowBuffer* row, StructNSAModuleDllSigned* result)
    {
        return 0;
    }

    internal static unsafe int FetchDllSignedModuleRowAt(SizedBlock015* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int FetchDllSignedModuleColumns(SizedBlock015* block, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int IsDllSignedModuleReady(NativeBlock0242* block)
    {
        return 1;
    }

    internal static unsafe int HasDllSignedModuleIndex(NativeBlock0242* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CanSeekDllSignedModule(NativeBlock0242* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RemoveDllSignedModule(NativeBlock0242* block, StructNSAModuleDllSigned* el)
    {
        return 0;
    }

    /// <summary>
    /// Returns the record pointer unchanged; the caller keeps ownership of what it passed in.
    /// </summary>
    internal static unsafe StructNSAModuleMarshal* PassModuleRecordMarshal(StructNSAModuleMarshal* record, StructNSAModuleMarshal* other)
    {
        return record;
    }

    internal static unsafe StructNSAModuleMarshal* PassModuleRecordMarshalAlt(StructNSAModuleMarshal* record, StructNSAModuleMarshal* other)
    {
        return record;
    }

    /// <summary>
    /// Invalidates General_NSAModule. When cacheIdx is negative and the current DSN is root or
    /// local with index 0 or 1, the call does nothing; otherwise the resolved index is dropped.
    /// </summary>
    internal static unsafe void InvalidateModuleRecordCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.General_NSAModule, index);
    }

    /// <summary>
    /// The module key lives in the first int of StructNSAModule. It is read without any bounds or
    /// null check, so structure must point at a valid record.
    /// </summary>
    internal static unsafe int ReadModuleRecordKey(StructNSAModule* structure)
    {
        return *((int*)structure);
    }

    /// <summary>
    /// Write counterpart of ReadModuleRecordKey. Writing through this and then reading back from
    /// the same record returns the value that key pointed to.
    /// </summary>
    internal static unsafe void WriteModuleRecordKey(int* key, StructNSAModule* structure)
    {
        *((int*)structure) = *(int*)key;
    }

    /// <summary>
    /// Same contract as the other int-key comparators: berl decides for two non-null pointers, and
    /// -1 is returned otherwise.
    /// </summary>
    internal static unsafe int CompareModuleRecordKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchModuleRecordRow(SizedBlock013* block, RowBuffer* row, StructNSAModule* result)
    {
        return 0;
    }

    internal static unsafe int FetchModuleRecordRowAt(SizedBlock013* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int FetchModuleRecordColumns(SizedBlock013* block, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int IsModuleRecordReady(NativeBlock0222* block)
    {
        return 1;
    }

    internal static unsafe int HasModuleRecordIndex(NativeBlock0222* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CanSeekModuleRecord(NativeBlock0222* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RemoveModuleRecord(NativeBlock0222* block, StructNSAModule* el)
    {
        return 0;
    }
    internal static unsafe StructNumberingDataRangeMarshal* PassNumberingDataRangeRecordMarshal(StructNumberingDataRangeMarshal* record, StructNumberingDataRangeMarshal* other)
    {
        return record;
    }

    internal static unsafe StructNumberingDataRangeMarshal* PassNumberingDataRangeRecordMarshalAlt(StructNumberingDataRangeMarshal* record, StructNumberingDataRangeMarshal* other)
    {
        return record;
    }

    /// <summary>
    /// Cache drop for General_NumberingDataRange. With cacheIdx 2, the DSN manager is never
    /// consulted. With cacheIdx -3, the current DSN index replaces it before the root/local guard
    /// runs.
    /// </summary>
    internal static unsafe void InvalidateNumberingDataRangeCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            // Only the combination of a root or local kind with an index below 2 stops the drop. A
            // local DSN at index 2 is dropped.
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.General_NumberingDataRange, index);
    }

    /// <summary>
    /// Reads the int key stored at the very start of StructNumberingDataRange.
    /// </summary>
    internal static unsafe int ReadNumberingDataRangeKey(StructNumberingDataRange* structure)
    {
        return *((int*)structure);
    }

    /// <summary>
    /// Stores *key as the record's leading int and leaves the rest of the range record as it was.
    /// </summary>
    internal static unsafe void WriteNumberingDataRangeKey(int* key, StructNumberingDataRange* structure)
    {
        *((int*)structure) = *(int*)key;
    }

    /// <summary>
    /// Null pointers give -1 without berl being called; otherwise the two ints are compared by
    /// berl.
    /// </summary>
    internal static unsafe int CompareNumberingDataRangeKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchNumberingDataRangeRow(SizedBlock019* block, RowBuffer* row, StructNumberingDataRange* result)
    {
        return 0;
    }

    internal static unsafe int FetchNumberingDataRangeRowAt(SizedBlock019* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int FetchNumberingDataRangeColumns(SizedBlock019* block, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int IsNumberingDataRangeReady(NativeBlock0282* block)
    {
        return 1;
    }

    internal static unsafe int HasNumberingDataRangeIndex(NativeBlock0282* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CanSeekNumberingDataRange(NativeBlock0282* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RemoveNumberingDataRange(NativeBlock0282* block, StructNumberingDataRange* el)
    {
        return 0;
    }
    internal static unsafe StructNumberingMethodMarshal* PassNumberingMethodRecordMarshal(StructNumberingMethodMarshal* record, StructNumberingMethodMarshal* other)
    {
        return record;
    }

    internal static unsafe StructNumberingMethodMarshal* PassNumberingMethodRecordMarshalAlt(StructNumberingMethodMarshal* record, StructNumberingMethodMarshal* other)
    {
        return record;
    }

    /// <summary>
    /// This table is addressed through the Spec_NumberingMethod enum value. The DSN fallback and
    /// the root/local guard for indexes below 2 are the same as for the General_ tables.
    /// </summary>
    internal static unsafe void InvalidateNumberingMethodCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.Spec_NumberingMethod, index);
    }

    /// <summary>
    /// Reads the int key that StructNumberingMethod keeps as its first field.
    /// </summary>
    internal static unsafe int ReadNumberingMethodKey(StructNumberingMethod* structure)
    {
        return *((int*)structure);
    }

    /// <summary>
    /// Writes the int from key into the first four bytes of the numbering method record.
    /// </summary>
    internal static unsafe void WriteNumberingMethodKey(int* key, StructNumberingMethod* structure)
    {
        *((int*)structure) = *(int*)key;
    }

    /// <summary>
    /// Int comparator for numbering method keys, returning -1 if either pointer is null.
    /// </summary>
    internal static unsafe int CompareNumberingMethodKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchNumberingMethodRow(SizedBlock020* block, RowBuffer* row, StructNumberingMethod* result)
    {
        return 0;
    }

    internal static unsafe int FetchNumberingMethodRowAt(SizedBlock020* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int FetchNumberingMethodColumns(SizedBlock020* block, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int IsNumberingMethodReady(NativeBlock0292* block)
    {
        return 1;
    }

    internal static unsafe int HasNumberingMethodIndex(NativeBlock0292* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CanSeekNumberingMethod(NativeBlock0292* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RemoveNumberingMethod(NativeBlock0292* block, StructNumberingMethod* el)
    {
        return 0;
    }
    internal static unsafe StructNumberingPrefixMarshal* PassNumberingPrefixRecordMarshal(StructNumberingPrefixMarshal* record, StructNumberingPrefixMarshal* other)
    {
        return record;
    }

    internal static unsafe StructNumberingPrefixMarshal* PassNumberingPrefixRecordMarshalAlt(StructNumberingPrefixMarshal* record, StructNumberingPrefixMarshal* other)
    {
        return record;
    }

    /// <summary>
    /// Resolves the cache index like the other invalidators, then drops Spec_NumberingPrefix.
    /// Example: with the current DSN of kind dsnRoot at index 1, cacheIdx -1 returns early, but the
    /// same DSN with cacheIdx 1 passed explicitly is dropped.
    /// </summary>
    internal static unsafe void InvalidateNumberingPrefixCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.Spec_NumberingPrefix, index);
    }

    /// <summary>
    /// The numbering prefix key is the int at offset 0 of StructNumberingPrefix.
    /// </summary>
    internal static unsafe int ReadNumberingPrefixKey(StructNumberingPrefix* structure)
    {
        return *((int*)structure);
    }

    /// <summary>
    /// Only the leading four bytes of the record change.
    /// </summary>
    internal static unsafe void WriteNumberingPrefixKey(int* key, StructNumberingPrefix* structure)
    {
        *((int*)structure) = *(int*)key;
    }

    /// <summary>
    /// Non-null keys are compared as ints by berl, and a null on either side gives -1.
    /// </summary>
    internal static unsafe int CompareNumberingPrefixKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchNumberingPrefixRow(SizedBlock021* block, RowBuffer* row, StructNumberingPrefix* result)
    {
        return 0;
    }

    internal static unsafe int FetchNumberingPrefixRowAt(SizedBlock021* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int FetchNumberingPrefixColumns(SizedBlock021* block, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int IsNumberingPrefixReady(NativeBlock0302* block)
    {
        return 1;
    }

    internal static unsafe int HasNumberingPrefixIndex(NativeBlock0302* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CanSeekNumberingPrefix(NativeBlock0302* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RemoveNumberingPrefix(NativeBlock0302* block, StructNumberingPrefix* el)
    {
        return 0;
    }
    internal static unsafe StructNumberingPrefixProfileMarshal* PassNumberingPrefixProfileRecordMarshal(StructNumberingPrefixProfileMarshal* record, StructNumberingPrefixProfileMarshal* other)
    {
        return record;
    }

    internal static unsafe StructNumberingPrefixProfileMarshal* PassNumberingPrefixProfileRecordMarshalAlt(StructNumberingPrefixProfileMarshal* record, StructNumberingPrefixProfileMarshal* other)
    {
        return record;
    }

    /// <summary>
    /// Spec_NumberingPrefixProfile cache drop with the same negative-index fallback to the current
    /// DSN and the same early return for root or local DSNs below index 2.
    /// </summary>
    internal static unsafe void InvalidateNumberingPrefixProfileCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.Spec_NumberingPrefixProfile, index);
    }

    /// <summary>
    /// Reads the int key at the start of StructNumberingPrefixProfile.
    /// </summary>
    internal static unsafe int ReadNumberingPrefixProfileKey(StructNumberingPrefixProfile* structure)
    {
        return *((int*)structure);
    }

    /// <summary>
    /// Copies *key into the record's leading int.
    /// </summary>
    internal static unsafe void WriteNumberingPrefixProfileKey(int* key, StructNumberingPrefixProfile* structure)
    {
        *((int*)structure) = *(int*)key;
    }

    /// <summary>
    /// -1 for any null input; otherwise berl's result for the two int keys.
    /// </summary>
    internal static unsafe int CompareNumberingPrefixProfileKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchNumberingPrefixProfileRow(SizedBlock022* block, RowBuffer* row, StructNumberingPrefixProfile* result)
    {
        return 0;
    }

    internal static unsafe int FetchNumberingPrefixProfileRowAt(SizedBlock022* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int FetchNumberingPrefixProfileColumns(SizedBlock022* block, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int IsNumberingPrefixProfileReady(NativeBlock0312* block)
    {
        return 1;
    }

    internal static unsafe int HasNumberingPrefixProfileIndex(NativeBlock0312* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CanSeekNumberingPrefixProfile(NativeBlock0312* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RemoveNumberingPrefixProfile(NativeBlock0312* block, StructNumberingPrefixProfile* el)
    {
        return 0;
    }
    /// <summary>
    /// Drops Spec_ObjectGroup for the given index. A negative index resolves to the current DSN,
    /// and nothing is dropped for a root or local DSN at index 0 or 1.
    /// </summary>
    internal static unsafe void InvalidateObjectGroupCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.Spec_ObjectGroup, index);
    }

    /// <summary>
    /// Object group records start with their int key, which is read here through a cast.
    /// </summary>
    internal static unsafe int ReadObjectGroupKey(StructObjectGroup* structure)
    {
        return *((int*)structure);
    }

    /// <summary>
    /// Overwrites the object group's int key in place.
    /// </summary>
    internal static unsafe void WriteObjectGroupKey(int* key, StructObjectGroup* structure)
    {
        *((int*)structure) = *(int*)key;
    }

    /// <summary>
    /// Comparator for object group keys: berl on two non-null int pointers, -1 otherwise.
    /// </summary>
    internal static unsafe int CompareObjectGroupKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchObjectGroupRow(SizedBlock023* block, RowBuffer* row, StructObjectGroup* result)
    {
        return 0;
    }

    internal static unsafe int FetchObjectGroupRowAt(SizedBlock023* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int FetchObjectGroupColumns(SizedBlock023* block, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int IsObjectGroupReady(NativeBlock0322* block)
    {
        return 1;
    }

    internal static unsafe int HasObjectGroupIndex(NativeBlock0322* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CanSeekObjectGroup(NativeBlock0322* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RemoveObjectGroup(NativeBlock0322* block, StructObjectGroup* el)
    {
        return 0;
    }

    /// <summary>
    /// Frees an object group array through bakz only when the caller's array pointer is non-null,
    /// so calling it with a null pointer does nothing. The address of the caller's pointer variable
    /// is passed to bakz, not the array itself.
    /// </summary>
    internal static unsafe void ReleaseObjectGroupArray(ObjectGroupArrayReleaser* releaser, StructObjectGroup** curArray, int numElements)
    {
        // The test is against a null pointer of the element type; a null array skips the release
        // entirely.
        if (*curArray != (StructObjectGroup*)0L)
        {
            bakz((byte**)curArray);
        }
    }
    internal static unsafe StructObjectLayerAssignmentMarshal* PassObjectLayerAssignmentRecordMarshal(StructObjectLayerAssignmentMarshal* record, StructObjectLayerAssignmentMarshal* other)
    {
        return record;
    }

    internal static unsafe StructObjectLayerAssignmentMarshal* PassObjectLayerAssignmentRecordMarshalAlt(StructObjectLayerAssignmentMarshal* record, StructObjectLayerAssignmentMarshal* other)
    {
        return record;
    }

    /// <summary>
    /// Drops Spec_ObjectLayerAssignment, with the same negative-index resolution and root/local
    /// guard as the other tables.
    /// </summary>
    internal static unsafe void InvalidateObjectLayerAssignmentCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.Spec_ObjectLayerAssignment, index);
    }

    /// <summary>
    /// The layer assignment key is the record's first int.
    /// </summary>
    internal static unsafe int ReadObjectLayerAssignmentKey(StructObjectLayerAssignment* structure)
    {
        return *((int*)structure);
    }

    internal static unsafe void WriteObjectLayerAssignmentKey(int* key, StructObjectLayerAssignment* structure)
    {
        *((int*)structure) = *(int*)key;
    }

    /// <summary>
    /// berl compares two non-null int keys, and a null on either side yields -1.
    /// </summary>
    internal static unsafe int CompareObjectLayerAssignmentKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchObjectLayerAssignmentRow(SizedBlock024* block, RowBuffer* row, StructObjectLayerAssignment* result)
    {
        return 0;
    }

    internal static unsafe int FetchObjectLayerAssignmentRowAt(SizedBlock024* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int FetchObjectLayerAssignmentColumns(SizedBlock024* block, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int IsObjectLayerAssignmentReady(NativeBlock0332* block)
    {
        return 1;
    }

    internal static unsafe int HasObjectLayerAssignmentIndex(NativeBlock0332* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CanSeekObjectLayerAssignment(NativeBlock0332* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RemoveObjectLayerAssignment(NativeBlock0332* block, StructObjectLayerAssignment* el)
    {
        return 0;
    }
    internal static unsafe StructObjectStructureMarshal* PassObjectStructureRecordMarshal(StructObjectStructureMarshal* record, StructObjectStructureMarshal* other)
    {
        return record;
    }

    internal static unsafe StructObjectStructureMarshal* PassObjectStructureRecordMarshalAlt(StructObjectStructureMarshal* record, StructObjectStructureMarshal* other)
    {
        return record;
    }

    /// <summary>
    /// Copies a managed ObjectStructure into the native StructObjectStructure. Only Key, ObjectType
    /// and ObjectSubType are written, and any other fields of *to keep the values they held before.
    /// </summary>
    internal static unsafe void FromManaged(ASDataObjects.AstorBase.ObjectStructure from, StructObjectStructure* to)
    {
        // The key is assigned directly from the managed object, so from must not be null.
        to->Key = from.Key;
        
        // Both type fields are nullable on the managed side, and a null becomes the default value
        // of the underlying type. After the copy, a missing type cannot be told apart from an
        // explicit default.
        to->ObjectType = from.ObjectType.GetValueOrDefault();
        to->ObjectSubType = from.ObjectSubType.GetValueOrDefault();
    }

    /// <summary>
    /// Drops Spec_ObjectStructure. Example: cacheIdx -1 with the current DSN of kind dsnLocal at
    /// index 3 drops cache 3.
    /// </summary>
    internal static unsafe void InvalidateObjectStructureCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.Spec_ObjectStructure, index);
    }

    /// <summary>
    /// Reads the int key that FromManaged writes as Key, assuming Key is the first field of
    /// StructObjectStructure.
    /// </summary>
    internal static unsafe int ReadObjectStructureKey(StructObjectStructure* structure)
    {
        return *((int*)structure);
    }

    /// <summary>
    /// Writes the int key at offset 0, the same location that ReadObjectStructureKey reads.
    /// </summary>
    internal static unsafe void WriteObjectStructureKey(int* key, StructObjectStructure* structure)
    {
        *((int*)structure) = *(int*)key;
    }

    /// <summary>
    /// Int-key comparison through berl, with -1 whenever either pointer is null.
    /// </summary>
    internal static unsafe int CompareObjectStructureKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchObjectStructureRow(SizedBlock025* block, RowBuffer* row, StructObjectStructure* result)
    {
        return 0;
    }

    internal static unsafe int FetchObjectStructureRowAt(SizedBlock025* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int FetchObjectStructureColumns(SizedBlock025* block, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int IsObjectStructureReady(NativeBlock0342* block)
    {
        return 1;
    }

    internal static unsafe int HasObjectStructureIndex(NativeBlock0342* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CanSeekObjectStructure(NativeBlock0342* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RemoveObjectStructure(NativeBlock0342* block, StructObjectStructure* el)
    {
        return 0;
    }

    /// <summary>
    /// Same release pattern as ReleaseObjectGroupArray: a non-null array is passed to bakz through
    /// the address of the caller's pointer, and a null one is left alone.
    /// </summary>
    internal static unsafe void ReleaseObjectStructureArray(ObjectStructureArrayReleaser* releaser, StructObjectStructure** curArray, int numElements)
    {
        if (*curArray != (StructObjectStructure*)0L)
        {
            bakz((byte**)curArray);
        }
    }
    internal static unsafe StructObjectSubTypeMarshal* PassObjectSubTypeRecordMarshal(StructObjectSubTypeMarshal* record, StructObjectSubTypeMarshal* other)
    {
        return record;
    }

    internal static unsafe StructObjectSubTypeMarshal* PassObjectSubTypeRecordMarshalAlt(StructObjectSubTypeMarshal* record, StructObjectSubTypeMarshal* other)
    {
        return record;
    }

    /// <summary>
    /// Drops Spec_ObjectSubType. A negative index defers to the current DSN, which is skipped if it
    /// is root or local below index 2.
    /// </summary>
    internal static unsafe void InvalidateObjectSubTypeCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.Spec_ObjectSubType, index);
    }

    /// <summary>
    /// Reads the subtype key from the first four bytes of StructObjectSubType.
    /// </summary>
    internal static unsafe int ReadObjectSubTypeKey(StructObjectSubType* structure)
    {
        return *((int*)structure);
    }

    internal static unsafe void WriteObjectSubTypeKey(int* key, StructObjectSubType* structure)
    {
        *((int*)structure) = *(int*)key;
    }

    /// <summary>
    /// Two non-null keys go to berl as ints; any null gives -1.
    /// </summary>
    internal static unsafe int CompareObjectSubTypeKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchObjectSubTypeRow(SizedBlock0262* block, RowBuffer* row, StructObjectSubType* result)
    {
        return 0;
    }

    internal static unsafe int FetchObjectSubTypeRowAt(SizedBlock0262* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int FetchObjectSubTypeColumns(SizedBlock0262* block, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int IsObjectSubTypeReady(NativeBlock0352* block)
    {
        return 1;
    }

    internal static unsafe int HasObjectSubTypeIndex(NativeBlock0352* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CanSeekObjectSubType(NativeBlock0352* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RemoveObjectSubType(NativeBlock0352* block, StructObjectSubType* el)
    {
        return 0;
    }

    /// <summary>
    /// Drops Spec_ObjectType using the same cache index rules as the other invalidators.
    /// </summary>
    internal static unsafe void InvalidateObjectTypeCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.Spec_ObjectType, index);
    }

    /// <summary>
    /// The object type key is the int at the head of StructObjectType.
    /// </summary>
    internal static unsafe int ReadObjectTypeKey(StructObjectType* structure)
    {
        return *((int*)structure);
    }

    /// <summary>
    /// Replaces the record's leading int with *key.
    /// </summary>
    internal static unsafe void WriteObjectTypeKey(int* key, StructObjectType* structure)
    {
        *((int*)structure) = *(int*)key;
    }

    /// <summary>
    /// Int-key comparator for object types, returning -1 if either pointer is null.
    /// </summary>
    internal static unsafe int CompareObjectTypeKeys2(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchObjectTypeRow(SizedBlock0272* block, RowBuffer* row, StructObjectType* result)
    {
        return 0;
    }

    internal static unsafe int FetchObjectTypeRowAt(SizedBlock0272* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int FetchObjectTypeColumns(SizedBlock0272* block, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int IsObjectTypeReady(NativeBlock0362* block)
    {
        return 1;
    }

    internal static unsafe int HasObjectTypeIndex(NativeBlock0362* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CanSeekObjectType(NativeBlock0362* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RemoveObjectType(NativeBlock0362* block, StructObjectType* el)
    {
        return 0;
    }
    internal static unsafe StructOpeningObjectTypeMarshal* PassOpeningObjectTypeRecordMarshal(StructOpeningObjectTypeMarshal* record, StructOpeningObjectTypeMarshal* other)
    {
        return record;
    }

    internal static unsafe StructOpeningObjectTypeMarshal* PassOpeningObjectTypeRecordMarshalAlt(StructOpeningObjectTypeMarshal* record, StructOpeningObjectTypeMarshal* other)
    {
        return record;
    }

    /// <summary>
    /// Drops Spec_OpeningObjectType once the index is resolved. A negative cacheIdx makes the
    /// current DSN's index stand in, subject to the root/local guard.
    /// </summary>
    internal static unsafe void InvalidateOpeningObjectTypeCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.Spec_OpeningObjectType, index);
    }

    /// <summary>
    /// The key here is an AstString at the start of the record. bala receives the record, cast to
    /// AstString*, as its first argument and the key as its second, so the key field must sit at
    /// offset 0.
    /// </summary>
    internal static unsafe void WriteOpeningObjectTypeKey(AstString* key, StructOpeningObjectType* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// String-keyed comparator: non-null pointers are read as AstString and compared with
    /// compareValues, and a null on either side gives -1.
    /// </summary>
    internal static unsafe int CompareOpeningObjectTypeKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchOpeningObjectTypeRow(SizedBlock0292* block, RowBuffer* row, StructOpeningObjectType* result)
    {
        return 0;
    }

    internal static unsafe int FetchOpeningObjectTypeRowAt(SizedBlock0292* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int FetchOpeningObjectTypeColumns(SizedBlock0292* block, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int IsOpeningObjectTypeReady(NativeBlock0382* block)
    {
        return 1;
    }

    internal static unsafe int HasOpeningObjectTypeIndex(NativeBlock0382* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CanSeekOpeningObjectType(NativeBlock0382* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RemoveOpeningObjectType(NativeBlock0382* block, StructOpeningObjectType* el)
    {
        return 0;
    }
    internal static unsafe StructPagesGroupAssignmentMarshal* PassPagesGroupAssignmentRecordMarshal(StructPagesGroupAssignmentMarshal* record, StructPagesGroupAssignmentMarshal* other)
    {
        return record;
    }

    internal static unsafe StructPagesGroupAssignmentMarshal* PassPagesGroupAssignmentRecordMarshalAlt(StructPagesGroupAssignmentMarshal* record, StructPagesGroupAssignmentMarshal* other)
    {
        return record;
    }

    /// <summary>
    /// Drops Spec_PagesGroupAssignment. For example, cacheIdx 0 is dropped directly, while cacheIdx
    /// -1 on a root DSN at index 0 drops nothing.
    /// </summary>
    internal static unsafe void InvalidatePagesGroupAssignmentCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.Spec_PagesGroupAssignment, index);
    }

    /// <summary>
    /// Reads the int key at offset 0 of StructPagesGroupAssignment.
    /// </summary>
    internal static unsafe int ReadPagesGroupAssignmentKey(StructPagesGroupAssignment* structure)
    {
        return *((int*)structure);
    }

    /// <summary>
    /// Writes *key over the record's first int.
    /// </summary>
    internal static unsafe void WritePagesGroupAssignmentKey(int* key, StructPagesGroupAssignment* structure)
    {
        *((int*)structure) = *(int*)key;
    }

    /// <summary>
    /// berl compares the two int keys when both pointers are set, and -1 is returned otherwise.
    /// </summary>
    internal static unsafe int ComparePagesGroupAssignmentKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchPagesGroupAssignmentRow(SizedBlock0302* block, RowBuffer* row, StructPagesGroupAssignment* result)
    {
        return 0;
    }

    internal static unsafe int FetchPagesGroupAssignmentRowAt(SizedBlock0302* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int FetchPagesGroupAssignmentColumns(SizedBlock0302* block, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int IsPagesGroupAssignmentReady(NativeBlock0392* block)
    {
        return 1;
    }

    internal static unsafe int HasPagesGroupAssignmentIndex(NativeBlock0392* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CanSeekPagesGroupAssignment(NativeBlock0392* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RemovePagesGroupAssignment(NativeBlock0392* block, StructPagesGroupAssignment* el)
    {
        return 0;
    }
    internal static unsafe StructPlateThicknessMarshal* PassPlateThicknessRecordMarshal(StructPlateThicknessMarshal* record, StructPlateThicknessMarshal* other)
    {
        return record;
    }

    internal static unsafe StructPlateThicknessMarshal* PassPlateThicknessRecordMarshalAlt(StructPlateThicknessMarshal* record, StructPlateThicknessMarshal* other)
    {
        return record;
    }

    /// <summary>
    /// Drops General_PlateThickness, resolving a negative index through the DSN manager as the
    /// other invalidators do.
    /// </summary>
    internal static unsafe void InvalidatePlateThicknessCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.General_PlateThickness, index);
    }

    /// <summary>
    /// Unlike the int-keyed tables, the plate thickness key is a double: the first eight bytes of
    /// the record are read as one.
    /// </summary>
    internal static unsafe double ReadPlateThicknessValue(StructPlateThickness* structure)
    {
        return *((double*)structure);
    }

    /// <summary>
    /// Copies the double at key over the record's leading eight bytes, and nothing else is written.
    /// </summary>
    internal static unsafe void WritePlateThicknessValue(double* key, StructPlateThickness* structure)
    {
        *((double*)structure) = *(double*)key;
    }

    /// <summary>
    /// Compares the two doubles through the compareValues overload for double pointers, and returns
    /// -1 if either pointer is null.
    /// </summary>
    internal static unsafe int ComparePlateThicknessValues(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((double*)x1, (double*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchPlateThicknessRow(SizedBlock031* block, RowBuffer* row, StructPlateThickness* result)
    {
        return 0;
    }

    internal static unsafe int FetchPlateThicknessRowAt(SizedBlock031* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int FetchPlateThicknessColumns(SizedBlock031* block, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int IsPlateThicknessReady(NativeBlock0402* block)
    {
        return 1;
    }

    internal static unsafe int HasPlateThicknessIndex(NativeBlock0402* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CanSeekPlateThickness(NativeBlock0402* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RemovePlateThickness(NativeBlock0402* block, StructPlateThickness* el)
    {
        return 0;
    }
    internal static unsafe StructPostNumberSolutionMarshal* PassPostNumberSolutionRecordMarshal(StructPostNumberSolutionMarshal* record, StructPostNumberSolutionMarshal* other)
    {
        return record;
    }

    internal static unsafe StructPostNumberSolutionMarshal* PassPostNumberSolutionRecordMarshalAlt(StructPostNumberSolutionMarshal* record, StructPostNumberSolutionMarshal* other)
    {
        return record;
    }

    /// <summary>
    /// Drops Spec_PostNumberSolution; a negative index resolves to the current DSN and is skipped
    /// for root or local DSNs at index 0 or 1.
    /// </summary>
    internal static unsafe void InvalidatePostNumberSolutionCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.Spec_PostNumberSolution, index);
    }

    /// <summary>
    /// Reads the int key from the start of StructPostNumberSolution.
    /// </summary>
    internal static unsafe int ReadPostNumberSolutionKey(StructPostNumberSolution* structure)
    {
        return *((int*)structure);
    }

    internal static unsafe void WritePostNumberSolutionKey(int* key, StructPostNumberSolution* structure)
    {
        *((int*)structure) = *(int*)key;
    }

    /// <summary>
    /// Null on either side yields -1; otherwise berl decides between the two int keys.
    /// </summary>
    internal static unsafe int ComparePostNumberSolutionKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchPostNumberSolutionRow(SizedBlock032* block, RowBuffer* row, StructPostNumberSolution* result)
    {
        return 0;
    }

    internal static unsafe int FetchPostNumberSolutionRowAt(SizedBlock032* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int FetchPostNumberSolutionColumns(SizedBlock032* block, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int IsPostNumberSolutionReady(NativeBlock0412* block)
    {
        return 1;
    }

    internal static unsafe int HasPostNumberSolutionIndex(NativeBlock0412* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CanSeekPostNumberSolution(NativeBlock0412* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RemovePostNumberSolution(NativeBlock0412* block, StructPostNumberSolution* el)
    {
        return 0;
    }
    internal static unsafe StructProfileDynamicClassDescMarshal* PassProfileDynamicClassDescRecordMarshal(StructProfileDynamicClassDescMarshal* record, StructProfileDynamicClassDescMarshal* other)
    {
        return record;
    }

    internal static unsafe StructProfileDynamicClassDescMarshal* PassProfileDynamicClassDescRecordMarshalAlt(StructProfileDynamicClassDescMarshal* record, StructProfileDynamicClassDescMarshal* other)
    {
        return record;
    }

    /// <summary>
    /// Drops the ASCADE_ProfileDynamicClassDesc table cache, using the same negative-index fallback
    /// and root/local guard as the General_ and Spec_ tables.
    /// </summary>
    internal static unsafe void InvalidateProfileDynamicClassDescCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ASCADE_ProfileDynamicClassDesc, index);
    }

    /// <summary>
    /// Stores an AstString key at offset 0 of the class description record through bala, with the
    /// record as the first argument and the key as the second.
    /// </summary>
    internal static unsafe void WriteProfileDynamicClassDescKey(AstString* key, StructProfileDynamicClassDesc* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// AstString comparison through compareValues for two non-null keys, and -1 when either pointer
    /// is null.
    /// </summary>
    internal static unsafe int CompareProfileDynamicClassDescKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchProfileDynamicClassDescRow(SizedBlock035* block, RowBuffer* row, StructProfileDynamicClassDesc* result)
    {
        return 0;
    }

    internal static unsafe int FetchProfileDynamicClassDescRowAt(SizedBlock035* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int FetchProfileDynamicClassDescColumns(SizedBlock035* block, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int IsProfileDynamicClassDescReady(NativeBlock0442* block)
    {
        return 1;
    }

    internal static unsafe int HasProfileDynamicClassDescIndex(NativeBlock0442* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CanSeekProfileDynamicClassDesc(NativeBlock0442* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RemoveProfileDynamicClassDesc(NativeBlock0442* block, StructProfileDynamicClassDesc* el)
    {
        return 0;
    }

    /// <summary>
    /// Drops the ASCADE_ProfileDynamic table cache. For example, cacheIdx -1 on a local DSN at
    /// index 1 returns early, and cacheIdx 4 is dropped directly.
    /// </summary>
    internal static unsafe void InvalidateProfileDynamicCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.dsnRoot || dsnKind == AstDSNDefinitions.DsnKind.dsnLocal) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ASCADE_ProfileDynamic, index);
    }

    /// <summary>
    /// Writes the AstString key into the head of the dynamic profile record through bala, the same
    /// way as for the class description records.
    /// </summary>
    internal static unsafe void WriteProfileDynamicKey(AstString* key, StructProfileDynamic* structure)
    {
        bala((AstString*)structure, key);
    }
}
