/*
 * Provides the per-table helpers that the repository layer calls for annotation types, application
 * import/export, approval comments and status, area object types, assembly locations, authors and
 * the auto-connection tables. Every table-specific cache invalidation goes through
 * InvalidateCache, which turns a negative index into the current connection's cache index before
 * calling InvalidateTableCache. Integer keys are read and written as the record's leading Int32
 * and compared with berl. String keys are written with AssignString and compared with
 * compareValues. Every comparer returns -1 when either pointer is null, every marshal selector
 * returns its first argument, and the row, column and enumeration hooks return fixed values.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using TalmeRa.Repository;

internal partial class Module1
{
    /// <summary>
    /// Receives the address of the array pointer, not the pointer itself.
    /// ReleaseAutoConnectionInputObjectCondItemsArray calls it only after checking that this
    /// pointer is non-null.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static unsafe partial void FreeArray(byte** array);

    /// <summary>
    /// In this class it is reached through InvalidateCache, which has already replaced a negative
    /// cache index with the connection's own index, so the table value alone selects what is
    /// invalidated.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static partial void InvalidateTableCache(ASRepositoryProxyMan.eTables table, int cacheIdx);

    // A negative index means the current connection's cache; small embedded
    // databases below level 2 keep no cache to clear.
    private static unsafe void InvalidateCache(ASRepositoryProxyMan.eTables table, int cacheIdx)
    {
        // Non-negative indices skip the lookup below and go straight to InvalidateTableCache. An
        // embedded or local-file source given an explicit index such as 0 is therefore still
        // invalidated.
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            // Both the kind and the index come from the current DSN manager, and only these two
            // values decide whether the invalidation is skipped.
            AstDSNDefinitions.DsnKind dsn = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            // Worked cases: kind LocalFile with index 1 returns here and nothing is invalidated.
            // Kind LocalFile with index 2 falls through and invalidates cache 2. Any other kind is
            // invalidated whatever its index.
            if ((dsn == AstDSNDefinitions.DsnKind.Embedded || dsn == AstDSNDefinitions.DsnKind.LocalFile) && index < 2)
            {
                return;
            }
        }
        // On the negative path the caller's value has been swapped for the DSN index, so cacheIdx
        // -1 with a DSN index of 4 invalidates cache 4 of the given table.
        InvalidateTableCache(table, index);
    }

    // Annotation types

    internal static unsafe int BeginAnnotationTypeContents(SizedBlock1122* contents)
    {
        // Returns 1 whatever the contents block holds; the block is never read or changed.
        return 1;
    }

    internal static unsafe int SeekAnnotationTypeContents(SizedBlock1122* contents, int idx)
    {
        // Returns 1 for any idx, negative or past the end, and does not move any position inside
        // the block.
        return 1;
    }

    internal static unsafe int AdvanceAnnotationTypeContents(SizedBlock1122* contents, int idx)
    {
        // Same fixed result as the seek above: 1 for every idx, with the block left as it was.
        return 1;
    }

    internal static unsafe int ContainsAnnotationTypeContents(SizedBlock1122* contents, StructAnnotationTypeContents* element)
    {
        // Returns 0 for every element pointer, null included, without comparing it against the
        // block.
        return 0;
    }

    internal static unsafe StructAnnotationTypeMarshal* SelectAnnotationTypeMarshal(StructAnnotationTypeMarshal* first, StructAnnotationTypeMarshal* other)
    {
        // Hands back first unchanged and never reads other, so a null first yields null even when
        // other is set.
        return first;
    }

    internal static unsafe StructAnnotationTypeMarshal* ChooseAnnotationTypeMarshal(StructAnnotationTypeMarshal* first, StructAnnotationTypeMarshal* other)
    {
        // Gives the same result as SelectAnnotationTypeMarshal, so callers get identical pointers
        // from either selector.
        return first;
    }

    // Application import/export

    internal static unsafe StructSTDApplication_ImportExportMarshal* SelectSTDApplicationImportExportMarshal(StructSTDApplication_ImportExportMarshal* first, StructSTDApplication_ImportExportMarshal* other)
    {
        // Returns first; other has no effect on the result.
        return first;
    }

    internal static unsafe StructSTDApplication_ImportExportMarshal* ChooseSTDApplicationImportExportMarshal(StructSTDApplication_ImportExportMarshal* first, StructSTDApplication_ImportExportMarshal* other)
    {
        // Behaves exactly like SelectSTDApplicationImportExportMarshal and returns first.
        return first;
    }

    internal static unsafe StructPRFApplication_ImportExportMarshal* SelectPRFApplicationImportExportMarshal(StructPRFApplication_ImportExportMarshal* first, StructPRFApplication_ImportExportMarshal* other)
    {
        // Returns first without reading either record.
        return first;
    }

    internal static unsafe StructPRFApplication_ImportExportMarshal* ChoosePRFApplicationImportExportMarshal(StructPRFApplication_ImportExportMarshal* first, StructPRFApplication_ImportExportMarshal* other)
    {
        // Same as SelectPRFApplicationImportExportMarshal: first is returned as given, null
        // included.
        return first;
    }

    internal static unsafe void InvalidateApplicationCache(int cacheIdx)
    {
        // The primary application helpers target the STDApplication_ImportExport table, while the
        // secondary variant below targets PRFApplication_ImportExport. Invalidating one leaves the
        // other table's cache as it was.
        InvalidateCache(ASRepositoryProxyMan.eTables.STDApplication_ImportExport, cacheIdx);
    }

    internal static unsafe int GetApplicationKey(StructApplication_ImportExport* structure)
    {
        // Reads the record's first four bytes as its integer key, the same slot that
        // SetApplicationKey writes.
        return *(int*)structure;
    }

    /// <summary>
    /// Copies *key into the record's leading four bytes. The key pointer is dereferenced without a
    /// null check, so it must point at a valid int.
    /// </summary>
    internal static unsafe void SetApplicationKey(int* key, StructApplication_ImportExport* structure)
    {
        *(int*)structure = *key;
    }

    internal static unsafe int CompareApplicationKeys(void* x1, void* x2)
    {
        // Either pointer null gives -1, including when both are null, so comparing a key with null
        // returns -1 in both argument orders.
        if (x1 != null && x2 != null)
        {
            // Both pointers are passed to berl as int pointers, the same four-byte width that
            // GetApplicationKey returns.
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe void InvalidateApplicationSecondaryCache(int cacheIdx)
    {
        // Targets the PRFApplication_ImportExport table, unlike InvalidateApplicationCache, which
        // clears STDApplication_ImportExport.
        InvalidateCache(ASRepositoryProxyMan.eTables.PRFApplication_ImportExport, cacheIdx);
    }

    internal static unsafe int GetApplicationSecondaryKey(StructApplication_ImportExport* structure)
    {
        // Reads the same leading four bytes as GetApplicationKey, so the primary and secondary
        // keys of one record always agree.
        return *(int*)structure;
    }

    /// <summary>
    /// Writes the same slot as SetApplicationKey, so setting a secondary key also changes the
    /// primary key of that record.
    /// </summary>
    internal static unsafe void SetApplicationSecondaryKey(int* key, StructApplication_ImportExport* structure)
    {
        *(int*)structure = *key;
    }

    internal static unsafe int CompareApplicationSecondaryKeys(void* x1, void* x2)
    {
        // Null handling matches CompareApplicationKeys: -1 whenever either side is null.
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchApplicationRow(Record16Slot07* table, RowBuffer* row, StructApplication_ImportExport* result)
    {
        // Returns 0 and leaves result unfilled; neither the table nor the row buffer is read.
        return 0;
    }

    internal static unsafe int GetApplicationRowAt(Record16Slot07* table, int idx, RowBuffer* row)
    {
        // Returns 0 for any idx and writes nothing into row.
        return 0;
    }

    internal static unsafe int BindApplicationColumns(Record16Slot07* table, ColumnSet* columns)
    {
        // Returns 0 and binds nothing into columns.
        return 0;
    }

    internal static unsafe int BeginApplicationEnumeration(SizedBlock1132* enumeration)
    {
        // Returns 1 without reading the enumeration block.
        return 1;
    }

    internal static unsafe int SeekApplicationEnumeration(SizedBlock1132* enumeration, int idx)
    {
        // Returns 1 regardless of idx; the enumeration position is not changed.
        return 1;
    }

    internal static unsafe int AdvanceApplicationEnumeration(SizedBlock1132* enumeration, int idx)
    {
        // Returns 1 for every idx, like the seek above.
        return 1;
    }

    internal static unsafe int ContainsApplicationEnumeration(SizedBlock1132* enumeration, StructApplication_ImportExport* element)
    {
        // Returns 0 for every element, whatever the enumeration holds.
        return 0;
    }

    // Approval comments

    internal static unsafe void InvalidateApprovalCommentCache(int cacheIdx)
    {
        // Clears the ApprovalComment table cache through InvalidateCache, so a negative index
        // resolves to the current connection.
        InvalidateCache(ASRepositoryProxyMan.eTables.ApprovalComment, cacheIdx);
    }

    internal static unsafe void AssignApprovalCommentKey(AstString* key, StructApprovalComment* structure)
    {
        // AssignString is given the record's start address, viewed as an AstString, together with
        // key; the string lands at offset 0 of the record.
        AssignString((AstString*)structure, key);
    }

    internal static unsafe int CompareApprovalCommentKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            // String keys are compared with compareValues rather than berl; a null on either side
            // has already produced -1 above.
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }

    /// <summary>
    /// The body is empty, so the table passed in is left untouched and nothing is released.
    /// </summary>
    internal static unsafe void ReleaseApprovalCommentTable(ApprovalCommentTable* table)
    {
    }

    // Approval status

    internal static unsafe void InvalidateApprovalStatusCache(int cacheIdx)
    {
        // Routes to the ApprovalStatus table cache; negative indices follow the DSN rule in
        // InvalidateCache.
        InvalidateCache(ASRepositoryProxyMan.eTables.ApprovalStatus, cacheIdx);
    }

    internal static unsafe int GetApprovalStatusKey(StructApprovalStatus* structure)
    {
        // The key is the ID field, which is also the struct's first field at offset 0.
        return structure->ID;
    }

    internal static unsafe void SetApprovalStatusKey(int* key, StructApprovalStatus* structure)
    {
        // Overwrites ID only; mID and the remaining status fields keep their values.
        structure->ID = *key;
    }

    internal static unsafe int CompareApprovalStatusKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            // Compares the two int keys through berl once both pointers are known to be non-null.
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    /// <summary>
    /// The body is empty and the table is not modified.
    /// </summary>
    internal static unsafe void ReleaseApprovalStatusTable(ApprovalStatusTable* table)
    {
    }

    // Area object types

    internal static unsafe StructAreaObjectTypeMarshal* SelectAreaObjectTypeMarshal(StructAreaObjectTypeMarshal* first, StructAreaObjectTypeMarshal* other)
    {
        // Returns first; other is ignored.
        return first;
    }

    internal static unsafe StructAreaObjectTypeMarshal* ChooseAreaObjectTypeMarshal(StructAreaObjectTypeMarshal* first, StructAreaObjectTypeMarshal* other)
    {
        // Same outcome as SelectAreaObjectTypeMarshal: first is returned as given.
        return first;
    }

    internal static unsafe void InvalidateAreaObjectTypeCache(int cacheIdx)
    {
        // Routes to the AreaObjectType table cache through InvalidateCache.
        InvalidateCache(ASRepositoryProxyMan.eTables.AreaObjectType, cacheIdx);
    }

    internal static unsafe void AssignAreaObjectTypeKey(AstString* key, StructAreaObjectType* structure)
    {
        // The key string is assigned at the record's start address through AssignString, in the
        // same way as the approval-comment key.
        AssignString((AstString*)structure, key);
    }

    internal static unsafe int CompareAreaObjectTypeKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            // Area object types use string keys, so compareValues decides the order once both
            // sides are non-null.
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchAreaObjectTypeRow(Record16Slot10* table, RowBuffer* row, StructAreaObjectType* result)
    {
        // Returns 0 and does not populate result.
        return 0;
    }

    internal static unsafe int GetAreaObjectTypeRowAt(Record16Slot10* table, int idx, RowBuffer* row)
    {
        // Returns 0 for any idx and leaves row unchanged.
        return 0;
    }

    internal static unsafe int BindAreaObjectTypeColumns(Record16Slot10* table, ColumnSet* columns)
    {
        // Returns 0 without binding any column.
        return 0;
    }

    internal static unsafe int BeginAreaObjectTypeEnumeration(SizedBlock1162* enumeration)
    {
        // Returns 1 without touching the enumeration.
        return 1;
    }

    internal static unsafe int SeekAreaObjectTypeEnumeration(SizedBlock1162* enumeration, int idx)
    {
        // Returns 1 regardless of idx.
        return 1;
    }

    internal static unsafe int AdvanceAreaObjectTypeEnumeration(SizedBlock1162* enumeration, int idx)
    {
        // Returns 1 and does not advance anything.
        return 1;
    }

    internal static unsafe int ContainsAreaObjectTypeEnumeration(SizedBlock1162* enumeration, StructAreaObjectType* element)
    {
        // Returns 0 for every element pointer.
        return 0;
    }

    // Assembly locations

    internal static unsafe StructAssemblyLocationMarshal* SelectAssemblyLocationMarshal(StructAssemblyLocationMarshal* first, StructAssemblyLocationMarshal* other)
    {
        // Returns first and never reads other.
        return first;
    }

    internal static unsafe StructAssemblyLocationMarshal* ChooseAssemblyLocationMarshal(StructAssemblyLocationMarshal* first, StructAssemblyLocationMarshal* other)
    {
        // Identical to SelectAssemblyLocationMarshal: first is returned unchanged.
        return first;
    }

    internal static unsafe void InvalidateAssemblyLocationCache(int cacheIdx)
    {
        // Routes to the AssemblyLocation table cache through InvalidateCache.
        InvalidateCache(ASRepositoryProxyMan.eTables.AssemblyLocation, cacheIdx);
    }

    internal static unsafe int GetAssemblyLocationKey(StructAssemblyLocation* structure)
    {
        // Assembly locations are keyed by mID, the first field of the struct.
        return structure->mID;
    }

    internal static unsafe void SetAssemblyLocationKey(int* key, StructAssemblyLocation* structure)
    {
        // Replaces mID only; the ownership and storage fields are left alone.
        structure->mID = *key;
    }

    internal static unsafe int CompareAssemblyLocationKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            // Integer keys are compared with berl; nulls have already returned -1.
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchAssemblyLocationRow(Record16Slot11* table, RowBuffer* row, StructAssemblyLocation* result)
    {
        // Returns 0 and leaves result as passed in.
        return 0;
    }

    internal static unsafe int GetAssemblyLocationRowAt(Record16Slot11* table, int idx, RowBuffer* row)
    {
        // Returns 0 for any idx.
        return 0;
    }

    internal static unsafe int BindAssemblyLocationColumns(Record16Slot11* table, ColumnSet* columns)
    {
        // Returns 0 and binds no columns.
        return 0;
    }

    internal static unsafe int BeginAssemblyLocationEnumeration(SizedBlock1172* enumeration)
    {
        // Returns 1 without reading the block.
        return 1;
    }

    internal static unsafe int SeekAssemblyLocationEnumeration(SizedBlock1172* enumeration, int idx)
    {
        // Returns 1 whatever idx is.
        return 1;
    }

    internal static unsafe int AdvanceAssemblyLocationEnumeration(SizedBlock1172* enumeration, int idx)
    {
        // Returns 1 and leaves the enumeration unchanged.
        return 1;
    }

    internal static unsafe int ContainsAssemblyLocationEnumeration(SizedBlock1172* enumeration, StructAssemblyLocation* element)
    {
        // Returns 0 for every element.
        return 0;
    }

    // Authors

    internal static unsafe StructAuthorMarshal* SelectAuthorMarshal(StructAuthorMarshal* first, StructAuthorMarshal* other)
    {
        // Returns first; other does not affect the result.
        return first;
    }

    internal static unsafe StructAuthorMarshal* ChooseAuthorMarshal(StructAuthorMarshal* first, StructAuthorMarshal* other)
    {
        // Same as SelectAuthorMarshal: first is returned unchanged.
        return first;
    }

    internal static unsafe void InvalidateAuthorCache(int cacheIdx)
    {
        // Routes to the Author table cache through InvalidateCache.
        InvalidateCache(ASRepositoryProxyMan.eTables.Author, cacheIdx);
    }

    internal static unsafe void AssignAuthorKey(AstString* key, StructAuthor* structure)
    {
        // Author keys are strings written through AssignString at the record's start address.
        AssignString((AstString*)structure, key);
    }

    internal static unsafe int CompareAuthorKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            // String comparison through compareValues; a null on either side gives -1 before this
            // point.
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchAuthorRow(Record16Slot12* table, RowBuffer* row, StructAuthor* result)
    {
        // Returns 0 and does not fill result.
        return 0;
    }

    internal static unsafe int GetAuthorRowAt(Record16Slot12* table, int idx, RowBuffer* row)
    {
        // Returns 0 for any idx.
        return 0;
    }

    internal static unsafe int BindAuthorColumns(Record16Slot12* table, ColumnSet* columns)
    {
        // Returns 0 without binding.
        return 0;
    }

    internal static unsafe int BeginAuthorEnumeration(SizedBlock1182* enumeration)
    {
        // Returns 1 with no change to the enumeration.
        return 1;
    }

    internal static unsafe int SeekAuthorEnumeration(SizedBlock1182* enumeration, int idx)
    {
        // Returns 1 for any idx.
        return 1;
    }

    internal static unsafe int AdvanceAuthorEnumeration(SizedBlock1182* enumeration, int idx)
    {
        // Returns 1 without advancing.
        return 1;
    }

    internal static unsafe int ContainsAuthorEnumeration(SizedBlock1182* enumeration, StructAuthor* element)
    {
        // Returns 0 for every element.
        return 0;
    }

    // Auto-connection category item descriptions

    internal static unsafe StructAutoConnectionCategoriesItemsDescMarshal* SelectAutoConnectionCategoriesItemsDescMarshal(StructAutoConnectionCategoriesItemsDescMarshal* first, StructAutoConnectionCategoriesItemsDescMarshal* other)
    {
        // Returns first and ignores other.
        return first;
    }

    internal static unsafe StructAutoConnectionCategoriesItemsDescMarshal* ChooseAutoConnectionCategoriesItemsDescMarshal(StructAutoConnectionCategoriesItemsDescMarshal* first, StructAutoConnectionCategoriesItemsDescMarshal* other)
    {
        // Gives the same pointer as SelectAutoConnectionCategoriesItemsDescMarshal.
        return first;
    }

    internal static unsafe void InvalidateAutoConnectionCategoriesItemsDescCache(int cacheIdx)
    {
        // Routes to the AutoConnectionCategoriesItemsDesc table cache through InvalidateCache.
        InvalidateCache(ASRepositoryProxyMan.eTables.AutoConnectionCategoriesItemsDesc, cacheIdx);
    }

    internal static unsafe int GetAutoConnectionCategoriesItemsDescKey(StructAutoConnectionCategoriesItemsDesc* structure)
    {
        // The key is ID, the leading Int32 before the Name pointer.
        return structure->ID;
    }

    internal static unsafe void SetAutoConnectionCategoriesItemsDescKey(int* key, StructAutoConnectionCategoriesItemsDesc* structure)
    {
        // Writes ID only; the Name pointer is not touched.
        structure->ID = *key;
    }

    internal static unsafe int FetchAutoConnectionCategoriesItemsDescRow(Record16Slot16* table, RowBuffer* row, StructAutoConnectionCategoriesItemsDesc* result)
    {
        // Returns 0 and leaves result unfilled.
        return 0;
    }

    internal static unsafe int GetAutoConnectionCategoriesItemsDescRowAt(Record16Slot16* table, int idx, RowBuffer* row)
    {
        // Returns 0 for any idx.
        return 0;
    }

    internal static unsafe int BindAutoConnectionCategoriesItemsDescColumns(Record16Slot16* table, ColumnSet* columns)
    {
        // Returns 0 and binds nothing.
        return 0;
    }

    internal static unsafe int BeginAutoConnectionCategoriesItemsDescEnumeration(SizedBlock1222* enumeration)
    {
        // Returns 1 without reading the block.
        return 1;
    }

    internal static unsafe int SeekAutoConnectionCategoriesItemsDescEnumeration(SizedBlock1222* enumeration, int idx)
    {
        // Returns 1 regardless of idx.
        return 1;
    }

    internal static unsafe int AdvanceAutoConnectionCategoriesItemsDescEnumeration(SizedBlock1222* enumeration, int idx)
    {
        // Returns 1 and moves nothing.
        return 1;
    }

    internal static unsafe int ContainsAutoConnectionCategoriesItemsDescEnumeration(SizedBlock1222* enumeration, StructAutoConnectionCategoriesItemsDesc* element)
    {
        // Returns 0 for every element.
        return 0;
    }

    // Auto-connection category items

    internal static unsafe StructAutoConnectionCategoriesItemsMarshal* SelectAutoConnectionCategoriesItemsMarshal(StructAutoConnectionCategoriesItemsMarshal* first, StructAutoConnectionCategoriesItemsMarshal* other)
    {
        // Returns first; other is not read.
        return first;
    }

    internal static unsafe StructAutoConnectionCategoriesItemsMarshal* ChooseAutoConnectionCategoriesItemsMarshal(StructAutoConnectionCategoriesItemsMarshal* first, StructAutoConnectionCategoriesItemsMarshal* other)
    {
        // Same result as SelectAutoConnectionCategoriesItemsMarshal.
        return first;
    }

    internal static unsafe void InvalidateAutoConnectionCategoriesItemsCache(int cacheIdx)
    {
        // Routes to the AutoConnectionCategoriesItems table cache through InvalidateCache.
        InvalidateCache(ASRepositoryProxyMan.eTables.AutoConnectionCategoriesItems, cacheIdx);
    }

    internal static unsafe int GetAutoConnectionCategoriesItemsKey(StructAutoConnectionCategoriesItems* structure)
    {
        // The key is Id at offset 0, not the separate mId field that follows it.
        return structure->Id;
    }

    internal static unsafe void SetAutoConnectionCategoriesItemsKey(int* key, StructAutoConnectionCategoriesItems* structure)
    {
        // Sets Id only; mId, mCategory and mAutoConnectionCategoryDefItemsId keep their values.
        structure->Id = *key;
    }

    internal static unsafe int FetchAutoConnectionCategoriesItemsRow(Record16Slot15* table, RowBuffer* row, StructAutoConnectionCategoriesItems* result)
    {
        // Returns 0 and does not fill result.
        return 0;
    }

    internal static unsafe int GetAutoConnectionCategoriesItemsRowAt(Record16Slot15* table, int idx, RowBuffer* row)
    {
        // Returns 0 for any idx.
        return 0;
    }

    internal static unsafe int BindAutoConnectionCategoriesItemsColumns(Record16Slot15* table, ColumnSet* columns)
    {
        // Returns 0 without binding columns.
        return 0;
    }

    internal static unsafe int BeginAutoConnectionCategoriesItemsEnumeration(SizedBlock1212* enumeration)
    {
        // Returns 1 without reading the block.
        return 1;
    }

    internal static unsafe int SeekAutoConnectionCategoriesItemsEnumeration(SizedBlock1212* enumeration, int idx)
    {
        // Returns 1 for any idx.
        return 1;
    }

    internal static unsafe int AdvanceAutoConnectionCategoriesItemsEnumeration(SizedBlock1212* enumeration, int idx)
    {
        // Returns 1 and leaves the position unchanged.
        return 1;
    }

    internal static unsafe int ContainsAutoConnectionCategoriesItemsEnumeration(SizedBlock1212* enumeration, StructAutoConnectionCategoriesItems* element)
    {
        // Returns 0 for every element.
        return 0;
    }

    // Auto-connection categories

    internal static unsafe StructAutoConnectionCategoriesMarshal* SelectAutoConnectionCategoriesMarshal(StructAutoConnectionCategoriesMarshal* first, StructAutoConnectionCategoriesMarshal* other)
    {
        // Returns first and ignores other.
        return first;
    }

    internal static unsafe StructAutoConnectionCategoriesMarshal* ChooseAutoConnectionCategoriesMarshal(StructAutoConnectionCategoriesMarshal* first, StructAutoConnectionCategoriesMarshal* other)
    {
        // Same result as SelectAutoConnectionCategoriesMarshal.
        return first;
    }

    internal static unsafe void InvalidateAutoConnectionCategoriesCache(int cacheIdx)
    {
        // Routes to the AutoConnectionCategories table cache through InvalidateCache.
        InvalidateCache(ASRepositoryProxyMan.eTables.AutoConnectionCategories, cacheIdx);
    }

    internal static unsafe int GetAutoConnectionCategoriesKey(StructAutoConnectionCategories* structure)
    {
        // Categories are keyed by mID, the first field, not by mAutoConnectionConfigId.
        return structure->mID;
    }

    internal static unsafe void SetAutoConnectionCategoriesKey(int* key, StructAutoConnectionCategories* structure)
    {
        // Writes mID only; the config link is left as it was.
        structure->mID = *key;
    }

    internal static unsafe int CompareAutoConnectionCategoriesKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            // Integer keys are compared with berl once both pointers are non-null.
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchAutoConnectionCategoriesRow(Record16Slot14* table, RowBuffer* row, StructAutoConnectionCategories* result)
    {
        // Returns 0 and leaves result unfilled.
        return 0;
    }

    internal static unsafe int GetAutoConnectionCategoriesRowAt(Record16Slot14* table, int idx, RowBuffer* row)
    {
        // Returns 0 for any idx.
        return 0;
    }

    internal static unsafe int BindAutoConnectionCategoriesColumns(Record16Slot14* table, ColumnSet* columns)
    {
        // Returns 0 without binding.
        return 0;
    }

    internal static unsafe int BeginAutoConnectionCategoriesEnumeration(SizedBlock1202* enumeration)
    {
        // Returns 1 without reading the block.
        return 1;
    }

    internal static unsafe int SeekAutoConnectionCategoriesEnumeration(SizedBlock1202* enumeration, int idx)
    {
        // Returns 1 regardless of idx.
        return 1;
    }

    internal static unsafe int AdvanceAutoConnectionCategoriesEnumeration(SizedBlock1202* enumeration, int idx)
    {
        // Returns 1 and does not advance.
        return 1;
    }

    internal static unsafe int ContainsAutoConnectionCategoriesEnumeration(SizedBlock1202* enumeration, StructAutoConnectionCategories* element)
    {
        // Returns 0 for every element.
        return 0;
    }

    // Auto-connection configurations

    internal static unsafe StructAutoConnectionConfigMarshal* SelectAutoConnectionConfigMarshal(StructAutoConnectionConfigMarshal* first, StructAutoConnectionConfigMarshal* other)
    {
        // Returns first; other is not used.
        return first;
    }

    internal static unsafe StructAutoConnectionConfigMarshal* ChooseAutoConnectionConfigMarshal(StructAutoConnectionConfigMarshal* first, StructAutoConnectionConfigMarshal* other)
    {
        // Same result as SelectAutoConnectionConfigMarshal.
        return first;
    }

    internal static unsafe void InvalidateAutoConnectionConfigCache(int cacheIdx)
    {
        // Routes to the AutoConnectionConfig table cache through InvalidateCache.
        InvalidateCache(ASRepositoryProxyMan.eTables.AutoConnectionConfig, cacheIdx);
    }

    internal static unsafe int GetAutoConnectionConfigKey(StructAutoConnectionConfig* structure)
    {
        // The configuration key is ID, the struct's first field.
        return structure->ID;
    }

    internal static unsafe void SetAutoConnectionConfigKey(int* key, StructAutoConnectionConfig* structure)
    {
        // Sets ID only; the name, area type, keys and comments are unchanged.
        structure->ID = *key;
    }

    internal static unsafe int CompareAutoConnectionConfigKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            // berl compares the two int keys; a null on either side has already returned -1.
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchAutoConnectionConfigRow(Record16Slot17* table, RowBuffer* row, StructAutoConnectionConfig* result)
    {
        // Returns 0 and does not fill result.
        return 0;
    }

    internal static unsafe int GetAutoConnectionConfigRowAt(Record16Slot17* table, int idx, RowBuffer* row)
    {
        // Returns 0 for any idx.
        return 0;
    }

    internal static unsafe int BindAutoConnectionConfigColumns(Record16Slot17* table, ColumnSet* columns)
    {
        // Returns 0 and binds nothing.
        return 0;
    }

    internal static unsafe int BeginAutoConnectionConfigEnumeration(SizedBlock1232* enumeration)
    {
        // Returns 1 without reading the block.
        return 1;
    }

    internal static unsafe int SeekAutoConnectionConfigEnumeration(SizedBlock1232* enumeration, int idx)
    {
        // Returns 1 for any idx.
        return 1;
    }

    internal static unsafe int AdvanceAutoConnectionConfigEnumeration(SizedBlock1232* enumeration, int idx)
    {
        // Returns 1 and moves nothing.
        return 1;
    }

    internal static unsafe int ContainsAutoConnectionConfigEnumeration(SizedBlock1232* enumeration, StructAutoConnectionConfig* element)
    {
        // Returns 0 for every element.
        return 0;
    }

    // Auto-connection input object condition items

    internal static unsafe StructAutoConnectionInputObjectCondItemsMarshal* SelectAutoConnectionInputObjectCondItemsMarshal(StructAutoConnectionInputObjectCondItemsMarshal* first, StructAutoConnectionInputObjectCondItemsMarshal* other)
    {
        // Returns first and ignores other.
        return first;
    }

    internal static unsafe StructAutoConnectionInputObjectCondItemsMarshal* ChooseAutoConnectionInputObjectCondItemsMarshal(StructAutoConnectionInputObjectCondItemsMarshal* first, StructAutoConnectionInputObjectCondItemsMarshal* other)
    {
        // Same result as SelectAutoConnectionInputObjectCondItemsMarshal.
        return first;
    }

    internal static unsafe void InvalidateAutoConnectionInputObjectCondItemsCache(int cacheIdx)
    {
        // Routes to the AutoConnectionInputObjectCondItems table cache through InvalidateCache.
        InvalidateCache(ASRepositoryProxyMan.eTables.AutoConnectionInputObjectCondItems, cacheIdx);
    }

    internal static unsafe int GetAutoConnectionInputObjectCondItemsKey(StructAutoConnectionInputObjectCondItems* structure)
    {
        // Condition items are keyed by ID at offset 0, ahead of Set_ID.
        return structure->ID;
    }

    internal static unsafe void SetAutoConnectionInputObjectCondItemsKey(int* key, StructAutoConnectionInputObjectCondItems* structure)
    {
        // Writes ID only; Set_ID, Variable, Operator and Constant are untouched.
        structure->ID = *key;
    }

    internal static unsafe int FetchAutoConnectionInputObjectCondItemsRow(Record16Slot18* table, RowBuffer* row, StructAutoConnectionInputObjectCondItems* result)
    {
        // Returns 0 and leaves result unfilled.
        return 0;
    }

    internal static unsafe int GetAutoConnectionInputObjectCondItemsRowAt(Record16Slot18* table, int idx, RowBuffer* row)
    {
        // Returns 0 for any idx.
        return 0;
    }

    internal static unsafe int BindAutoConnectionInputObjectCondItemsColumns(Record16Slot18* table, ColumnSet* columns)
    {
        // Returns 0 without binding.
        return 0;
    }

    internal static unsafe int BeginAutoConnectionInputObjectCondItemsEnumeration(SizedBlock1242* enumeration)
    {
        // Returns 1 without reading the block.
        return 1;
    }

    internal static unsafe int SeekAutoConnectionInputObjectCondItemsEnumeration(SizedBlock1242* enumeration, int idx)
    {
        // Returns 1 regardless of idx.
        return 1;
    }

    internal static unsafe int AdvanceAutoConnectionInputObjectCondItemsEnumeration(SizedBlock1242* enumeration, int idx)
    {
        // Returns 1 and does not advance.
        return 1;
    }

    internal static unsafe int ContainsAutoConnectionInputObjectCondItemsEnumeration(SizedBlock1242* enumeration, StructAutoConnectionInputObjectCondItems* element)
    {
        // Returns 0 for every element.
        return 0;
    }

    internal static unsafe void ReleaseAutoConnectionInputObjectCondItemsArray(AutoConnectionArrayReleaser* releaser, StructAutoConnectionInputObjectCondItems** curArray, int numElements)
    {
        // Only the array pointer decides whether FreeArray runs: a null array makes the call do
        // nothing, whatever numElements says.
        if (*curArray != null)
        {
            // The address of the caller's pointer variable is passed, cast to byte**, rather than
            // a copy of the array pointer.
            FreeArray((byte**)curArray);
        }
    }

    // Auto-connection input object condition sets

    internal static unsafe StructAutoConnectionInputObjectCondSetMarshal* SelectAutoConnectionInputObjectCondSetMarshal(StructAutoConnectionInputObjectCondSetMarshal* first, StructAutoConnectionInputObjectCondSetMarshal* other)
    {
        // Returns first; other is not read.
        return first;
    }

    internal static unsafe StructAutoConnectionInputObjectCondSetMarshal* ChooseAutoConnectionInputObjectCondSetMarshal(StructAutoConnectionInputObjectCondSetMarshal* first, StructAutoConnectionInputObjectCondSetMarshal* other)
    {
        // Same result as SelectAutoConnectionInputObjectCondSetMarshal.
        return first;
    }

    internal static unsafe void InvalidateAutoConnectionInputObjectCondSetCache(int cacheIdx)
    {
        // Routes to the AutoConnectionInputObjectCondSet table cache through InvalidateCache.
        InvalidateCache(ASRepositoryProxyMan.eTables.AutoConnectionInputObjectCondSet, cacheIdx);
    }

    internal static unsafe int GetAutoConnectionInputObjectCondSetKey(StructAutoConnectionInputObjectCondSet* structure)
    {
        // Condition sets are keyed by ID, the first field.
        return structure->ID;
    }

    internal static unsafe void SetAutoConnectionInputObjectCondSetKey(int* key, StructAutoConnectionInputObjectCondSet* structure)
    {
        // Sets ID only; Set_Name and Input_Object_ID keep their values.
        structure->ID = *key;
    }

    internal static unsafe int CompareAutoConnectionInputObjectCondSetKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            // Integer keys are compared with berl when neither pointer is null.
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchAutoConnectionInputObjectCondSetRow(Record16Slot19* table, RowBuffer* row, StructAutoConnectionInputObjectCondSet* result)
    {
        // Returns 0 and does not fill result.
        return 0;
    }

    internal static unsafe int GetAutoConnectionInputObjectCondSetRowAt(Record16Slot19* table, int idx, RowBuffer* row)
    {
        // Returns 0 for any idx.
        return 0;
    }

    internal static unsafe int BindAutoConnectionInputObjectCondSetColumns(Record16Slot19* table, ColumnSet* columns)
    {
        // Returns 0 without binding columns.
        return 0;
    }

    internal static unsafe int BeginAutoConnectionInputObjectCondSetEnumeration(SizedBlock1252* enumeration)
    {
        // Returns 1 without reading the block.
        return 1;
    }

    internal static unsafe int SeekAutoConnectionInputObjectCondSetEnumeration(SizedBlock1252* enumeration, int idx)
    {
        // Returns 1 for any idx.
        return 1;
    }

    internal static unsafe int AdvanceAutoConnectionInputObjectCondSetEnumeration(SizedBlock1252* enumeration, int idx)
    {
        // Returns 1 and leaves the position unchanged.
        return 1;
    }

    internal static unsafe int ContainsAutoConnectionInputObjectCondSetEnumeration(SizedBlock1252* enumeration, StructAutoConnectionInputObjectCondSet* element)
    {
        // Returns 0 for every element.
        return 0;
    }

    // Auto-connection input objects

    internal static unsafe StructAutoConnectionInputObjectsMarshal* SelectAutoConnectionInputObjectsMarshal(StructAutoConnectionInputObjectsMarshal* first, StructAutoConnectionInputObjectsMarshal* other)
    {
        // Returns first and ignores other.
        return first;
    }

    internal static unsafe StructAutoConnectionInputObjectsMarshal* ChooseAutoConnectionInputObjectsMarshal(StructAutoConnectionInputObjectsMarshal* first, StructAutoConnectionInputObjectsMarshal* other)
    {
        // Same result as SelectAutoConnectionInputObjectsMarshal.
        return first;
    }

    internal static unsafe void InvalidateAutoConnectionInputObjectsCache(int cacheIdx)
    {
        // Routes to the AutoConnectionInputObjects table cache through InvalidateCache.
        InvalidateCache(ASRepositoryProxyMan.eTables.AutoConnectionInputObjects, cacheIdx);
    }

    internal static unsafe int GetAutoConnectionInputObjectsKey(StructAutoConnectionInputObjects* structure)
    {
        // Input objects are keyed by ID at offset 0.
        return structure->ID;
    }

    internal static unsafe void SetAutoConnectionInputObjectsKey(int* key, StructAutoConnectionInputObjects* structure)
    {
        // Writes ID only; Name_Value and Input_Set_ID are untouched.
        structure->ID = *key;
    }

    internal static unsafe int CompareAutoConnectionInputObjectsKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            // berl compares the int keys after the null check.
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchAutoConnectionInputObjectsRow(Record16Slot20* table, RowBuffer* row, StructAutoConnectionInputObjects* result)
    {
        // Returns 0 and leaves result unfilled.
        return 0;
    }

    internal static unsafe int GetAutoConnectionInputObjectsRowAt(Record16Slot20* table, int idx, RowBuffer* row)
    {
        // Returns 0 for any idx.
        return 0;
    }

    internal static unsafe int BindAutoConnectionInputObjectsColumns(Record16Slot20* table, ColumnSet* columns)
    {
        // Returns 0 and binds nothing.
        return 0;
    }

    internal static unsafe int BeginAutoConnectionInputObjectsEnumeration(SizedBlock1262* enumeration)
    {
        // Returns 1 without reading the block.
        return 1;
    }

    internal static unsafe int SeekAutoConnectionInputObjectsEnumeration(SizedBlock1262* enumeration, int idx)
    {
        // Returns 1 regardless of idx.
        return 1;
    }

    internal static unsafe int AdvanceAutoConnectionInputObjectsEnumeration(SizedBlock1262* enumeration, int idx)
    {
        // Returns 1 and moves nothing.
        return 1;
    }

    internal static unsafe int ContainsAutoConnectionInputObjectsEnumeration(SizedBlock1262* enumeration, StructAutoConnectionInputObjects* element)
    {
        // Returns 0 for every element.
        return 0;
    }

    // Auto-connection input sets

    internal static unsafe StructAutoConnectionInputSetMarshal* SelectAutoConnectionInputSetMarshal(StructAutoConnectionInputSetMarshal* first, StructAutoConnectionInputSetMarshal* other)
    {
        // Returns first; other is ignored.
        return first;
    }

    internal static unsafe StructAutoConnectionInputSetMarshal* ChooseAutoConnectionInputSetMarshal(StructAutoConnectionInputSetMarshal* first, StructAutoConnectionInputSetMarshal* other)
    {
        // Same result as SelectAutoConnectionInputSetMarshal.
        return first;
    }

    internal static unsafe void InvalidateAutoConnectionInputSetCache(int cacheIdx)
    {
        // Routes to the AutoConnectionInputSet table cache through InvalidateCache.
        InvalidateCache(ASRepositoryProxyMan.eTables.AutoConnectionInputSet, cacheIdx);
    }

    internal static unsafe int GetAutoConnectionInputSetKey(StructAutoConnectionInputSet* structure)
    {
        // Input sets are keyed by Id, not by Config_Id or mUniqueID.
        return structure->Id;
    }

    internal static unsafe void SetAutoConnectionInputSetKey(int* key, StructAutoConnectionInputSet* structure)
    {
        // Sets Id only; Config_Id and mUniqueID are left alone.
        structure->Id = *key;
    }

    internal static unsafe int CompareAutoConnectionInputSetKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            // Integer keys go to berl once both pointers are non-null.
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchAutoConnectionInputSetRow(Record16Slot21* table, RowBuffer* row, StructAutoConnectionInputSet* result)
    {
        // Returns 0 and does not fill result.
        return 0;
    }

    internal static unsafe int GetAutoConnectionInputSetRowAt(Record16Slot21* table, int idx, RowBuffer* row)
    {
        // Returns 0 for any idx.
        return 0;
    }

    internal static unsafe int BindAutoConnectionInputSetColumns(Record16Slot21* table, ColumnSet* columns)
    {
        // Returns 0 without binding.
        return 0;
    }

    internal static unsafe int BeginAutoConnectionInputSetEnumeration(SizedBlock1272* enumeration)
    {
        // Returns 1 without reading the block.
        return 1;
    }

    internal static unsafe int SeekAutoConnectionInputSetEnumeration(SizedBlock1272* enumeration, int idx)
    {
        // Returns 1 for any idx.
        return 1;
    }

    internal static unsafe int AdvanceAutoConnectionInputSetEnumeration(SizedBlock1272* enumeration, int idx)
    {
        // Returns 1 and does not advance.
        return 1;
    }

    internal static unsafe int ContainsAutoConnectionInputSetEnumeration(SizedBlock1272* enumeration, StructAutoConnectionInputSet* element)
    {
        // Returns 0 for every element.
        return 0;
    }

    // Auto-connection model role items

    internal static unsafe StructAutoConnectionModelRolesItemsMarshal* SelectAutoConnectionModelRolesItemsMarshal(StructAutoConnectionModelRolesItemsMarshal* first, StructAutoConnectionModelRolesItemsMarshal* other)
    {
        // Returns first and ignores other.
        return first;
    }

    internal static unsafe StructAutoConnectionModelRolesItemsMarshal* ChooseAutoConnectionModelRolesItemsMarshal(StructAutoConnectionModelRolesItemsMarshal* first, StructAutoConnectionModelRolesItemsMarshal* other)
    {
        // Same result as SelectAutoConnectionModelRolesItemsMarshal.
        return first;
    }

    internal static unsafe void InvalidateAutoConnectionModelRolesItemsCache(int cacheIdx)
    {
        // Routes to the AutoConnectionModelRolesItems table cache through InvalidateCache.
        InvalidateCache(ASRepositoryProxyMan.eTables.AutoConnectionModelRolesItems, cacheIdx);
    }

    internal static unsafe int GetAutoConnectionModelRolesItemsKey(StructAutoConnectionModelRolesItems* structure)
    {
        // The key is Id at offset 0; mId at offset 4 is a separate field.
        return structure->Id;
    }

    internal static unsafe void SetAutoConnectionModelRolesItemsKey(int* key, StructAutoConnectionModelRolesItems* structure)
    {
        // Writes Id only; mId and the other item fields keep their values.
        structure->Id = *key;
    }

    internal static unsafe int FetchAutoConnectionModelRolesItemsRow(Record16Slot23* table, RowBuffer* row, StructAutoConnectionModelRolesItems* result)
    {
        // Returns 0 and leaves result unfilled.
        return 0;
    }

    internal static unsafe int GetAutoConnectionModelRolesItemsRowAt(Record16Slot23* table, int idx, RowBuffer* row)
    {
        // Returns 0 for any idx.
        return 0;
    }

    internal static unsafe int BindAutoConnectionModelRolesItemsColumns(Record16Slot23* table, ColumnSet* columns)
    {
        // Returns 0 and binds nothing.
        return 0;
    }

    internal static unsafe int BeginAutoConnectionModelRolesItemsEnumeration(SizedBlock1292* enumeration)
    {
        // Returns 1 without reading the block.
        return 1;
    }

    internal static unsafe int SeekAutoConnectionModelRolesItemsEnumeration(SizedBlock1292* enumeration, int idx)
    {
        // Returns 1 regardless of idx.
        return 1;
    }

    internal static unsafe int AdvanceAutoConnectionModelRolesItemsEnumeration(SizedBlock1292* enumeration, int idx)
    {
        // Returns 1 and moves nothing.
        return 1;
    }

    internal static unsafe int ContainsAutoConnectionModelRolesItemsEnumeration(SizedBlock1292* enumeration, StructAutoConnectionModelRolesItems* element)
    {
        // Returns 0 for every element.
        return 0;
    }

    // Auto-connection model roles

    internal static unsafe StructAutoConnectionModelRolesMarshal* SelectAutoConnectionModelRolesMarshal(StructAutoConnectionModelRolesMarshal* first, StructAutoConnectionModelRolesMarshal* other)
    {
        // Returns first; other is not read.
        return first;
    }

    internal static unsafe StructAutoConnectionModelRolesMarshal* ChooseAutoConnectionModelRolesMarshal(StructAutoConnectionModelRolesMarshal* first, StructAutoConnectionModelRolesMarshal* other)
    {
        // Same result as SelectAutoConnectionModelRolesMarshal.
        return first;
    }

    internal static unsafe void InvalidateAutoConnectionModelRolesCache(int cacheIdx)
    {
        // Routes to the AutoConnectionModelRoles table cache through InvalidateCache.
        InvalidateCache(ASRepositoryProxyMan.eTables.AutoConnectionModelRoles, cacheIdx);
    }

    internal static unsafe int GetAutoConnectionModelRolesKey(StructAutoConnectionModelRoles* structure)
    {
        // Model roles are keyed by mID, the leading Int32 before mConfig_Name.
        return structure->mID;
    }

    internal static unsafe void SetAutoConnectionModelRolesKey(int* key, StructAutoConnectionModelRoles* structure)
    {
        // Sets mID only; the name pointer is untouched.
        structure->mID = *key;
    }

    internal static unsafe int CompareAutoConnectionModelRolesKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            // berl compares the two int keys after the null check.
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchAutoConnectionModelRolesRow(Record16Slot22* table, RowBuffer* row, StructAutoConnectionModelRoles* result)
    {
        // Returns 0 and does not fill result.
        return 0;
    }

    internal static unsafe int GetAutoConnectionModelRolesRowAt(Record16Slot22* table, int idx, RowBuffer* row)
    {
        // Returns 0 for any idx.
        return 0;
    }

    internal static unsafe int BindAutoConnectionModelRolesColumns(Record16Slot22* table, ColumnSet* columns)
    {
        // Returns 0 without binding columns.
        return 0;
    }

    internal static unsafe int BeginAutoConnectionModelRolesEnumeration(SizedBlock1282* enumeration)
    {
        // Returns 1 without reading the block.
        return 1;
    }

    internal static unsafe int SeekAutoConnectionModelRolesEnumeration(SizedBlock1282* enumeration, int idx)
    {
        // Returns 1 for any idx.
        return 1;
    }

    internal static unsafe int AdvanceAutoConnectionModelRolesEnumeration(SizedBlock1282* enumeration, int idx)
    {
        // Returns 1 and leaves the position unchanged.
        return 1;
    }

    internal static unsafe int ContainsAutoConnectionModelRolesEnumeration(SizedBlock1282* enumeration, StructAutoConnectionModelRoles* element)
    {
        // Returns 0 for every element.
        return 0;
    }

    // Auto-connection object order for joints

    internal static unsafe StructAutoConnectionObjectsOrderForJointsMarshal* SelectAutoConnectionObjectsOrderForJointsMarshal(StructAutoConnectionObjectsOrderForJointsMarshal* first, StructAutoConnectionObjectsOrderForJointsMarshal* other)
    {
        // Returns first and ignores other.
        return first;
    }

    internal static unsafe StructAutoConnectionObjectsOrderForJointsMarshal* ChooseAutoConnectionObjectsOrderForJointsMarshal(StructAutoConnectionObjectsOrderForJointsMarshal* first, StructAutoConnectionObjectsOrderForJointsMarshal* other)
    {
        // Same result as SelectAutoConnectionObjectsOrderForJointsMarshal.
        return first;
    }

    internal static unsafe void InvalidateAutoConnectionObjectsOrderForJointsCache(int cacheIdx)
    {
        // Routes to the AutoConnectionObjectsOrderForJoints table cache through InvalidateCache.
        InvalidateCache(ASRepositoryProxyMan.eTables.AutoConnectionObjectsOrderForJoints, cacheIdx);
    }

    internal static unsafe int GetAutoConnectionObjectsOrderForJointsKey(StructAutoConnectionObjectsOrderForJoints* structure)
    {
        // The key is Id, not Model_Role_ID or Order.
        return structure->Id;
    }

    internal static unsafe void SetAutoConnectionObjectsOrderForJointsKey(int* key, StructAutoConnectionObjectsOrderForJoints* structure)
    {
        // Writes Id only; Model_Role_ID and Order keep their values.
        structure->Id = *key;
    }

    internal static unsafe int CompareAutoConnectionObjectsOrderForJointsKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            // Integer keys are compared with berl; a null pointer on either side has already
            // returned -1.
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FetchAutoConnectionObjectsOrderForJointsRow(Record16Slot24* table, RowBuffer* row, StructAutoConnectionObjectsOrderForJoints* result)
    {
        // Returns 0 and leaves result unfilled.
        return 0;
    }

    internal static unsafe int GetAutoConnectionObjectsOrderForJointsRowAt(Record16Slot24* table, int idx, RowBuffer* row)
    {
        // Returns 0 for any idx.
        return 0;
    }

    internal static unsafe int BindAutoConnectionObjectsOrderForJointsColumns(Record16Slot24* table, ColumnSet* columns)
    {
        // Returns 0 and binds nothing.
        return 0;
    }

    internal static unsafe int BeginAutoConnectionObjectsOrderForJointsEnumeration(SizedBlock1302* enumeration)
    {
        // Returns 1 without reading the enumeration block.
        return 1;
    }
}
