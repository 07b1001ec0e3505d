/*
 * Holds per-table helpers for a group of repository tables (section modulus, stress, volume,
 * weight, weight per distance, precision, unit type, weld seams, wizard control and wizard steps),
 * followed by a reference-counted handle scope, exit-list setup and module load/unload handling.
 * For the int-keyed tables, the record's leading int is its key: Read…Key and Write…Key access
 * that slot, and Compare…Keys orders two keys through berl. The weld seam text table keys on an
 * AstString through bala and compareValues instead. Each Validate…Index method drops one table's
 * cache through DropTableCache. It substitutes the DSN manager's index for a negative argument and
 * skips the drop for GUI or batch sources when that index is below 2. EnterHandleScope and
 * ExitHandleScope must be paired around acng, and OnModuleUnloading and HandleUnloadFailure share
 * moduleLoadCount so that only the caller bringing it to 0 runs bakj.
 */
using System;
using System.Diagnostics;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using g;

internal partial class Module1 {
    /// <summary>
    /// Returns value as passed and never reads other, so the result aliases the first argument and
    /// the call has no side effects.
    /// </summary>
    internal unsafe static StructUnitOfSectionModulusMarshal* ForwardSectionModulusMarshal(StructUnitOfSectionModulusMarshal* value, StructUnitOfSectionModulusMarshal* other) {
        return value;
    }
    /// <summary>
    /// Non-negative indexes are passed to DropTableCache unchanged. A negative index is replaced by the value
    /// from GetDsnIndex(GetDsnManager()) before the check below.
    /// </summary>
    internal unsafe static void ValidateSectionModulusIndex(int cacheIdx) {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            // The source kind and the fallback index are both read from GetDsnManager(), so they describe
            // the same context.
            AstDSNDefinitions.DsnKind source = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            // With a negative input, GUI and batch sources skip DropTableCache when the fallback index is 0
            // or 1. For example, cacheIdx -1 with GUI source and fallback 1 returns here. The same
            // input with fallback 2 reaches DropTableCache with 2.
            if ((source == AstDSNDefinitions.DsnKind.SOURCE_GUI ||
                source == AstDSNDefinitions.DsnKind.SOURCE_BATCH) && index < 2) {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.T_UNITOFSECTIONMOD, index);
    }
    /// <summary>
    /// Reads the first four bytes of the structure as an int and returns them.
    /// WriteSectionModulusKey writes that same offset-0 slot, so the two stay paired on one layout.
    /// </summary>
    internal unsafe static int ReadSectionModulusKey(StructUnitOfSectionModulus* structure) {
        return *(int*)structure;
    }
    /// <summary>
    /// Copies the int at key into offset 0 of structure, the slot ReadSectionModulusKey reads back.
    /// Both pointers are dereferenced, so neither may be null.
    /// </summary>
    internal unsafe static void WriteSectionModulusKey(int* key, StructUnitOfSectionModulus* structure) {
        *(int*)structure = *key;
    }
    /// <summary>
    /// When both pointers are non-null, the result is berl's result on them viewed as int pointers.
    /// If either one is null, or both are, it returns -1 without calling berl.
    /// </summary>
    internal unsafe static int CompareSectionModulusKeys(void* x1, void* x2) {
        if (x1 != null && x2 != null) {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Forwards pBasisUnitKey and retval to azxk and returns its result unchanged; FindVolumeRecord
    /// does the same for the volume table.
    /// </summary>
    internal unsafe static int FindSectionModulusRecord(int pBasisUnitKey, AstStringArray* retval) {
        return azxk(pBasisUnitKey, retval);
    }
    /// <summary>
    /// Returns 0 without reading or writing block, row or result. ReadSectionModulusRowAt and
    /// DescribeSectionModulusColumns below likewise return 0 and leave their arguments untouched.
    /// </summary>
    internal unsafe static int ReadSectionModulusRow(SizedBlock095* block, RowBuffer* row, StructUnitOfSectionModulus* result) {
        return 0;
    }
    internal unsafe static int ReadSectionModulusRowAt(SizedBlock095* block, int idx, RowBuffer* row) {
        return 0;
    }
    internal unsafe static int DescribeSectionModulusColumns(SizedBlock095* block, ColumnSet* columns) {
        return 0;
    }
    /// <summary>
    /// Returns 1 for any block. HasSectionModulusRow and HasSectionModulusColumn return 1 for any
    /// index, and none of the three reads its arguments.
    /// </summary>
    internal unsafe static int IsSectionModulusOpen(NativeBlock1033* block) {
        return 1;
    }
    internal unsafe static int HasSectionModulusRow(NativeBlock1033* block, int idx) {
        return 1;
    }
    internal unsafe static int HasSectionModulusColumn(NativeBlock1033* block, int idx) {
        return 1;
    }
    /// <summary>
    /// Returns 0 and does not store element anywhere in block.
    /// </summary>
    internal unsafe static int InsertSectionModulusRow(NativeBlock1033* block, StructUnitOfSectionModulus* element) {
        return 0;
    }
    /// <summary>
    /// Like the other marshal pass-throughs, hands back value and ignores other.
    /// </summary>
    internal unsafe static StructUnitOfStressMarshal* PassStressMarshal(StructUnitOfStressMarshal* value, StructUnitOfStressMarshal* other) {
        return value;
    }
    internal unsafe static StructUnitOfStressMarshal* ForwardStressMarshal(StructUnitOfStressMarshal* value, StructUnitOfStressMarshal* other) {
        return value;
    }
    /// <summary>
    /// Same rule as ValidateSectionModulusIndex. Only a negative index with a GUI or batch source
    /// and a fallback below 2 returns early; everything else goes to DropTableCache for T_UNITOFSTRESS.
    /// </summary>
    internal unsafe static void ValidateStressIndex(int cacheIdx) {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            AstDSNDefinitions.DsnKind source = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((source == AstDSNDefinitions.DsnKind.SOURCE_GUI ||
                source == AstDSNDefinitions.DsnKind.SOURCE_BATCH) && index < 2) {
                return;
            }
        }
        // For example, cacheIdx 4 skips the DSN lookup and drops T_UNITOFSTRESS at 4. cacheIdx -1
        // under a source other than GUI or batch drops it at the fallback index, even when that
        // index is 0.
        DropTableCache(ASRepositoryProxyMan.eTables.T_UNITOFSTRESS, index);
    }
    /// <summary>
    /// Same offset-0 int key layout as ReadSectionModulusKey, applied to StructUnitOfStress.
    /// </summary>
    internal unsafe static int ReadStressKey(StructUnitOfStress* structure) {
        return *(int*)structure;
    }
    internal unsafe static void WriteStressKey(int* key, StructUnitOfStress* structure) {
        *(int*)structure = *key;
    }
    /// <summary>
    /// Same null rule as CompareSectionModulusKeys: -1 when any argument is null, otherwise berl's
    /// result.
    /// </summary>
    internal unsafe static int CompareStressKeys(void* x1, void* x2) {
        if (x1 != null && x2 != null) {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// The stress row readers and the column describer return 0 and leave block, row and result as
    /// they were.
    /// </summary>
    internal unsafe static int ReadStressRow(SizedBlock096* block, RowBuffer* row, StructUnitOfStress* result) {
        return 0;
    }
    internal unsafe static int ReadStressRowAt(SizedBlock096* block, int idx, RowBuffer* row) {
        return 0;
    }
    internal unsafe static int DescribeStressColumns(SizedBlock096* block, ColumnSet* columns) {
        return 0;
    }
    /// <summary>
    /// The stress open, row and column checks each return 1 whatever block or index they get.
    /// </summary>
    internal unsafe static int IsStressOpen(NativeBlock1044* block) {
        return 1;
    }
    internal unsafe static int HasStressRow(NativeBlock1044* block, int idx) {
        return 1;
    }
    internal unsafe static int HasStressColumn(NativeBlock1044* block, int idx) {
        return 1;
    }
    internal unsafe static int InsertStressRow(NativeBlock1044* block, StructUnitOfStress* element) {
        return 0;
    }
    /// <summary>
    /// Pass and Forward for the volume marshal type both return value and ignore other.
    /// </summary>
    internal unsafe static StructUnitOfVolumeMarshal* PassVolumeMarshal(StructUnitOfVolumeMarshal* value, StructUnitOfVolumeMarshal* other) {
        return value;
    }
    internal unsafe static StructUnitOfVolumeMarshal* ForwardVolumeMarshal(StructUnitOfVolumeMarshal* value, StructUnitOfVolumeMarshal* other) {
        return value;
    }
    /// <summary>
    /// Same rule as ValidateSectionModulusIndex for T_UNITOFVOLUME. For example, cacheIdx -2 under
    /// a batch source with fallback 0 returns without dropping anything, while cacheIdx 0 drops
    /// index 0 directly.
    /// </summary>
    internal unsafe static void ValidateVolumeIndex(int cacheIdx) {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            AstDSNDefinitions.DsnKind source = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((source == AstDSNDefinitions.DsnKind.SOURCE_GUI ||
                source == AstDSNDefinitions.DsnKind.SOURCE_BATCH) && index < 2) {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.T_UNITOFVOLUME, index);
    }
    /// <summary>
    /// The volume key is the structure's leading int, written back by WriteVolumeKey at the same
    /// offset.
    /// </summary>
    internal unsafe static int ReadVolumeKey(StructUnitOfVolume* structure) {
        return *(int*)structure;
    }
    internal unsafe static void WriteVolumeKey(int* key, StructUnitOfVolume* structure) {
        *(int*)structure = *key;
    }
    /// <summary>
    /// Any null argument yields -1; otherwise the two int keys are ordered by berl.
    /// </summary>
    internal unsafe static int CompareVolumeKeys(void* x1, void* x2) {
        if (x1 != null && x2 != null) {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    internal unsafe static int FindVolumeRecord(int pBasisUnitKey, AstStringArray* retval) {
        return azxk(pBasisUnitKey, retval);
    }
    /// <summary>
    /// The volume row, row-at and column methods return 0 without touching their arguments, and the
    /// open/has checks return 1.
    /// </summary>
    internal unsafe static int ReadVolumeRow(SizedBlock097* block, RowBuffer* row, StructUnitOfVolume* result) {
        return 0;
    }
    internal unsafe static int ReadVolumeRowAt(SizedBlock097* block, int idx, RowBuffer* row) {
        return 0;
    }
    internal unsafe static int DescribeVolumeColumns(SizedBlock097* block, ColumnSet* columns) {
        return 0;
    }
    internal unsafe static int IsVolumeOpen(NativeBlock1054* block) {
        return 1;
    }
    internal unsafe static int HasVolumeRow(NativeBlock1054* block, int idx) {
        return 1;
    }
    internal unsafe static int HasVolumeColumn(NativeBlock1054* block, int idx) {
        return 1;
    }
    internal unsafe static int InsertVolumeRow(NativeBlock1054* block, StructUnitOfVolume* element) {
        return 0;
    }
    /// <summary>
    /// Both weight marshal helpers return their first argument unchanged.
    /// </summary>
    internal unsafe static StructUnitOfWeightMarshal* PassWeightMarshal(StructUnitOfWeightMarshal* value, StructUnitOfWeightMarshal* other) {
        return value;
    }
    internal unsafe static StructUnitOfWeightMarshal* ForwardWeightMarshal(StructUnitOfWeightMarshal* value, StructUnitOfWeightMarshal* other) {
        return value;
    }
    /// <summary>
    /// Negative cacheIdx takes the DSN fallback. With a GUI or batch source, a fallback of 0 or 1
    /// ends the call; any other case drops T_UNITOFWEIGHT at the resulting index.
    /// </summary>
    internal unsafe static void ValidateWeightIndex(int cacheIdx) {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            AstDSNDefinitions.DsnKind source = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((source == AstDSNDefinitions.DsnKind.SOURCE_GUI ||
                source == AstDSNDefinitions.DsnKind.SOURCE_BATCH) && index < 2) {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.T_UNITOFWEIGHT, index);
    }
    /// <summary>
    /// Reads the weight record's key from its first int, the slot WriteWeightKey fills.
    /// </summary>
    internal unsafe static int ReadWeightKey(StructUnitOfWeight* structure) {
        return *(int*)structure;
    }
    internal unsafe static void WriteWeightKey(int* key, StructUnitOfWeight* structure) {
        *(int*)structure = *key;
    }
    /// <summary>
    /// Null on either side gives -1; otherwise berl decides.
    /// </summary>
    internal unsafe static int CompareWeightKeys(void* x1, void* x2) {
        if (x1 != null && x2 != null) {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// The weight row and column methods return 0, and IsWeightOpen, HasWeightRow and
    /// HasWeightColumn return 1, none reading block.
    /// </summary>
    internal unsafe static int ReadWeightRow(SizedBlock098* block, RowBuffer* row, StructUnitOfWeight* result) {
        return 0;
    }
    internal unsafe static int ReadWeightRowAt(SizedBlock098* block, int idx, RowBuffer* row) {
        return 0;
    }
    internal unsafe static int DescribeWeightColumns(SizedBlock098* block, ColumnSet* columns) {
        return 0;
    }
    internal unsafe static int IsWeightOpen(NativeBlock1063* block) {
        return 1;
    }
    internal unsafe static int HasWeightRow(NativeBlock1063* block, int idx) {
        return 1;
    }
    internal unsafe static int HasWeightColumn(NativeBlock1063* block, int idx) {
        return 1;
    }
    internal unsafe static int InsertWeightRow(NativeBlock1063* block, StructUnitOfWeight* element) {
        return 0;
    }
    internal unsafe static StructUnitOfWeightPerDistanceMarshal* PassWeightPerDistanceMarshal(StructUnitOfWeightPerDistanceMarshal* value, StructUnitOfWeightPerDistanceMarshal* other) {
        return value;
    }
    internal unsafe static StructUnitOfWeightPerDistanceMarshal* ForwardWeightPerDistanceMarshal(StructUnitOfWeightPerDistanceMarshal* value, StructUnitOfWeightPerDistanceMarshal* other) {
        return value;
    }
    /// <summary>
    /// Same fallback rule, acting on T_UNITOFWEIGHTPERDISTANCE. Example: cacheIdx -5 with a GUI
    /// source and fallback 3 drops the cache at 3, not at -5.
    /// </summary>
    internal unsafe static void ValidateWeightPerDistanceIndex(int cacheIdx) {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            AstDSNDefinitions.DsnKind source = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((source == AstDSNDefinitions.DsnKind.SOURCE_GUI ||
                source == AstDSNDefinitions.DsnKind.SOURCE_BATCH) && index < 2) {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.T_UNITOFWEIGHTPERDISTANCE, index);
    }
    /// <summary>
    /// Offset-0 int key, paired with WriteWeightPerDistanceKey.
    /// </summary>
    internal unsafe static int ReadWeightPerDistanceKey(StructUnitOfWeightPerDistance* structure) {
        return *(int*)structure;
    }
    internal unsafe static void WriteWeightPerDistanceKey(int* key, StructUnitOfWeightPerDistance* structure) {
        *(int*)structure = *key;
    }
    /// <summary>
    /// Returns -1 for a null pointer, else berl's ordering of the two int keys.
    /// </summary>
    internal unsafe static int CompareWeightPerDistanceKeys(void* x1, void* x2) {
        if (x1 != null && x2 != null) {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// The weight-per-distance row and column methods return constants (0 for reads and inserts, 1
    /// for checks) regardless of arguments.
    /// </summary>
    internal unsafe static int ReadWeightPerDistanceRow(SizedBlock099* block, RowBuffer* row, StructUnitOfWeightPerDistance* result) {
        return 0;
    }
    internal unsafe static int ReadWeightPerDistanceRowAt(SizedBlock099* block, int idx, RowBuffer* row) {
        return 0;
    }
    internal unsafe static int DescribeWeightPerDistanceColumns(SizedBlock099* block, ColumnSet* columns) {
        return 0;
    }
    internal unsafe static int IsWeightPerDistanceOpen(NativeBlock1074* block) {
        return 1;
    }
    internal unsafe static int HasWeightPerDistanceRow(NativeBlock1074* block, int idx) {
        return 1;
    }
    internal unsafe static int HasWeightPerDistanceColumn(NativeBlock1074* block, int idx) {
        return 1;
    }
    internal unsafe static int InsertWeightPerDistanceRow(NativeBlock1074* block, StructUnitOfWeightPerDistance* element) {
        return 0;
    }
    internal unsafe static StructUnitPrecisionMarshal* PassPrecisionMarshal(StructUnitPrecisionMarshal* value, StructUnitPrecisionMarshal* other) {
        return value;
    }
    internal unsafe static StructUnitPrecisionMarshal* ForwardPrecisionMarshal(StructUnitPrecisionMarshal* value, StructUnitPrecisionMarshal* other) {
        return value;
    }
    /// <summary>
    /// Drops T_UNITPRECISION under the same negative-index fallback and GUI/batch early return as
    /// the other Validate…Index methods.
    /// </summary>
    internal unsafe static void ValidatePrecisionIndex(int cacheIdx) {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            AstDSNDefinitions.DsnKind source = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((source == AstDSNDefinitions.DsnKind.SOURCE_GUI ||
                source == AstDSNDefinitions.DsnKind.SOURCE_BATCH) && index < 2) {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.T_UNITPRECISION, index);
    }
    /// <summary>
    /// The precision key is the leading int of StructUnitPrecision, the same slot
    /// SearchPrecisionKeys reads from search_struct.
    /// </summary>
    internal unsafe static int ReadPrecisionKey(StructUnitPrecision* structure) {
        return *(int*)structure;
    }
    internal unsafe static void WritePrecisionKey(int* key, StructUnitPrecision* structure) {
        *(int*)structure = *key;
    }
    /// <summary>
    /// Null on either side gives -1, otherwise berl's result.
    /// </summary>
    internal unsafe static int ComparePrecisionKeys(void* x1, void* x2) {
        if (x1 != null && x2 != null) {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Compares the two leading ints directly rather than through berl. Equal gives 0, a larger
    /// search value gives 1, and a smaller one or any null pointer gives -1. Example: search 7
    /// against a structure key of 4 gives 1, and 4 against 7 gives -1.
    /// </summary>
    internal unsafe static int SearchPrecisionKeys(void* search_idx, void* search_struct) {
        if (search_idx != null && search_struct != null) {
            int structIdx;
            int searchIdx = *(int*)search_idx;
            structIdx = *(int*)search_struct;
            if (searchIdx == structIdx) {
                return 0;
            }
            if (searchIdx > structIdx) {
                return 1;
            }
        }
        return -1;
    }
    /// <summary>
    /// The precision row and column methods return 0, and the open/has checks return 1, without
    /// reading block.
    /// </summary>
    internal unsafe static int ReadPrecisionRow(SizedBlock100* block, RowBuffer* row, StructUnitPrecision* result) {
        return 0;
    }
    internal unsafe static int ReadPrecisionRowAt(SizedBlock100* block, int idx, RowBuffer* row) {
        return 0;
    }
    internal unsafe static int DescribePrecisionColumns(SizedBlock100* block, ColumnSet* columns) {
        return 0;
    }
    internal unsafe static int IsPrecisionOpen(NativeBlock1083* block) {
        return 1;
    }
    internal unsafe static int HasPrecisionRow(NativeBlock1083* block, int idx) {
        return 1;
    }
    internal unsafe static int HasPrecisionColumn(NativeBlock1083* block, int idx) {
        return 1;
    }
    internal unsafe static int InsertPrecisionRow(NativeBlock1083* block, StructUnitPrecision* element) {
        return 0;
    }
    internal unsafe static void ResetUnitTypeCursor(UnitTypeCursor* cursor) {
    }
    internal unsafe static void delete(void* pointer, void* place, w.__clr_placement_new_t tag) {
    }
    /// <summary>
    /// Same rule as the other Validate…Index methods, for T_UNITTYPE: a non-negative cacheIdx is
    /// used directly, a negative one is replaced by the DSN index, and a GUI or batch source with
    /// that index below 2 returns early.
    /// </summary>
    internal unsafe static void ValidateUnitTypeIndex(int cacheIdx) {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            AstDSNDefinitions.DsnKind source = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((source == AstDSNDefinitions.DsnKind.SOURCE_GUI ||
                source == AstDSNDefinitions.DsnKind.SOURCE_BATCH) && index < 2) {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.T_UNITTYPE, index);
    }
    /// <summary>
    /// Unit type key at offset 0, written by WriteUnitTypeKey.
    /// </summary>
    internal unsafe static int ReadUnitTypeKey(StructUnitType* structure) {
        return *(int*)structure;
    }
    internal unsafe static void WriteUnitTypeKey(int* key, StructUnitType* structure) {
        *(int*)structure = *key;
    }
    /// <summary>
    /// -1 for a null argument, otherwise berl's result.
    /// </summary>
    internal unsafe static int CompareUnitTypeKeys(void* x1, void* x2) {
        if (x1 != null && x2 != null) {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// The unit type row, column and insert methods return 0, and the three checks return 1,
    /// whatever they are given.
    /// </summary>
    internal unsafe static int ReadUnitTypeRow(SizedBlock101* block, RowBuffer* row, StructUnitType* result) {
        return 0;
    }
    internal unsafe static int ReadUnitTypeRowAt(SizedBlock101* block, int idx, RowBuffer* row) {
        return 0;
    }
    internal unsafe static int DescribeUnitTypeColumns(SizedBlock101* block, ColumnSet* columns) {
        return 0;
    }
    internal unsafe static int IsUnitTypeOpen(NativeBlock1094* block) {
        return 1;
    }
    internal unsafe static int HasUnitTypeRow(NativeBlock1094* block, int idx) {
        return 1;
    }
    internal unsafe static int HasUnitTypeColumn(NativeBlock1094* block, int idx) {
        return 1;
    }
    internal unsafe static int InsertUnitTypeRow(NativeBlock1094* block, StructUnitType* element) {
        return 0;
    }
    /// <summary>
    /// Both valid-combinations marshal helpers return value and leave other unread.
    /// </summary>
    internal unsafe static StructValidCombinationsMarshal* PassValidCombinationsMarshal(StructValidCombinationsMarshal* value, StructValidCombinationsMarshal* other) {
        return value;
    }
    internal unsafe static StructValidCombinationsMarshal* ForwardValidCombinationsMarshal(StructValidCombinationsMarshal* value, StructValidCombinationsMarshal* other) {
        return value;
    }
    internal unsafe static StructWeldSeamBasicMarshal* PassWeldSeamBasicMarshal(StructWeldSeamBasicMarshal* value, StructWeldSeamBasicMarshal* other) {
        return value;
    }
    internal unsafe static StructWeldSeamBasicMarshal* ForwardWeldSeamBasicMarshal(StructWeldSeamBasicMarshal* value, StructWeldSeamBasicMarshal* other) {
        return value;
    }
    /// <summary>
    /// Drops T_WELDSEAMBASIC using the shared fallback: e.g. cacheIdx -1 with a batch source and
    /// fallback 1 returns early, while fallback 2 drops index 2.
    /// </summary>
    internal unsafe static void ValidateWeldSeamBasicIndex(int cacheIdx) {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            AstDSNDefinitions.DsnKind source = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((source == AstDSNDefinitions.DsnKind.SOURCE_GUI ||
                source == AstDSNDefinitions.DsnKind.SOURCE_BATCH) && index < 2) {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.T_WELDSEAMBASIC, index);
    }
    /// <summary>
    /// Basic weld seam key is the leading int of the structure.
    /// </summary>
    internal unsafe static int ReadWeldSeamBasicKey(StructWeldSeamBasic* structure) {
        return *(int*)structure;
    }
    internal unsafe static void WriteWeldSeamBasicKey(int* key, StructWeldSeamBasic* structure) {
        *(int*)structure = *key;
    }
    /// <summary>
    /// Returns -1 on any null, otherwise compares the int keys through berl.
    /// </summary>
    internal unsafe static int CompareWeldSeamBasicKeys(void* x1, void* x2) {
        if (x1 != null && x2 != null) {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// Row and column methods for the basic weld seam table return 0, and its checks return 1, with
    /// no reads of block.
    /// </summary>
    internal unsafe static int ReadWeldSeamBasicRow(SizedBlock103* block, RowBuffer* row, StructWeldSeamBasic* result) {
        return 0;
    }
    internal unsafe static int ReadWeldSeamBasicRowAt(SizedBlock103* block, int idx, RowBuffer* row) {
        return 0;
    }
    internal unsafe static int DescribeWeldSeamBasicColumns(SizedBlock103* block, ColumnSet* columns) {
        return 0;
    }
    internal unsafe static int IsWeldSeamBasicOpen(NativeBlock1114* block) {
        return 1;
    }
    internal unsafe static int HasWeldSeamBasicRow(NativeBlock1114* block, int idx) {
        return 1;
    }
    internal unsafe static int HasWeldSeamBasicColumn(NativeBlock1114* block, int idx) {
        return 1;
    }
    internal unsafe static int InsertWeldSeamBasicRow(NativeBlock1114* block, StructWeldSeamBasic* element) {
        return 0;
    }
    internal unsafe static StructWeldSeamMarshal* PassWeldSeamMarshal(StructWeldSeamMarshal* value, StructWeldSeamMarshal* other) {
        return value;
    }
    internal unsafe static StructWeldSeamMarshal* ForwardWeldSeamMarshal(StructWeldSeamMarshal* value, StructWeldSeamMarshal* other) {
        return value;
    }
    /// <summary>
    /// Same negative-index fallback and GUI/batch early exit, acting on T_WELDSEAM.
    /// </summary>
    internal unsafe static void ValidateWeldSeamIndex(int cacheIdx) {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            AstDSNDefinitions.DsnKind source = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((source == AstDSNDefinitions.DsnKind.SOURCE_GUI ||
                source == AstDSNDefinitions.DsnKind.SOURCE_BATCH) && index < 2) {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.T_WELDSEAM, index);
    }
    /// <summary>
    /// The weld seam key is read from offset 0 and written there by WriteWeldSeamKey.
    /// </summary>
    internal unsafe static int ReadWeldSeamKey(StructWeldSeam* structure) {
        return *(int*)structure;
    }
    internal unsafe static void WriteWeldSeamKey(int* key, StructWeldSeam* structure) {
        *(int*)structure = *key;
    }
    /// <summary>
    /// Null on either side gives -1; otherwise berl orders the keys.
    /// </summary>
    internal unsafe static int CompareWeldSeamKeys(void* x1, void* x2) {
        if (x1 != null && x2 != null) {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// The weld seam row and column methods return fixed values (0, or 1 for the checks) whatever
    /// their arguments.
    /// </summary>
    internal unsafe static int ReadWeldSeamRow(SizedBlock102* block, RowBuffer* row, StructWeldSeam* result) {
        return 0;
    }
    internal unsafe static int ReadWeldSeamRowAt(SizedBlock102* block, int idx, RowBuffer* row) {
        return 0;
    }
    internal unsafe static int DescribeWeldSeamColumns(SizedBlock102* block, ColumnSet* columns) {
        return 0;
    }
    internal unsafe static int IsWeldSeamOpen(NativeBlock1104* block) {
        return 1;
    }
    internal unsafe static int HasWeldSeamRow(NativeBlock1104* block, int idx) {
        return 1;
    }
    internal unsafe static int HasWeldSeamColumn(NativeBlock1104* block, int idx) {
        return 1;
    }
    internal unsafe static int InsertWeldSeamRow(NativeBlock1104* block, StructWeldSeam* element) {
        return 0;
    }
    internal unsafe static StructWeldSeamTextMarshal* PassWeldSeamTextMarshal(StructWeldSeamTextMarshal* value, StructWeldSeamTextMarshal* other) {
        return value;
    }
    internal unsafe static StructWeldSeamTextMarshal* ForwardWeldSeamTextMarshal(StructWeldSeamTextMarshal* value, StructWeldSeamTextMarshal* other) {
        return value;
    }
    /// <summary>
    /// Drops T_WELDSEAMTEXT under the shared rule: a negative index becomes the DSN index, and a
    /// GUI or batch source with that index under 2 skips the drop.
    /// </summary>
    internal unsafe static void ValidateWeldSeamTextIndex(int cacheIdx) {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            AstDSNDefinitions.DsnKind source = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((source == AstDSNDefinitions.DsnKind.SOURCE_GUI ||
                source == AstDSNDefinitions.DsnKind.SOURCE_BATCH) && index < 2) {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.T_WELDSEAMTEXT, index);
    }
    /// <summary>
    /// This table keys on text, not an int. The structure's start is handed to bala as an
    /// AstString* together with key, so the text key is taken to sit at offset 0.
    /// </summary>
    internal unsafe static void WriteWeldSeamTextKey(AstString* key, StructWeldSeamText* structure) {
        bala((AstString*)structure, key);
    }
    /// <summary>
    /// Orders two AstString keys through compareValues. Either pointer being null gives -1 without
    /// calling it.
    /// </summary>
    internal unsafe static int CompareWeldSeamTextKeys(void* x1, void* x2) {
        if (x1 != null && x2 != null) {
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }
    /// <summary>
    /// The weld seam text row and column methods return 0, and its checks return 1, none touching
    /// block.
    /// </summary>
    internal unsafe static int ReadWeldSeamTextRow(SizedBlock1042* block, RowBuffer* row, StructWeldSeamText* result) {
        return 0;
    }
    internal unsafe static int ReadWeldSeamTextRowAt(SizedBlock1042* block, int idx, RowBuffer* row) {
        return 0;
    }
    internal unsafe static int DescribeWeldSeamTextColumns(SizedBlock1042* block, ColumnSet* columns) {
        return 0;
    }
    internal unsafe static int IsWeldSeamTextOpen(NativeBlock1124* block) {
        return 1;
    }
    internal unsafe static int HasWeldSeamTextRow(NativeBlock1124* block, int idx) {
        return 1;
    }
    internal unsafe static int HasWeldSeamTextColumn(NativeBlock1124* block, int idx) {
        return 1;
    }
    internal unsafe static int InsertWeldSeamTextRow(NativeBlock1124* block, StructWeldSeamText* element) {
        return 0;
    }
    internal unsafe static StructWizardControlMarshal* PassWizardControlMarshal(StructWizardControlMarshal* value, StructWizardControlMarshal* other) {
        return value;
    }
    internal unsafe static StructWizardControlMarshal* ForwardWizardControlMarshal(StructWizardControlMarshal* value, StructWizardControlMarshal* other) {
        return value;
    }
    /// <summary>
    /// Drops T_WIZARDCONTROL using the same negative-index fallback and GUI/batch early return.
    /// </summary>
    internal unsafe static void ValidateWizardControlIndex(int cacheIdx) {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            AstDSNDefinitions.DsnKind source = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((source == AstDSNDefinitions.DsnKind.SOURCE_GUI ||
                source == AstDSNDefinitions.DsnKind.SOURCE_BATCH) && index < 2) {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.T_WIZARDCONTROL, index);
    }
    /// <summary>
    /// Wizard control key is the record's first int, paired with WriteWizardControlKey.
    /// </summary>
    internal unsafe static int ReadWizardControlKey(StructWizardControl* structure) {
        return *(int*)structure;
    }
    internal unsafe static void WriteWizardControlKey(int* key, StructWizardControl* structure) {
        *(int*)structure = *key;
    }
    /// <summary>
    /// -1 when either pointer is null, otherwise berl's result on the int keys.
    /// </summary>
    internal unsafe static int CompareWizardControlKeys(void* x1, void* x2) {
        if (x1 != null && x2 != null) {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// The wizard control row and column methods return 0, and the checks return 1, regardless of
    /// block and index.
    /// </summary>
    internal unsafe static int ReadWizardControlRow(SizedBlock1052* block, RowBuffer* row, StructWizardControl* result) {
        return 0;
    }
    internal unsafe static int ReadWizardControlRowAt(SizedBlock1052* block, int idx, RowBuffer* row) {
        return 0;
    }
    internal unsafe static int DescribeWizardControlColumns(SizedBlock1052* block, ColumnSet* columns) {
        return 0;
    }
    internal unsafe static int IsWizardControlOpen(NativeBlock1134* block) {
        return 1;
    }
    internal unsafe static int HasWizardControlRow(NativeBlock1134* block, int idx) {
        return 1;
    }
    internal unsafe static int HasWizardControlColumn(NativeBlock1134* block, int idx) {
        return 1;
    }
    internal unsafe static int InsertWizardControlRow(NativeBlock1134* block, StructWizardControl* element) {
        return 0;
    }
    internal unsafe static StructWizardStepsMarshal* PassWizardStepsMarshal(StructWizardStepsMarshal* value, StructWizardStepsMarshal* other) {
        return value;
    }
    internal unsafe static StructWizardStepsMarshal* ForwardWizardStepsMarshal(StructWizardStepsMarshal* value, StructWizardStepsMarshal* other) {
        return value;
    }
    /// <summary>
    /// Drops T_WIZARDSTEPS under the same rule. For example, cacheIdx 6 drops index 6 directly, and
    /// cacheIdx -1 with a GUI source and fallback 0 returns early.
    /// </summary>
    internal unsafe static void ValidateWizardStepsIndex(int cacheIdx) {
        int index = cacheIdx;
        if (cacheIdx < 0) {
            AstDSNDefinitions.DsnKind source = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((source == AstDSNDefinitions.DsnKind.SOURCE_GUI ||
                source == AstDSNDefinitions.DsnKind.SOURCE_BATCH) && index < 2) {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.T_WIZARDSTEPS, index);
    }
    /// <summary>
    /// Wizard steps key is the structure's leading int, the slot WriteWizardStepsKey writes.
    /// </summary>
    internal unsafe static int ReadWizardStepsKey(StructWizardSteps* structure) {
        return *(int*)structure;
    }
    internal unsafe static void WriteWizardStepsKey(int* key, StructWizardSteps* structure) {
        *(int*)structure = *key;
    }
    /// <summary>
    /// A null argument gives -1; otherwise berl orders the keys.
    /// </summary>
    internal unsafe static int CompareWizardStepsKeys(void* x1, void* x2) {
        if (x1 != null && x2 != null) {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
    /// <summary>
    /// The wizard steps row and column methods return 0, and its checks return 1, with no reads of
    /// their arguments.
    /// </summary>
    internal unsafe static int ReadWizardStepsRow(SizedBlock1062* block, RowBuffer* row, StructWizardSteps* result) {
        return 0;
    }
    internal unsafe static int ReadWizardStepsRowAt(SizedBlock1062* block, int idx, RowBuffer* row) {
        return 0;
    }
    internal unsafe static int DescribeWizardStepsColumns(SizedBlock1062* block, ColumnSet* columns) {
        return 0;
    }
    internal unsafe static int IsWizardStepsOpen(NativeBlock1144* block) {
        return 1;
    }
    internal unsafe static int HasWizardStepsRow(NativeBlock1144* block, int idx) {
        return 1;
    }
    internal unsafe static int HasWizardStepsColumn(NativeBlock1144* block, int idx) {
        return 1;
    }
    internal unsafe static int InsertWizardStepsRow(NativeBlock1144* block, StructWizardSteps* element) {
        return 0;
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static ValueType GetStoredHandleValue() {
        // acnf of 0 means no handle is stored. Otherwise its value becomes the IntPtr for
        // GCHandle.FromIntPtr, and the handle is returned boxed as a ValueType, so callers get
        // either null or a boxed GCHandle.
        if (acnf != 0) {
            IntPtr ptr = new IntPtr((long)acnf);
            return GCHandle.FromIntPtr(ptr);
        }
        return null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void ResetStoredHandle(object value) {
        // Zeroes acnf before baiv runs with the new value, so GetStoredHandleValue returns null
        // from here on unless acnf is written again.
        acnf = 0uL;
        baiv(value);
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    [SecurityCritical]
    internal static bool IsHandleAllocated() {
        int result;
        // Allocation is judged only by whether baiw() returns a non-null object. The int-to-byte
        // step maps it to false or true.
        if (baiw() == null) {
            result = 0;
        }
        else {
            result = 1;
        }
        return (byte)result != 0;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterHandleScope() {
        // Sets the scope up lazily: when nothing is allocated, a fresh object goes to
        // ResetStoredHandle and the counter restarts at 0, so the increment below makes it 1.
        // Example: the first Enter leaves acng at 1, and a nested Enter leaves it at 2.
        if (!IsHandleAllocated()) {
            ResetStoredHandle(new object());
            acng = 0;
        }
        acng++;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitHandleScope() {
        // Each Exit undoes one Enter. Only the call that brings acng to 0 runs baix: after two
        // Enters, the first Exit leaves 1 and the second triggers baix.
        acng--;
        if (acng == 0) {
            baix();
        }
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void LockHandleScope() {
        // Locks the monitor of the object from baiw(), so a scope must already be entered.
        // Monitor.Enter throws ArgumentNullException on null, and UnlockHandleScope must follow on
        // the same thread.
        Monitor.Enter(baiw());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void UnlockHandleScope() {
        // Monitor.Exit throws SynchronizationLockException if the current thread does not hold the
        // lock on baiw()'s object.
        Monitor.Exit(baiw());
    }

    [return: MarshalAs(UnmanagedType.U1)]
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static bool TryLockHandle() {
        // Locks only when a handle is allocated. A true result means a matching TryUnlockHandle or
        // UnlockHandleScope is owed.
        bool result = false;
        if (IsHandleAllocated()) {
            LockHandleScope();
            result = true;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static bool TryUnlockHandle() {
        // Unlocks only when a handle is allocated, and reports whether it did so.
        bool result = false;
        if (IsHandleAllocated()) {
            UnlockHandleScope();
            result = true;
        }
        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool BeginHandleScope() {
        // EnterHandleScope increments acng whatever this returns, so each BeginHandleScope needs
        // one EndHandleScope even when the result is false.
        EnterHandleScope();
        return IsHandleAllocated();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EndHandleScope() {
        // Undoes one BeginHandleScope; the last one brings acng to 0 and runs baix.
        ExitHandleScope();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static int _initatexit_m() {
        // Returns 1 only when BeginHandleScope reports an allocated handle. Otherwise it returns 0
        // and leaves the begin, end and size fields as they were.
        bool flag = true;
        int result = 0;
        // On success the table is 256 bytes, taken to hold 32 pointer-sized slots on a 64-bit
        // build (256 / 8 = 32). That figure is the size recorded in __exit_list_size_m. Begin and end start
        // equal, meaning the list is empty, and the pointer is stored encoded.
        if (BeginHandleScope() == flag) {
            IntPtr hglobal = Marshal.AllocHGlobal(256);
            __onexitbegin_m = (delegate*<void>*)EncodePointer(hglobal.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size_m = 32uL;
            result = 1;
        }
        return result;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain() {
        bool flag = true;
        // Unlike _initatexit_m, this returns 1 whether or not the scope began; when it does not,
        // the app-domain list fields are not written. On success it uses the same 256-byte,
        // 32-slot, empty-list layout.
        if (BeginHandleScope() == flag) {
            IntPtr hglobal = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(hglobal.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32uL;
        }
        return 1;
    }

    internal static void ThrowNestedLoadFailure(Exception innerException, Exception nestedException) {
        // Throws every time, keeping innerException as the primary cause and nestedException as
        // the failure that came after it.
        throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void baji(string errorMessage) {
        // Both baji overloads throw ModuleLoadException with errorMessage; the second keeps
        // innerException as the cause.
        throw new ModuleLoadException(errorMessage);
    }

    internal static void baji(string errorMessage, Exception innerException) {
        throw new ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterUnloadHandler(EventHandler handler) {
        // Adds handler to ModuleUninitializer._ModuleUninitializer; FailUnloadRegistration uses
        // this to attach OnModuleUnloading.
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code() {
        // Reads __scrt_native_dllmain_reason: values 0 and 1 give false, and any other value, such
        // as 2, gives true.
        uint num = __scrt_native_dllmain_reason;
        switch (num) {
            case 0u:
            case 1u:
                return false;
        }
        return true;
    }

    [SecuritySafeCritical]
    internal unsafe static int KeepCookieAlive(void* cookie) {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeStartupPending() {
        int result;
        // True when either branch holds: bajo() with acnp false, or bajp() with acnv false and the
        // native startup state still uninitialized. For example, once RunExitCallbacks has cleared
        // acnp, a true bajo() makes this return true again.
        if ((bajo() && !acnp) || (bajp() && !acnv && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized)) {
            result = 1;
        }
        else {
            result = 0;
        }
        return (byte)result != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeInitialized() {
        return acnn;
    }

    internal static void ClearExitFlag() {
        // With acnr at 0, OnModuleUnloading returns without running any exit work.
        acnr = 0;
    }

    internal static void ClearUnloadFlag() {
        // Reopens the acni gate, so the next OnModuleUnloading call with acnr nonzero can run the
        // exit path again.
        acni = 0;
    }

    internal static void ClearReentrancyFlag() {
        acnt = false;
    }

    internal static void ResetUnloadProgress() {
        // Each of the four Reset…Progress methods puts one progress field back to
        // Progress.NotStarted and changes nothing else.
        acnu = Progress.NotStarted;
    }

    internal static void ResetInitProgress() {
        acnk = Progress.NotStarted;
    }

    internal static void ResetRegisterProgress() {
        acnw = Progress.NotStarted;
    }

    internal static void ResetCleanupProgress() {
        acnm = Progress.NotStarted;
    }

    [SecuritySafeCritical]
    internal unsafe static void FailAppDomainInit(LanguageSupport* support) {
        // Hands support, viewed as a BooleanHolder*, and the message to bakq, then calls bajs.
        // Through the cast both calls see the same memory as support.
        bakq((BooleanHolder*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        bajs();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FailUnloadRegistration(LanguageSupport* support) {
        // Passes the message to bakq first and only then attaches OnModuleUnloading through
        // RegisterUnloadHandler.
        bakq((BooleanHolder*)support, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUnloadHandler(OnModuleUnloading);
    }

    [SecurityCritical]
    internal static void RunAppExitCallback() {
        // Gives OnModuleUnloading and HandleUnloadFailure one shared call to _app_exit_callback.
        _app_exit_callback();
    }

    [SecurityCritical]
    internal unsafe static int RunExitCallbacks(void* cookie) {
        // Runs _exit_callback first, then clears acnp. _cexit and the reset of the native startup
        // state happen only while acns is set, and clearing acns makes a second call skip them.
        // acnv is cleared either way, and every path that gets here returns 0.
        _exit_callback();
        acnp = false;
        if (acns) {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            acns = false;
        }
        acnv = false;
        return 0;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    [SecurityCritical]
    internal static void OnModuleUnloading(object sender, EventArgs e) {
        // Two gates apply: acnr must be nonzero, and Interlocked.Exchange lets through only the
        // first caller that finds acni at 0. Repeated or concurrent unload events therefore run
        // the exit path once until ClearUnloadFlag reopens it. Example: with moduleLoadCount at 2,
        // it drops to 1, the callback runs and bakj is skipped.
        if (acnr != 0) {
            if (Interlocked.Exchange(ref acni, 1) == 0) {
                // The decrement result is taken before the app exit callback runs. Only the caller
                // that brings moduleLoadCount to 0 goes on to run bakj afterwards.
                bool flag = Interlocked.Decrement(ref moduleLoadCount) == 0;
                RunAppExitCallback();
                if (flag) {
                    bakj();
                }
            }
        }
    }

    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal unsafe static void HandleUnloadFailure(LanguageSupport* support, Exception innerException) {
        // Same decrement, callback and bakj order as OnModuleUnloading, but without the acnr and
        // acni gates. An exception from any of them is rethrown through ThrowNestedLoadFailure
        // with innerException as the primary cause.
        try {
            bool flag = Interlocked.Decrement(ref moduleLoadCount) == 0;
            RunAppExitCallback();
            if (flag) {
                bakj();
            }
        }
        catch (Exception ex) {
            ThrowNestedLoadFailure(innerException, ex);
        }
    }

    [SecurityCritical]
    internal unsafe static LanguageSupport* PinLanguageSupport(LanguageSupport* support) {
        // Calls baks on support viewed as a BooleanHolder* and returns the same pointer, so the
        // call can sit inside an expression.
        baks((BooleanHolder*)support);
        return support;
    }

    [SecurityCritical]
    internal unsafe static void EndNativeScope(LanguageSupport* support) {
        // Calls bakr on the same BooleanHolder view of support that PinLanguageSupport passes to
        // baks.
        bakr((BooleanHolder*)support);
    }
}
