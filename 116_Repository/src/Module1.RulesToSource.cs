/*
 * Supplies per-table helpers for a run of repository tables, from rules through screws, SDNF
 * profiles, seams, sections and sets to source. The Load*Cache methods share one rule: a negative
 * index is replaced by the current DSN's index; an eMSSQL or eACCESS source at index 0 or 1 is
 * left alone; otherwise DropTableCache is called for that table's eTables value. The key accessors
 * treat the first bytes of a structure as its key, an int, a double or an AstString. The comparers
 * order those keys and give -1 when a pointer is null. The row, binding, insert, marshal and
 * dispose hooks return 0, 1 or the target pointer, or do nothing, without reading their arguments.
 */
#pragma warning disable CS0126
#pragma warning disable CS0169
#pragma warning disable CS0649

using System;
using System.Runtime.InteropServices;

using Float4 = System.Single;
using Float8 = System.Double;
using UInt4 = System.UInt32;
using Int2 = System.Int16;
using UInt2 = System.UInt16;
using UInt1 = System.Byte;

internal unsafe partial class Module1
{
    /// <summary>
    /// Orders two int keys by passing both pointers to berl and returning its result unchanged.
    /// berl only runs when both pointers are non-null. A null on either side, or on both, yields
    /// -1, so swapping a null argument does not flip the sign.
    /// </summary>
    internal static int CompareIntValues(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }

        return -1;
    }

    /// <summary>
    /// Returns 0 for any table, row and result. Neither row nor result is read or written, so
    /// result keeps whatever the caller put there.
    /// </summary>
    internal static int ReadRuleNameMappingRow(SizedBlock0552* table, RowBuffer* row, StructRuleNameMapping* result)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 for any idx, negative or past the end, and leaves row as it was.
    /// </summary>
    internal static int FetchRuleNameMappingRow(SizedBlock0552* table, int idx, RowBuffer* row)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 and leaves the column set unchanged, so no columns are bound by this call.
    /// </summary>
    internal static int BindRuleNameMappingColumns(SizedBlock0552* table, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Reports 1 for every table pointer, null included, because the argument is never examined.
    /// </summary>
    internal static int RulesTableIsValid(NativeBlock063* table)
    {
        return 1;
    }

    /// <summary>
    /// Returns 1 for any table and any index, so callers that guard on this result always continue.
    /// </summary>
    internal static int RulesTableRowValid(NativeBlock063* table, int idx)
    {
        return 1;
    }

    internal static int RulesTableRowSeek(NativeBlock063* table, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 and neither adds el to the table nor reads it.
    /// </summary>
    internal static int InsertRuleNameMappingElement(NativeBlock063* table, StructRuleNameMapping* el)
    {
        return 0;
    }

    /// <summary>
    /// Returns target exactly as passed without copying anything from source. A null target comes
    /// back as null.
    /// </summary>
    internal static StructRules2ndMarshal* AssignRules2ndMarshal(StructRules2ndMarshal* target, StructRules2ndMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Gives the same result as AssignRules2ndMarshal: target is returned and source is not read.
    /// </summary>
    internal static StructRules2ndMarshal* CopyRules2ndMarshal(StructRules2ndMarshal* target, StructRules2ndMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops one slot of the eRULENAME table cache. Example: cacheIdx -1 with an eMSSQL source at
    /// index 1 returns without dropping anything, while the same source at index 3 drops slot 3.
    /// </summary>
    internal static void LoadRules2ndCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        // Only the derived path checks the DSN kind. A caller passing an index of zero or more
        // always reaches DropTableCache, even on MSSQL or Access.
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            // Both GetDsnKind and GetDsnIndex are given the same GetDsnManager() result, so the kind and the index come
            // from one source.
            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            // Both tests must hold for the early return. An eMSSQL or eACCESS kind at index 2 or
            // more still drops, and any other kind drops at every index, including a negative one
            // handed back by GetDsnIndex.
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        // Runs with the caller's own index when it was zero or more, otherwise with the int-cast
        // value from GetDsnIndex.
        DropTableCache(ASRepositoryProxyMan.eTables.eRULENAME, eThisCacheIdx);
    }

    /// <summary>
    /// Writes key through bala into the AstString that the cast places at offset 0 of the
    /// structure, so the structure's key field is whatever occupies its first bytes.
    /// </summary>
    internal static void SetRules2ndKey(AstString* key, StructRules2nd* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// Orders Rules2nd keys as AstStrings through compareValues. The void* parameters let it serve
    /// as a generic comparer. A null on either side gives -1.
    /// </summary>
    internal static int CompareRules2ndKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        }

        return -1;
    }

    /// <summary>
    /// Returns 0 and does not fill result from row.
    /// </summary>
    internal static int ReadRules2ndRow(SizedBlock0562* table, RowBuffer* row, StructRules2nd* result)
    {
        return 0;
    }

    internal static int FetchRules2ndRow(SizedBlock0562* table, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static int BindRules2ndColumns(SizedBlock0562* table, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 regardless of the table pointer.
    /// </summary>
    internal static int Rules2ndTableIsValid(NativeBlock064* table)
    {
        return 1;
    }

    internal static int Rules2ndRowValid(NativeBlock064* table, int idx)
    {
        return 1;
    }

    internal static int Rules2ndRowSeek(NativeBlock064* table, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 without inserting el.
    /// </summary>
    internal static int InsertRules2ndElement(NativeBlock064* table, StructRules2nd* el)
    {
        return 0;
    }

    /// <summary>
    /// Hands back target untouched; source is ignored, as in the Copy variant below.
    /// </summary>
    internal static StructRulesCategoryMarshal* AssignRulesCategoryMarshal(StructRulesCategoryMarshal* target, StructRulesCategoryMarshal* source)
    {
        return target;
    }

    internal static StructRulesCategoryMarshal* CopyRulesCategoryMarshal(StructRulesCategoryMarshal* target, StructRulesCategoryMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Applies the shared slot rule to the eRULELIST table. Example: cacheIdx 5 drops slot 5
    /// directly without asking the DSN manager for a kind or index.
    /// </summary>
    internal static void LoadRulesCategoryCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eRULELIST, eThisCacheIdx);
    }

    /// <summary>
    /// Like SetRules2ndKey, this writes the key into the AstString at the start of the category
    /// structure.
    /// </summary>
    internal static void SetRulesCategoryKey(AstString* key, StructRulesCategory* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// AstString comparison through compareValues, returning -1 if either pointer is null.
    /// </summary>
    internal static int CompareRulesCategoryKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        }

        return -1;
    }

    /// <summary>
    /// Returns 0 and leaves result unwritten.
    /// </summary>
    internal static int ReadRulesCategoryRow(SizedBlock0582* table, RowBuffer* row, StructRulesCategory* result)
    {
        return 0;
    }

    internal static int FetchRulesCategoryRow(SizedBlock0582* table, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static int BindRulesCategoryColumns(SizedBlock0582* table, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for any table, so validity checks on category tables always pass.
    /// </summary>
    internal static int RulesCategoryTableIsValid(NativeBlock066* table)
    {
        return 1;
    }

    internal static int RulesCategoryRowValid(NativeBlock066* table, int idx)
    {
        return 1;
    }

    internal static int RulesCategoryRowSeek(NativeBlock066* table, int idx)
    {
        return 1;
    }

    internal static int InsertRulesCategoryElement(NativeBlock066* table, StructRulesCategory* el)
    {
        return 0;
    }

    /// <summary>
    /// Has an empty body: the cursor is neither freed nor altered, and it stays the caller's to
    /// release.
    /// </summary>
    internal static void DisposeRulesCategoryCursor(RulesCategoryCursor* cursor)
    {
        ;
    }

    /// <summary>
    /// Has an empty body, like DisposeRulesCategoryCursor.
    /// </summary>
    internal static void DisposeRulesCategoryBinding(RulesCategoryBinding* binding)
    {
        ;
    }

    internal static StructRulesMarshal* AssignRulesMarshal(StructRulesMarshal* target, StructRulesMarshal* source)
    {
        return target;
    }

    internal static StructRulesMarshal* CopyRulesMarshal(StructRulesMarshal* target, StructRulesMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Slot rule for the eRULES table. Example: an eACCESS source whose derived index is 0 returns
    /// early, while index 2 drops slot 2.
    /// </summary>
    internal static void LoadRulesCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eRULES, eThisCacheIdx);
    }

    /// <summary>
    /// Reinterprets the first four bytes of the structure as its int key; no field offset other
    /// than 0 is involved.
    /// </summary>
    internal static int ReadRulesInt(StructRules* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Stores *key into the same first four bytes, so ReadRulesInt on that structure returns this
    /// value afterwards. key is dereferenced without a null check.
    /// </summary>
    internal static void WriteRulesInt(int* key, StructRules* structure)
    {
        *(int*)(structure) = *key;
    }

    /// <summary>
    /// Compares the int keys that WriteRulesInt places at offset 0, through berl. Either pointer
    /// null gives -1.
    /// </summary>
    internal static int CompareRulesInts(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }

        return -1;
    }

    /// <summary>
    /// Returns 0 and does not copy anything from row into result.
    /// </summary>
    internal static int ReadRulesRow(SizedBlock0572* table, RowBuffer* row, StructRules* result)
    {
        return 0;
    }

    internal static int FetchRulesRow(SizedBlock0572* table, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static int BindRulesColumns(SizedBlock0572* table, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for any handle.
    /// </summary>
    internal static int RulesTableHandleIsValid(NativeBlock065* table)
    {
        return 1;
    }

    internal static int RulesRowValid(NativeBlock065* table, int idx)
    {
        return 1;
    }

    internal static int RulesRowSeek(NativeBlock065* table, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0; el is not stored.
    /// </summary>
    internal static int InsertRulesElement(NativeBlock065* table, StructRules* el)
    {
        return 0;
    }

    /// <summary>
    /// Returns target and ignores source.
    /// </summary>
    internal static StructScaleMarshal* AssignScaleMarshal(StructScaleMarshal* target, StructScaleMarshal* source)
    {
        return target;
    }

    internal static StructScaleMarshal* CopyScaleMarshal(StructScaleMarshal* target, StructScaleMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Slot rule for the eSCALE table. Example: cacheIdx -2 on a non-eMSSQL, non-eACCESS source at
    /// index 0 still drops slot 0, because the index limit only applies to those two kinds.
    /// </summary>
    internal static void LoadScaleCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eSCALE, eThisCacheIdx);
    }

    /// <summary>
    /// Places key in the AstString at offset 0 of the scale structure via bala.
    /// </summary>
    internal static void SetScaleKey(AstString* key, StructScale* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// Case-sensitive counterpart to CompareScaleNamesIgnoreCase: it uses compareValues on the
    /// AstStrings rather than _wcsicmp, with the same -1 on a null pointer.
    /// </summary>
    internal static int CompareScaleKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        }

        return -1;
    }

    /// <summary>
    /// Case-insensitive ordering through _wcsicmp on the wide strings from AstStringChars, so "ABC" and "abc"
    /// compare as 0. A collection sorted with CompareScaleKeys should be searched with the same
    /// comparer it was sorted by.
    /// </summary>
    internal static int CompareScaleNamesIgnoreCase(void* search_idx, void* search_struct)
    {
        // Both pointers are tested first because AstStringChars is called on each. A null on
        // either side returns -1 before any character data is touched.
        if (search_idx != null && search_struct != null)
        {
            // AstStringChars must return a null-terminated wide string for both sides, because _wcsicmp
            // reads up to the terminator.
            return _wcsicmp(AstStringChars((AstString*)search_idx), AstStringChars((AstString*)search_struct));
        }

        return -1;
    }

    /// <summary>
    /// Returns 0 without filling result.
    /// </summary>
    internal static int ReadScaleRow(SizedBlock0612* table, RowBuffer* row, StructScale* result)
    {
        return 0;
    }

    internal static int FetchScaleRow(SizedBlock0612* table, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static int BindScaleColumns(SizedBlock0612* table, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for every table.
    /// </summary>
    internal static int ScaleTableIsValid(NativeBlock0692* table)
    {
        return 1;
    }

    internal static int ScaleRowValid(NativeBlock0692* table, int idx)
    {
        return 1;
    }

    internal static int ScaleRowSeek(NativeBlock0692* table, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 and leaves the table as it was.
    /// </summary>
    internal static int InsertScaleElement(NativeBlock0692* table, StructScale* el)
    {
        return 0;
    }

    /// <summary>
    /// Has an empty body; the cursor is not released here.
    /// </summary>
    internal static void DisposeScaleCursor(ScaleCursor* cursor)
    {
        ;
    }

    /// <summary>
    /// Slot rule for the eSCOAT table. Example: eMSSQL at derived index 1 returns early, eMSSQL at
    /// index 2 drops slot 2.
    /// </summary>
    internal static void LoadScrewCoatingCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eSCOAT, eThisCacheIdx);
    }

    /// <summary>
    /// bala writes key into the AstString at the start of the coating structure.
    /// </summary>
    internal static void SetScrewCoatingKey(AstString* key, StructScrewCoating* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// Orders coating keys with compareValues on AstStrings; -1 when either side is null.
    /// </summary>
    internal static int CompareScrewCoatingKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        }

        return -1;
    }

    /// <summary>
    /// Has an empty body.
    /// </summary>
    internal static void DisposeScrewCoatingTable(ScrewCoatingTable* table)
    {
        ;
    }

    /// <summary>
    /// Slot rule for the eSCRDIA table; a non-negative cacheIdx is passed to DropTableCache as
    /// given.
    /// </summary>
    internal static void LoadScrewDiameterCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eSCRDIA, eThisCacheIdx);
    }

    /// <summary>
    /// Reads the first eight bytes of the structure as a double key.
    /// </summary>
    internal static Float8 ReadScrewDiameterValue(StructScrewDiameter* structure)
    {
        return *(Float8*)structure;
    }

    /// <summary>
    /// Overwrites the first eight bytes with *key, the value ReadScrewDiameterValue returns next.
    /// </summary>
    internal static void WriteScrewDiameterValue(Float8* key, StructScrewDiameter* structure)
    {
        *(Float8*)(structure) = *key;
    }

    /// <summary>
    /// Uses the Float8 overload of compareValues rather than berl, so diameters are ordered as
    /// doubles. A null on either side gives -1.
    /// </summary>
    internal static int CompareScrewDiameters(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((Float8*)x1, (Float8*)x2);
        }

        return -1;
    }

    internal static void DisposeScrewDiameterTable(ScrewDiameterTable* table)
    {
        ;
    }

    /// <summary>
    /// Slot rule applied to eWIDIA for the screw distance cache. Example: cacheIdx -1, eACCESS,
    /// derived index 0 returns with nothing dropped.
    /// </summary>
    internal static void LoadScrewDistanceCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eWIDIA, eThisCacheIdx);
    }

    /// <summary>
    /// Reads the double key stored at offset 0 of the distance structure.
    /// </summary>
    internal static Float8 ReadScrewDistanceValue(StructScrewDistance* structure)
    {
        return *(Float8*)structure;
    }

    /// <summary>
    /// Writes *key into the eight bytes at offset 0.
    /// </summary>
    internal static void WriteScrewDistanceValue(Float8* key, StructScrewDistance* structure)
    {
        *(Float8*)(structure) = *key;
    }

    /// <summary>
    /// curArray is dereferenced without a check, so it must point at a readable pointer slot. bakz
    /// runs only when that slot holds a non-null pointer, and it receives the slot's address rather
    /// than the array itself.
    /// </summary>
    internal static void ReleaseScrewDistanceArray(ScrewDistanceTable* table, StructScrewDistance** curArray, int numElements)
    {
        if (*((byte**)curArray) != null)
        {
            bakz((byte**)curArray);
        }
    }

    internal static void DisposeScrewDistanceTable(ScrewDistanceTable* table)
    {
        ;
    }

    /// <summary>
    /// Returns target and ignores source.
    /// </summary>
    internal static StructScrewHoleLocationMarshal* AssignScrewHoleLocationMarshal(StructScrewHoleLocationMarshal* target, StructScrewHoleLocationMarshal* source)
    {
        return target;
    }

    internal static StructScrewHoleLocationMarshal* CopyScrewHoleLocationMarshal(StructScrewHoleLocationMarshal* target, StructScrewHoleLocationMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Slot rule for the eSCRHOL table.
    /// </summary>
    internal static void LoadScrewHoleLocationCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eSCRHOL, eThisCacheIdx);
    }

    /// <summary>
    /// Reads the int key at offset 0 of the hole-location structure.
    /// </summary>
    internal static int ReadScrewHoleLocationValue(StructScrewHoleLocation* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes *key to offset 0, overwriting the previous location key.
    /// </summary>
    internal static void WriteScrewHoleLocationValue(int* key, StructScrewHoleLocation* structure)
    {
        *(int*)(structure) = *key;
    }

    /// <summary>
    /// Orders location keys as ints through berl; -1 on a null pointer.
    /// </summary>
    internal static int CompareScrewHoleLocations(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }

        return -1;
    }

    internal static int ReadScrewHoleLocationRow(SizedBlock0662* table, RowBuffer* row, StructScrewHoleLocation* result)
    {
        return 0;
    }

    internal static int FetchScrewHoleLocationRow(SizedBlock0662* table, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static int BindScrewHoleLocationColumns(SizedBlock0662* table, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for every table.
    /// </summary>
    internal static int ScrewHoleLocationTableIsValid(NativeBlock0742* table)
    {
        return 1;
    }

    internal static int ScrewHoleLocationRowValid(NativeBlock0742* table, int idx)
    {
        return 1;
    }

    internal static int ScrewHoleLocationRowSeek(NativeBlock0742* table, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 without adding el.
    /// </summary>
    internal static int InsertScrewHoleLocationElement(NativeBlock0742* table, StructScrewHoleLocation* el)
    {
        return 0;
    }

    internal static StructScrewHoleTypeMarshal* AssignScrewHoleTypeMarshal(StructScrewHoleTypeMarshal* target, StructScrewHoleTypeMarshal* source)
    {
        return target;
    }

    internal static StructScrewHoleTypeMarshal* CopyScrewHoleTypeMarshal(StructScrewHoleTypeMarshal* target, StructScrewHoleTypeMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Slot rule for the eSCRHTY table. Example: eMSSQL at derived index 4 drops slot 4.
    /// </summary>
    internal static void LoadScrewHoleTypeCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eSCRHTY, eThisCacheIdx);
    }

    /// <summary>
    /// Reads the int key from the first four bytes of the hole-type structure.
    /// </summary>
    internal static int ReadScrewHoleTypeValue(StructScrewHoleType* structure)
    {
        return *(int*)structure;
    }

    internal static void WriteScrewHoleTypeValue(int* key, StructScrewHoleType* structure)
    {
        *(int*)(structure) = *key;
    }

    /// <summary>
    /// Orders hole-type keys through berl, with the same -1 result for null pointers as the other
    /// int comparers.
    /// </summary>
    internal static int CompareScrewHoleTypes(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }

        return -1;
    }

    internal static int ReadScrewHoleTypeRow(SizedBlock0672* table, RowBuffer* row, StructScrewHoleType* result)
    {
        return 0;
    }

    internal static int FetchScrewHoleTypeRow(SizedBlock0672* table, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static int BindScrewHoleTypeColumns(SizedBlock0672* table, ColumnSet* columns)
    {
        return 0;
    }

    internal static int ScrewHoleTypeTableIsValid(NativeBlock075* table)
    {
        return 1;
    }

    internal static int ScrewHoleTypeRowValid(NativeBlock075* table, int idx)
    {
        return 1;
    }

    internal static int ScrewHoleTypeRowSeek(NativeBlock075* table, int idx)
    {
        return 1;
    }

    internal static int InsertScrewHoleTypeElement(NativeBlock075* table, StructScrewHoleType* el)
    {
        return 0;
    }

    /// <summary>
    /// Slot rule for the eSCREW table.
    /// </summary>
    internal static void LoadScrewCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eSCREW, eThisCacheIdx);
    }

    /// <summary>
    /// Writes key into the leading AstString of the screw structure through bala.
    /// </summary>
    internal static void SetScrewKey(AstString* key, StructScrew* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// Same pattern as ReleaseScrewDistanceArray: bakz gets the address of the slot, and only when
    /// the slot is non-null.
    /// </summary>
    internal static void ReleaseScrewItemArray(ScrewItemTable* table, StructScrewItem** curArray, int numElements)
    {
        if (*((byte**)curArray) != null)
        {
            bakz((byte**)curArray);
        }
    }

    internal static StructScrewTypeMarshal* AssignScrewTypeMarshal(StructScrewTypeMarshal* target, StructScrewTypeMarshal* source)
    {
        return target;
    }

    internal static StructScrewTypeMarshal* CopyScrewTypeMarshal(StructScrewTypeMarshal* target, StructScrewTypeMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Slot rule for the eSCREWTYPES table.
    /// </summary>
    internal static void LoadScrewTypeCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eSCREWTYPES, eThisCacheIdx);
    }

    /// <summary>
    /// Reads the int key at offset 0 of the screw-type structure.
    /// </summary>
    internal static int ReadScrewTypeValue(StructScrewType* structure)
    {
        return *(int*)structure;
    }

    internal static void WriteScrewTypeValue(int* key, StructScrewType* structure)
    {
        *(int*)(structure) = *key;
    }

    /// <summary>
    /// Compares screw-type int keys through berl; -1 if either pointer is null.
    /// </summary>
    internal static int CompareScrewTypes(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }

        return -1;
    }

    internal static int ReadScrewTypeRow(SizedBlock0682* table, RowBuffer* row, StructScrewType* result)
    {
        return 0;
    }

    internal static int FetchScrewTypeRow(SizedBlock0682* table, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static int BindScrewTypeColumns(SizedBlock0682* table, ColumnSet* columns)
    {
        return 0;
    }

    internal static int ScrewTypeTableIsValid(NativeBlock0762* table)
    {
        return 1;
    }

    internal static int ScrewTypeRowValid(NativeBlock0762* table, int idx)
    {
        return 1;
    }

    internal static int ScrewTypeRowSeek(NativeBlock0762* table, int idx)
    {
        return 1;
    }

    internal static int InsertScrewTypeElement(NativeBlock0762* table, StructScrewType* el)
    {
        return 0;
    }

    /// <summary>
    /// Returns target; source is not consulted.
    /// </summary>
    internal static StructSDNF_Profile_ConversionMarshal* AssignSdnfConversionMarshal(StructSDNF_Profile_ConversionMarshal* target, StructSDNF_Profile_ConversionMarshal* source)
    {
        return target;
    }

    internal static StructSDNF_Profile_ConversionMarshal* CopySdnfConversionMarshal(StructSDNF_Profile_ConversionMarshal* target, StructSDNF_Profile_ConversionMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Slot rule for the eSDNFCONV table. Example: cacheIdx -1 on eACCESS with derived index 1
    /// returns early.
    /// </summary>
    internal static void LoadSdnfConversionCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eSDNFCONV, eThisCacheIdx);
    }

    /// <summary>
    /// Reads the int key at the start of the conversion structure.
    /// </summary>
    internal static int ReadSdnfConversionValue(StructSDNF_Profile_Conversion* structure)
    {
        return *(int*)structure;
    }

    internal static void WriteSdnfConversionValue(int* key, StructSDNF_Profile_Conversion* structure)
    {
        *(int*)(structure) = *key;
    }

    /// <summary>
    /// Orders conversion keys as ints via berl; -1 when a pointer is null.
    /// </summary>
    internal static int CompareSdnfConversions(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }

        return -1;
    }

    internal static int ReadSdnfConversionRow(SizedBlock0592* table, RowBuffer* row, StructSDNF_Profile_Conversion* result)
    {
        return 0;
    }

    internal static int FetchSdnfConversionRow(SizedBlock0592* table, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static int BindSdnfConversionColumns(SizedBlock0592* table, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for any table.
    /// </summary>
    internal static int SdnfConversionTableIsValid(NativeBlock067* table)
    {
        return 1;
    }

    internal static int SdnfConversionRowValid(NativeBlock067* table, int idx)
    {
        return 1;
    }

    internal static int SdnfConversionRowSeek(NativeBlock067* table, int idx)
    {
        return 1;
    }

    internal static int InsertSdnfConversionElement(NativeBlock067* table, StructSDNF_Profile_Conversion* el)
    {
        return 0;
    }

    internal static StructSDNF_Profile_DefinitionMarshal* AssignSdnfDefinitionMarshal(StructSDNF_Profile_DefinitionMarshal* target, StructSDNF_Profile_DefinitionMarshal* source)
    {
        return target;
    }

    internal static StructSDNF_Profile_DefinitionMarshal* CopySdnfDefinitionMarshal(StructSDNF_Profile_DefinitionMarshal* target, StructSDNF_Profile_DefinitionMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Slot rule for the eSDNFDEF table.
    /// </summary>
    internal static void LoadSdnfDefinitionCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eSDNFDEF, eThisCacheIdx);
    }

    /// <summary>
    /// Reads the leading int of the definition structure as its key.
    /// </summary>
    internal static int ReadSdnfDefinitionValue(StructSDNF_Profile_Definition* structure)
    {
        return *(int*)structure;
    }

    internal static void WriteSdnfDefinitionValue(int* key, StructSDNF_Profile_Definition* structure)
    {
        *(int*)(structure) = *key;
    }

    /// <summary>
    /// berl comparison of definition int keys, with -1 on null.
    /// </summary>
    internal static int CompareSdnfDefinitions(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }

        return -1;
    }

    internal static int ReadSdnfDefinitionRow(SizedBlock0602* table, RowBuffer* row, StructSDNF_Profile_Definition* result)
    {
        return 0;
    }

    internal static int FetchSdnfDefinitionRow(SizedBlock0602* table, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static int BindSdnfDefinitionColumns(SizedBlock0602* table, ColumnSet* columns)
    {
        return 0;
    }

    internal static int SdnfDefinitionTableIsValid(NativeBlock0682* table)
    {
        return 1;
    }

    internal static int SdnfDefinitionRowValid(NativeBlock0682* table, int idx)
    {
        return 1;
    }

    internal static int SdnfDefinitionRowSeek(NativeBlock0682* table, int idx)
    {
        return 1;
    }

    internal static int InsertSdnfDefinitionElement(NativeBlock0682* table, StructSDNF_Profile_Definition* el)
    {
        return 0;
    }

    internal static StructSeamExecutingMarshal* AssignSeamExecutingMarshal(StructSeamExecutingMarshal* target, StructSeamExecutingMarshal* source)
    {
        return target;
    }

    internal static StructSeamExecutingMarshal* CopySeamExecutingMarshal(StructSeamExecutingMarshal* target, StructSeamExecutingMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Slot rule for the eSEAMEXECUTING table.
    /// </summary>
    internal static void LoadSeamExecutingCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eSEAMEXECUTING, eThisCacheIdx);
    }

    /// <summary>
    /// Reads the int key at offset 0.
    /// </summary>
    internal static int ReadSeamExecutingValue(StructSeamExecuting* structure)
    {
        return *(int*)structure;
    }

    internal static void WriteSeamExecutingValue(int* key, StructSeamExecuting* structure)
    {
        *(int*)(structure) = *key;
    }

    /// <summary>
    /// Orders seam keys through berl; -1 if either side is null.
    /// </summary>
    internal static int CompareSeamExecutings(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }

        return -1;
    }

    internal static int ReadSeamExecutingRow(SizedBlock0692* table, RowBuffer* row, StructSeamExecuting* result)
    {
        return 0;
    }

    internal static int FetchSeamExecutingRow(SizedBlock0692* table, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static int BindSeamExecutingColumns(SizedBlock0692* table, ColumnSet* columns)
    {
        return 0;
    }

    internal static int SeamExecutingTableIsValid(NativeBlock0773* table)
    {
        return 1;
    }

    internal static int SeamExecutingRowValid(NativeBlock0773* table, int idx)
    {
        return 1;
    }

    internal static int SeamExecutingRowSeek(NativeBlock0773* table, int idx)
    {
        return 1;
    }

    internal static int InsertSeamExecutingElement(NativeBlock0773* table, StructSeamExecuting* el)
    {
        return 0;
    }

    internal static StructSectionBehaviourAssignmentMarshal* AssignSectionAssignmentMarshal(StructSectionBehaviourAssignmentMarshal* target, StructSectionBehaviourAssignmentMarshal* source)
    {
        return target;
    }

    internal static StructSectionBehaviourAssignmentMarshal* CopySectionAssignmentMarshal(StructSectionBehaviourAssignmentMarshal* target, StructSectionBehaviourAssignmentMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Slot rule for the eSECBEHASSGN table. Example: eMSSQL at derived index 2 drops slot 2
    /// because the early return needs an index below 2.
    /// </summary>
    internal static void LoadSectionAssignmentCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eSECBEHASSGN, eThisCacheIdx);
    }

    /// <summary>
    /// Reads the int key at offset 0 of the assignment structure.
    /// </summary>
    internal static int ReadSectionAssignmentValue(StructSectionBehaviourAssignment* structure)
    {
        return *(int*)structure;
    }

    internal static void WriteSectionAssignmentValue(int* key, StructSectionBehaviourAssignment* structure)
    {
        *(int*)(structure) = *key;
    }

    /// <summary>
    /// berl ordering of assignment int keys; -1 on a null pointer.
    /// </summary>
    internal static int CompareSectionAssignments(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }

        return -1;
    }

    internal static int ReadSectionAssignmentRow(SizedBlock0712* table, RowBuffer* row, StructSectionBehaviourAssignment* result)
    {
        return 0;
    }

    internal static int FetchSectionAssignmentRow(SizedBlock0712* table, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static int BindSectionAssignmentColumns(SizedBlock0712* table, ColumnSet* columns)
    {
        return 0;
    }

    internal static int SectionAssignmentTableIsValid(NativeBlock0793* table)
    {
        return 1;
    }

    internal static int SectionAssignmentRowValid(NativeBlock0793* table, int idx)
    {
        return 1;
    }

    internal static int SectionAssignmentRowSeek(NativeBlock0793* table, int idx)
    {
        return 1;
    }

    internal static int InsertSectionAssignmentElement(NativeBlock0793* table, StructSectionBehaviourAssignment* el)
    {
        return 0;
    }

    /// <summary>
    /// curArray must point at a valid slot. bakz is called only when the pointer stored there is
    /// non-null.
    /// </summary>
    internal static void ReleaseSectionAssignmentArray(SectionAssignmentList* list, StructSectionBehaviourAssignment** curArray, int numElements)
    {
        if (*((byte**)curArray) != null)
        {
            bakz((byte**)curArray);
        }
    }

    internal static StructSectionBehaviourMarshal* AssignSectionBehaviourMarshal(StructSectionBehaviourMarshal* target, StructSectionBehaviourMarshal* source)
    {
        return target;
    }

    internal static StructSectionBehaviourMarshal* CopySectionBehaviourMarshal(StructSectionBehaviourMarshal* target, StructSectionBehaviourMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Slot rule for the eSECBEHASS table.
    /// </summary>
    internal static void LoadSectionBehaviourCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eSECBEHASS, eThisCacheIdx);
    }

    /// <summary>
    /// Reads the int key at offset 0 of the behaviour structure.
    /// </summary>
    internal static int ReadSectionBehaviourValue(StructSectionBehaviour* structure)
    {
        return *(int*)structure;
    }

    internal static void WriteSectionBehaviourValue(int* key, StructSectionBehaviour* structure)
    {
        *(int*)(structure) = *key;
    }

    /// <summary>
    /// Orders behaviour keys through berl, giving -1 when a pointer is null.
    /// </summary>
    internal static int CompareSectionBehaviours(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }

        return -1;
    }

    internal static int ReadSectionBehaviourRow(SizedBlock0702* table, RowBuffer* row, StructSectionBehaviour* result)
    {
        return 0;
    }

    internal static int FetchSectionBehaviourRow(SizedBlock0702* table, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static int BindSectionBehaviourColumns(SizedBlock0702* table, ColumnSet* columns)
    {
        return 0;
    }

    internal static int SectionBehaviourTableIsValid(NativeBlock0783* table)
    {
        return 1;
    }

    internal static int SectionBehaviourRowValid(NativeBlock0783* table, int idx)
    {
        return 1;
    }

    internal static int SectionBehaviourRowSeek(NativeBlock0783* table, int idx)
    {
        return 1;
    }

    internal static int InsertSectionBehaviourElement(NativeBlock0783* table, StructSectionBehaviour* el)
    {
        return 0;
    }

    /// <summary>
    /// Same guarded bakz call as the other Release*Array helpers; a null slot is left alone.
    /// </summary>
    internal static void ReleaseSectionBehaviourArray(SectionBehaviourList* list, StructSectionBehaviour** curArray, int numElements)
    {
        if (*((byte**)curArray) != null)
        {
            bakz((byte**)curArray);
        }
    }

    /// <summary>
    /// Slot rule for the eSETBOLTS table.
    /// </summary>
    internal static void LoadSetBoltsCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eSETBOLTS, eThisCacheIdx);
    }

    /// <summary>
    /// Stores key in the AstString at the start of the structure via bala.
    /// </summary>
    internal static void SetSetBoltsKey(AstString* key, StructSetBolts* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// Slot rule for the eSET table.
    /// </summary>
    internal static void LoadSetCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eSET, eThisCacheIdx);
    }

    internal static void SetSetKey(AstString* key, StructSet* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// AstString ordering via compareValues; -1 when either pointer is null.
    /// </summary>
    internal static int CompareSetKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        }

        return -1;
    }

    /// <summary>
    /// Has an empty body.
    /// </summary>
    internal static void DisposeSetTable(SetTable* table)
    {
        ;
    }

    /// <summary>
    /// Slot rule for the eSETNUTSBOLTS table.
    /// </summary>
    internal static void LoadSetNutsBoltsCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eSETNUTSBOLTS, eThisCacheIdx);
    }

    internal static void SetSetNutsBoltsKey(AstString* key, StructSetNutsBolts* structure)
    {
        bala((AstString*)structure, key);
    }

    internal static void DisposeSetNutsBoltsTable(SetNutsBoltsTable* table)
    {
        ;
    }

    /// <summary>
    /// Slot rule for the eSETOFBOLTS table. Example: cacheIdx -1, eACCESS, derived index 1 returns
    /// early.
    /// </summary>
    internal static void LoadSetOfBoltsCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eSETOFBOLTS, eThisCacheIdx);
    }

    internal static void SetSetOfBoltsKey(AstString* key, StructSetOfBolts* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// Returns axsh's int result for pio_Table unchanged.
    /// </summary>
    internal static int LookupSetOfBolts(NativeBlob04* pio_Table)
    {
        return axsh(pio_Table);
    }

    /// <summary>
    /// Scans a counted double array for a value close to dfVal. The bool is marshalled as one
    /// unsigned byte, so native callers see 1 or 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ContainsDoubleWithinTolerance(NativeBlob40* arr, Float8 dfVal)
    {
        // count walks the elements from 0. The element count is the int at the start of arr, which
        // is re-read on every pass.
        int count = 0;
        // A stored count of zero or less skips the loop, so the method returns false.
        while (count < *((int*)arr))
        {
            Float8 dfTemp;

            // dfTemp is the element at position count, read through the pointer betg returns.
            dfTemp = *betg(arr, count);
            // The two factors come from the same element, so this is the squared distance from
            // dfVal; it passes when the absolute difference is at most about 3.16e-4. Example:
            // dfVal 2.0 and element 2.0003 give 9e-8, a match; 2.0004 gives 1.6e-7, no match. A
            // NaN on either side never matches.
            if (((*betg(arr, count) - dfVal) * (dfTemp - dfVal)) <= 1e-07)
            {
                // Stops at the first match; later elements are not read.
                return true;
            }

            count = count + 1;
        }

        return false;
    }

    /// <summary>
    /// Search comparer with the search key first and the row second, both compared through CompareAstStrings. A
    /// null on either side returns -1.
    /// </summary>
    internal static int CompareSearchStrings(void* search_idx, void* search_struct)
    {
        // Both pointers must be non-null before CompareAstStrings is called.
        if (search_idx != null && search_struct != null)
        {
            return CompareAstStrings((AstString*)search_idx, (AstString*)search_struct);
        }

        return -1;
    }

    /// <summary>
    /// Uses the same CompareAstStrings comparison and null rule as CompareSearchStrings, so both give the same
    /// order.
    /// </summary>
    internal static int CompareSearchStringsAlternate(void* search_idx, void* search_struct)
    {
        if (search_idx != null && search_struct != null)
        {
            return CompareAstStrings((AstString*)search_idx, (AstString*)search_struct);
        }

        return -1;
    }

    /// <summary>
    /// Uses the same CompareAstStrings comparison and null rule as CompareSearchStrings.
    /// </summary>
    internal static int CompareSearchStringsFallback(void* search_idx, void* search_struct)
    {
        if (search_idx != null && search_struct != null)
        {
            return CompareAstStrings((AstString*)search_idx, (AstString*)search_struct);
        }

        return -1;
    }

    /// <summary>
    /// Has an empty body. The Source cursor, row set, binding, index and query dispose methods that
    /// follow are empty as well, so none of them releases anything.
    /// </summary>
    internal static void DisposeSourceTable(SourceTable* table)
    {
        ;
    }

    internal static void DisposeSourceCursor(SourceCursor* cursor)
    {
        ;
    }

    internal static void DisposeSourceRowSet(SourceRowSet* rowSet)
    {
        ;
    }

    internal static void DisposeSourceBinding(SourceBinding* binding)
    {
        ;
    }

    internal static void DisposeSourceIndex(SourceIndex* index)
    {
        ;
    }

    internal static void DisposeSourceQuery(SourceQuery* query)
    {
        ;
    }

    /// <summary>
    /// Slot rule for the eSOURCE table. Example: cacheIdx 0 drops slot 0 without consulting the
    /// DSN.
    /// </summary>
    internal static void LoadSourceCache(int cacheIdx)
    {
        int eThisCacheIdx;

        eThisCacheIdx = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind eDSNTemp;

            eDSNTemp = GetDsnKind(GetDsnManager());
            eThisCacheIdx = (int)GetDsnIndex(GetDsnManager());
            if ((eDSNTemp == AstDSNDefinitions.DsnKind.eMSSQL || eDSNTemp == AstDSNDefinitions.DsnKind.eACCESS) &&
                eThisCacheIdx < 2)
            {
                return;
            }

        }
        DropTableCache(ASRepositoryProxyMan.eTables.eSOURCE, eThisCacheIdx);
    }

    /// <summary>
    /// Writes key into the leading AstString of the source structure through bala, the same way as
    /// the other Set*Key methods.
    /// </summary>
    internal static void SetSourceKey(AstString* key, StructSource* structure)
    {
        bala((AstString*)structure, key);
    }
}
