/*
 * Gives a set of repository detail tables (grid reference, hatch, leader style, annotation,
 * qualifier, representation map, selection strategy and ordinate tables) the same set of per-table
 * helper routines. Each table's cache invalidation goes to ASRepositoryProxyMan.addCache with that
 * table's eTables entry. Most tables treat the first int of their structure as the row key; those
 * keys are compared through DecodeData.cmp_SigKey, while the qualifier filter table keys on an
 * AstString. The row load, store, column map, cursor, seek, check and append routines return fixed
 * codes without reading their arguments. The marshal pairs hand back their destination pointer,
 * and the representation map keys also get an array release routine.
 */
using System.Data.SqlTypes;

partial class Module1
{

    /// <summary>
    /// Registers the grid reference settings table with the repository cache. A non-negative
    /// cacheIdx is used as the cache index directly. A negative cacheIdx means the index comes from
    /// the active DSN's version instead. Example: cacheIdx 3 calls addCache(DetGridRefSettings, 3)
    /// without asking about the DSN, while cacheIdx -1 on a DSN of version 4 calls
    /// addCache(DetGridRefSettings, 4).
    /// </summary>
    internal static unsafe void InvalidateGridRefSettingsCache(int cacheIdx)
    {
        // Starts from the caller's value so the non-negative path needs no DSN lookup at all.
        int index = cacheIdx;
        if (cacheIdx < 0) {
            // getActiveDSN is called separately for the type and for the version, so both reads
            // assume the active DSN does not change between them.
            DsnKind dsnType = ASRepositoryProxyMan.getDSNType(ASRepositoryProxyMan.getActiveDSN());
            // The version is cast to int and stands in for the cache index from here on.
            index = (int)ASRepositoryProxyMan.getDSNVersion(ASRepositoryProxyMan.getActiveDSN());
            // For SQL2000 and Access97 DSNs at version 1 or lower nothing is registered. Example:
            // an Access97 DSN at version 1 returns here, but at version 2 it falls through to
            // addCache with index 2. Every other DSN kind registers whatever its version is.
            if ((dsnType == DsnKind.kDSN_SQL2000 || dsnType == DsnKind.kDSN_Access97) && index <= 1)
                return;
        }
        // Reached for every non-negative cacheIdx and for negative ones that pass the DSN check
        // above.
        ASRepositoryProxyMan.addCache(ASRepositoryProxyMan.eTables.DetGridRefSettings, index);
    }

    /// <summary>
    /// Reinterprets the structure's first four bytes as an int and returns them as the row key, so
    /// the key must stay the first field of StructDetGridRefSettings.
    /// </summary>
    internal static unsafe int ReadGridRefSettingsKey(StructDetGridRefSettings* structure)
    {
        return ((int*)structure)[0];
    }

    /// <summary>
    /// Copies one int from key into the first int slot of the structure and leaves the remaining
    /// fields as they were; this mirrors ReadGridRefSettingsKey.
    /// </summary>
    internal static unsafe void WriteGridRefSettingsKey(int* key, StructDetGridRefSettings* structure)
    {
        ((int*)structure)[0] = key[0];
    }

    /// <summary>
    /// Orders two int keys, such as those laid out by WriteGridRefSettingsKey, for sorting or
    /// lookup. If either pointer is null the result is -1, and that includes the case where both
    /// are null.
    /// </summary>
    internal static unsafe int CompareGridRefSettingsKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            // The void pointers are cast to int* so that cmp_SigKey reads the leading int key
            // directly.
            return DecodeData.cmp_SigKey((int*)x1, (int*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Returns 0 without reading the row buffer or writing into result.
    /// </summary>
    internal static unsafe int LoadGridRefSettingsRow(NativeNiche* native, RowBuffer* row, StructDetGridRefSettings* result)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 for any idx; row is not written to.
    /// </summary>
    internal static unsafe int StoreGridRefSettingsRow(NativeNiche* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 without touching the column set.
    /// </summary>
    internal static unsafe int MapGridRefSettingsColumns(NativeNiche* native, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 whatever the block holds.
    /// </summary>
    internal static unsafe int ResetGridRefSettingsCursor(SizedBlock045* block)
    {
        return 1;
    }

    /// <summary>
    /// Returns 1 for every idx, including negative or out-of-range values, because idx is not
    /// examined.
    /// </summary>
    internal static unsafe int SeekGridRefSettingsIndex(SizedBlock045* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Gives the same constant 1 as the seek routine, so the check never reports an index as
    /// missing.
    /// </summary>
    internal static unsafe int CheckGridRefSettingsIndex(SizedBlock045* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0; the element is not copied into the block.
    /// </summary>
    internal static unsafe int AppendGridRefSettingsItem(SizedBlock045* block, StructDetGridRefSettings* el)
    {
        return 0;
    }

    /// <summary>
    /// Hands back dest exactly as passed; src is not read, so dest keeps whatever the caller put
    /// there.
    /// </summary>
    internal static unsafe StructDetHatchSettingsMarshal* MarshalHatchSettingsIn(StructDetHatchSettingsMarshal* dest, StructDetHatchSettingsMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Like the inbound routine, returns the destination pointer and copies nothing.
    /// </summary>
    internal static unsafe StructDetHatchSettingsMarshal* MarshalHatchSettingsOut(StructDetHatchSettingsMarshal* dest, StructDetHatchSettingsMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Uses the same cache rule as the grid reference table, but targets DetHatchSettings. Example:
    /// cacheIdx -1 on an SQL2000 DSN of version 0 returns without registering.
    /// </summary>
    internal static unsafe void InvalidateHatchSettingsCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            DsnKind dsnType = ASRepositoryProxyMan.getDSNType(ASRepositoryProxyMan.getActiveDSN());
            index = (int)ASRepositoryProxyMan.getDSNVersion(ASRepositoryProxyMan.getActiveDSN());
            // An index of 1 or lower from an SQL2000 or Access97 DSN skips registration; an
            // explicit non-negative cacheIdx never reaches this test.
            if ((dsnType == DsnKind.kDSN_SQL2000 || dsnType == DsnKind.kDSN_Access97) && index <= 1)
                return;
        }
        ASRepositoryProxyMan.addCache(ASRepositoryProxyMan.eTables.DetHatchSettings, index);
    }

    /// <summary>
    /// The hatch settings key is the int at offset zero of the structure.
    /// </summary>
    internal static unsafe int ReadHatchSettingsKey(StructDetHatchSettings* structure)
    {
        return ((int*)structure)[0];
    }

    /// <summary>
    /// Overwrites only the leading int; other hatch fields are not changed.
    /// </summary>
    internal static unsafe void WriteHatchSettingsKey(int* key, StructDetHatchSettings* structure)
    {
        ((int*)structure)[0] = key[0];
    }

    /// <summary>
    /// A null on either side gives -1; otherwise cmp_SigKey decides the order of the two leading
    /// ints.
    /// </summary>
    internal static unsafe int CompareHatchSettingsKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            return DecodeData.cmp_SigKey((int*)x1, (int*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Returns 0 and leaves result as it was.
    /// </summary>
    internal static unsafe int LoadHatchSettingsRow(NativeOculus* native, RowBuffer* row, StructDetHatchSettings* result)
    {
        return 0;
    }

    internal static unsafe int StoreHatchSettingsRow(NativeOculus* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int MapHatchSettingsColumns(NativeOculus* native, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// The cursor, seek and check routines for this table each return 1 without looking at the
    /// block.
    /// </summary>
    internal static unsafe int ResetHatchSettingsCursor(SizedBlock046* block)
    {
        return 1;
    }

    internal static unsafe int SeekHatchSettingsIndex(SizedBlock046* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CheckHatchSettingsIndex(SizedBlock046* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 whatever element is passed.
    /// </summary>
    internal static unsafe int AppendHatchSettingsItem(SizedBlock046* block, StructDetHatchSettings* el)
    {
        return 0;
    }

    /// <summary>
    /// Returns dest unchanged, just as the marshal routines for the other tables do.
    /// </summary>
    internal static unsafe StructDetLeaderStyleMarshal* MarshalLeaderStyleIn(StructDetLeaderStyleMarshal* dest, StructDetLeaderStyleMarshal* src)
    {
        return dest;
    }

    internal static unsafe StructDetLeaderStyleMarshal* MarshalLeaderStyleOut(StructDetLeaderStyleMarshal* dest, StructDetLeaderStyleMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Registers DetLeaderStyle with the cache. A negative cacheIdx is replaced by the active DSN
    /// version, subject to the SQL2000/Access97 version-1 cutoff.
    /// </summary>
    internal static unsafe void InvalidateLeaderStyleCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            DsnKind dsnType = ASRepositoryProxyMan.getDSNType(ASRepositoryProxyMan.getActiveDSN());
            index = (int)ASRepositoryProxyMan.getDSNVersion(ASRepositoryProxyMan.getActiveDSN());
            // Example: an Access97 DSN at version 3 passes this test and addCache receives 3.
            if ((dsnType == DsnKind.kDSN_SQL2000 || dsnType == DsnKind.kDSN_Access97) && index <= 1)
                return;
        }
        ASRepositoryProxyMan.addCache(ASRepositoryProxyMan.eTables.DetLeaderStyle, index);
    }

    /// <summary>
    /// The leader style key is read as the first int of the structure.
    /// </summary>
    internal static unsafe int ReadLeaderStyleKey(StructDetLeaderStyle* structure)
    {
        return ((int*)structure)[0];
    }

    /// <summary>
    /// Writes key[0] into the first int of the structure; the caller must supply at least one
    /// readable int.
    /// </summary>
    internal static unsafe void WriteLeaderStyleKey(int* key, StructDetLeaderStyle* structure)
    {
        ((int*)structure)[0] = key[0];
    }

    /// <summary>
    /// Compares leader style keys as leading ints, giving -1 when either side is null.
    /// </summary>
    internal static unsafe int CompareLeaderStyleKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            return DecodeData.cmp_SigKey((int*)x1, (int*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Returns 0 and fills nothing in result.
    /// </summary>
    internal static unsafe int LoadLeaderStyleRow(NativePallet* native, RowBuffer* row, StructDetLeaderStyle* result)
    {
        return 0;
    }

    internal static unsafe int StoreLeaderStyleRow(NativePallet* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int MapLeaderStyleColumns(NativePallet* native, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// The cursor routines for this table return 1 for any block and index.
    /// </summary>
    internal static unsafe int ResetLeaderStyleCursor(SizedBlock047* block)
    {
        return 1;
    }

    internal static unsafe int SeekLeaderStyleIndex(SizedBlock047* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CheckLeaderStyleIndex(SizedBlock047* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 without storing the element.
    /// </summary>
    internal static unsafe int AppendLeaderStyleItem(SizedBlock047* block, StructDetLeaderStyle* el)
    {
        return 0;
    }

    /// <summary>
    /// Passes dest back unchanged for the manual annotation type table.
    /// </summary>
    internal static unsafe StructDetManualAnnotationTypeMarshal* MarshalManualAnnotationTypeIn(StructDetManualAnnotationTypeMarshal* dest, StructDetManualAnnotationTypeMarshal* src)
    {
        return dest;
    }

    internal static unsafe StructDetManualAnnotationTypeMarshal* MarshalManualAnnotationTypeOut(StructDetManualAnnotationTypeMarshal* dest, StructDetManualAnnotationTypeMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Registers DetManualAnnotationType with the cache. A non-negative cacheIdx is used as is; a
    /// negative one takes the active DSN version, unless the DSN is SQL2000 or Access97 at version
    /// 1 or below.
    /// </summary>
    internal static unsafe void InvalidateManualAnnotationTypeCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            DsnKind dsnType = ASRepositoryProxyMan.getDSNType(ASRepositoryProxyMan.getActiveDSN());
            index = (int)ASRepositoryProxyMan.getDSNVersion(ASRepositoryProxyMan.getActiveDSN());
            if ((dsnType == DsnKind.kDSN_SQL2000 || dsnType == DsnKind.kDSN_Access97) && index <= 1)
                return;
        }
        ASRepositoryProxyMan.addCache(ASRepositoryProxyMan.eTables.DetManualAnnotationType, index);
    }

    /// <summary>
    /// The manual annotation type key sits in the first int of the structure.
    /// </summary>
    internal static unsafe int ReadManualAnnotationTypeKey(StructDetManualAnnotationType* structure)
    {
        return ((int*)structure)[0];
    }

    internal static unsafe void WriteManualAnnotationTypeKey(int* key, StructDetManualAnnotationType* structure)
    {
        ((int*)structure)[0] = key[0];
    }

    /// <summary>
    /// A null on either side gives -1; otherwise the two leading ints are ordered by cmp_SigKey.
    /// </summary>
    internal static unsafe int CompareManualAnnotationTypeKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            return DecodeData.cmp_SigKey((int*)x1, (int*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Returns 0 without reading row.
    /// </summary>
    internal static unsafe int LoadManualAnnotationTypeRow(NativeQuarry* native, RowBuffer* row, StructDetManualAnnotationType* result)
    {
        return 0;
    }

    internal static unsafe int StoreManualAnnotationTypeRow(NativeQuarry* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int MapManualAnnotationTypeColumns(NativeQuarry* native, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// The reset, seek and check routines for this table return 1 without inspecting their
    /// arguments.
    /// </summary>
    internal static unsafe int ResetManualAnnotationTypeCursor(SizedBlock048* block)
    {
        return 1;
    }

    internal static unsafe int SeekManualAnnotationTypeIndex(SizedBlock048* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CheckManualAnnotationTypeIndex(SizedBlock048* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0; the block is left unchanged.
    /// </summary>
    internal static unsafe int AppendManualAnnotationTypeItem(SizedBlock048* block, StructDetManualAnnotationType* el)
    {
        return 0;
    }

    /// <summary>
    /// Model type marshal routines return dest as given.
    /// </summary>
    internal static unsafe StructDetModelTypeMarshal* MarshalModelTypeIn(StructDetModelTypeMarshal* dest, StructDetModelTypeMarshal* src)
    {
        return dest;
    }

    internal static unsafe StructDetModelTypeMarshal* MarshalModelTypeOut(StructDetModelTypeMarshal* dest, StructDetModelTypeMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Registers DetModelType with the cache. Example: cacheIdx 0 is non-negative, so
    /// addCache(DetModelType, 0) runs without any DSN lookup.
    /// </summary>
    internal static unsafe void InvalidateModelTypeCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            DsnKind dsnType = ASRepositoryProxyMan.getDSNType(ASRepositoryProxyMan.getActiveDSN());
            index = (int)ASRepositoryProxyMan.getDSNVersion(ASRepositoryProxyMan.getActiveDSN());
            if ((dsnType == DsnKind.kDSN_SQL2000 || dsnType == DsnKind.kDSN_Access97) && index <= 1)
                return;
        }
        ASRepositoryProxyMan.addCache(ASRepositoryProxyMan.eTables.DetModelType, index);
    }

    /// <summary>
    /// The model type key is the int at offset zero of the structure.
    /// </summary>
    internal static unsafe int ReadModelTypeKey(StructDetModelType* structure)
    {
        return ((int*)structure)[0];
    }

    /// <summary>
    /// Only the first int is written; the structure must be at least four bytes long.
    /// </summary>
    internal static unsafe void WriteModelTypeKey(int* key, StructDetModelType* structure)
    {
        ((int*)structure)[0] = key[0];
    }

    /// <summary>
    /// Both pointers must be non-null for a real comparison; otherwise the result is -1.
    /// </summary>
    internal static unsafe int CompareModelTypeKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            return DecodeData.cmp_SigKey((int*)x1, (int*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Returns 0 and leaves result untouched.
    /// </summary>
    internal static unsafe int LoadModelTypeRow(NativeRivet* native, RowBuffer* row, StructDetModelType* result)
    {
        return 0;
    }

    internal static unsafe int StoreModelTypeRow(NativeRivet* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int MapModelTypeColumns(NativeRivet* native, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1; the seek and check routines below return the same constant.
    /// </summary>
    internal static unsafe int ResetModelTypeCursor(SizedBlock049* block)
    {
        return 1;
    }

    internal static unsafe int SeekModelTypeIndex(SizedBlock049* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CheckModelTypeIndex(SizedBlock049* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 without appending anything.
    /// </summary>
    internal static unsafe int AppendModelTypeItem(SizedBlock049* block, StructDetModelType* el)
    {
        return 0;
    }

    /// <summary>
    /// Object annotation group marshalling returns the destination pointer only.
    /// </summary>
    internal static unsafe StructDetObjAnnotationGroupMarshal* MarshalObjAnnotationGroupIn(StructDetObjAnnotationGroupMarshal* dest, StructDetObjAnnotationGroupMarshal* src)
    {
        return dest;
    }

    internal static unsafe StructDetObjAnnotationGroupMarshal* MarshalObjAnnotationGroupOut(StructDetObjAnnotationGroupMarshal* dest, StructDetObjAnnotationGroupMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Registers DetObjAnnotationGroup with the cache. A negative cacheIdx takes the active DSN
    /// version, and an SQL2000 or Access97 DSN at version 1 or below causes an early return.
    /// </summary>
    internal static unsafe void InvalidateObjAnnotationGroupCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            DsnKind dsnType = ASRepositoryProxyMan.getDSNType(ASRepositoryProxyMan.getActiveDSN());
            index = (int)ASRepositoryProxyMan.getDSNVersion(ASRepositoryProxyMan.getActiveDSN());
            if ((dsnType == DsnKind.kDSN_SQL2000 || dsnType == DsnKind.kDSN_Access97) && index <= 1)
                return;
        }
        ASRepositoryProxyMan.addCache(ASRepositoryProxyMan.eTables.DetObjAnnotationGroup, index);
    }

    /// <summary>
    /// The annotation group key is read as the structure's leading int.
    /// </summary>
    internal static unsafe int ReadObjAnnotationGroupKey(StructDetObjAnnotationGroup* structure)
    {
        return ((int*)structure)[0];
    }

    internal static unsafe void WriteObjAnnotationGroupKey(int* key, StructDetObjAnnotationGroup* structure)
    {
        ((int*)structure)[0] = key[0];
    }

    /// <summary>
    /// Compares annotation group keys as leading ints; -1 when either pointer is null.
    /// </summary>
    internal static unsafe int CompareObjAnnotationGroupKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            return DecodeData.cmp_SigKey((int*)x1, (int*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Returns 0 without filling result.
    /// </summary>
    internal static unsafe int LoadObjAnnotationGroupRow(NativeSluice* native, RowBuffer* row, StructDetObjAnnotationGroup* result)
    {
        return 0;
    }

    internal static unsafe int StoreObjAnnotationGroupRow(NativeSluice* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int MapObjAnnotationGroupColumns(NativeSluice* native, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 without looking at the block, as do the seek and check routines that follow.
    /// </summary>
    internal static unsafe int ResetObjAnnotationGroupCursor(SizedBlock050* block)
    {
        return 1;
    }

    internal static unsafe int SeekObjAnnotationGroupIndex(SizedBlock050* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CheckObjAnnotationGroupIndex(SizedBlock050* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0; el is not read.
    /// </summary>
    internal static unsafe int AppendObjAnnotationGroupItem(SizedBlock050* block, StructDetObjAnnotationGroup* el)
    {
        return 0;
    }

    /// <summary>
    /// Returns dest; src is not consulted.
    /// </summary>
    internal static unsafe StructDetObjAnnotationStrategyMarshal* MarshalObjAnnotationStrategyIn(StructDetObjAnnotationStrategyMarshal* dest, StructDetObjAnnotationStrategyMarshal* src)
    {
        return dest;
    }

    internal static unsafe StructDetObjAnnotationStrategyMarshal* MarshalObjAnnotationStrategyOut(StructDetObjAnnotationStrategyMarshal* dest, StructDetObjAnnotationStrategyMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Registers DetObjAnnotationStrategy with the cache. Example: cacheIdx -5 on an SQL2000 DSN of
    /// version 2 registers with index 2; the -5 itself is discarded.
    /// </summary>
    internal static unsafe void InvalidateObjAnnotationStrategyCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            DsnKind dsnType = ASRepositoryProxyMan.getDSNType(ASRepositoryProxyMan.getActiveDSN());
            index = (int)ASRepositoryProxyMan.getDSNVersion(ASRepositoryProxyMan.getActiveDSN());
            if ((dsnType == DsnKind.kDSN_SQL2000 || dsnType == DsnKind.kDSN_Access97) && index <= 1)
                return;
        }
        ASRepositoryProxyMan.addCache(ASRepositoryProxyMan.eTables.DetObjAnnotationStrategy, index);
    }

    /// <summary>
    /// The annotation strategy key is the first int of the structure.
    /// </summary>
    internal static unsafe int ReadObjAnnotationStrategyKey(StructDetObjAnnotationStrategy* structure)
    {
        return ((int*)structure)[0];
    }

    internal static unsafe void WriteObjAnnotationStrategyKey(int* key, StructDetObjAnnotationStrategy* structure)
    {
        ((int*)structure)[0] = key[0];
    }

    /// <summary>
    /// A null on either side gives -1; otherwise cmp_SigKey orders the keys.
    /// </summary>
    internal static unsafe int CompareObjAnnotationStrategyKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            return DecodeData.cmp_SigKey((int*)x1, (int*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Returns 0 and writes nothing to result.
    /// </summary>
    internal static unsafe int LoadObjAnnotationStrategyRow(NativeTrestle* native, RowBuffer* row, StructDetObjAnnotationStrategy* result)
    {
        return 0;
    }

    internal static unsafe int StoreObjAnnotationStrategyRow(NativeTrestle* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int MapObjAnnotationStrategyColumns(NativeTrestle* native, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// The cursor, seek and check routines for the strategy table return 1 for any input.
    /// </summary>
    internal static unsafe int ResetObjAnnotationStrategyCursor(SizedBlock051* block)
    {
        return 1;
    }

    internal static unsafe int SeekObjAnnotationStrategyIndex(SizedBlock051* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CheckObjAnnotationStrategyIndex(SizedBlock051* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 without changing the block.
    /// </summary>
    internal static unsafe int AppendObjAnnotationStrategyItem(SizedBlock051* block, StructDetObjAnnotationStrategy* el)
    {
        return 0;
    }

    /// <summary>
    /// Object appearance marshalling returns dest without copying from src.
    /// </summary>
    internal static unsafe StructDetObjAppearanceMarshal* MarshalObjAppearanceIn(StructDetObjAppearanceMarshal* dest, StructDetObjAppearanceMarshal* src)
    {
        return dest;
    }

    internal static unsafe StructDetObjAppearanceMarshal* MarshalObjAppearanceOut(StructDetObjAppearanceMarshal* dest, StructDetObjAppearanceMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Registers DetObjAppearance with the cache, following the same negative-index and DSN version
    /// rule as the other tables here.
    /// </summary>
    internal static unsafe void InvalidateObjAppearanceCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            DsnKind dsnType = ASRepositoryProxyMan.getDSNType(ASRepositoryProxyMan.getActiveDSN());
            index = (int)ASRepositoryProxyMan.getDSNVersion(ASRepositoryProxyMan.getActiveDSN());
            if ((dsnType == DsnKind.kDSN_SQL2000 || dsnType == DsnKind.kDSN_Access97) && index <= 1)
                return;
        }
        ASRepositoryProxyMan.addCache(ASRepositoryProxyMan.eTables.DetObjAppearance, index);
    }

    /// <summary>
    /// Returns the leading int of the appearance structure as its key.
    /// </summary>
    internal static unsafe int ReadObjAppearanceKey(StructDetObjAppearance* structure)
    {
        return ((int*)structure)[0];
    }

    /// <summary>
    /// Stores key[0] as the first int of the appearance structure.
    /// </summary>
    internal static unsafe void WriteObjAppearanceKey(int* key, StructDetObjAppearance* structure)
    {
        ((int*)structure)[0] = key[0];
    }

    /// <summary>
    /// Compares appearance keys as leading ints; -1 when either pointer is null.
    /// </summary>
    internal static unsafe int CompareObjAppearanceKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            return DecodeData.cmp_SigKey((int*)x1, (int*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Returns 0; result keeps its prior contents.
    /// </summary>
    internal static unsafe int LoadObjAppearanceRow(NativeUmbra* native, RowBuffer* row, StructDetObjAppearance* result)
    {
        return 0;
    }

    internal static unsafe int StoreObjAppearanceRow(NativeUmbra* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int MapObjAppearanceColumns(NativeUmbra* native, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// The three cursor routines for this table return 1 regardless of block or idx.
    /// </summary>
    internal static unsafe int ResetObjAppearanceCursor(SizedBlock052* block)
    {
        return 1;
    }

    internal static unsafe int SeekObjAppearanceIndex(SizedBlock052* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CheckObjAppearanceIndex(SizedBlock052* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0; nothing is appended.
    /// </summary>
    internal static unsafe int AppendObjAppearanceItem(SizedBlock052* block, StructDetObjAppearance* el)
    {
        return 0;
    }

    /// <summary>
    /// Qualifier filter marshalling returns dest unchanged.
    /// </summary>
    internal static unsafe StructDetObjQualifierFilterMarshal* MarshalObjQualifierFilterIn(StructDetObjQualifierFilterMarshal* dest, StructDetObjQualifierFilterMarshal* src)
    {
        return dest;
    }

    internal static unsafe StructDetObjQualifierFilterMarshal* MarshalObjQualifierFilterOut(StructDetObjQualifierFilterMarshal* dest, StructDetObjQualifierFilterMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Registers DetObjQualifierFilter with the cache, using the active DSN version when cacheIdx
    /// is negative and skipping SQL2000 or Access97 DSNs at version 1 or below.
    /// </summary>
    internal static unsafe void InvalidateObjQualifierFilterCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            DsnKind dsnType = ASRepositoryProxyMan.getDSNType(ASRepositoryProxyMan.getActiveDSN());
            index = (int)ASRepositoryProxyMan.getDSNVersion(ASRepositoryProxyMan.getActiveDSN());
            if ((dsnType == DsnKind.kDSN_SQL2000 || dsnType == DsnKind.kDSN_Access97) && index <= 1)
                return;
        }
        ASRepositoryProxyMan.addCache(ASRepositoryProxyMan.eTables.DetObjQualifierFilter, index);
    }

    /// <summary>
    /// Unlike the int-keyed tables, this key is an AstString. copy_AstString writes it over the
    /// start of the structure, so the filter's key string must be the structure's first field.
    /// </summary>
    internal static unsafe void WriteObjQualifierFilterKey(AstString* key, StructDetObjQualifierFilter* structure)
    {
        AstSupport.copy_AstString((AstString*)structure, key);
    }

    /// <summary>
    /// Orders qualifier filter keys as AstStrings through compareValues instead of cmp_SigKey. A
    /// null on either side still gives -1.
    /// </summary>
    internal static unsafe int CompareObjQualifierFilterKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Returns 0 without reading row or writing result.
    /// </summary>
    internal static unsafe int LoadObjQualifierFilterRow(NativeWicket* native, RowBuffer* row, StructDetObjQualifierFilter* result)
    {
        return 0;
    }

    internal static unsafe int StoreObjQualifierFilterRow(NativeWicket* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int MapObjQualifierFilterColumns(NativeWicket* native, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1; the seek and check routines for this table also return 1 whatever idx is.
    /// </summary>
    internal static unsafe int ResetObjQualifierFilterCursor(SizedBlock054* block)
    {
        return 1;
    }

    internal static unsafe int SeekObjQualifierFilterIndex(SizedBlock054* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CheckObjQualifierFilterIndex(SizedBlock054* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0; the block is not modified.
    /// </summary>
    internal static unsafe int AppendObjQualifierFilterItem(SizedBlock054* block, StructDetObjQualifierFilter* el)
    {
        return 0;
    }

    /// <summary>
    /// Object qualifier marshalling returns the destination pointer as given.
    /// </summary>
    internal static unsafe StructDetObjQualifierMarshal* MarshalObjQualifierIn(StructDetObjQualifierMarshal* dest, StructDetObjQualifierMarshal* src)
    {
        return dest;
    }

    internal static unsafe StructDetObjQualifierMarshal* MarshalObjQualifierOut(StructDetObjQualifierMarshal* dest, StructDetObjQualifierMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Registers DetObjQualifier with the cache. Example: an Access97 DSN at version 1 with
    /// cacheIdx -1 returns without calling addCache.
    /// </summary>
    internal static unsafe void InvalidateObjQualifierCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            DsnKind dsnType = ASRepositoryProxyMan.getDSNType(ASRepositoryProxyMan.getActiveDSN());
            index = (int)ASRepositoryProxyMan.getDSNVersion(ASRepositoryProxyMan.getActiveDSN());
            if ((dsnType == DsnKind.kDSN_SQL2000 || dsnType == DsnKind.kDSN_Access97) && index <= 1)
                return;
        }
        ASRepositoryProxyMan.addCache(ASRepositoryProxyMan.eTables.DetObjQualifier, index);
    }

    /// <summary>
    /// The object qualifier key is the leading int of the structure.
    /// </summary>
    internal static unsafe int ReadObjQualifierKey(StructDetObjQualifier* structure)
    {
        return ((int*)structure)[0];
    }

    internal static unsafe void WriteObjQualifierKey(int* key, StructDetObjQualifier* structure)
    {
        ((int*)structure)[0] = key[0];
    }

    /// <summary>
    /// Compares qualifier keys as leading ints; a null on either side yields -1.
    /// </summary>
    internal static unsafe int CompareObjQualifierKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            return DecodeData.cmp_SigKey((int*)x1, (int*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Returns 0 and leaves result unchanged.
    /// </summary>
    internal static unsafe int LoadObjQualifierRow(NativeVellum* native, RowBuffer* row, StructDetObjQualifier* result)
    {
        return 0;
    }

    internal static unsafe int StoreObjQualifierRow(NativeVellum* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int MapObjQualifierColumns(NativeVellum* native, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1; the seek and check routines next to it do the same.
    /// </summary>
    internal static unsafe int ResetObjQualifierCursor(SizedBlock053* block)
    {
        return 1;
    }

    internal static unsafe int SeekObjQualifierIndex(SizedBlock053* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CheckObjQualifierIndex(SizedBlock053* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 without storing el.
    /// </summary>
    internal static unsafe int AppendObjQualifierItem(SizedBlock053* block, StructDetObjQualifier* el)
    {
        return 0;
    }

    /// <summary>
    /// Qualifier set group marshalling hands dest back unchanged.
    /// </summary>
    internal static unsafe StructDetObjQualifierSetGroupMarshal* MarshalObjQualifierSetGroupIn(StructDetObjQualifierSetGroupMarshal* dest, StructDetObjQualifierSetGroupMarshal* src)
    {
        return dest;
    }

    internal static unsafe StructDetObjQualifierSetGroupMarshal* MarshalObjQualifierSetGroupOut(StructDetObjQualifierSetGroupMarshal* dest, StructDetObjQualifierSetGroupMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Registers DetObjQualifierSetGroup with the cache. A non-negative cacheIdx passes straight
    /// through; a negative one is replaced by the active DSN version, subject to the
    /// SQL2000/Access97 cutoff.
    /// </summary>
    internal static unsafe void InvalidateObjQualifierSetGroupCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            DsnKind dsnType = ASRepositoryProxyMan.getDSNType(ASRepositoryProxyMan.getActiveDSN());
            index = (int)ASRepositoryProxyMan.getDSNVersion(ASRepositoryProxyMan.getActiveDSN());
            if ((dsnType == DsnKind.kDSN_SQL2000 || dsnType == DsnKind.kDSN_Access97) && index <= 1)
                return;
        }
        ASRepositoryProxyMan.addCache(ASRepositoryProxyMan.eTables.DetObjQualifierSetGroup, index);
    }

    /// <summary>
    /// The set group key is the first int of the structure.
    /// </summary>
    internal static unsafe int ReadObjQualifierSetGroupKey(StructDetObjQualifierSetGroup* structure)
    {
        return ((int*)structure)[0];
    }

    internal static unsafe void WriteObjQualifierSetGroupKey(int* key, StructDetObjQualifierSetGroup* structure)
    {
        ((int*)structure)[0] = key[0];
    }

    /// <summary>
    /// Compares set group keys as leading ints; -1 when either pointer is null.
    /// </summary>
    internal static unsafe int CompareObjQualifierSetGroupKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            return DecodeData.cmp_SigKey((int*)x1, (int*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Returns 0 without filling result.
    /// </summary>
    internal static unsafe int LoadObjQualifierSetGroupRow(NativeZenith* native, RowBuffer* row, StructDetObjQualifierSetGroup* result)
    {
        return 0;
    }

    internal static unsafe int StoreObjQualifierSetGroupRow(NativeZenith* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int MapObjQualifierSetGroupColumns(NativeZenith* native, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// The reset, seek and check routines for set groups return 1 for any input.
    /// </summary>
    internal static unsafe int ResetObjQualifierSetGroupCursor(SizedBlock056* block)
    {
        return 1;
    }

    internal static unsafe int SeekObjQualifierSetGroupIndex(SizedBlock056* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CheckObjQualifierSetGroupIndex(SizedBlock056* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0; the block is untouched.
    /// </summary>
    internal static unsafe int AppendObjQualifierSetGroupItem(SizedBlock056* block, StructDetObjQualifierSetGroup* el)
    {
        return 0;
    }

    /// <summary>
    /// Qualifier set marshalling returns dest as passed.
    /// </summary>
    internal static unsafe StructDetObjQualifierSetMarshal* MarshalObjQualifierSetIn(StructDetObjQualifierSetMarshal* dest, StructDetObjQualifierSetMarshal* src)
    {
        return dest;
    }

    internal static unsafe StructDetObjQualifierSetMarshal* MarshalObjQualifierSetOut(StructDetObjQualifierSetMarshal* dest, StructDetObjQualifierSetMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Registers DetObjQualifierSet with the cache under the same negative-index and DSN version
    /// rule as the tables above.
    /// </summary>
    internal static unsafe void InvalidateObjQualifierSetCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            DsnKind dsnType = ASRepositoryProxyMan.getDSNType(ASRepositoryProxyMan.getActiveDSN());
            index = (int)ASRepositoryProxyMan.getDSNVersion(ASRepositoryProxyMan.getActiveDSN());
            if ((dsnType == DsnKind.kDSN_SQL2000 || dsnType == DsnKind.kDSN_Access97) && index <= 1)
                return;
        }
        ASRepositoryProxyMan.addCache(ASRepositoryProxyMan.eTables.DetObjQualifierSet, index);
    }

    /// <summary>
    /// Returns 0 and writes nothing into result.
    /// </summary>
    internal static unsafe int LoadObjQualifierSetRow(NativeYoke* native, RowBuffer* row, StructDetObjQualifierSet* result)
    {
        return 0;
    }

    internal static unsafe int StoreObjQualifierSetRow(NativeYoke* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int MapObjQualifierSetColumns(NativeYoke* native, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1; the seek and check routines for qualifier sets do likewise.
    /// </summary>
    internal static unsafe int ResetObjQualifierSetCursor(SizedBlock055* block)
    {
        return 1;
    }

    internal static unsafe int SeekObjQualifierSetIndex(SizedBlock055* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CheckObjQualifierSetIndex(SizedBlock055* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 without appending the set element.
    /// </summary>
    internal static unsafe int AppendObjQualifierSetItem(SizedBlock055* block, StructDetObjQualifierSet* el)
    {
        return 0;
    }

    /// <summary>
    /// Qualifier-with-role marshalling returns dest unchanged; src is not read.
    /// </summary>
    internal static unsafe StructDetObjQualifierWithRoleMarshal* MarshalObjQualifierWithRoleIn(StructDetObjQualifierWithRoleMarshal* dest, StructDetObjQualifierWithRoleMarshal* src)
    {
        return dest;
    }

    internal static unsafe StructDetObjQualifierWithRoleMarshal* MarshalObjQualifierWithRoleOut(StructDetObjQualifierWithRoleMarshal* dest, StructDetObjQualifierWithRoleMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Representation map key marshalling returns the destination pointer only.
    /// </summary>
    internal static unsafe StructDetObjReprMapKeyMarshal* MarshalObjReprMapKeyIn(StructDetObjReprMapKeyMarshal* dest, StructDetObjReprMapKeyMarshal* src)
    {
        return dest;
    }

    internal static unsafe StructDetObjReprMapKeyMarshal* MarshalObjReprMapKeyOut(StructDetObjReprMapKeyMarshal* dest, StructDetObjReprMapKeyMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Registers DetObjReprMapKey with the cache. Example: cacheIdx 7 registers index 7 on any DSN,
    /// since only negative values trigger the DSN check.
    /// </summary>
    internal static unsafe void InvalidateObjReprMapKeyCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            DsnKind dsnType = ASRepositoryProxyMan.getDSNType(ASRepositoryProxyMan.getActiveDSN());
            index = (int)ASRepositoryProxyMan.getDSNVersion(ASRepositoryProxyMan.getActiveDSN());
            if ((dsnType == DsnKind.kDSN_SQL2000 || dsnType == DsnKind.kDSN_Access97) && index <= 1)
                return;
        }
        ASRepositoryProxyMan.addCache(ASRepositoryProxyMan.eTables.DetObjReprMapKey, index);
    }

    /// <summary>
    /// The representation map key's own key is the leading int of the structure.
    /// </summary>
    internal static unsafe int ReadObjReprMapKeyKey(StructDetObjReprMapKey* structure)
    {
        return ((int*)structure)[0];
    }

    internal static unsafe void WriteObjReprMapKeyKey(int* key, StructDetObjReprMapKey* structure)
    {
        ((int*)structure)[0] = key[0];
    }

    /// <summary>
    /// Compares representation map keys as leading ints; -1 when either side is null.
    /// </summary>
    internal static unsafe int CompareObjReprMapKeyKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            return DecodeData.cmp_SigKey((int*)x1, (int*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Returns 0; result is not filled.
    /// </summary>
    internal static unsafe int LoadObjReprMapKeyRow(NativeBasin* native, RowBuffer* row, StructDetObjReprMapKey* result)
    {
        return 0;
    }

    internal static unsafe int StoreObjReprMapKeyRow(NativeBasin* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int MapObjReprMapKeyColumns(NativeBasin* native, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// The cursor, seek and check routines for map keys return 1 whatever they are given.
    /// </summary>
    internal static unsafe int ResetObjReprMapKeyCursor(SizedBlock058* block)
    {
        return 1;
    }

    internal static unsafe int SeekObjReprMapKeyIndex(SizedBlock058* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CheckObjReprMapKeyIndex(SizedBlock058* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 without adding el to the block.
    /// </summary>
    internal static unsafe int AppendObjReprMapKeyItem(SizedBlock058* block, StructDetObjReprMapKey* el)
    {
        return 0;
    }

    /// <summary>
    /// Frees a representation map key array only when one has been allocated. The slot at curArray
    /// is read as a 64-bit value, so it is treated as a pointer field; a zero there means no array
    /// and the call does nothing.
    /// </summary>
    internal static unsafe void ReleaseObjReprMapKeys(ReprMapKeyBuffer* buffer, StructDetObjReprMapKey** curArray, int numElements)
    {
        if (((long*)curArray)[0] != 0L) {
            // The same pointer-to-pointer is handed to the destroy routine as byte**, so that
            // routine gets the slot itself and not just the array address.
            DestroyObjReprMapKeyArray((byte**)curArray);
        }
    }

    /// <summary>
    /// Representation map marshalling returns dest as given.
    /// </summary>
    internal static unsafe StructDetObjReprMapMarshal* MarshalObjReprMapIn(StructDetObjReprMapMarshal* dest, StructDetObjReprMapMarshal* src)
    {
        return dest;
    }

    internal static unsafe StructDetObjReprMapMarshal* MarshalObjReprMapOut(StructDetObjReprMapMarshal* dest, StructDetObjReprMapMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Registers DetObjReprMap with the cache, using the active DSN version for negative cacheIdx
    /// and returning early for SQL2000 or Access97 DSNs at version 1 or below.
    /// </summary>
    internal static unsafe void InvalidateObjReprMapCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            DsnKind dsnType = ASRepositoryProxyMan.getDSNType(ASRepositoryProxyMan.getActiveDSN());
            index = (int)ASRepositoryProxyMan.getDSNVersion(ASRepositoryProxyMan.getActiveDSN());
            if ((dsnType == DsnKind.kDSN_SQL2000 || dsnType == DsnKind.kDSN_Access97) && index <= 1)
                return;
        }
        ASRepositoryProxyMan.addCache(ASRepositoryProxyMan.eTables.DetObjReprMap, index);
    }

    /// <summary>
    /// Returns 0 and leaves result untouched.
    /// </summary>
    internal static unsafe int LoadObjReprMapRow(NativeArbor* native, RowBuffer* row, StructDetObjReprMap* result)
    {
        return 0;
    }

    internal static unsafe int StoreObjReprMapRow(NativeArbor* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int MapObjReprMapColumns(NativeArbor* native, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1; the seek and check routines for representation maps also return 1.
    /// </summary>
    internal static unsafe int ResetObjReprMapCursor(SizedBlock057* block)
    {
        return 1;
    }

    internal static unsafe int SeekObjReprMapIndex(SizedBlock057* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CheckObjReprMapIndex(SizedBlock057* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0; nothing is stored.
    /// </summary>
    internal static unsafe int AppendObjReprMapItem(SizedBlock057* block, StructDetObjReprMap* el)
    {
        return 0;
    }

    /// <summary>
    /// Returns without reading or changing the buffer.
    /// </summary>
    internal static unsafe void ResetReprMapKeyBuffer(ReprMapKeyBuffer* buffer)
    {
    }

    /// <summary>
    /// Selection strategy marshalling returns dest unchanged.
    /// </summary>
    internal static unsafe StructDetObjSelectionStrategyMarshal* MarshalObjSelectionStrategyIn(StructDetObjSelectionStrategyMarshal* dest, StructDetObjSelectionStrategyMarshal* src)
    {
        return dest;
    }

    internal static unsafe StructDetObjSelectionStrategyMarshal* MarshalObjSelectionStrategyOut(StructDetObjSelectionStrategyMarshal* dest, StructDetObjSelectionStrategyMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Registers DetObjSelectionStrategy with the cache. Example: cacheIdx -1 on an SQL2000 DSN of
    /// version 5 calls addCache with index 5.
    /// </summary>
    internal static unsafe void InvalidateObjSelectionStrategyCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            DsnKind dsnType = ASRepositoryProxyMan.getDSNType(ASRepositoryProxyMan.getActiveDSN());
            index = (int)ASRepositoryProxyMan.getDSNVersion(ASRepositoryProxyMan.getActiveDSN());
            if ((dsnType == DsnKind.kDSN_SQL2000 || dsnType == DsnKind.kDSN_Access97) && index <= 1)
                return;
        }
        ASRepositoryProxyMan.addCache(ASRepositoryProxyMan.eTables.DetObjSelectionStrategy, index);
    }

    /// <summary>
    /// The selection strategy key is read from the structure's first int.
    /// </summary>
    internal static unsafe int ReadObjSelectionStrategyKey(StructDetObjSelectionStrategy* structure)
    {
        return ((int*)structure)[0];
    }

    internal static unsafe void WriteObjSelectionStrategyKey(int* key, StructDetObjSelectionStrategy* structure)
    {
        ((int*)structure)[0] = key[0];
    }

    /// <summary>
    /// Compares selection strategy keys as leading ints; -1 if either pointer is null.
    /// </summary>
    internal static unsafe int CompareObjSelectionStrategyKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            return DecodeData.cmp_SigKey((int*)x1, (int*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Returns 0 without writing result.
    /// </summary>
    internal static unsafe int LoadObjSelectionStrategyRow(NativeCairn* native, RowBuffer* row, StructDetObjSelectionStrategy* result)
    {
        return 0;
    }

    internal static unsafe int StoreObjSelectionStrategyRow(NativeCairn* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int MapObjSelectionStrategyColumns(NativeCairn* native, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// The cursor routines for selection strategies return 1 for any block and index.
    /// </summary>
    internal static unsafe int ResetObjSelectionStrategyCursor(SizedBlock059* block)
    {
        return 1;
    }

    internal static unsafe int SeekObjSelectionStrategyIndex(SizedBlock059* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CheckObjSelectionStrategyIndex(SizedBlock059* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 without appending.
    /// </summary>
    internal static unsafe int AppendObjSelectionStrategyItem(SizedBlock059* block, StructDetObjSelectionStrategy* el)
    {
        return 0;
    }

    /// <summary>
    /// Ordinate dimension type marshalling hands dest back as passed.
    /// </summary>
    internal static unsafe StructDetOrdinateDimTypeMarshal* MarshalOrdinateDimTypeIn(StructDetOrdinateDimTypeMarshal* dest, StructDetOrdinateDimTypeMarshal* src)
    {
        return dest;
    }

    internal static unsafe StructDetOrdinateDimTypeMarshal* MarshalOrdinateDimTypeOut(StructDetOrdinateDimTypeMarshal* dest, StructDetOrdinateDimTypeMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Registers DetOrdinateDimType with the cache, following the shared rule for negative indexes
    /// and the SQL2000/Access97 version cutoff.
    /// </summary>
    internal static unsafe void InvalidateOrdinateDimTypeCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            DsnKind dsnType = ASRepositoryProxyMan.getDSNType(ASRepositoryProxyMan.getActiveDSN());
            index = (int)ASRepositoryProxyMan.getDSNVersion(ASRepositoryProxyMan.getActiveDSN());
            if ((dsnType == DsnKind.kDSN_SQL2000 || dsnType == DsnKind.kDSN_Access97) && index <= 1)
                return;
        }
        ASRepositoryProxyMan.addCache(ASRepositoryProxyMan.eTables.DetOrdinateDimType, index);
    }

    /// <summary>
    /// The ordinate dimension type key is the structure's leading int.
    /// </summary>
    internal static unsafe int ReadOrdinateDimTypeKey(StructDetOrdinateDimType* structure)
    {
        return ((int*)structure)[0];
    }

    internal static unsafe void WriteOrdinateDimTypeKey(int* key, StructDetOrdinateDimType* structure)
    {
        ((int*)structure)[0] = key[0];
    }

    /// <summary>
    /// Compares dimension type keys as leading ints; -1 when either side is null.
    /// </summary>
    internal static unsafe int CompareOrdinateDimTypeKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            return DecodeData.cmp_SigKey((int*)x1, (int*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Returns 0; result is unchanged.
    /// </summary>
    internal static unsafe int LoadOrdinateDimTypeRow(NativeDapple* native, RowBuffer* row, StructDetOrdinateDimType* result)
    {
        return 0;
    }

    internal static unsafe int StoreOrdinateDimTypeRow(NativeDapple* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int MapOrdinateDimTypeColumns(NativeDapple* native, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1; the seek and check routines for this table match it.
    /// </summary>
    internal static unsafe int ResetOrdinateDimTypeCursor(SizedBlock060* block)
    {
        return 1;
    }

    internal static unsafe int SeekOrdinateDimTypeIndex(SizedBlock060* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CheckOrdinateDimTypeIndex(SizedBlock060* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 without modifying the block.
    /// </summary>
    internal static unsafe int AppendOrdinateDimTypeItem(SizedBlock060* block, StructDetOrdinateDimType* el)
    {
        return 0;
    }

    /// <summary>
    /// Ordinate position marshalling returns the destination pointer unchanged.
    /// </summary>
    internal static unsafe StructDetOrdinatePositionMarshal* MarshalOrdinatePositionIn(StructDetOrdinatePositionMarshal* dest, StructDetOrdinatePositionMarshal* src)
    {
        return dest;
    }

    internal static unsafe StructDetOrdinatePositionMarshal* MarshalOrdinatePositionOut(StructDetOrdinatePositionMarshal* dest, StructDetOrdinatePositionMarshal* src)
    {
        return dest;
    }

    /// <summary>
    /// Registers DetOrdinatePosition with the cache. A negative cacheIdx is replaced by the active
    /// DSN version, and the registration is skipped for SQL2000 or Access97 DSNs at version 1 or
    /// lower.
    /// </summary>
    internal static unsafe void InvalidateOrdinatePositionCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            DsnKind dsnType = ASRepositoryProxyMan.getDSNType(ASRepositoryProxyMan.getActiveDSN());
            index = (int)ASRepositoryProxyMan.getDSNVersion(ASRepositoryProxyMan.getActiveDSN());
            if ((dsnType == DsnKind.kDSN_SQL2000 || dsnType == DsnKind.kDSN_Access97) && index <= 1)
                return;
        }
        ASRepositoryProxyMan.addCache(ASRepositoryProxyMan.eTables.DetOrdinatePosition, index);
    }

    /// <summary>
    /// The ordinate position key is the first int of the structure.
    /// </summary>
    internal static unsafe int ReadOrdinatePositionKey(StructDetOrdinatePosition* structure)
    {
        return ((int*)structure)[0];
    }

    /// <summary>
    /// Writes only the first int; the rest of the position structure is left alone.
    /// </summary>
    internal static unsafe void WriteOrdinatePositionKey(int* key, StructDetOrdinatePosition* structure)
    {
        ((int*)structure)[0] = key[0];
    }

    /// <summary>
    /// Compares ordinate position keys as leading ints via cmp_SigKey, giving -1 when either
    /// pointer is null.
    /// </summary>
    internal static unsafe int CompareOrdinatePositionKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null) {
            return DecodeData.cmp_SigKey((int*)x1, (int*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Returns 0 without filling result.
    /// </summary>
    internal static unsafe int LoadOrdinatePositionRow(NativeEmber* native, RowBuffer* row, StructDetOrdinatePosition* result)
    {
        return 0;
    }

    internal static unsafe int StoreOrdinatePositionRow(NativeEmber* native, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int MapOrdinatePositionColumns(NativeEmber* native, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for any block, as do the seek and check routines below.
    /// </summary>
    internal static unsafe int ResetOrdinatePositionCursor(SizedBlock061* block)
    {
        return 1;
    }

    internal static unsafe int SeekOrdinatePositionIndex(SizedBlock061* block, int idx)
    {
        return 1;
    }

    internal static unsafe int CheckOrdinatePositionIndex(SizedBlock061* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0; el is not stored.
    /// </summary>
    internal static unsafe int AppendOrdinatePositionItem(SizedBlock061* block, StructDetOrdinatePosition* el)
    {
        return 0;
    }

    /// <summary>
    /// Ordinate reference marshalling returns dest as given, and the outbound routine below does
    /// the same.
    /// </summary>
    internal static unsafe StructDetOrdinateReferenceMarshal* MarshalOrdinateReferenceIn(StructDetOrdinateReferenceMarshal* dest, StructDetOrdinateReferenceMarshal* src)
    {
        return dest;
    }

    internal static unsafe StructDetOrdinateReferenceMarshal* MarshalOrdinateReferenceOut(StructDetOrdinateReferenceMarshal* dest, StructDetOrdinateReferenceMarshal* src)
    {
        return dest;
    }
}
