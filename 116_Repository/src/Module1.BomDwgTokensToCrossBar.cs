/*
 * Per-table helpers for a repository of cached tables, such as BOM drawing tokens, preferred size
 * profiles, camera and clipping types, connectors, countries and cross bars. Each table's Refresh
 * method works out a data-source slot and passes it with that table's eTables value to
 * DropTableCache. The slot comes either from the caller or from the source that GetDsnManager()
 * reports as current. Key helpers read or write the key stored at offset 0 of a structure as an
 * int, a double or an AstString. Comparers order two such keys for lookups and return -1 when
 * either pointer is null. Because every key sits at the front of its structure, a pointer to a
 * whole structure and a pointer to a bare key both work with the same comparer.
 */
using System;

internal partial class Module1
{
    internal static unsafe int AdvanceBitmapSearchCursor(SizedBlock0062* self, int idx)
    {
        return 1;
    }

    internal static unsafe int MatchBitmapEntry(SizedBlock0062* self, StructBitmap* el)
    {
        return 0;
    }

    internal static unsafe StructBOMDwgTokensMarshal* CopyBomDwgTokensMarshal(StructBOMDwgTokensMarshal* self, StructBOMDwgTokensMarshal* source)
    {
        return self;
    }

    internal static unsafe StructBOMDwgTokensMarshal* AssignBomDwgTokensMarshal(StructBOMDwgTokensMarshal* self, StructBOMDwgTokensMarshal* source)
    {
        return self;
    }

    /// <summary>
    /// Drops the cached BOM drawing-token table for one data-source slot. A non-negative cacheIdx
    /// is used as given and never reaches the source-kind test. For example,
    /// RefreshBomDwgTokensCache(0) drops slot 0 even while a drawing source is current.
    /// </summary>
    internal static unsafe void RefreshBomDwgTokensCache(int cacheIdx)
    {
        int index = cacheIdx;
        // Only a negative argument switches to the current source. -1 and int.MinValue behave the
        // same, because the caller's negative value is replaced and never passed on.
        if (cacheIdx < 0)
        {
            // The kind and the index are both read from the same GetDsnManager() result. The kind must be
            // known before the skip test below.
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            // For a drawing (eDSNDWG) or model (eDSN3DB) source, indexes 0 and 1 are skipped.
            // Worked numbers: cacheIdx -1 with a DWG source at index 1 returns here without
            // refreshing. The same source at index 2 reaches DropTableCache with 2. A database source of
            // another kind at index 0 is still refreshed.
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        // At this point index is either the caller's non-negative value or the current source's
        // index. For a source that is neither eDSNDWG nor eDSN3DB, the value from GetDsnIndex
        // reaches DropTableCache unchanged, whatever the cast yields.
        DropTableCache(ASRepositoryProxyMan.eTables.etblBOMDwgTokens, index);
    }

    /// <summary>
    /// Casts the structure pointer to AstString*, treating the start of StructBOMDwgTokens as its
    /// string key. That pointer is bala's first argument and key is its second.
    /// </summary>
    internal static unsafe void StoreBomDwgTokensByKey(AstString* key, StructBOMDwgTokens* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// Orders two string keys through compareValues. If either pointer is null the result is -1, so
    /// (null, x) and (x, null) both report less, and two nulls never compare equal.
    /// </summary>
    internal static unsafe int CompareBomDwgTokensKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            // Each void* may point at a bare AstString or at a StructBOMDwgTokens whose string key
            // comes first. The cast reads both the same way.
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }

    internal static unsafe int FillBomDwgTokensFromRow(Record16Slot31* self, RowBuffer* row, StructBOMDwgTokens* result)
    {
        return 0;
    }

    internal static unsafe int ReadBomDwgTokensColumn(Record16Slot31* self, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int SelectBomDwgTokensColumns(Record16Slot31* self, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int OpenBomDwgTokensReader(SizedBlock1372* self)
    {
        return 1;
    }

    internal static unsafe int AdvanceBomDwgTokensReader(SizedBlock1372* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ResetBomDwgTokensReader(SizedBlock1372* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsBomDwgTokens(SizedBlock1372* self, StructBOMDwgTokens* el)
    {
        return 0;
    }

    internal static unsafe StructPreferredSizesProfilesMarshal* CopyPreferredSizesProfilesMarshal(StructPreferredSizesProfilesMarshal* self, StructPreferredSizesProfilesMarshal* source)
    {
        return self;
    }

    internal static unsafe StructPreferredSizesProfilesMarshal* AssignPreferredSizesProfilesMarshal(StructPreferredSizesProfilesMarshal* self, StructPreferredSizesProfilesMarshal* source)
    {
        return self;
    }

    /// <summary>
    /// Uses the same cacheIdx rule as the other Refresh methods: a negative value takes the index
    /// from the current data source. DWG and 3DB sources below index 2 are skipped. An explicit
    /// index of zero or more always reaches DropTableCache, even for those source kinds.
    /// </summary>
    internal static unsafe void RefreshPreferredSizesProfilesCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            // Worked numbers: with cacheIdx -1 and a 3DB source at index 1, the method returns
            // without dropping anything. The same source at index 5 drops slot 5. A source of
            // another kind at index 0 drops slot 0.
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        // The table value is etblPreferredSizesProfiles, so only that table's cache is dropped for
        // the chosen slot.
        DropTableCache(ASRepositoryProxyMan.eTables.etblPreferredSizesProfiles, index);
    }

    /// <summary>
    /// Returns the int in the first four bytes of the structure, which is the key.
    /// WritePreferredSizesProfilesKey writes the same location, so a key written as 7 reads back as
    /// 7.
    /// </summary>
    internal static unsafe int ReadPreferredSizesProfilesKey(StructPreferredSizesProfiles* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Overwrites only the leading int and leaves the rest of the structure as it was. key is
    /// dereferenced, so it must point at a valid int.
    /// </summary>
    internal static unsafe void WritePreferredSizesProfilesKey(int* key, StructPreferredSizesProfiles* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Compares int keys through berl. A null on either side yields -1 instead of dereferencing, so
    /// a missing key is always reported as less, whichever side it is on.
    /// </summary>
    internal static unsafe int ComparePreferredSizesProfilesKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            // Since the key is the structure's first int, pointers to whole
            // StructPreferredSizesProfiles values can be passed here as well as pointers to bare
            // int keys.
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillPreferredSizesProfilesFromRow(SizedBlock033* self, RowBuffer* row, StructPreferredSizesProfiles* result)
    {
        return 0;
    }

    internal static unsafe int ReadPreferredSizesProfilesColumn(SizedBlock033* self, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int SelectPreferredSizesProfilesColumns(SizedBlock033* self, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int OpenPreferredSizesProfilesReader(NativeBlock0423* self)
    {
        return 1;
    }

    internal static unsafe int AdvancePreferredSizesProfilesReader(NativeBlock0423* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ResetPreferredSizesProfilesReader(NativeBlock0423* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsPreferredSizesProfiles(NativeBlock0423* self, StructPreferredSizesProfiles* el)
    {
        return 0;
    }

    internal static unsafe StructCameraTypeMarshal* CopyCameraTypeMarshal(StructCameraTypeMarshal* self, StructCameraTypeMarshal* source)
    {
        return self;
    }

    internal static unsafe StructCameraTypeMarshal* AssignCameraTypeMarshal(StructCameraTypeMarshal* self, StructCameraTypeMarshal* source)
    {
        return self;
    }

    /// <summary>
    /// Drops the camera-type cache using the same slot rule as the other Refresh methods. For
    /// example, cacheIdx -1 with a DWG source at index 0 returns early, while cacheIdx 0 drops slot
    /// 0 directly.
    /// </summary>
    internal static unsafe void RefreshCameraTypeCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.etblCameraType, index);
    }

    /// <summary>
    /// Casts the structure to AstString*, so the camera type's string key must be its first field.
    /// bala receives the structure first and key second.
    /// </summary>
    internal static unsafe void StoreCameraTypeByKey(AstString* key, StructCameraType* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// String-key comparer for camera types. Any null argument gives -1, never 0, so a null key
    /// never matches an entry.
    /// </summary>
    internal static unsafe int CompareCameraTypeKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }

    internal static unsafe int FillCameraTypeFromRow(Record16Slot42* self, RowBuffer* row, StructCameraType* result)
    {
        return 0;
    }

    internal static unsafe int ReadCameraTypeColumn(Record16Slot42* self, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int SelectCameraTypeColumns(Record16Slot42* self, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int OpenCameraTypeReader(SizedBlock0092* self)
    {
        return 1;
    }

    internal static unsafe int AdvanceCameraTypeReader(SizedBlock0092* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ResetCameraTypeReader(SizedBlock0092* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsCameraType(SizedBlock0092* self, StructCameraType* el)
    {
        return 0;
    }

    internal static unsafe StructChangePrototypeScaleToMarshal* CopyChangeScaleToMarshal(StructChangePrototypeScaleToMarshal* self, StructChangePrototypeScaleToMarshal* source)
    {
        return self;
    }

    internal static unsafe StructChangePrototypeScaleToMarshal* AssignChangeScaleToMarshal(StructChangePrototypeScaleToMarshal* self, StructChangePrototypeScaleToMarshal* source)
    {
        return self;
    }

    /// <summary>
    /// Drops the prototype scale-change cache (etblChangePrototypeScaleTo). A negative cacheIdx
    /// with a 3DB source at index 2 drops slot 2, since the skip only covers indexes below 2.
    /// </summary>
    internal static unsafe void RefreshChangeScaleToCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.etblChangePrototypeScaleTo, index);
    }

    /// <summary>
    /// The key is the int at offset 0 of StructChangePrototypeScaleTo. This accessor and
    /// WriteChangeScaleToKey both use that location.
    /// </summary>
    internal static unsafe int ReadChangeScaleToKey(StructChangePrototypeScaleTo* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Stores *key into the leading int only. Calling it with 12 and then ReadChangeScaleToKey
    /// returns 12.
    /// </summary>
    internal static unsafe void WriteChangeScaleToKey(int* key, StructChangePrototypeScaleTo* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Compares the leading ints of two records or keys through berl. A null on either side returns
    /// -1.
    /// </summary>
    internal static unsafe int CompareChangeScaleToKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillChangeScaleToFromRow(NativeAnchor* self, RowBuffer* row, StructChangePrototypeScaleTo* result)
    {
        return 0;
    }

    internal static unsafe int ReadChangeScaleToColumn(NativeAnchor* self, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int SelectChangeScaleToColumns(NativeAnchor* self, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int OpenChangeScaleToReader(SizedBlock0102* self)
    {
        return 1;
    }

    internal static unsafe int AdvanceChangeScaleToReader(SizedBlock0102* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ResetChangeScaleToReader(SizedBlock0102* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsChangeScaleTo(SizedBlock0102* self, StructChangePrototypeScaleTo* el)
    {
        return 0;
    }

    internal static unsafe StructCIS2_Bolt_ConversionMarshal* CopyCis2ConversionMarshal(StructCIS2_Bolt_ConversionMarshal* self, StructCIS2_Bolt_ConversionMarshal* source)
    {
        return self;
    }

    internal static unsafe StructCIS2_Bolt_ConversionMarshal* AssignCis2ConversionMarshal(StructCIS2_Bolt_ConversionMarshal* self, StructCIS2_Bolt_ConversionMarshal* source)
    {
        return self;
    }

    /// <summary>
    /// Drops the CIS2 bolt-conversion cache. With cacheIdx -1 and a DWG source at index 1, nothing
    /// is dropped. With cacheIdx 1 given explicitly, slot 1 is dropped.
    /// </summary>
    internal static unsafe void RefreshCis2ConversionCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.etblCIS2_Bolt_Conversion, index);
    }

    /// <summary>
    /// Reads the conversion record's int key from offset 0 of the structure.
    /// </summary>
    internal static unsafe int ReadCis2ConversionKey(StructCIS2_Bolt_Conversion* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes the int key into offset 0 of the structure and changes nothing else.
    /// </summary>
    internal static unsafe void WriteCis2ConversionKey(int* key, StructCIS2_Bolt_Conversion* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Int-key comparer for the conversion table through berl. Null on either side gives -1.
    /// </summary>
    internal static unsafe int CompareCis2ConversionKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillCis2ConversionFromRow(Record16Slot41* self, RowBuffer* row, StructCIS2_Bolt_Conversion* result)
    {
        return 0;
    }

    internal static unsafe int ReadCis2ConversionColumn(Record16Slot41* self, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int SelectCis2ConversionColumns(Record16Slot41* self, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int OpenCis2ConversionReader(SizedBlock0082* self)
    {
        return 1;
    }

    internal static unsafe int AdvanceCis2ConversionReader(SizedBlock0082* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ResetCis2ConversionReader(SizedBlock0082* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsCis2Conversion(SizedBlock0082* self, StructCIS2_Bolt_Conversion* el)
    {
        return 0;
    }

    internal static unsafe StructClippingGapMarshal* CopyClippingGapMarshal(StructClippingGapMarshal* self, StructClippingGapMarshal* source)
    {
        return self;
    }

    internal static unsafe StructClippingGapMarshal* AssignClippingGapMarshal(StructClippingGapMarshal* self, StructClippingGapMarshal* source)
    {
        return self;
    }

    /// <summary>
    /// Drops the clipping-gap cache for the slot chosen by the shared rule. A 3DB source at index 3
    /// with cacheIdx -1 drops slot 3.
    /// </summary>
    internal static unsafe void RefreshClippingGapCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.etblClippingGap, index);
    }

    /// <summary>
    /// Clipping-gap records are keyed by a double stored in the first eight bytes. This reads that
    /// double as-is.
    /// </summary>
    internal static unsafe double ReadClippingGapKey(StructClippingGap* structure)
    {
        return *(double*)structure;
    }

    /// <summary>
    /// Overwrites the leading double with *key. For example, writing 2.5 makes ReadClippingGapKey
    /// return 2.5.
    /// </summary>
    internal static unsafe void WriteClippingGapKey(double* key, StructClippingGap* structure)
    {
        *(double*)structure = *key;
    }

    /// <summary>
    /// Orders double keys through compareValues on the raw values, not through the 0.001 tolerance
    /// that CompareDoubleWithTolerance applies. A null pointer on either side gives -1.
    /// </summary>
    internal static unsafe int CompareClippingGapKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            // The casts read eight bytes from each pointer, so both must address a double key or a
            // StructClippingGap whose key is first.
            return compareValues((double*)x1, (double*)x2);
        }
        return -1;
    }

    internal static unsafe int FillClippingGapFromRow(NativeBeacon* self, RowBuffer* row, StructClippingGap* result)
    {
        return 0;
    }

    internal static unsafe int ReadClippingGapColumn(NativeBeacon* self, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int SelectClippingGapColumns(NativeBeacon* self, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int OpenClippingGapReader(SizedBlock0112* self)
    {
        return 1;
    }

    internal static unsafe int AdvanceClippingGapReader(SizedBlock0112* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ResetClippingGapReader(SizedBlock0112* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsClippingGap(SizedBlock0112* self, StructClippingGap* el)
    {
        return 0;
    }

    /// <summary>
    /// Hands the array pointer to bakz only when one is present. curArray itself is dereferenced,
    /// so it must be non-null, while the pointer it holds may be null.
    /// </summary>
    internal static unsafe void ReleaseClippingGapArray(ClippingGapArrayHolder* self, StructClippingGap** curArray, int numElements)
    {
        // A null array pointer means there is nothing to release, and the call to bakz is skipped.
        if (curArray[0] != null)
        {
            bakz((byte**)curArray);
        }
    }

    internal static unsafe StructClippingTypeMarshal* CopyClippingTypeMarshal(StructClippingTypeMarshal* self, StructClippingTypeMarshal* source)
    {
        return self;
    }

    internal static unsafe StructClippingTypeMarshal* AssignClippingTypeMarshal(StructClippingTypeMarshal* self, StructClippingTypeMarshal* source)
    {
        return self;
    }

    /// <summary>
    /// Drops the clipping-type cache. An explicit cacheIdx of 4 drops slot 4 with no source lookup.
    /// A negative cacheIdx defers to the current source and its skip rule.
    /// </summary>
    internal static unsafe void RefreshClippingTypeCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.etblClippingType, index);
    }

    /// <summary>
    /// Returns the clipping type's int key from offset 0.
    /// </summary>
    internal static unsafe int ReadClippingTypeKey(StructClippingType* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes the int key into offset 0 of StructClippingType.
    /// </summary>
    internal static unsafe void WriteClippingTypeKey(int* key, StructClippingType* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Int-key comparer through berl. Null on either side gives -1, so null never compares equal.
    /// </summary>
    internal static unsafe int CompareClippingTypeKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillClippingTypeFromRow(NativeCapsule* self, RowBuffer* row, StructClippingType* result)
    {
        return 0;
    }

    internal static unsafe int ReadClippingTypeColumn(NativeCapsule* self, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int SelectClippingTypeColumns(NativeCapsule* self, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int OpenClippingTypeReader(SizedBlock0122* self)
    {
        return 1;
    }

    internal static unsafe int AdvanceClippingTypeReader(SizedBlock0122* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ResetClippingTypeReader(SizedBlock0122* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsClippingType(SizedBlock0122* self, StructClippingType* el)
    {
        return 0;
    }

    /// <summary>
    /// Refresh for coating structures. The table dropped is etblCoatingType, and the slot rule
    /// matches the other Refresh methods.
    /// </summary>
    internal static unsafe void RefreshCoatingCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        // A DWG source at index 2 with cacheIdx -1 reaches this call and drops slot 2.
        DropTableCache(ASRepositoryProxyMan.eTables.etblCoatingType, index);
    }

    /// <summary>
    /// Casts the coating structure to AstString*, so its string key is read from the start of the
    /// structure. The structure goes to bala first and key second.
    /// </summary>
    internal static unsafe void StoreCoatingByKey(AstString* key, StructCoating* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// String comparer for coating keys through compareValues. A null pointer on either side gives
    /// -1.
    /// </summary>
    internal static unsafe int CompareCoatingKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }

    internal static unsafe void DisposeCoatingHandle(CoatingHandle* self)
    {
    }

    internal static unsafe StructColdRolledOwnerMarshal* CopyColdRolledOwnerMarshal(StructColdRolledOwnerMarshal* self, StructColdRolledOwnerMarshal* source)
    {
        return self;
    }

    internal static unsafe StructColdRolledOwnerMarshal* AssignColdRolledOwnerMarshal(StructColdRolledOwnerMarshal* self, StructColdRolledOwnerMarshal* source)
    {
        return self;
    }

    /// <summary>
    /// Drops the cold-rolled owner cache by the shared slot rule. For example, cacheIdx -1 with a
    /// DWG source at index 1 returns early.
    /// </summary>
    internal static unsafe void RefreshColdRolledOwnerCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.etblColdRolledOwner, index);
    }

    internal static unsafe int FillColdRolledOwnerFromRow(NativeEmblem* self, RowBuffer* row, StructColdRolledOwner* result)
    {
        return 0;
    }

    internal static unsafe int ReadColdRolledOwnerColumn(NativeEmblem* self, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int SelectColdRolledOwnerColumns(NativeEmblem* self, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int OpenColdRolledOwnerReader(SizedBlock0142* self)
    {
        return 1;
    }

    internal static unsafe int AdvanceColdRolledOwnerReader(SizedBlock0142* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ResetColdRolledOwnerReader(SizedBlock0142* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsColdRolledOwner(SizedBlock0142* self, StructColdRolledOwner* el)
    {
        return 0;
    }

    internal static unsafe StructColumnBaseMarshal* CopyColumnBaseMarshal(StructColumnBaseMarshal* self, StructColumnBaseMarshal* source)
    {
        return self;
    }

    internal static unsafe StructColumnBaseMarshal* AssignColumnBaseMarshal(StructColumnBaseMarshal* self, StructColumnBaseMarshal* source)
    {
        return self;
    }

    internal static unsafe StructColumnModelRolesMarshal* CopyColumnModelRolesMarshal(StructColumnModelRolesMarshal* self, StructColumnModelRolesMarshal* source)
    {
        return self;
    }

    internal static unsafe StructColumnModelRolesMarshal* AssignColumnModelRolesMarshal(StructColumnModelRolesMarshal* self, StructColumnModelRolesMarshal* source)
    {
        return self;
    }

    /// <summary>
    /// Drops the column model-roles cache. With cacheIdx -1 and a source of another kind at index
    /// 1, slot 1 is dropped, because only eDSNDWG and eDSN3DB are skipped below 2.
    /// </summary>
    internal static unsafe void RefreshColumnModelRolesCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.etblColumnModelRoles, index);
    }

    /// <summary>
    /// Reads the model-role record's int key at offset 0.
    /// </summary>
    internal static unsafe int ReadColumnModelRolesKey(StructColumnModelRoles* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes the int key to offset 0 of StructColumnModelRoles.
    /// </summary>
    internal static unsafe void WriteColumnModelRolesKey(int* key, StructColumnModelRoles* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Int-key comparer through berl. A null pointer on either side gives -1.
    /// </summary>
    internal static unsafe int CompareColumnModelRolesKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillColumnModelRolesFromRow(NativeFactor* self, RowBuffer* row, StructColumnModelRoles* result)
    {
        return 0;
    }

    internal static unsafe int ReadColumnModelRolesColumn(NativeFactor* self, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int SelectColumnModelRolesColumns(NativeFactor* self, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int OpenColumnModelRolesReader(SizedBlock0152* self)
    {
        return 1;
    }

    internal static unsafe int AdvanceColumnModelRolesReader(SizedBlock0152* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ResetColumnModelRolesReader(SizedBlock0152* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsColumnModelRoles(SizedBlock0152* self, StructColumnModelRoles* el)
    {
        return 0;
    }

    /// <summary>
    /// Drops the compound-master cache. An explicit slot of 0 or more is dropped directly, while a
    /// negative one is resolved from the current source.
    /// </summary>
    internal static unsafe void RefreshCompoundMasterCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.etblCompoundMaster, index);
    }

    /// <summary>
    /// Reads the compound master's int key from offset 0.
    /// </summary>
    internal static unsafe int ReadCompoundMasterKey(StructCompoundMaster* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes the compound master's int key at offset 0.
    /// </summary>
    internal static unsafe void WriteCompoundMasterKey(int* key, StructCompoundMaster* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Int comparer for compound-master keys through berl. Null on either side gives -1.
    /// </summary>
    internal static unsafe int CompareCompoundMasterKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Drops the connector-diameter cache. A 3DB source at index 0 with cacheIdx -1 returns without
    /// dropping.
    /// </summary>
    internal static unsafe void RefreshConnectorDiameterCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.etblConnectorDiameter, index);
    }

    /// <summary>
    /// Connector diameters use a double key in the first eight bytes of the structure.
    /// </summary>
    internal static unsafe double ReadConnectorDiameterKey(StructConnectorDiameter* structure)
    {
        return *(double*)structure;
    }

    /// <summary>
    /// Stores the double key at offset 0 of StructConnectorDiameter.
    /// </summary>
    internal static unsafe void WriteConnectorDiameterKey(double* key, StructConnectorDiameter* structure)
    {
        *(double*)structure = *key;
    }

    /// <summary>
    /// Compares diameter keys exactly through compareValues. Nearly equal values such as 10.0 and
    /// 10.0005 are not merged here as they would be by CompareDoubleWithTolerance.
    /// </summary>
    internal static unsafe int CompareConnectorDiameterKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((double*)x1, (double*)x2);
        }
        return -1;
    }

    internal static unsafe void DisposeConnectorDiameterHandle(ConnectorDiameterHandle* self)
    {
    }

    /// <summary>
    /// Drops the connector-distance cache for the chosen slot. A DWG source at index 7 with
    /// cacheIdx -1 drops slot 7.
    /// </summary>
    internal static unsafe void RefreshConnectorDistanceCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.etblConnectorDistance, index);
    }

    /// <summary>
    /// Reads the double distance key from offset 0.
    /// </summary>
    internal static unsafe double ReadConnectorDistanceKey(StructConnectorDistance* structure)
    {
        return *(double*)structure;
    }

    /// <summary>
    /// Writes the double distance key to offset 0.
    /// </summary>
    internal static unsafe void WriteConnectorDistanceKey(double* key, StructConnectorDistance* structure)
    {
        *(double*)structure = *key;
    }

    /// <summary>
    /// Exact double comparer for connector distances through compareValues. A null pointer on
    /// either side returns -1.
    /// </summary>
    internal static unsafe int CompareConnectorDistanceKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((double*)x1, (double*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Releases a connector-distance array through bakz when the pointer at curArray is non-null.
    /// numElements does not affect what is released.
    /// </summary>
    internal static unsafe void ReleaseConnectorDistanceArray(ConnectorDistanceArrayHolder* self, StructConnectorDistance** curArray, int numElements)
    {
        if (curArray[0] != null)
        {
            bakz((byte**)curArray);
        }
    }

    internal static unsafe void DisposeConnectorDistanceHolder(ConnectorDistanceArrayHolder* self)
    {
    }

    /// <summary>
    /// Drops the connector-relations cache by the shared rule. An explicit cacheIdx of 1 drops slot
    /// 1 even with a DWG source current.
    /// </summary>
    internal static unsafe void RefreshConnectorRelationsCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.etblConnectorRelations, index);
    }

    /// <summary>
    /// Reads the connector relation's int key from offset 0.
    /// </summary>
    internal static unsafe int ReadConnectorRelationsKey(StructConnectorRelations* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes the connector relation's int key to offset 0.
    /// </summary>
    internal static unsafe void WriteConnectorRelationsKey(int* key, StructConnectorRelations* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Int comparer for connector-relation keys through berl. Null on either side yields -1.
    /// </summary>
    internal static unsafe int CompareConnectorRelationsKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe void DisposeConnectorRelationsHandle(ConnectorRelationsHandle* self)
    {
    }

    /// <summary>
    /// Drops the connector-standard cache. cacheIdx -1 with a 3DB source at index 1 returns early.
    /// </summary>
    internal static unsafe void RefreshConnectorStandardCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.etblConnectorStandard, index);
    }

    /// <summary>
    /// Casts the connector standard to AstString*, treating its first field as the string key. bala
    /// receives the structure first and key second.
    /// </summary>
    internal static unsafe void StoreConnectorStandardByKey(AstString* key, StructConnectorStandard* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// String-key comparer through compareValues. A null on either side gives -1.
    /// </summary>
    internal static unsafe int CompareConnectorStandardKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }

    /// <summary>
    /// Compares two doubles with a tolerance of 0.001. For 1.0005 against 1.0 the difference is
    /// 0.0005, so the result is 0. For 2.0 against 1.0 the result is 1, and for 1.0 against 2.0 it
    /// is -1.
    /// </summary>
    internal static unsafe int CompareDoubleWithTolerance(void* search_idx, void* search_struct)
    {
        // A null pointer skips the comparison and falls through to the final -1, so it never
        // reports a match.
        if (search_idx != null && search_struct != null)
        {
            double num = *(double*)search_idx;
            double num2 = *(double*)search_struct;
            // The test is strict, so a difference of exactly 0.001 is not treated as equal and
            // goes on to the ordering test. If either value is NaN, Math.Abs gives NaN, which
            // fails this test and the next.
            if (Math.Abs(num - num2) < 0.001)
            {
                return 0;
            }
            // Reached only when the values differ by 0.001 or more. The first argument being
            // larger gives 1, and every other case falls through.
            if (num > num2)
            {
                return 1;
            }
        }
        // This single return covers null input, a smaller first value and NaN input. For example,
        // NaN against 3.0 yields -1.
        return -1;
    }

    /// <summary>
    /// Matches a search string against a row's string key through CompareAstStrings. A null on either side gives
    /// -1, so nothing is reported as a match.
    /// </summary>
    internal static unsafe int SearchStringKeyFirst(void* search_idx, void* search_struct)
    {
        if (search_idx != null && search_struct != null)
        {
            // The search value is passed first and the row's string second. Callers that swap
            // search_idx and search_struct change the order given to CompareAstStrings.
            return CompareAstStrings((AstString*)search_idx, (AstString*)search_struct);
        }
        return -1;
    }

    /// <summary>
    /// Has the same body as SearchStringKeyFirst. Both delegate to CompareAstStrings with the same argument
    /// order.
    /// </summary>
    internal static unsafe int SearchStringKeySecond(void* search_idx, void* search_struct)
    {
        if (search_idx != null && search_struct != null)
        {
            return CompareAstStrings((AstString*)search_idx, (AstString*)search_struct);
        }
        return -1;
    }

    internal static unsafe void DisposeConnectorStandardHandle(ConnectorStandardHandle* self)
    {
    }

    internal static unsafe void DisposeConvertJointsHandle(ConvertJointsHandle* self)
    {
    }

    internal static unsafe void DisposeCoordHandle(CoordHandle* self)
    {
    }

    internal static unsafe StructConvertHRLToCOMJointsMarshal* CopyConvertJointsMarshal(StructConvertHRLToCOMJointsMarshal* self, StructConvertHRLToCOMJointsMarshal* source)
    {
        return self;
    }

    internal static unsafe StructConvertHRLToCOMJointsMarshal* AssignConvertJointsMarshal(StructConvertHRLToCOMJointsMarshal* self, StructConvertHRLToCOMJointsMarshal* source)
    {
        return self;
    }

    /// <summary>
    /// Drops the joint-conversion cache (etblConvertHRLToCOMJoints). A DWG source at index 3 with
    /// cacheIdx -1 drops slot 3.
    /// </summary>
    internal static unsafe void RefreshConvertJointsCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.etblConvertHRLToCOMJoints, index);
    }

    /// <summary>
    /// Reads the joint-conversion record's int key at offset 0.
    /// </summary>
    internal static unsafe int ReadConvertJointsKey(StructConvertHRLToCOMJoints* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes the joint-conversion record's int key at offset 0.
    /// </summary>
    internal static unsafe void WriteConvertJointsKey(int* key, StructConvertHRLToCOMJoints* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Int comparer through berl. A null pointer on either side gives -1.
    /// </summary>
    internal static unsafe int CompareConvertJointsKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillConvertJointsFromRow(NativeLever* self, RowBuffer* row, StructConvertHRLToCOMJoints* result)
    {
        return 0;
    }

    internal static unsafe int ReadConvertJointsColumn(NativeLever* self, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int SelectConvertJointsColumns(NativeLever* self, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int OpenConvertJointsReader(SizedBlock0212* self)
    {
        return 1;
    }

    internal static unsafe int AdvanceConvertJointsReader(SizedBlock0212* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ResetConvertJointsReader(SizedBlock0212* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsConvertJoints(SizedBlock0212* self, StructConvertHRLToCOMJoints* el)
    {
        return 0;
    }

    internal static unsafe StructCoordSystemSelectorMarshal* CopyCoordSelectorMarshal(StructCoordSystemSelectorMarshal* self, StructCoordSystemSelectorMarshal* source)
    {
        return self;
    }

    internal static unsafe StructCoordSystemSelectorMarshal* AssignCoordSelectorMarshal(StructCoordSystemSelectorMarshal* self, StructCoordSystemSelectorMarshal* source)
    {
        return self;
    }

    /// <summary>
    /// Drops the coordinate-system selector cache. cacheIdx -1 with a 3DB source at index 1 returns
    /// early, while cacheIdx 1 drops slot 1.
    /// </summary>
    internal static unsafe void RefreshCoordSelectorCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.etblCoordSystemSelector, index);
    }

    /// <summary>
    /// Reads the selector's int key from offset 0.
    /// </summary>
    internal static unsafe int ReadCoordSelectorKey(StructCoordSystemSelector* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes the selector's int key to offset 0.
    /// </summary>
    internal static unsafe void WriteCoordSelectorKey(int* key, StructCoordSystemSelector* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Int comparer for selector keys through berl. Null on either side gives -1.
    /// </summary>
    internal static unsafe int CompareCoordSelectorKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillCoordSelectorFromRow(NativeMantle* self, RowBuffer* row, StructCoordSystemSelector* result)
    {
        return 0;
    }

    internal static unsafe int ReadCoordSelectorColumn(NativeMantle* self, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int SelectCoordSelectorColumns(NativeMantle* self, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int OpenCoordSelectorReader(SizedBlock0222* self)
    {
        return 1;
    }

    internal static unsafe int AdvanceCoordSelectorReader(SizedBlock0222* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ResetCoordSelectorReader(SizedBlock0222* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsCoordSelector(SizedBlock0222* self, StructCoordSystemSelector* el)
    {
        return 0;
    }

    internal static unsafe StructCountryMarshal* CopyCountryMarshal(StructCountryMarshal* self, StructCountryMarshal* source)
    {
        return self;
    }

    internal static unsafe StructCountryMarshal* AssignCountryMarshal(StructCountryMarshal* self, StructCountryMarshal* source)
    {
        return self;
    }

    /// <summary>
    /// Drops the country cache using the shared slot rule. A source of another kind at index 0 with
    /// cacheIdx -1 drops slot 0.
    /// </summary>
    internal static unsafe void RefreshCountryCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.etblCountry, index);
    }

    /// <summary>
    /// Reads the country record's int key from offset 0.
    /// </summary>
    internal static unsafe int ReadCountryKey(StructCountry* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes the country record's int key to offset 0.
    /// </summary>
    internal static unsafe void WriteCountryKey(int* key, StructCountry* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Int comparer for country keys through berl. Null on either side gives -1.
    /// </summary>
    internal static unsafe int CompareCountryKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillCountryFromRow(NativeNozzle* self, RowBuffer* row, StructCountry* result)
    {
        return 0;
    }

    internal static unsafe int ReadCountryColumn(NativeNozzle* self, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int SelectCountryColumns(NativeNozzle* self, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int OpenCountryReader(SizedBlock0232* self)
    {
        return 1;
    }

    internal static unsafe int AdvanceCountryReader(SizedBlock0232* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ResetCountryReader(SizedBlock0232* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsCountry(SizedBlock0232* self, StructCountry* el)
    {
        return 0;
    }

    internal static unsafe StructCrossBarMarshal* CopyCrossBarMarshal(StructCrossBarMarshal* self, StructCrossBarMarshal* source)
    {
        return self;
    }

    internal static unsafe StructCrossBarMarshal* AssignCrossBarMarshal(StructCrossBarMarshal* self, StructCrossBarMarshal* source)
    {
        return self;
    }

    /// <summary>
    /// Drops the cross-bar cache. A DWG source at index 2 with cacheIdx -1 drops slot 2, while
    /// index 1 returns without dropping.
    /// </summary>
    internal static unsafe void RefreshCrossBarCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.etblCrossBar, index);
    }

    /// <summary>
    /// Casts the cross-bar structure to AstString*, so its string key is its first field. bala gets
    /// the structure first and key second.
    /// </summary>
    internal static unsafe void StoreCrossBarByKey(AstString* key, StructCrossBar* structure)
    {
        bala((AstString*)structure, key);
    }

    /// <summary>
    /// String comparer for cross-bar keys through compareValues. A null pointer on either side
    /// gives -1.
    /// </summary>
    internal static unsafe int CompareCrossBarKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }

    internal static unsafe int FillCrossBarFromRow(NativeOrbit* self, RowBuffer* row, StructCrossBar* result)
    {
        return 0;
    }

    internal static unsafe int ReadCrossBarColumn(NativeOrbit* self, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int SelectCrossBarColumns(NativeOrbit* self, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int OpenCrossBarReader(SizedBlock0242* self)
    {
        return 1;
    }

    internal static unsafe int AdvanceCrossBarReader(SizedBlock0242* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ResetCrossBarReader(SizedBlock0242* self, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsCrossBar(SizedBlock0242* self, StructCrossBar* el)
    {
        return 0;
    }

    internal static unsafe StructCrossBarSpacingMarshal* CopyCrossBarSpacingMarshal(StructCrossBarSpacingMarshal* self, StructCrossBarSpacingMarshal* source)
    {
        return self;
    }

    internal static unsafe StructCrossBarSpacingMarshal* AssignCrossBarSpacingMarshal(StructCrossBarSpacingMarshal* self, StructCrossBarSpacingMarshal* source)
    {
        return self;
    }

    /// <summary>
    /// Drops the cross-bar spacing cache by the shared rule. An explicit cacheIdx of 0 drops slot 0
    /// whatever the source kind.
    /// </summary>
    internal static unsafe void RefreshCrossBarSpacingCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.eDSNDWG || dsnKind == AstDSNDefinitions.DsnKind.eDSN3DB) && index < 2)
            {
                return;
            }
        }
        DropTableCache(ASRepositoryProxyMan.eTables.etblCrossBarSpacing, index);
    }

    /// <summary>
    /// Reads the spacing record's int key at offset 0.
    /// </summary>
    internal static unsafe int ReadCrossBarSpacingKey(StructCrossBarSpacing* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes the spacing record's int key at offset 0, leaving the other fields as they were.
    /// </summary>
    internal static unsafe void WriteCrossBarSpacingKey(int* key, StructCrossBarSpacing* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Int comparer for spacing keys through berl. A null on either side returns -1, so null never
    /// matches a key.
    /// </summary>
    internal static unsafe int CompareCrossBarSpacingKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }
}
