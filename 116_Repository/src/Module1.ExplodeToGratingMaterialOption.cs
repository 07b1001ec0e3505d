/*
 * Holds per-table helpers for a run of repository tables, from the explode tables through the
 * galvanizing, generic string token and grating tables, all written to one repeated pattern. A
 * typical table gets a pair of marshal functions that hand back their first pointer, a cache
 * invalidator, key accessors, a null-guarded key comparer, and row, column, cursor, index and
 * record entry points that return fixed values. Integer-keyed tables read and write structure->key
 * and compare with berl. String-keyed tables store the key with bala at the start of the structure
 * and compare with compareValues. The invalidators resolve a negative index from GetDsnManager,
 * GetDsnKind and GetDsnIndex before calling DropTableCache with the table's eTables value. This
 * file declares no fields, so the helpers share no state here.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Returns 1 whatever block and idx are. Neither pointer is dereferenced, so a null block or an
    /// out-of-range idx gives the same result as a valid one.
    /// </summary>
    internal unsafe static int ValidateDstvStaticIndex(SizedBlock030* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Same fixed result of 1 as the validator above. The arguments are ignored, so a caller cannot
    /// tell the two apart by their return value.
    /// </summary>
    internal unsafe static int ProbeDstvStaticIndex(SizedBlock030* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Returns 0 without reading block or el. The record is not stored anywhere by this method, and
    /// el may be null without effect.
    /// </summary>
    internal unsafe static int AddDstvStaticRecord(SizedBlock030* block, StructDSTVStaticInB04* el)
    {
        return 0;
    }
    /// <summary>
    /// Returns source unchanged and never reads other. The result aliases the caller's pointer, so
    /// a null source yields null and no copy of the marshal structure is made.
    /// </summary>
    internal unsafe static StructExplodeObjectsMarshal* IdentityExplodeObjectsMarshal(StructExplodeObjectsMarshal* source, StructExplodeObjectsMarshal* other)
    {
        return source;
    }
    /// <summary>
    /// Behaves exactly like the identity variant: source comes back as is and other is ignored.
    /// Either can stand in for the other without changing results.
    /// </summary>
    internal unsafe static StructExplodeObjectsMarshal* ForwardExplodeObjectsMarshal(StructExplodeObjectsMarshal* source, StructExplodeObjectsMarshal* other)
    {
        return source;
    }
    /// <summary>
    /// The same body is repeated for every table below, with only the eTables value changed. A
    /// change to the DSN rule therefore has to be made in each copy.
    /// </summary>
    internal unsafe static void InvalidateExplodeObjectsCache(int cacheIdx)
    {
        // A non-negative cacheIdx is passed to DropTableCache unchanged, with no check of the database kind.
        // Only a negative value makes the method look up the DSN.
        int num = cacheIdx;
        if (cacheIdx < 0)
        {
            // The kind and the count both come from the same GetDsnManager() result, so both describe one
            // connection state. Keep the two calls together if you reorder anything.
            AstDSNDefinitions.DsnKind aDSN = GetDsnKind(GetDsnManager());
            num = (int)GetDsnIndex(GetDsnManager());
            // For ODBC and Oracle sources, a derived value of 0 or 1 returns without calling DropTableCache.
            // Every other kind signals for any derived value, including 0. For example, Oracle
            // with 1 does nothing, Oracle with 2 signals with 2, and any other kind with 1 signals
            // with 1.
            if ((aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ODBC || aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ORACLE) && num < 2)
            {
                // The test is num < 2, not a range check, so a negative derived value also takes
                // this early return for ODBC and Oracle sources.
                return;
            }
        }
        // Reached with the caller's own non-negative index or with the derived value. For kinds
        // other than ODBC and Oracle, even a negative derived value is passed on unchanged.
        DropTableCache(ASRepositoryProxyMan.eTables.ET_EXPLODEOBJECTS, num);
    }
    /// <summary>
    /// The cast reinterprets the start of StructExplodeObjects as the AstString key that bala
    /// writes into. The structure's layout must therefore keep that string as its first field, or
    /// the key lands over other data.
    /// </summary>
    internal unsafe static void StoreExplodeObjectsKey(AstString* key, StructExplodeObjects* structure)
    {
        bala((AstString*)structure, key);
    }
    /// <summary>
    /// Both untyped pointers are treated as AstString* and ordered by compareValues. The result
    /// sign is whatever compareValues returns for the pair.
    /// </summary>
    internal unsafe static int CompareExplodeObjectsKeys(void* x1, void* x2)
    {
        // If either pointer is null the result is -1, even when both are null. So compare(null, a)
        // and compare(a, null) both give -1, and null never compares equal to anything.
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Returns 0 without reading table or row and without writing result. Any field of result keeps
    /// the value the caller placed there before the call.
    /// </summary>
    internal unsafe static int LoadExplodeObjectsRow(NativeFillet* table, RowBuffer* row, StructExplodeObjects* result)
    {
        return 0;
    }
    /// <summary>
    /// Returns 0 for any idx; nothing is written back from row.
    /// </summary>
    internal unsafe static int UpdateExplodeObjectsRow(NativeFillet* table, int idx, RowBuffer* row)
    {
        return 0;
    }
    /// <summary>
    /// Returns 0 and leaves columns as the caller passed it.
    /// </summary>
    internal unsafe static int BindExplodeObjectsColumns(NativeFillet* table, ColumnSet* columns)
    {
        return 0;
    }
    /// <summary>
    /// Returns 1 without reading block, so the cursor state held in the block is not changed.
    /// </summary>
    internal unsafe static int ResetExplodeObjectsCursor(SizedBlock112* block)
    {
        return 1;
    }
    internal unsafe static int ValidateExplodeObjectsIndex(SizedBlock112* block, int idx)
    {
        return 1;
    }
    internal unsafe static int ProbeExplodeObjectsIndex(SizedBlock112* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Returns 0 and does not add el to block, so the block contents are the same after the call.
    /// </summary>
    internal unsafe static int AddExplodeObjectsRecord(SizedBlock112* block, StructExplodeObjects* el)
    {
        return 0;
    }
    /// <summary>
    /// Pass-through for the explode profile marshal type. It returns source and ignores other, the
    /// same as the explode objects pair.
    /// </summary>
    internal unsafe static StructExplodeProfileMarshal* IdentityExplodeProfileMarshal(StructExplodeProfileMarshal* source, StructExplodeProfileMarshal* other)
    {
        return source;
    }
    internal unsafe static StructExplodeProfileMarshal* ForwardExplodeProfileMarshal(StructExplodeProfileMarshal* source, StructExplodeProfileMarshal* other)
    {
        return source;
    }
    /// <summary>
    /// The same DSN rule, applied to ET_EXPLODEPROFILE. A cacheIdx of 3 reaches DropTableCache as
    /// 3. A cacheIdx of -1 on an Oracle source whose derived index is 1 returns without dropping
    /// anything.
    /// </summary>
    internal unsafe static void InvalidateExplodeProfileCache(int cacheIdx)
    {
        int num = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind aDSN = GetDsnKind(GetDsnManager());
            num = (int)GetDsnIndex(GetDsnManager());
            if ((aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ODBC || aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ORACLE) && num < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ET_EXPLODEPROFILE, num);
    }
    /// <summary>
    /// Integer keys are read from the named key field rather than from the start of the structure.
    /// Unlike the string-keyed tables, these tables do not depend on field order.
    /// </summary>
    internal unsafe static int ReadExplodeProfileKey(StructExplodeProfile* structure)
    {
        return structure->key;
    }
    /// <summary>
    /// Copies the int that key points to into structure-&gt;key. Both pointers are dereferenced
    /// without a check, so both must be non-null.
    /// </summary>
    internal unsafe static void WriteExplodeProfileKey(int* key, StructExplodeProfile* structure)
    {
        structure->key = *key;
    }
    /// <summary>
    /// Each pointer is read as int* and handed to berl. A null on either side short-circuits to -1
    /// before berl is called.
    /// </summary>
    internal unsafe static int CompareExplodeProfileKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Returns 0; result is left as supplied and table is not read.
    /// </summary>
    internal unsafe static int LoadExplodeProfileRow(NativeGunwale* table, RowBuffer* row, StructExplodeProfile* result)
    {
        return 0;
    }
    internal unsafe static int UpdateExplodeProfileRow(NativeGunwale* table, int idx, RowBuffer* row)
    {
        return 0;
    }
    internal unsafe static int BindExplodeProfileColumns(NativeGunwale* table, ColumnSet* columns)
    {
        return 0;
    }
    /// <summary>
    /// Returns 1 for any block, as do the index validator and probe that follow.
    /// </summary>
    internal unsafe static int ResetExplodeProfileCursor(SizedBlock113* block)
    {
        return 1;
    }
    internal unsafe static int ValidateExplodeProfileIndex(SizedBlock113* block, int idx)
    {
        return 1;
    }
    internal unsafe static int ProbeExplodeProfileIndex(SizedBlock113* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Returns 0 without touching block or el.
    /// </summary>
    internal unsafe static int AddExplodeProfileRecord(SizedBlock113* block, StructExplodeProfile* el)
    {
        return 0;
    }
    internal unsafe static StructExplodeSettingsMarshal* IdentityExplodeSettingsMarshal(StructExplodeSettingsMarshal* source, StructExplodeSettingsMarshal* other)
    {
        return source;
    }
    internal unsafe static StructExplodeSettingsMarshal* ForwardExplodeSettingsMarshal(StructExplodeSettingsMarshal* source, StructExplodeSettingsMarshal* other)
    {
        return source;
    }
    /// <summary>
    /// ET_EXPLODESETTINGS uses the same rule. For example, a caller passing 0 reaches
    /// DropTableCache with 0 on any DSN kind, because the DSN is consulted only when cacheIdx is
    /// negative.
    /// </summary>
    internal unsafe static void InvalidateExplodeSettingsCache(int cacheIdx)
    {
        int num = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind aDSN = GetDsnKind(GetDsnManager());
            num = (int)GetDsnIndex(GetDsnManager());
            if ((aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ODBC || aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ORACLE) && num < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ET_EXPLODESETTINGS, num);
    }
    /// <summary>
    /// Returns the stored int key directly; structure must be non-null.
    /// </summary>
    internal unsafe static int ReadExplodeSettingsKey(StructExplodeSettings* structure)
    {
        return structure->key;
    }
    /// <summary>
    /// Overwrites structure-&gt;key with *key; no other field of the structure changes.
    /// </summary>
    internal unsafe static void WriteExplodeSettingsKey(int* key, StructExplodeSettings* structure)
    {
        structure->key = *key;
    }
    /// <summary>
    /// Same null handling as the other integer comparers: either null gives -1, and otherwise the
    /// result comes from berl.
    /// </summary>
    internal unsafe static int CompareExplodeSettingsKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Returns 0 whatever the table or row; result is not written.
    /// </summary>
    internal unsafe static int LoadExplodeSettingsRow(NativeHulk* table, RowBuffer* row, StructExplodeSettings* result)
    {
        return 0;
    }
    internal unsafe static int UpdateExplodeSettingsRow(NativeHulk* table, int idx, RowBuffer* row)
    {
        return 0;
    }
    internal unsafe static int BindExplodeSettingsColumns(NativeHulk* table, ColumnSet* columns)
    {
        return 0;
    }
    /// <summary>
    /// Returns 1 without inspecting block.
    /// </summary>
    internal unsafe static int ResetExplodeSettingsCursor(SizedBlock114* block)
    {
        return 1;
    }
    internal unsafe static int ValidateExplodeSettingsIndex(SizedBlock114* block, int idx)
    {
        return 1;
    }
    internal unsafe static int ProbeExplodeSettingsIndex(SizedBlock114* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Returns 0; el is not stored.
    /// </summary>
    internal unsafe static int AddExplodeSettingsRecord(SizedBlock114* block, StructExplodeSettings* el)
    {
        return 0;
    }
    /// <summary>
    /// Same invalidation rule for ET_EXTNAMES_TO_INTNAMES. An ODBC source with a derived index of 1
    /// skips the drop, while a derived index of 4 drops with 4.
    /// </summary>
    internal unsafe static void InvalidateExtnamesToIntnamesCache(int cacheIdx)
    {
        int num = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind aDSN = GetDsnKind(GetDsnManager());
            num = (int)GetDsnIndex(GetDsnManager());
            if ((aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ODBC || aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ORACLE) && num < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ET_EXTNAMES_TO_INTNAMES, num);
    }
    /// <summary>
    /// Another string-keyed table. bala writes the key at offset zero of StructExtnamesToIntnames,
    /// so that structure must also begin with its AstString key.
    /// </summary>
    internal unsafe static void StoreExtnamesToIntnamesKey(AstString* key, StructExtnamesToIntnames* structure)
    {
        bala((AstString*)structure, key);
    }
    /// <summary>
    /// Both arguments are read as AstString*. A null on either side yields -1 regardless of the
    /// other value.
    /// </summary>
    internal unsafe static int CompareExtnamesToIntnamesKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Returns 0; neither table nor row is read.
    /// </summary>
    internal unsafe static int LoadExtnamesToIntnamesRow(NativeIngle* table, RowBuffer* row, StructExtnamesToIntnames* result)
    {
        return 0;
    }
    internal unsafe static int UpdateExtnamesToIntnamesRow(NativeIngle* table, int idx, RowBuffer* row)
    {
        return 0;
    }
    internal unsafe static int BindExtnamesToIntnamesColumns(NativeIngle* table, ColumnSet* columns)
    {
        return 0;
    }
    /// <summary>
    /// Returns 1 for any block.
    /// </summary>
    internal unsafe static int ResetExtnamesToIntnamesCursor(SizedBlock115* block)
    {
        return 1;
    }
    internal unsafe static int ValidateExtnamesToIntnamesIndex(SizedBlock115* block, int idx)
    {
        return 1;
    }
    internal unsafe static int ProbeExtnamesToIntnamesIndex(SizedBlock115* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Returns 0 without adding el.
    /// </summary>
    internal unsafe static int AddExtnamesToIntnamesRecord(SizedBlock115* block, StructExtnamesToIntnames* el)
    {
        return 0;
    }
    /// <summary>
    /// Returns source unchanged; other is not read.
    /// </summary>
    internal unsafe static StructFaceShapeMarshal* IdentityFaceShapeMarshal(StructFaceShapeMarshal* source, StructFaceShapeMarshal* other)
    {
        return source;
    }
    internal unsafe static StructFaceShapeMarshal* ForwardFaceShapeMarshal(StructFaceShapeMarshal* source, StructFaceShapeMarshal* other)
    {
        return source;
    }

    /// <summary>
    /// ET_FACESHAPES follows the shared rule. With cacheIdx -2, an Oracle source whose derived
    /// index is 0 does nothing, and any other kind would drop with 0.
    /// </summary>
    internal unsafe static void InvalidateFaceShapeCache(int cacheIdx)
    {
        int num = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind aDSN = GetDsnKind(GetDsnManager());
            num = (int)GetDsnIndex(GetDsnManager());
            if ((aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ODBC || aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ORACLE) && num < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ET_FACESHAPES, num);
    }
    /// <summary>
    /// Reads the int key field; a null structure is not guarded against.
    /// </summary>
    internal unsafe static int ReadFaceShapeKey(StructFaceShape* structure)
    {
        return structure->key;
    }
    /// <summary>
    /// Stores *key into the key field; key is dereferenced unchecked.
    /// </summary>
    internal unsafe static void WriteFaceShapeKey(int* key, StructFaceShape* structure)
    {
        structure->key = *key;
    }
    /// <summary>
    /// Returns -1 when either side is null; otherwise berl decides the order of the two ints.
    /// </summary>
    internal unsafe static int CompareFaceShapeKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Returns 0 without writing result.
    /// </summary>
    internal unsafe static int LoadFaceShapeRow(NativeKerf* table, RowBuffer* row, StructFaceShape* result)
    {
        return 0;
    }
    internal unsafe static int UpdateFaceShapeRow(NativeKerf* table, int idx, RowBuffer* row)
    {
        return 0;
    }
    internal unsafe static int BindFaceShapeColumns(NativeKerf* table, ColumnSet* columns)
    {
        return 0;
    }
    /// <summary>
    /// Returns 1; block is not examined.
    /// </summary>
    internal unsafe static int ResetFaceShapeCursor(SizedBlock116* block)
    {
        return 1;
    }
    internal unsafe static int ValidateFaceShapeIndex(SizedBlock116* block, int idx)
    {
        return 1;
    }
    internal unsafe static int ProbeFaceShapeIndex(SizedBlock116* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Returns 0; el is ignored.
    /// </summary>
    internal unsafe static int AddFaceShapeRecord(SizedBlock116* block, StructFaceShape* el)
    {
        return 0;
    }
    /// <summary>
    /// Pass-through of source for the footing default marshal type, like the other identity
    /// functions.
    /// </summary>
    internal unsafe static StructFootingIsolatedFormulaDefaultMarshal* IdentityFootingDefaultMarshal(StructFootingIsolatedFormulaDefaultMarshal* source, StructFootingIsolatedFormulaDefaultMarshal* other)
    {
        return source;
    }
    internal unsafe static StructFootingIsolatedFormulaDefaultMarshal* ForwardFootingDefaultMarshal(StructFootingIsolatedFormulaDefaultMarshal* source, StructFootingIsolatedFormulaDefaultMarshal* other)
    {
        return source;
    }

    /// <summary>
    /// Same negative-index rule: the count comes from GetDsnIndex(GetDsnManager()), and ODBC or Oracle below 2 skip
    /// DropTableCache.
    /// </summary>
    internal unsafe static void InvalidateFootingDefaultCache(int cacheIdx)
    {
        // num is replaced only on the negative branch. A caller passing 0 or any positive value
        // asks DropTableCache for that index directly, with no DSN lookup.
        int num = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind aDSN = GetDsnKind(GetDsnManager());
            num = (int)GetDsnIndex(GetDsnManager());
            if ((aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ODBC || aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ORACLE) && num < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ET_FOOTING_ISOLATED_FORMULA_DEFAULTS, num);
    }
    /// <summary>
    /// String-keyed again. bala targets the first bytes of StructFootingIsolatedFormulaDefault
    /// through the AstString* cast, so the key must be that structure's first field.
    /// </summary>
    internal unsafe static void StoreFootingDefaultKey(AstString* key, StructFootingIsolatedFormulaDefault* structure)
    {
        bala((AstString*)structure, key);
    }
    /// <summary>
    /// Either pointer null gives -1; two non-null keys are ordered by compareValues.
    /// </summary>
    internal unsafe static int CompareFootingDefaultKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Returns 0; result keeps its prior contents.
    /// </summary>
    internal unsafe static int LoadFootingDefaultRow(NativeLattice* table, RowBuffer* row, StructFootingIsolatedFormulaDefault* result)
    {
        return 0;
    }
    internal unsafe static int UpdateFootingDefaultRow(NativeLattice* table, int idx, RowBuffer* row)
    {
        return 0;
    }
    internal unsafe static int BindFootingDefaultColumns(NativeLattice* table, ColumnSet* columns)
    {
        return 0;
    }
    /// <summary>
    /// Returns 1 for any block.
    /// </summary>
    internal unsafe static int ResetFootingDefaultCursor(SizedBlock117* block)
    {
        return 1;
    }
    internal unsafe static int ValidateFootingDefaultIndex(SizedBlock117* block, int idx)
    {
        return 1;
    }
    internal unsafe static int ProbeFootingDefaultIndex(SizedBlock117* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Returns 0; the record is not added.
    /// </summary>
    internal unsafe static int AddFootingDefaultRecord(SizedBlock117* block, StructFootingIsolatedFormulaDefault* el)
    {
        return 0;
    }
    /// <summary>
    /// Returns source; other is discarded.
    /// </summary>
    internal unsafe static StructFootingIsolatedFormulaMaskMarshal* IdentityFootingMaskMarshal(StructFootingIsolatedFormulaMaskMarshal* source, StructFootingIsolatedFormulaMaskMarshal* other)
    {
        return source;
    }
    internal unsafe static StructFootingIsolatedFormulaMaskMarshal* ForwardFootingMaskMarshal(StructFootingIsolatedFormulaMaskMarshal* source, StructFootingIsolatedFormulaMaskMarshal* other)
    {
        return source;
    }

    /// <summary>
    /// Shared rule with ET_FOOTING_ISOLATED_FORMULA_MASKS. A negative cacheIdx on an ODBC source
    /// whose derived index is 1 ends with no drop.
    /// </summary>
    internal unsafe static void InvalidateFootingMaskCache(int cacheIdx)
    {
        int num = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind aDSN = GetDsnKind(GetDsnManager());
            num = (int)GetDsnIndex(GetDsnManager());
            if ((aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ODBC || aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ORACLE) && num < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ET_FOOTING_ISOLATED_FORMULA_MASKS, num);
    }
    /// <summary>
    /// bala writes key into the start of StructFootingIsolatedFormulaMask, which therefore must
    /// begin with its AstString key.
    /// </summary>
    internal unsafe static void StoreFootingMaskKey(AstString* key, StructFootingIsolatedFormulaMask* structure)
    {
        bala((AstString*)structure, key);
    }
    /// <summary>
    /// Null on either side gives -1 before compareValues is reached.
    /// </summary>
    internal unsafe static int CompareFootingMaskKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Returns 0 without reading row.
    /// </summary>
    internal unsafe static int LoadFootingMaskRow(NativeMooring* table, RowBuffer* row, StructFootingIsolatedFormulaMask* result)
    {
        return 0;
    }
    internal unsafe static int UpdateFootingMaskRow(NativeMooring* table, int idx, RowBuffer* row)
    {
        return 0;
    }
    internal unsafe static int BindFootingMaskColumns(NativeMooring* table, ColumnSet* columns)
    {
        return 0;
    }
    /// <summary>
    /// Returns 1; block is unread.
    /// </summary>
    internal unsafe static int ResetFootingMaskCursor(SizedBlock118* block)
    {
        return 1;
    }
    internal unsafe static int ValidateFootingMaskIndex(SizedBlock118* block, int idx)
    {
        return 1;
    }
    internal unsafe static int ProbeFootingMaskIndex(SizedBlock118* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Returns 0; el is ignored.
    /// </summary>
    internal unsafe static int AddFootingMaskRecord(SizedBlock118* block, StructFootingIsolatedFormulaMask* el)
    {
        return 0;
    }
    /// <summary>
    /// Returns source unchanged for the galvanizing confidence marshal type.
    /// </summary>
    internal unsafe static StructGalvanizingConfidenceMarshal* IdentityGalvanizingConfidenceMarshal(StructGalvanizingConfidenceMarshal* source, StructGalvanizingConfidenceMarshal* other)
    {
        return source;
    }
    internal unsafe static StructGalvanizingConfidenceMarshal* ForwardGalvanizingConfidenceMarshal(StructGalvanizingConfidenceMarshal* source, StructGalvanizingConfidenceMarshal* other)
    {
        return source;
    }

    /// <summary>
    /// Same rule as the other tables: ODBC and Oracle need a derived count of at least 2 before
    /// DropTableCache is called.
    /// </summary>
    internal unsafe static void InvalidateGalvanizingConfidenceCache(int cacheIdx)
    {
        // A non-negative cacheIdx goes straight to DropTableCache with ET_GALVANIZING_CONFIDENCE.
        // Only a negative value triggers the DSN lookup.
        int num = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind aDSN = GetDsnKind(GetDsnManager());
            num = (int)GetDsnIndex(GetDsnManager());
            if ((aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ODBC || aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ORACLE) && num < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ET_GALVANIZING_CONFIDENCE, num);
    }
    /// <summary>
    /// Returns structure-&gt;key; structure must not be null.
    /// </summary>
    internal unsafe static int ReadGalvanizingConfidenceKey(StructGalvanizingConfidence* structure)
    {
        return structure->key;
    }
    /// <summary>
    /// Assigns *key to the key field of the galvanizing confidence structure.
    /// </summary>
    internal unsafe static void WriteGalvanizingConfidenceKey(int* key, StructGalvanizingConfidence* structure)
    {
        structure->key = *key;
    }
    /// <summary>
    /// Integer comparer: -1 for any null, otherwise the berl result.
    /// </summary>
    internal unsafe static int CompareGalvanizingConfidenceKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Returns 0 and leaves result untouched.
    /// </summary>
    internal unsafe static int LoadGalvanizingConfidenceRow(NativeQuadrant* table, RowBuffer* row, StructGalvanizingConfidence* result)
    {
        return 0;
    }
    internal unsafe static int UpdateGalvanizingConfidenceRow(NativeQuadrant* table, int idx, RowBuffer* row)
    {
        return 0;
    }
    internal unsafe static int BindGalvanizingConfidenceColumns(NativeQuadrant* table, ColumnSet* columns)
    {
        return 0;
    }
    /// <summary>
    /// Returns 1 without reading block.
    /// </summary>
    internal unsafe static int ResetGalvanizingConfidenceCursor(SizedBlock122* block)
    {
        return 1;
    }
    internal unsafe static int ValidateGalvanizingConfidenceIndex(SizedBlock122* block, int idx)
    {
        return 1;
    }
    internal unsafe static int ProbeGalvanizingConfidenceIndex(SizedBlock122* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Returns 0; el is not stored.
    /// </summary>
    internal unsafe static int AddGalvanizingConfidenceRecord(SizedBlock122* block, StructGalvanizingConfidence* el)
    {
        return 0;
    }
    /// <summary>
    /// Returns source; other is unused.
    /// </summary>
    internal unsafe static StructGalvanizingConstructionClassMarshal* IdentityGalvanizingConstructionMarshal(StructGalvanizingConstructionClassMarshal* source, StructGalvanizingConstructionClassMarshal* other)
    {
        return source;
    }
    internal unsafe static StructGalvanizingConstructionClassMarshal* ForwardGalvanizingConstructionMarshal(StructGalvanizingConstructionClassMarshal* source, StructGalvanizingConstructionClassMarshal* other)
    {
        return source;
    }

    /// <summary>
    /// ET_GALVANIZING_CONSTRUCTION_CLASS uses the same rule. For example, -1 with a derived index
    /// of 5 drops index 5 whatever the DSN kind.
    /// </summary>
    internal unsafe static void InvalidateGalvanizingConstructionCache(int cacheIdx)
    {
        int num = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind aDSN = GetDsnKind(GetDsnManager());
            num = (int)GetDsnIndex(GetDsnManager());
            if ((aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ODBC || aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ORACLE) && num < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ET_GALVANIZING_CONSTRUCTION_CLASS, num);
    }
    /// <summary>
    /// Reads the int key; no null check is made.
    /// </summary>
    internal unsafe static int ReadGalvanizingConstructionKey(StructGalvanizingConstructionClass* structure)
    {
        return structure->key;
    }
    /// <summary>
    /// Writes *key into the key field; key must be non-null.
    /// </summary>
    internal unsafe static void WriteGalvanizingConstructionKey(int* key, StructGalvanizingConstructionClass* structure)
    {
        structure->key = *key;
    }
    /// <summary>
    /// Null on either side gives -1; otherwise berl orders the ints.
    /// </summary>
    internal unsafe static int CompareGalvanizingConstructionKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Returns 0 regardless of input.
    /// </summary>
    internal unsafe static int LoadGalvanizingConstructionRow(NativeRiser* table, RowBuffer* row, StructGalvanizingConstructionClass* result)
    {
        return 0;
    }
    internal unsafe static int UpdateGalvanizingConstructionRow(NativeRiser* table, int idx, RowBuffer* row)
    {
        return 0;
    }
    internal unsafe static int BindGalvanizingConstructionColumns(NativeRiser* table, ColumnSet* columns)
    {
        return 0;
    }
    /// <summary>
    /// Returns 1 for any block.
    /// </summary>
    internal unsafe static int ResetGalvanizingConstructionCursor(SizedBlock123* block)
    {
        return 1;
    }
    internal unsafe static int ValidateGalvanizingConstructionIndex(SizedBlock123* block, int idx)
    {
        return 1;
    }
    internal unsafe static int ProbeGalvanizingConstructionIndex(SizedBlock123* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Returns 0; the block is unchanged.
    /// </summary>
    internal unsafe static int AddGalvanizingConstructionRecord(SizedBlock123* block, StructGalvanizingConstructionClass* el)
    {
        return 0;
    }
    /// <summary>
    /// Returns source unchanged for the galvanizing detail marshal type.
    /// </summary>
    internal unsafe static StructGalvanizingDetailClassMarshal* IdentityGalvanizingDetailMarshal(StructGalvanizingDetailClassMarshal* source, StructGalvanizingDetailClassMarshal* other)
    {
        return source;
    }
    internal unsafe static StructGalvanizingDetailClassMarshal* ForwardGalvanizingDetailMarshal(StructGalvanizingDetailClassMarshal* source, StructGalvanizingDetailClassMarshal* other)
    {
        return source;
    }

    /// <summary>
    /// Same DSN rule with ET_GALVANIZING_DETAIL_CLASS. An Oracle source whose derived index is
    /// below 2 gets no drop.
    /// </summary>
    internal unsafe static void InvalidateGalvanizingDetailCache(int cacheIdx)
    {
        int num = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind aDSN = GetDsnKind(GetDsnManager());
            num = (int)GetDsnIndex(GetDsnManager());
            if ((aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ODBC || aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ORACLE) && num < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ET_GALVANIZING_DETAIL_CLASS, num);
    }
    /// <summary>
    /// Returns structure-&gt;key directly.
    /// </summary>
    internal unsafe static int ReadGalvanizingDetailKey(StructGalvanizingDetailClass* structure)
    {
        return structure->key;
    }
    /// <summary>
    /// Overwrites the key field with the int at key.
    /// </summary>
    internal unsafe static void WriteGalvanizingDetailKey(int* key, StructGalvanizingDetailClass* structure)
    {
        structure->key = *key;
    }
    /// <summary>
    /// -1 for a null on either side, else berl.
    /// </summary>
    internal unsafe static int CompareGalvanizingDetailKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Returns 0 without writing result.
    /// </summary>
    internal unsafe static int LoadGalvanizingDetailRow(NativeStrut* table, RowBuffer* row, StructGalvanizingDetailClass* result)
    {
        return 0;
    }
    internal unsafe static int UpdateGalvanizingDetailRow(NativeStrut* table, int idx, RowBuffer* row)
    {
        return 0;
    }
    internal unsafe static int BindGalvanizingDetailColumns(NativeStrut* table, ColumnSet* columns)
    {
        return 0;
    }
    /// <summary>
    /// Returns 1; block is not read.
    /// </summary>
    internal unsafe static int ResetGalvanizingDetailCursor(SizedBlock124* block)
    {
        return 1;
    }
    internal unsafe static int ValidateGalvanizingDetailIndex(SizedBlock124* block, int idx)
    {
        return 1;
    }
    internal unsafe static int ProbeGalvanizingDetailIndex(SizedBlock124* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Returns 0; el is not added.
    /// </summary>
    internal unsafe static int AddGalvanizingDetailRecord(SizedBlock124* block, StructGalvanizingDetailClass* el)
    {
        return 0;
    }
    /// <summary>
    /// Returns source; other is ignored.
    /// </summary>
    internal unsafe static StructGenericStringToken2CategoryMarshal* IdentityGenericToken2CategoryMarshal(StructGenericStringToken2CategoryMarshal* source, StructGenericStringToken2CategoryMarshal* other)
    {
        return source;
    }
    internal unsafe static StructGenericStringToken2CategoryMarshal* ForwardGenericToken2CategoryMarshal(StructGenericStringToken2CategoryMarshal* source, StructGenericStringToken2CategoryMarshal* other)
    {
        return source;
    }

    /// <summary>
    /// Same rule with ET_GENERIC_STRING_TOKEN2_CATEGORY. Only a negative cacheIdx consults the DSN.
    /// </summary>
    internal unsafe static void InvalidateGenericToken2CategoryCache(int cacheIdx)
    {
        int num = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind aDSN = GetDsnKind(GetDsnManager());
            num = (int)GetDsnIndex(GetDsnManager());
            if ((aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ODBC || aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ORACLE) && num < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ET_GENERIC_STRING_TOKEN2_CATEGORY, num);
    }
    /// <summary>
    /// Returns the int key of the token-to-category structure.
    /// </summary>
    internal unsafe static int ReadGenericToken2CategoryKey(StructGenericStringToken2Category* structure)
    {
        return structure->key;
    }
    /// <summary>
    /// Stores *key into structure-&gt;key.
    /// </summary>
    internal unsafe static void WriteGenericToken2CategoryKey(int* key, StructGenericStringToken2Category* structure)
    {
        structure->key = *key;
    }
    /// <summary>
    /// -1 on any null, otherwise berl's result.
    /// </summary>
    internal unsafe static int CompareGenericToken2CategoryKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Returns 0; result is left as supplied.
    /// </summary>
    internal unsafe static int LoadGenericToken2CategoryRow(NativeTier* table, RowBuffer* row, StructGenericStringToken2Category* result)
    {
        return 0;
    }
    internal unsafe static int UpdateGenericToken2CategoryRow(NativeTier* table, int idx, RowBuffer* row)
    {
        return 0;
    }
    internal unsafe static int BindGenericToken2CategoryColumns(NativeTier* table, ColumnSet* columns)
    {
        return 0;
    }
    /// <summary>
    /// Returns 1 for any block.
    /// </summary>
    internal unsafe static int ResetGenericToken2CategoryCursor(SizedBlock125* block)
    {
        return 1;
    }
    internal unsafe static int ValidateGenericToken2CategoryIndex(SizedBlock125* block, int idx)
    {
        return 1;
    }
    internal unsafe static int ProbeGenericToken2CategoryIndex(SizedBlock125* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Returns 0 and stores nothing.
    /// </summary>
    internal unsafe static int AddGenericToken2CategoryRecord(SizedBlock125* block, StructGenericStringToken2Category* el)
    {
        return 0;
    }

    /// <summary>
    /// Calls bakz only when the first slot of curArray is non-null. handle and numElements are
    /// never read, so the element count has no effect here. curArray itself must be valid because
    /// curArray[0] is read unconditionally.
    /// </summary>
    internal unsafe static void FreeGenericToken2CategoryArray(GenericToken2CategoryHandle* handle, StructGenericStringToken2Category** curArray, int numElements)
    {
        if (curArray[0] != null)
        {
            // The whole curArray pointer is cast to byte** for bakz. This method does not reset
            // curArray[0] afterwards; any clearing is left to bakz.
            bakz((byte**)curArray);
        }
    }
    /// <summary>
    /// Returns source unchanged for the token category marshal type.
    /// </summary>
    internal unsafe static StructGenericStringTokenCategoryMarshal* IdentityGenericTokenCategoryMarshal(StructGenericStringTokenCategoryMarshal* source, StructGenericStringTokenCategoryMarshal* other)
    {
        return source;
    }
    internal unsafe static StructGenericStringTokenCategoryMarshal* ForwardGenericTokenCategoryMarshal(StructGenericStringTokenCategoryMarshal* source, StructGenericStringTokenCategoryMarshal* other)
    {
        return source;
    }

    /// <summary>
    /// Same rule with ET_GENERIC_STRING_TOKEN_CATEGORY. For example, -1 with a derived index of 2
    /// on ODBC drops index 2, because the skip needs a value below 2.
    /// </summary>
    internal unsafe static void InvalidateGenericTokenCategoryCache(int cacheIdx)
    {
        int num = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind aDSN = GetDsnKind(GetDsnManager());
            num = (int)GetDsnIndex(GetDsnManager());
            if ((aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ODBC || aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ORACLE) && num < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ET_GENERIC_STRING_TOKEN_CATEGORY, num);
    }
    /// <summary>
    /// Reads the int key field.
    /// </summary>
    internal unsafe static int ReadGenericTokenCategoryKey(StructGenericStringTokenCategory* structure)
    {
        return structure->key;
    }
    internal unsafe static void WriteGenericTokenCategoryKey(int* key, StructGenericStringTokenCategory* structure)
    {
        structure->key = *key;
    }
    /// <summary>
    /// -1 when either pointer is null; otherwise berl decides.
    /// </summary>
    internal unsafe static int CompareGenericTokenCategoryKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Returns 0; nothing is loaded into result.
    /// </summary>
    internal unsafe static int LoadGenericTokenCategoryRow(NativeVault* table, RowBuffer* row, StructGenericStringTokenCategory* result)
    {
        return 0;
    }
    internal unsafe static int UpdateGenericTokenCategoryRow(NativeVault* table, int idx, RowBuffer* row)
    {
        return 0;
    }
    internal unsafe static int BindGenericTokenCategoryColumns(NativeVault* table, ColumnSet* columns)
    {
        return 0;
    }
    /// <summary>
    /// Returns 1 without reading block.
    /// </summary>
    internal unsafe static int ResetGenericTokenCategoryCursor(SizedBlock127* block)
    {
        return 1;
    }
    internal unsafe static int ValidateGenericTokenCategoryIndex(SizedBlock127* block, int idx)
    {
        return 1;
    }
    internal unsafe static int ProbeGenericTokenCategoryIndex(SizedBlock127* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Returns 0; el is ignored.
    /// </summary>
    internal unsafe static int AddGenericTokenCategoryRecord(SizedBlock127* block, StructGenericStringTokenCategory* el)
    {
        return 0;
    }
    /// <summary>
    /// Returns source; other is unused.
    /// </summary>
    internal unsafe static StructGenericStringTokenGroupMarshal* IdentityGenericTokenGroupMarshal(StructGenericStringTokenGroupMarshal* source, StructGenericStringTokenGroupMarshal* other)
    {
        return source;
    }
    internal unsafe static StructGenericStringTokenGroupMarshal* ForwardGenericTokenGroupMarshal(StructGenericStringTokenGroupMarshal* source, StructGenericStringTokenGroupMarshal* other)
    {
        return source;
    }

    /// <summary>
    /// Shared rule with ET_GENERIC_STRING_TOKEN_GROUP; an explicit non-negative index is never
    /// checked against the DSN.
    /// </summary>
    internal unsafe static void InvalidateGenericTokenGroupCache(int cacheIdx)
    {
        int num = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind aDSN = GetDsnKind(GetDsnManager());
            num = (int)GetDsnIndex(GetDsnManager());
            if ((aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ODBC || aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ORACLE) && num < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ET_GENERIC_STRING_TOKEN_GROUP, num);
    }
    /// <summary>
    /// Returns structure-&gt;key of the token group.
    /// </summary>
    internal unsafe static int ReadGenericTokenGroupKey(StructGenericStringTokenGroup* structure)
    {
        return structure->key;
    }
    internal unsafe static void WriteGenericTokenGroupKey(int* key, StructGenericStringTokenGroup* structure)
    {
        structure->key = *key;
    }
    /// <summary>
    /// Either null gives -1; otherwise berl orders the ints.
    /// </summary>
    internal unsafe static int CompareGenericTokenGroupKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Returns 0 regardless of table and row.
    /// </summary>
    internal unsafe static int LoadGenericTokenGroupRow(NativeWinder* table, RowBuffer* row, StructGenericStringTokenGroup* result)
    {
        return 0;
    }
    internal unsafe static int UpdateGenericTokenGroupRow(NativeWinder* table, int idx, RowBuffer* row)
    {
        return 0;
    }
    internal unsafe static int BindGenericTokenGroupColumns(NativeWinder* table, ColumnSet* columns)
    {
        return 0;
    }
    /// <summary>
    /// Returns 1 for any block.
    /// </summary>
    internal unsafe static int ResetGenericTokenGroupCursor(SizedBlock128* block)
    {
        return 1;
    }
    internal unsafe static int ValidateGenericTokenGroupIndex(SizedBlock128* block, int idx)
    {
        return 1;
    }
    internal unsafe static int ProbeGenericTokenGroupIndex(SizedBlock128* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Returns 0; no record is added.
    /// </summary>
    internal unsafe static int AddGenericTokenGroupRecord(SizedBlock128* block, StructGenericStringTokenGroup* el)
    {
        return 0;
    }
    /// <summary>
    /// Returns source unchanged for the string token marshal type.
    /// </summary>
    internal unsafe static StructGenericStringTokenMarshal* IdentityGenericTokenMarshal(StructGenericStringTokenMarshal* source, StructGenericStringTokenMarshal* other)
    {
        return source;
    }
    internal unsafe static StructGenericStringTokenMarshal* ForwardGenericTokenMarshal(StructGenericStringTokenMarshal* source, StructGenericStringTokenMarshal* other)
    {
        return source;
    }

    /// <summary>
    /// Same rule with ET_GENERIC_STRING_TOKEN. A -1 on a non-ODBC, non-Oracle source drops whatever
    /// index GetDsnIndex gives, even 0.
    /// </summary>
    internal unsafe static void InvalidateGenericTokenCache(int cacheIdx)
    {
        int num = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind aDSN = GetDsnKind(GetDsnManager());
            num = (int)GetDsnIndex(GetDsnManager());
            if ((aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ODBC || aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ORACLE) && num < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ET_GENERIC_STRING_TOKEN, num);
    }
    /// <summary>
    /// Returns the int key of the string token structure.
    /// </summary>
    internal unsafe static int ReadGenericTokenKey(StructGenericStringToken* structure)
    {
        return structure->key;
    }
    internal unsafe static void WriteGenericTokenKey(int* key, StructGenericStringToken* structure)
    {
        structure->key = *key;
    }
    /// <summary>
    /// -1 on null, otherwise the berl result.
    /// </summary>
    internal unsafe static int CompareGenericTokenKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Returns 0; result is not written.
    /// </summary>
    internal unsafe static int LoadGenericTokenRow(NativeUpright* table, RowBuffer* row, StructGenericStringToken* result)
    {
        return 0;
    }
    internal unsafe static int UpdateGenericTokenRow(NativeUpright* table, int idx, RowBuffer* row)
    {
        return 0;
    }
    internal unsafe static int BindGenericTokenColumns(NativeUpright* table, ColumnSet* columns)
    {
        return 0;
    }
    /// <summary>
    /// Returns 1; block is unread.
    /// </summary>
    internal unsafe static int ResetGenericTokenCursor(SizedBlock126* block)
    {
        return 1;
    }
    internal unsafe static int ValidateGenericTokenIndex(SizedBlock126* block, int idx)
    {
        return 1;
    }
    internal unsafe static int ProbeGenericTokenIndex(SizedBlock126* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Returns 0; el is not stored.
    /// </summary>
    internal unsafe static int AddGenericTokenRecord(SizedBlock126* block, StructGenericStringToken* el)
    {
        return 0;
    }
    /// <summary>
    /// Empty body: the handle is neither read nor freed, so passing null has no effect.
    /// </summary>
    internal unsafe static void ReleaseGenericToken2CategoryHandle(GenericToken2CategoryHandle* handle)
    {
    }

    /// <summary>
    /// Empty body; nothing is released for the token category handle.
    /// </summary>
    internal unsafe static void ReleaseGenericTokenCategoryHandle(GenericTokenCategoryHandle* handle)
    {
    }

    /// <summary>
    /// Empty body; the token group handle is left as is.
    /// </summary>
    internal unsafe static void ReleaseGenericTokenGroupHandle(GenericTokenGroupHandle* handle)
    {
    }

    /// <summary>
    /// Empty body; the token handle is not touched.
    /// </summary>
    internal unsafe static void ReleaseGenericTokenHandle(GenericTokenHandle* handle)
    {
    }

    /// <summary>
    /// Returns source unchanged for the grating connector marshal type.
    /// </summary>
    internal unsafe static StructGratingConnectorMarshal* IdentityGratingConnectorMarshal(StructGratingConnectorMarshal* source, StructGratingConnectorMarshal* other)
    {
        return source;
    }
    internal unsafe static StructGratingConnectorMarshal* ForwardGratingConnectorMarshal(StructGratingConnectorMarshal* source, StructGratingConnectorMarshal* other)
    {
        return source;
    }

    /// <summary>
    /// Same rule with ET_GRATINGCONNECTORS. An Oracle source whose derived index is 1 skips the
    /// drop.
    /// </summary>
    internal unsafe static void InvalidateGratingConnectorCache(int cacheIdx)
    {
        int num = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind aDSN = GetDsnKind(GetDsnManager());
            num = (int)GetDsnIndex(GetDsnManager());
            if ((aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ODBC || aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ORACLE) && num < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ET_GRATINGCONNECTORS, num);
    }
    /// <summary>
    /// Reads the grating connector's int key.
    /// </summary>
    internal unsafe static int ReadGratingConnectorKey(StructGratingConnector* structure)
    {
        return structure->key;
    }
    /// <summary>
    /// Writes *key into the key field.
    /// </summary>
    internal unsafe static void WriteGratingConnectorKey(int* key, StructGratingConnector* structure)
    {
        structure->key = *key;
    }
    /// <summary>
    /// -1 for any null argument, otherwise berl.
    /// </summary>
    internal unsafe static int CompareGratingConnectorKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Returns 0; result keeps its prior contents.
    /// </summary>
    internal unsafe static int LoadGratingConnectorRow(NativeZiggurat* table, RowBuffer* row, StructGratingConnector* result)
    {
        return 0;
    }
    internal unsafe static int UpdateGratingConnectorRow(NativeZiggurat* table, int idx, RowBuffer* row)
    {
        return 0;
    }
    internal unsafe static int BindGratingConnectorColumns(NativeZiggurat* table, ColumnSet* columns)
    {
        return 0;
    }
    /// <summary>
    /// Returns 1 for any block.
    /// </summary>
    internal unsafe static int ResetGratingConnectorCursor(SizedBlock130* block)
    {
        return 1;
    }
    internal unsafe static int ValidateGratingConnectorIndex(SizedBlock130* block, int idx)
    {
        return 1;
    }
    internal unsafe static int ProbeGratingConnectorIndex(SizedBlock130* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Returns 0; el is ignored.
    /// </summary>
    internal unsafe static int AddGratingConnectorRecord(SizedBlock130* block, StructGratingConnector* el)
    {
        return 0;
    }
    /// <summary>
    /// Returns source; other is not read.
    /// </summary>
    internal unsafe static StructGratingConnectorTypeMarshal* IdentityGratingConnectorTypeMarshal(StructGratingConnectorTypeMarshal* source, StructGratingConnectorTypeMarshal* other)
    {
        return source;
    }
    internal unsafe static StructGratingConnectorTypeMarshal* ForwardGratingConnectorTypeMarshal(StructGratingConnectorTypeMarshal* source, StructGratingConnectorTypeMarshal* other)
    {
        return source;
    }

    /// <summary>
    /// Same derived-count rule; an explicit non-negative index always reaches DropTableCache.
    /// </summary>
    internal unsafe static void InvalidateGratingConnectorTypeCache(int cacheIdx)
    {
        // num holds cacheIdx unless it is negative, in which case it is replaced by the derived
        // DSN index.
        int num = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind aDSN = GetDsnKind(GetDsnManager());
            num = (int)GetDsnIndex(GetDsnManager());
            if ((aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ODBC || aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ORACLE) && num < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ET_GRATING_CONNECTOR_TYPES, num);
    }
    /// <summary>
    /// Returns the connector type's int key.
    /// </summary>
    internal unsafe static int ReadGratingConnectorTypeKey(StructGratingConnectorType* structure)
    {
        return structure->key;
    }
    /// <summary>
    /// Assigns *key to structure-&gt;key.
    /// </summary>
    internal unsafe static void WriteGratingConnectorTypeKey(int* key, StructGratingConnectorType* structure)
    {
        structure->key = *key;
    }
    /// <summary>
    /// Null on either side gives -1; otherwise berl orders the two ints.
    /// </summary>
    internal unsafe static int CompareGratingConnectorTypeKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Returns 0 without reading the table.
    /// </summary>
    internal unsafe static int LoadGratingConnectorTypeRow(NativeAbutment* table, RowBuffer* row, StructGratingConnectorType* result)
    {
        return 0;
    }
    internal unsafe static int UpdateGratingConnectorTypeRow(NativeAbutment* table, int idx, RowBuffer* row)
    {
        return 0;
    }
    internal unsafe static int BindGratingConnectorTypeColumns(NativeAbutment* table, ColumnSet* columns)
    {
        return 0;
    }
    /// <summary>
    /// Returns 1; block is not examined.
    /// </summary>
    internal unsafe static int ResetGratingConnectorTypeCursor(SizedBlock131* block)
    {
        return 1;
    }
    internal unsafe static int ValidateGratingConnectorTypeIndex(SizedBlock131* block, int idx)
    {
        return 1;
    }
    internal unsafe static int ProbeGratingConnectorTypeIndex(SizedBlock131* block, int idx)
    {
        return 1;
    }
    /// <summary>
    /// Returns 0; the block is unchanged.
    /// </summary>
    internal unsafe static int AddGratingConnectorTypeRecord(SizedBlock131* block, StructGratingConnectorType* el)
    {
        return 0;
    }
    /// <summary>
    /// Returns source unchanged for the grating item marshal type; other is ignored.
    /// </summary>
    internal unsafe static StructGratingItemMarshal* IdentityGratingItemMarshal(StructGratingItemMarshal* source, StructGratingItemMarshal* other)
    {
        return source;
    }
    /// <summary>
    /// Same pass-through as the grating item identity function.
    /// </summary>
    internal unsafe static StructGratingItemMarshal* ForwardGratingItemMarshal(StructGratingItemMarshal* source, StructGratingItemMarshal* other)
    {
        return source;
    }
    /// <summary>
    /// Returns source unchanged for the grating material option marshal type.
    /// </summary>
    internal unsafe static StructGratingMaterialOptionMarshal* IdentityGratingMaterialOptionMarshal(StructGratingMaterialOptionMarshal* source, StructGratingMaterialOptionMarshal* other)
    {
        return source;
    }
    internal unsafe static StructGratingMaterialOptionMarshal* ForwardGratingMaterialOptionMarshal(StructGratingMaterialOptionMarshal* source, StructGratingMaterialOptionMarshal* other)
    {
        return source;
    }

    /// <summary>
    /// Same rule with ET_GRATING_MATERIAL_OPTIONS. For example, -3 on an ODBC source whose derived
    /// index is 0 returns without dropping.
    /// </summary>
    internal unsafe static void InvalidateGratingMaterialOptionCache(int cacheIdx)
    {
        int num = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind aDSN = GetDsnKind(GetDsnManager());
            num = (int)GetDsnIndex(GetDsnManager());
            if ((aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ODBC || aDSN == AstDSNDefinitions.DsnKind.AST_ASN_ORACLE) && num < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.ET_GRATING_MATERIAL_OPTIONS, num);
    }
    /// <summary>
    /// Returns the material option's int key; structure must be non-null.
    /// </summary>
    internal unsafe static int ReadGratingMaterialOptionKey(StructGratingMaterialOption* structure)
    {
        return structure->key;
    }
    /// <summary>
    /// Overwrites the key field with the int at key.
    /// </summary>
    internal unsafe static void WriteGratingMaterialOptionKey(int* key, StructGratingMaterialOption* structure)
    {
        structure->key = *key;
    }
    /// <summary>
    /// -1 on any null; otherwise the result comes from berl.
    /// </summary>
    internal unsafe static int CompareGratingMaterialOptionKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Returns 0 and leaves result as passed.
    /// </summary>
    internal unsafe static int LoadGratingMaterialOptionRow(NativeButtress* table, RowBuffer* row, StructGratingMaterialOption* result)
    {
        return 0;
    }
    /// <summary>
    /// Returns 0 for any idx; nothing is written from row.
    /// </summary>
    internal unsafe static int UpdateGratingMaterialOptionRow(NativeButtress* table, int idx, RowBuffer* row)
    {
        return 0;
    }
}
