/*
 * Provides per-table helpers for the repository's record tables: cache invalidation, key placement
 * and key comparison, plus marshal functions that pass their source pointer through. Every
 * Invalidate...Cache method takes an index. A negative index is resolved through GetDsnManager,
 * GetDsnKind and GetDsnIndex, and a memory or ASCII source below index 2 ends the call early.
 * Otherwise the table id and index go to DropTableCache. String-keyed records receive their key
 * through bala and compare with compareValues. Int-keyed records store the key as the record's
 * first int and compare with berl, or with compareValues for Unit.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// bakz receives the address of a byte pointer rather than the pointer itself, so it works on
    /// the caller's stored slot. ReleaseTextSizesArray hands its StructTextSizes** to this
    /// parameter after a cast.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static unsafe partial void bakz(byte** array);
    /// <summary>
    /// bala has two overloads that differ only in the type of source. Every Assign...Key method
    /// below passes an AstString* key, so they all bind to this overload and discard the returned
    /// AstString*.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static unsafe partial AstString* bala(AstString* target, AstString* source);
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static unsafe partial AstString* bala(AstString* target, char* source);
    /// <summary>
    /// DropTableCache is the one call every Invalidate...Cache method ends in. Its int argument is
    /// either the caller's non-negative cacheIdx or the index resolved from the current data
    /// source.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static partial void DropTableCache(ASRepositoryProxyMan.eTables table, int cacheIdx);

    /// <summary>
    /// Both arguments are read as AstString pointers. A null on either side yields -1 before
    /// anything is dereferenced, so compareValues only ever receives two non-null keys. For
    /// example, (key, null) and (null, key) both give -1.
    /// </summary>
    internal static unsafe int CompareTableKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return compareValues((AstString *)x1, (AstString *)x2);
        }
        else
        {
            return -1;
        }
    }

    internal static unsafe void DisposeBizHandle(biz *handle)
    {
    }

    /// <summary>
    /// When cacheIdx is 0 or more it is passed to DropTableCache unchanged and nothing else is consulted.
    /// Only a negative cacheIdx makes the method look up the current data source through GetDsnManager, GetDsnKind
    /// and GetDsnIndex.
    /// </summary>
    internal static unsafe void InvalidateStandardCache(int cacheIdx)
    {
        // index holds what DropTableCache will receive and is overwritten only inside the negative
        // branch. For example, cacheIdx 5 reaches DropTableCache as 5 even when the current source
        // is eDSN_MEM at index 0.
        int index = cacheIdx;
        // A negative cacheIdx means "use the current source's index". The value from GetDsnIndex then
        // replaces cacheIdx, so a negative number never reaches DropTableCache through this branch.
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            // For eDSN_MEM and eDSN_ASCII sources, a resolved index of 0 or 1 returns without
            // invalidating anything. Any other kind, or an index of 2 or more, falls through to
            // DropTableCache. For example, an ASCII source at index 1 keeps its cache, while the same source
            // at index 2 clears it.
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        // DropTableCache takes the table id and the index. Every Invalidate...Cache method in this file
        // differs only in the eTables value it passes here, so a change to the skip rule has to be
        // made in each copy.
        DropTableCache(ASRepositoryProxyMan.eTables.tStandard, index);
    }

    /// <summary>
    /// Casting the record pointer to AstString* makes bala write the key into the first bytes of
    /// StructStandard. The key therefore has to stay the record's first member for the copy to land
    /// in the key field.
    /// </summary>
    internal static unsafe void AssignStandardRecordKey(AstString* key, StructStandard* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// Works the same way as CompareTableKeys. Because AssignStandardRecordKey places the key at
    /// offset 0, a StructStandard pointer can be passed here directly and is read as its key.
    /// </summary>
    internal static unsafe int CompareStandardRecordKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return compareValues((AstString *)x1, (AstString *)x2);
        }
        else
        {
            return -1;
        }
    }

    internal static unsafe void DisposeBioHandle(bio *handle) {
    }

    /// <summary>
    /// Both directions return source unchanged, so the result points at the caller's own record.
    /// Writes through it change that record, and target receives nothing from these calls.
    /// </summary>
    internal static unsafe StructStandardNutsMarshal *ToStandardNutsMarshal(StructStandardNutsMarshal *source, StructStandardNutsMarshal *target) => source;
    internal static unsafe StructStandardNutsMarshal *FromStandardNutsMarshal(StructStandardNutsMarshal *source, StructStandardNutsMarshal *target) => source;

    /// <summary>
    /// Follows the same rule as InvalidateStandardCache: a negative cacheIdx resolves to the current
    /// source, and memory or ASCII sources below index 2 are skipped. Only the table id differs.
    /// </summary>
    internal static unsafe void InvalidateStandardNutsCache(int cacheIdx)
    {
        int index = cacheIdx;
        // Worked case: with cacheIdx -1 and an eDSN_MEM source whose index is 1, the inner check
        // returns. With a source of any other kind, the resolved index is used even at 0, and
        // tStandardNuts is dropped at index 0.
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.tStandardNuts, index);
    }

    /// <summary>
    /// Writes the key at offset 0 of StructStandardNuts through the same cast as
    /// AssignStandardRecordKey. CompareStandardNutsKeys relies on that placement when it is handed
    /// record pointers.
    /// </summary>
    internal static unsafe void AssignStandardNutsKey(AstString* key, StructStandardNuts* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// A null on either side gives -1. Otherwise both pointers are read as AstString keys and
    /// compared through compareValues.
    /// </summary>
    internal static unsafe int CompareStandardNutsKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return compareValues((AstString *)x1, (AstString *)x2);
        }
        else
        {
            return -1;
        }
    }

    internal static unsafe int ReadStandardNutsRow(SizedBlock0782 *block, RowBuffer *row, StructStandardNuts *result) => 0;
    internal static unsafe int ReadStandardNutsRowAt(SizedBlock0782 *block, int idx, RowBuffer *row) => 0;
    internal static unsafe int ReadStandardNutsColumns(SizedBlock0782 *block, ColumnSet *columns) => 0;
    internal static unsafe int GetStandardNutsRowCount(NativeBlock0862 *block) => 1;
    internal static unsafe int IsStandardNutsRowValid(NativeBlock0862 *block, int idx) => 1;
    internal static unsafe int HasStandardNutsColumn(NativeBlock0862 *block, int idx) => 1;
    internal static unsafe int ContainsStandardNutsElement(NativeBlock0862 *block, StructStandardNuts *el) => 0;

    /// <summary>
    /// Same resolve-then-drop sequence for tStrengthClass. For example, cacheIdx -2 on an eDSN_MEM
    /// source whose index resolves to 4 drops index 4, because 4 is not below 2.
    /// </summary>
    internal static unsafe void InvalidateStrengthClassCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.tStrengthClass, index);
    }

    /// <summary>
    /// The StrengthClass key is an AstString placed at the start of the record, copied in by bala.
    /// </summary>
    internal static unsafe void AssignStrengthClassKey(AstString* key, StructStrengthClass* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// Compares two StrengthClass keys as AstString values. The null guard returns -1 before
    /// compareValues is reached.
    /// </summary>
    internal static unsafe int CompareStrengthClassKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return compareValues((AstString *)x1, (AstString *)x2);
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// The returned pointer is source itself. No copy is made and target is not written.
    /// </summary>
    internal static unsafe StructStressAnalysisCodeMarshal *ToStressAnalysisCodeMarshal(StructStressAnalysisCodeMarshal *source, StructStressAnalysisCodeMarshal *target) => source;
    internal static unsafe StructStressAnalysisCodeMarshal *FromStressAnalysisCodeMarshal(StructStressAnalysisCodeMarshal *source, StructStressAnalysisCodeMarshal *target) => source;

    /// <summary>
    /// Drops the tStressAnalysisCode cache. A non-negative cacheIdx goes straight through. A
    /// negative one is replaced by the current source's index, unless a memory or ASCII source sits
    /// below index 2.
    /// </summary>
    internal static unsafe void InvalidateStressAnalysisCodeCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.tStressAnalysisCode, index);
    }

    /// <summary>
    /// Reads the first four bytes of the record as an int. That is exactly where
    /// SetStressAnalysisCodeValue stores the key, so the two must keep the same offset.
    /// </summary>
    internal static unsafe int GetStressAnalysisCodeValue(StructStressAnalysisCode *structure) =>
        *(int *)structure;

    /// <summary>
    /// Copies the int that key points to into the record's first int and leaves the rest of the
    /// record untouched. key is dereferenced without a check, so it must not be null.
    /// </summary>
    internal static unsafe void SetStressAnalysisCodeValue(int *key, StructStressAnalysisCode *structure)
    {
        *(int *)structure = *key;
    }

    /// <summary>
    /// Keys here are ints compared through berl. Since the Set function puts the key at offset 0, a
    /// record pointer can stand in for a key pointer. A null on either side returns -1.
    /// </summary>
    internal static unsafe int CompareStressAnalysisCodeKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return berl((int *)x1, (int *)x2);
        }
        else
        {
            return -1;
        }
    }

    internal static unsafe int ReadStressAnalysisCodeRow(SizedBlock0802 *block, RowBuffer *row, StructStressAnalysisCode *result) => 0;
    internal static unsafe int ReadStressAnalysisCodeRowAt(SizedBlock0802 *block, int idx, RowBuffer *row) => 0;
    internal static unsafe int ReadStressAnalysisCodeColumns(SizedBlock0802 *block, ColumnSet *columns) => 0;
    internal static unsafe int GetStressAnalysisCodeRowCount(NativeBlock0882 *block) => 1;
    internal static unsafe int IsStressAnalysisCodeRowValid(NativeBlock0882 *block, int idx) => 1;
    internal static unsafe int HasStressAnalysisCodeColumn(NativeBlock0882 *block, int idx) => 1;
    internal static unsafe int ContainsStressAnalysisCodeElement(NativeBlock0882 *block, StructStressAnalysisCode *el) => 0;

    /// <summary>
    /// Both SymbolItems and Symbols marshal pairs hand back their source pointer, so caller and
    /// result share the same memory.
    /// </summary>
    internal static unsafe StructSymbolItemsMarshal *ToSymbolItemsMarshal(StructSymbolItemsMarshal *source, StructSymbolItemsMarshal *target) => source;
    internal static unsafe StructSymbolItemsMarshal *FromSymbolItemsMarshal(StructSymbolItemsMarshal *source, StructSymbolItemsMarshal *target) => source;
    internal static unsafe StructSymbolsMarshal *ToSymbolsMarshal(StructSymbolsMarshal *source, StructSymbolsMarshal *target) => source;
    internal static unsafe StructSymbolsMarshal *FromSymbolsMarshal(StructSymbolsMarshal *source, StructSymbolsMarshal *target) => source;

    /// <summary>
    /// Drops the tSymbols cache. With cacheIdx -1 and an eDSN_ASCII source at index 0, nothing is
    /// dropped. With cacheIdx 0, index 0 is dropped without consulting the source.
    /// </summary>
    internal static unsafe void InvalidateSymbolsCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.tSymbols, index);
    }

    /// <summary>
    /// The Symbols key is the int at the very start of the record. This getter and SetSymbolsValue
    /// read and write that same slot.
    /// </summary>
    internal static unsafe int GetSymbolsValue(StructSymbols *structure) =>
        *(int *)structure;

    /// <summary>
    /// Overwrites only the leading int of the record with *key. key must point at a readable int.
    /// </summary>
    internal static unsafe void SetSymbolsValue(int *key, StructSymbols *structure)
    {
        *(int *)structure = *key;
    }

    /// <summary>
    /// Int comparison through berl, guarded so that a null on either side gives -1 instead of being
    /// dereferenced.
    /// </summary>
    internal static unsafe int CompareSymbolsKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return berl((int *)x1, (int *)x2);
        }
        else
        {
            return -1;
        }
    }

    internal static unsafe int ReadSymbolsRow(SizedBlock0812 *block, RowBuffer *row, StructSymbols *result) => 0;
    internal static unsafe int ReadSymbolsRowAt(SizedBlock0812 *block, int idx, RowBuffer *row) => 0;
    internal static unsafe int ReadSymbolsColumns(SizedBlock0812 *block, ColumnSet *columns) => 0;
    internal static unsafe int GetSymbolsRowCount(NativeBlock0893 *block) => 1;
    internal static unsafe int IsSymbolsRowValid(NativeBlock0893 *block, int idx) => 1;
    internal static unsafe int HasSymbolsColumn(NativeBlock0893 *block, int idx) => 1;
    internal static unsafe int ContainsSymbolsElement(NativeBlock0893 *block, StructSymbols *el) => 0;

    /// <summary>
    /// Pass-through in both directions: the source pointer is returned as is.
    /// </summary>
    internal static unsafe StructTemplateReportObjectsMarshal *ToTemplateReportObjectsMarshal(StructTemplateReportObjectsMarshal *source, StructTemplateReportObjectsMarshal *target) => source;
    internal static unsafe StructTemplateReportObjectsMarshal *FromTemplateReportObjectsMarshal(StructTemplateReportObjectsMarshal *source, StructTemplateReportObjectsMarshal *target) => source;

    /// <summary>
    /// Drops the tTemplateReportObjects cache. For example, cacheIdx -3 on a memory source at index
    /// 2 drops index 2, since only indexes 0 and 1 are skipped for that kind.
    /// </summary>
    internal static unsafe void InvalidateTemplateReportObjectsCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.tTemplateReportObjects, index);
    }

    /// <summary>
    /// Reads the int key from offset 0 of the record, matching where SetTemplateReportObjectsValue
    /// writes it.
    /// </summary>
    internal static unsafe int GetTemplateReportObjectsValue(StructTemplateReportObjects *structure) =>
        *(int *)structure;

    /// <summary>
    /// Stores *key as the record's first int. The other fields are left as they were.
    /// </summary>
    internal static unsafe void SetTemplateReportObjectsValue(int *key, StructTemplateReportObjects *structure)
    {
        *(int *)structure = *key;
    }

    /// <summary>
    /// Compares int keys through berl after the null guard. Passing a record pointer works because
    /// the key occupies the record's first int.
    /// </summary>
    internal static unsafe int CompareTemplateReportObjectsKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return berl((int *)x1, (int *)x2);
        }
        else
        {
            return -1;
        }
    }

    internal static unsafe int ReadTemplateReportObjectsRow(SizedBlock0822 *block, RowBuffer *row, StructTemplateReportObjects *result) => 0;
    internal static unsafe int ReadTemplateReportObjectsRowAt(SizedBlock0822 *block, int idx, RowBuffer *row) => 0;
    internal static unsafe int ReadTemplateReportObjectsColumns(SizedBlock0822 *block, ColumnSet *columns) => 0;
    internal static unsafe int GetTemplateReportObjectsRowCount(NativeBlock0903 *block) => 1;
    internal static unsafe int IsTemplateReportObjectsRowValid(NativeBlock0903 *block, int idx) => 1;
    internal static unsafe int HasTemplateReportObjectsColumn(NativeBlock0903 *block, int idx) => 1;
    internal static unsafe int ContainsTemplateReportObjectsElement(NativeBlock0903 *block, StructTemplateReportObjects *el) => 0;

    /// <summary>
    /// The returned pointer is source. target is not used to produce the result.
    /// </summary>
    internal static unsafe StructTextSizesMarshal *ToTextSizesMarshal(StructTextSizesMarshal *source, StructTextSizesMarshal *target) => source;
    internal static unsafe StructTextSizesMarshal *FromTextSizesMarshal(StructTextSizesMarshal *source, StructTextSizesMarshal *target) => source;

    /// <summary>
    /// Drops the tTextSizes cache. A negative cacheIdx takes the current source's index, so the
    /// table is cleared for whatever source is active at the moment of the call.
    /// </summary>
    internal static unsafe void InvalidateTextSizesCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.tTextSizes, index);
    }

    /// <summary>
    /// The TextSizes key is read as the int at the start of the record.
    /// </summary>
    internal static unsafe int GetTextSizesValue(StructTextSizes *structure) =>
        *(int *)structure;

    /// <summary>
    /// Writes *key into the record's leading int. That is the slot the getter and
    /// CompareTextSizesKeys read.
    /// </summary>
    internal static unsafe void SetTextSizesValue(int *key, StructTextSizes *structure)
    {
        *(int *)structure = *key;
    }

    /// <summary>
    /// Null on either side returns -1. Otherwise the two int keys go to berl.
    /// </summary>
    internal static unsafe int CompareTextSizesKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return berl((int *)x1, (int *)x2);
        }
        else
        {
            return -1;
        }
    }

    internal static unsafe int ReadTextSizesRow(SizedBlock0832 *block, RowBuffer *row, StructTextSizes *result) => 0;
    internal static unsafe int ReadTextSizesRowAt(SizedBlock0832 *block, int idx, RowBuffer *row) => 0;
    internal static unsafe int ReadTextSizesColumns(SizedBlock0832 *block, ColumnSet *columns) => 0;
    internal static unsafe int GetTextSizesRowCount(NativeBlock0913 *block) => 1;
    internal static unsafe int IsTextSizesRowValid(NativeBlock0913 *block, int idx) => 1;
    internal static unsafe int HasTextSizesColumn(NativeBlock0913 *block, int idx) => 1;
    internal static unsafe int ContainsTextSizesElement(NativeBlock0913 *block, StructTextSizes *el) => 0;

    /// <summary>
    /// curArray is dereferenced first, so it must be a valid address even when the array is empty.
    /// The stored pointer is read as a 64-bit value, and bakz runs only when that value is
    /// non-zero, so a slot already holding zero is passed over.
    /// </summary>
    internal static unsafe void ReleaseTextSizesArray(bjy *block, StructTextSizes **curArray, int numElements)
    {
        if (*(long *)curArray != 0)
        {
            bakz((byte **)curArray);
        }
    }

    /// <summary>
    /// Both ToolbarsTable marshal functions return their source pointer unchanged.
    /// </summary>
    internal static unsafe StructToolbarsTableMarshal *ToToolbarsTableMarshal(StructToolbarsTableMarshal *source, StructToolbarsTableMarshal *target) => source;
    internal static unsafe StructToolbarsTableMarshal *FromToolbarsTableMarshal(StructToolbarsTableMarshal *source, StructToolbarsTableMarshal *target) => source;

    /// <summary>
    /// Drops the tToolbarsTable cache. For example, cacheIdx 1 drops index 1 for any source kind.
    /// Only a negative cacheIdx triggers the memory/ASCII skip.
    /// </summary>
    internal static unsafe void InvalidateToolbarsTableCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.tToolbarsTable, index);
    }

    /// <summary>
    /// Returns the record's first int, where SetToolbarsTableValue keeps the key.
    /// </summary>
    internal static unsafe int GetToolbarsTableValue(StructToolbarsTable *structure) =>
        *(int *)structure;

    /// <summary>
    /// Copies *key into the first int of the record. A null key would fault, since it is read
    /// without a check.
    /// </summary>
    internal static unsafe void SetToolbarsTableValue(int *key, StructToolbarsTable *structure)
    {
        *(int *)structure = *key;
    }

    /// <summary>
    /// berl compares the two int keys once both pointers are known to be non-null. Otherwise the
    /// result is -1.
    /// </summary>
    internal static unsafe int CompareToolbarsTableKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return berl((int *)x1, (int *)x2);
        }
        else
        {
            return -1;
        }
    }

    internal static unsafe int ReadToolbarsTableRow(SizedBlock0842 *block, RowBuffer *row, StructToolbarsTable *result) => 0;
    internal static unsafe int ReadToolbarsTableRowAt(SizedBlock0842 *block, int idx, RowBuffer *row) => 0;
    internal static unsafe int ReadToolbarsTableColumns(SizedBlock0842 *block, ColumnSet *columns) => 0;
    internal static unsafe int GetToolbarsTableRowCount(NativeBlock0923 *block) => 1;
    internal static unsafe int IsToolbarsTableRowValid(NativeBlock0923 *block, int idx) => 1;
    internal static unsafe int HasToolbarsTableColumn(NativeBlock0923 *block, int idx) => 1;
    internal static unsafe int ContainsToolbarsTableElement(NativeBlock0923 *block, StructToolbarsTable *el) => 0;

    /// <summary>
    /// Drops the tTools cache under the same rule. A negative cacheIdx with an eDSN_MEM source at
    /// index 1 returns without a call.
    /// </summary>
    internal static unsafe void InvalidateToolsCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.tTools, index);
    }

    /// <summary>
    /// Tools records take an AstString key at offset 0, written by bala through the
    /// record-to-AstString cast.
    /// </summary>
    internal static unsafe void AssignToolsKey(AstString* key, StructTools* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// The Unit marshal pair returns source directly, so no separate marshalled copy exists.
    /// </summary>
    internal static unsafe StructUnitMarshal *ToUnitMarshal(StructUnitMarshal *source, StructUnitMarshal *target) => source;
    internal static unsafe StructUnitMarshal *FromUnitMarshal(StructUnitMarshal *source, StructUnitMarshal *target) => source;

    /// <summary>
    /// Drops the tUnit cache. cacheIdx -1 on a source of another kind at index 1 still drops index
    /// 1, because the skip applies only to memory and ASCII sources.
    /// </summary>
    internal static unsafe void InvalidateUnitCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.tUnit, index);
    }

    /// <summary>
    /// Reads the Unit key as the leading int of the record.
    /// </summary>
    internal static unsafe int GetUnitValue(StructUnit *structure) =>
        *(int *)structure;

    /// <summary>
    /// Stores *key at the start of the record, the slot GetUnitValue reads back.
    /// </summary>
    internal static unsafe void SetUnitValue(int *key, StructUnit *structure)
    {
        *(int *)structure = *key;
    }

    /// <summary>
    /// Unlike the other int-keyed tables, Unit keys go to compareValues with int pointers rather
    /// than to berl. A null on either side still yields -1.
    /// </summary>
    internal static unsafe int CompareUnitKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return compareValues((int *)x1, (int *)x2);
        }
        else
        {
            return -1;
        }
    }

    internal static unsafe int ReadUnitRow(SizedBlock0862 *block, RowBuffer *row, StructUnit *result) => 0;
    internal static unsafe int ReadUnitRowAt(SizedBlock0862 *block, int idx, RowBuffer *row) => 0;
    internal static unsafe int ReadUnitColumns(SizedBlock0862 *block, ColumnSet *columns) => 0;
    internal static unsafe int GetUnitRowCount(NativeBlock0943 *block) => 1;
    internal static unsafe int IsUnitRowValid(NativeBlock0943 *block, int idx) => 1;
    internal static unsafe int HasUnitColumn(NativeBlock0943 *block, int idx) => 1;
    internal static unsafe int ContainsUnitElement(NativeBlock0943 *block, StructUnit *el) => 0;

    /// <summary>
    /// Source is returned as the result in both directions.
    /// </summary>
    internal static unsafe StructUnitOfAngleMarshal *ToUnitOfAngleMarshal(StructUnitOfAngleMarshal *source, StructUnitOfAngleMarshal *target) => source;
    internal static unsafe StructUnitOfAngleMarshal *FromUnitOfAngleMarshal(StructUnitOfAngleMarshal *source, StructUnitOfAngleMarshal *target) => source;

    /// <summary>
    /// Drops the tUnitOfAngle cache. For example, cacheIdx -1 with an ASCII source at index 2 drops
    /// index 2.
    /// </summary>
    internal static unsafe void InvalidateUnitOfAngleCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.tUnitOfAngle, index);
    }

    /// <summary>
    /// The UnitOfAngle key is the int at offset 0.
    /// </summary>
    internal static unsafe int GetUnitOfAngleValue(StructUnitOfAngle *structure) =>
        *(int *)structure;

    /// <summary>
    /// Writes the int at key into the record's first four bytes.
    /// </summary>
    internal static unsafe void SetUnitOfAngleValue(int *key, StructUnitOfAngle *structure)
    {
        *(int *)structure = *key;
    }

    /// <summary>
    /// Int keys compared with berl. A null on either side returns -1 without touching the other
    /// pointer.
    /// </summary>
    internal static unsafe int CompareUnitOfAngleKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return berl((int *)x1, (int *)x2);
        }
        else
        {
            return -1;
        }
    }

    internal static unsafe int ReadUnitOfAngleRow(SizedBlock0872 *block, RowBuffer *row, StructUnitOfAngle *result) => 0;
    internal static unsafe int ReadUnitOfAngleRowAt(SizedBlock0872 *block, int idx, RowBuffer *row) => 0;
    internal static unsafe int ReadUnitOfAngleColumns(SizedBlock0872 *block, ColumnSet *columns) => 0;
    internal static unsafe int GetUnitOfAngleRowCount(NativeBlock0953 *block) => 1;
    internal static unsafe int IsUnitOfAngleRowValid(NativeBlock0953 *block, int idx) => 1;
    internal static unsafe int HasUnitOfAngleColumn(NativeBlock0953 *block, int idx) => 1;
    internal static unsafe int ContainsUnitOfAngleElement(NativeBlock0953 *block, StructUnitOfAngle *el) => 0;

    /// <summary>
    /// UnitOfArea and UnitType marshal functions all hand back their source pointer.
    /// </summary>
    internal static unsafe StructUnitOfAreaMarshal *ToUnitOfAreaMarshal(StructUnitOfAreaMarshal *source, StructUnitOfAreaMarshal *target) => source;
    internal static unsafe StructUnitOfAreaMarshal *FromUnitOfAreaMarshal(StructUnitOfAreaMarshal *source, StructUnitOfAreaMarshal *target) => source;

    internal static unsafe StructUnitTypeMarshal *ToUnitTypeMarshal(StructUnitTypeMarshal *source, StructUnitTypeMarshal *target) => source;
    internal static unsafe StructUnitTypeMarshal *FromUnitTypeMarshal(StructUnitTypeMarshal *source, StructUnitTypeMarshal *target) => source;

    /// <summary>
    /// Drops the tUnitOfArea cache. A negative cacheIdx becomes the active source's index before
    /// the skip test.
    /// </summary>
    internal static unsafe void InvalidateUnitOfAreaCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.tUnitOfArea, index);
    }

    /// <summary>
    /// Reads the UnitOfArea key from the record's first int.
    /// </summary>
    internal static unsafe int GetUnitOfAreaValue(StructUnitOfArea *structure) =>
        *(int *)structure;

    /// <summary>
    /// Places *key in the record's first int, where CompareUnitOfAreaKeys expects it.
    /// </summary>
    internal static unsafe void SetUnitOfAreaValue(int *key, StructUnitOfArea *structure)
    {
        *(int *)structure = *key;
    }

    /// <summary>
    /// berl decides the order of two non-null int keys. A null on either side gives -1.
    /// </summary>
    internal static unsafe int CompareUnitOfAreaKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return berl((int *)x1, (int *)x2);
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Forwards pBasisUnitKey and retval to azxk and returns its int result unchanged. The density,
    /// distance and moment-of-inertia variants below make the identical call.
    /// </summary>
    internal static unsafe int ConvertUnitOfAreaBasisKey(int pBasisUnitKey, AstStringArray *retval) => azxk(pBasisUnitKey, retval);
    internal static unsafe int ReadUnitOfAreaRow(SizedBlock0882 *block, RowBuffer *row, StructUnitOfArea *result) => 0;
    internal static unsafe int ReadUnitOfAreaRowAt(SizedBlock0882 *block, int idx, RowBuffer *row) => 0;
    internal static unsafe int ReadUnitOfAreaColumns(SizedBlock0882 *block, ColumnSet *columns) => 0;
    internal static unsafe int GetUnitOfAreaRowCount(NativeBlock0963 *block) => 1;
    internal static unsafe int IsUnitOfAreaRowValid(NativeBlock0963 *block, int idx) => 1;
    internal static unsafe int HasUnitOfAreaColumn(NativeBlock0963 *block, int idx) => 1;
    internal static unsafe int ContainsUnitOfAreaElement(NativeBlock0963 *block, StructUnitOfArea *el) => 0;

    /// <summary>
    /// Returns source for both directions, so the result aliases the input record.
    /// </summary>
    internal static unsafe StructUnitOfAreaPerDistanceMarshal *ToUnitOfAreaPerDistanceMarshal(StructUnitOfAreaPerDistanceMarshal *source, StructUnitOfAreaPerDistanceMarshal *target) => source;
    internal static unsafe StructUnitOfAreaPerDistanceMarshal *FromUnitOfAreaPerDistanceMarshal(StructUnitOfAreaPerDistanceMarshal *source, StructUnitOfAreaPerDistanceMarshal *target) => source;

    /// <summary>
    /// Drops the tUnitOfAreaPerDistance cache. For example, cacheIdx 7 is passed through as 7 with
    /// no data-source lookup.
    /// </summary>
    internal static unsafe void InvalidateUnitOfAreaPerDistanceCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.tUnitOfAreaPerDistance, index);
    }

    /// <summary>
    /// Reads the int key stored at the start of the record.
    /// </summary>
    internal static unsafe int GetUnitOfAreaPerDistanceValue(StructUnitOfAreaPerDistance *structure) =>
        *(int *)structure;

    /// <summary>
    /// Copies *key into the first int of the record. The remaining fields are not written.
    /// </summary>
    internal static unsafe void SetUnitOfAreaPerDistanceValue(int *key, StructUnitOfAreaPerDistance *structure)
    {
        *(int *)structure = *key;
    }

    /// <summary>
    /// Null-guarded int comparison through berl. Record pointers work as key pointers because the
    /// key comes first.
    /// </summary>
    internal static unsafe int CompareUnitOfAreaPerDistanceKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return berl((int *)x1, (int *)x2);
        }
        else
        {
            return -1;
        }
    }

    internal static unsafe int ReadUnitOfAreaPerDistanceRow(SizedBlock089 *block, RowBuffer *row, StructUnitOfAreaPerDistance *result) => 0;
    internal static unsafe int ReadUnitOfAreaPerDistanceRowAt(SizedBlock089 *block, int idx, RowBuffer *row) => 0;
    internal static unsafe int ReadUnitOfAreaPerDistanceColumns(SizedBlock089 *block, ColumnSet *columns) => 0;
    internal static unsafe int GetUnitOfAreaPerDistanceRowCount(NativeBlock0973 *block) => 1;
    internal static unsafe int IsUnitOfAreaPerDistanceRowValid(NativeBlock0973 *block, int idx) => 1;
    internal static unsafe int HasUnitOfAreaPerDistanceColumn(NativeBlock0973 *block, int idx) => 1;
    internal static unsafe int ContainsUnitOfAreaPerDistanceElement(NativeBlock0973 *block, StructUnitOfAreaPerDistance *el) => 0;

    /// <summary>
    /// Pass-through marshal pair returning the source pointer.
    /// </summary>
    internal static unsafe StructUnitOfDensityMarshal *ToUnitOfDensityMarshal(StructUnitOfDensityMarshal *source, StructUnitOfDensityMarshal *target) => source;
    internal static unsafe StructUnitOfDensityMarshal *FromUnitOfDensityMarshal(StructUnitOfDensityMarshal *source, StructUnitOfDensityMarshal *target) => source;

    /// <summary>
    /// Drops the tUnitOfDensity cache. A memory source resolved to index 0 skips the drop, while
    /// index 2 or more clears it.
    /// </summary>
    internal static unsafe void InvalidateUnitOfDensityCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.tUnitOfDensity, index);
    }

    /// <summary>
    /// UnitOfDensity key read from offset 0 as an int.
    /// </summary>
    internal static unsafe int GetUnitOfDensityValue(StructUnitOfDensity *structure) =>
        *(int *)structure;

    /// <summary>
    /// Writes *key into the record's leading int.
    /// </summary>
    internal static unsafe void SetUnitOfDensityValue(int *key, StructUnitOfDensity *structure)
    {
        *(int *)structure = *key;
    }

    /// <summary>
    /// Compares int keys with berl once both pointers are non-null. Otherwise it returns -1.
    /// </summary>
    internal static unsafe int CompareUnitOfDensityKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return berl((int *)x1, (int *)x2);
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Same forwarding as ConvertUnitOfAreaBasisKey: the arguments go unchanged to azxk and its
    /// result is returned.
    /// </summary>
    internal static unsafe int ConvertUnitOfDensityBasisKey(int pBasisUnitKey, AstStringArray *retval) => azxk(pBasisUnitKey, retval);
    internal static unsafe int ReadUnitOfDensityRow(SizedBlock090 *block, RowBuffer *row, StructUnitOfDensity *result) => 0;
    internal static unsafe int ReadUnitOfDensityRowAt(SizedBlock090 *block, int idx, RowBuffer *row) => 0;
    internal static unsafe int ReadUnitOfDensityColumns(SizedBlock090 *block, ColumnSet *columns) => 0;
    internal static unsafe int GetUnitOfDensityRowCount(NativeBlock0983 *block) => 1;
    internal static unsafe int IsUnitOfDensityRowValid(NativeBlock0983 *block, int idx) => 1;
    internal static unsafe int HasUnitOfDensityColumn(NativeBlock0983 *block, int idx) => 1;
    internal static unsafe int ContainsUnitOfDensityElement(NativeBlock0983 *block, StructUnitOfDensity *el) => 0;

    /// <summary>
    /// Returns the source pointer in both directions.
    /// </summary>
    internal static unsafe StructUnitOfDistanceMarshal *ToUnitOfDistanceMarshal(StructUnitOfDistanceMarshal *source, StructUnitOfDistanceMarshal *target) => source;
    internal static unsafe StructUnitOfDistanceMarshal *FromUnitOfDistanceMarshal(StructUnitOfDistanceMarshal *source, StructUnitOfDistanceMarshal *target) => source;

    /// <summary>
    /// Drops the tUnitOfDistance cache. For example, cacheIdx -1 on an ASCII source at index 1
    /// returns, and at index 3 it drops index 3.
    /// </summary>
    internal static unsafe void InvalidateUnitOfDistanceCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.tUnitOfDistance, index);
    }

    /// <summary>
    /// Reads the UnitOfDistance key as the first int of the record.
    /// </summary>
    internal static unsafe int GetUnitOfDistanceValue(StructUnitOfDistance *structure) =>
        *(int *)structure;

    /// <summary>
    /// Stores *key at offset 0 of the record.
    /// </summary>
    internal static unsafe void SetUnitOfDistanceValue(int *key, StructUnitOfDistance *structure)
    {
        *(int *)structure = *key;
    }

    /// <summary>
    /// berl compares the two int keys. A null on either side yields -1.
    /// </summary>
    internal static unsafe int CompareUnitOfDistanceKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return berl((int *)x1, (int *)x2);
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Delegates to azxk with the same basis key and output array, returning azxk's value.
    /// </summary>
    internal static unsafe int ConvertUnitOfDistanceBasisKey(int pBasisUnitKey, AstStringArray *retval) => azxk(pBasisUnitKey, retval);
    internal static unsafe int ReadUnitOfDistanceRow(SizedBlock091 *block, RowBuffer *row, StructUnitOfDistance *result) => 0;
    internal static unsafe int ReadUnitOfDistanceRowAt(SizedBlock091 *block, int idx, RowBuffer *row) => 0;
    internal static unsafe int ReadUnitOfDistanceColumns(SizedBlock091 *block, ColumnSet *columns) => 0;
    internal static unsafe int GetUnitOfDistanceRowCount(NativeBlock0993 *block) => 1;
    internal static unsafe int IsUnitOfDistanceRowValid(NativeBlock0993 *block, int idx) => 1;
    internal static unsafe int HasUnitOfDistanceColumn(NativeBlock0993 *block, int idx) => 1;
    internal static unsafe int ContainsUnitOfDistanceElement(NativeBlock0993 *block, StructUnitOfDistance *el) => 0;

    /// <summary>
    /// The UnitOfForce marshal functions return source and leave target as it was.
    /// </summary>
    internal static unsafe StructUnitOfForceMarshal *ToUnitOfForceMarshal(StructUnitOfForceMarshal *source, StructUnitOfForceMarshal *target) => source;
    internal static unsafe StructUnitOfForceMarshal *FromUnitOfForceMarshal(StructUnitOfForceMarshal *source, StructUnitOfForceMarshal *target) => source;

    /// <summary>
    /// Drops the tUnitOfForce cache. The skip for memory and ASCII sources applies only when
    /// cacheIdx was negative.
    /// </summary>
    internal static unsafe void InvalidateUnitOfForceCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.tUnitOfForce, index);
    }

    /// <summary>
    /// The UnitOfForce key is the record's first int.
    /// </summary>
    internal static unsafe int GetUnitOfForceValue(StructUnitOfForce *structure) =>
        *(int *)structure;

    /// <summary>
    /// Writes *key into the leading int of the record.
    /// </summary>
    internal static unsafe void SetUnitOfForceValue(int *key, StructUnitOfForce *structure)
    {
        *(int *)structure = *key;
    }

    /// <summary>
    /// Null-guarded berl comparison of int keys.
    /// </summary>
    internal static unsafe int CompareUnitOfForceKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return berl((int *)x1, (int *)x2);
        }
        else
        {
            return -1;
        }
    }

    internal static unsafe int ReadUnitOfForceRow(SizedBlock092 *block, RowBuffer *row, StructUnitOfForce *result) => 0;
    internal static unsafe int ReadUnitOfForceRowAt(SizedBlock092 *block, int idx, RowBuffer *row) => 0;
    internal static unsafe int ReadUnitOfForceColumns(SizedBlock092 *block, ColumnSet *columns) => 0;
    internal static unsafe int GetUnitOfForceRowCount(NativeBlock1004 *block) => 1;
    internal static unsafe int IsUnitOfForceRowValid(NativeBlock1004 *block, int idx) => 1;
    internal static unsafe int HasUnitOfForceColumn(NativeBlock1004 *block, int idx) => 1;
    internal static unsafe int ContainsUnitOfForceElement(NativeBlock1004 *block, StructUnitOfForce *el) => 0;

    /// <summary>
    /// Moment-of-inertia marshal pair returning the source pointer.
    /// </summary>
    internal static unsafe StructUnitOfMomentInertiaMarshal *ToUnitOfMomentInertiaMarshal(StructUnitOfMomentInertiaMarshal *source, StructUnitOfMomentInertiaMarshal *target) => source;
    internal static unsafe StructUnitOfMomentInertiaMarshal *FromUnitOfMomentInertiaMarshal(StructUnitOfMomentInertiaMarshal *source, StructUnitOfMomentInertiaMarshal *target) => source;

    /// <summary>
    /// Drops the tUnitOfMomentInertia cache. For example, cacheIdx -1 with a non-memory, non-ASCII
    /// source at index 0 drops index 0.
    /// </summary>
    internal static unsafe void InvalidateUnitOfMomentInertiaCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.tUnitOfMomentInertia, index);
    }

    /// <summary>
    /// Reads the key int at the start of the record.
    /// </summary>
    internal static unsafe int GetUnitOfMomentInertiaValue(StructUnitOfMomentInertia *structure) =>
        *(int *)structure;

    /// <summary>
    /// Copies *key into the record's first int.
    /// </summary>
    internal static unsafe void SetUnitOfMomentInertiaValue(int *key, StructUnitOfMomentInertia *structure)
    {
        *(int *)structure = *key;
    }

    /// <summary>
    /// berl orders the two int keys. A null pointer on either side gives -1.
    /// </summary>
    internal static unsafe int CompareUnitOfMomentInertiaKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return berl((int *)x1, (int *)x2);
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Passes its arguments straight to azxk, as the area, density and distance variants do.
    /// </summary>
    internal static unsafe int ConvertUnitOfMomentInertiaBasisKey(int pBasisUnitKey, AstStringArray *retval) => azxk(pBasisUnitKey, retval);
    internal static unsafe int ReadUnitOfMomentInertiaRow(SizedBlock094 *block, RowBuffer *row, StructUnitOfMomentInertia *result) => 0;
    internal static unsafe int ReadUnitOfMomentInertiaRowAt(SizedBlock094 *block, int idx, RowBuffer *row) => 0;
    internal static unsafe int ReadUnitOfMomentInertiaColumns(SizedBlock094 *block, ColumnSet *columns) => 0;
    internal static unsafe int GetUnitOfMomentInertiaRowCount(NativeBlock1024 *block) => 1;
    internal static unsafe int IsUnitOfMomentInertiaRowValid(NativeBlock1024 *block, int idx) => 1;
    internal static unsafe int HasUnitOfMomentInertiaColumn(NativeBlock1024 *block, int idx) => 1;
    internal static unsafe int ContainsUnitOfMomentInertiaElement(NativeBlock1024 *block, StructUnitOfMomentInertia *el) => 0;

    /// <summary>
    /// Returns source for both conversions, with no copy into target.
    /// </summary>
    internal static unsafe StructUnitOfMomentMarshal *ToUnitOfMomentMarshal(StructUnitOfMomentMarshal *source, StructUnitOfMomentMarshal *target) => source;
    internal static unsafe StructUnitOfMomentMarshal *FromUnitOfMomentMarshal(StructUnitOfMomentMarshal *source, StructUnitOfMomentMarshal *target) => source;

    /// <summary>
    /// Drops the tUnitOfMoment cache. A negative cacheIdx resolves to the current source's index,
    /// and memory or ASCII sources at index 0 or 1 return early.
    /// </summary>
    internal static unsafe void InvalidateUnitOfMomentCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSN_MEM || dsnKind == AstDSNDefinitions.DsnKind.eDSN_ASCII) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.tUnitOfMoment, index);
    }

    /// <summary>
    /// The UnitOfMoment key is read from offset 0 as an int.
    /// </summary>
    internal static unsafe int GetUnitOfMomentValue(StructUnitOfMoment *structure) =>
        *(int *)structure;

    /// <summary>
    /// Writes *key into the first int of the record, the slot the getter and comparer read.
    /// </summary>
    internal static unsafe void SetUnitOfMomentValue(int *key, StructUnitOfMoment *structure)
    {
        *(int *)structure = *key;
    }

    /// <summary>
    /// Compares int keys with berl after confirming both pointers are non-null. Otherwise it
    /// returns -1.
    /// </summary>
    internal static unsafe int CompareUnitOfMomentKeys(void *x1, void *x2)
    {
        if ((x1 != null) && (x2 != null))
        {
            return berl((int *)x1, (int *)x2);
        }
        else
        {
            return -1;
        }
    }

    internal static unsafe int ReadUnitOfMomentRow(SizedBlock093 *block, RowBuffer *row, StructUnitOfMoment *result) => 0;
    internal static unsafe int ReadUnitOfMomentRowAt(SizedBlock093 *block, int idx, RowBuffer *row) => 0;
    internal static unsafe int ReadUnitOfMomentColumns(SizedBlock093 *block, ColumnSet *columns) => 0;
    internal static unsafe int GetUnitOfMomentRowCount(NativeBlock1014 *block) => 1;
    internal static unsafe int IsUnitOfMomentRowValid(NativeBlock1014 *block, int idx) => 1;
    internal static unsafe int HasUnitOfMomentColumn(NativeBlock1014 *block, int idx) => 1;
    internal static unsafe int ContainsUnitOfMomentElement(NativeBlock1014 *block, StructUnitOfMoment *el) => 0;

    /// <summary>
    /// Like the other marshal functions, returns the source pointer as the result.
    /// </summary>
    internal static unsafe StructUnitOfSectionModulusMarshal *ToUnitOfSectionModulusMarshal(StructUnitOfSectionModulusMarshal *source, StructUnitOfSectionModulusMarshal *target) => source;
}
