internal partial class Module1
{
    /// <summary>
    /// Declaration of the table-invalidation call. Each Invalidate...Cache method below that does
    /// not return early ends here, passing its own eTables member and the slot index it settled on.
    /// SuppressUnmanagedCodeSecurity removes the code-access-security stack walk when this call
    /// reaches unmanaged code under .NET Framework.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static partial void InvalidateTable(ASRepositoryProxyMan.eTables table, int cacheIdx);

    internal static unsafe int ObjectsOrderForJointsIndexValid(SizedBlock1302* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ObjectsOrderForJointsSlotFree(SizedBlock1302* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsObjectsOrderForJoints(SizedBlock1302* block, StructAutoConnectionObjectsOrderForJoints* el)
    {
        return 0;
    }

    internal static unsafe StructAutoConnectionParamSetItemsMarshal* ResolveParamSetItemsMarshal(StructAutoConnectionParamSetItemsMarshal* target, StructAutoConnectionParamSetItemsMarshal* source)
    {
        return target;
    }

    internal static unsafe StructAutoConnectionParamSetItemsMarshal* ResolveParamSetItemsMarshalAlt(StructAutoConnectionParamSetItemsMarshal* target, StructAutoConnectionParamSetItemsMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Tells the native layer to drop its cached AutoConnectionParamSetItems data. A non-negative
    /// cacheIdx is passed through unchanged. A negative cacheIdx means "use the current data
    /// source": the index comes from GetDsnIndex(GetDsnManager()) instead.
    /// </summary>
    internal static unsafe void InvalidateParamSetItemsCache(int cacheIdx)
    {
        // index starts as the caller's value. A non-negative cacheIdx therefore skips the
        // data-source lookup and reaches InvalidateTable unchanged. For example, cacheIdx 4 drops
        // slot 4 whatever kind of data source is active.
        int index = cacheIdx;
        // Only negative values trigger the lookup, and 0 counts as an explicit slot. So cacheIdx 0
        // invalidates slot 0 even on SqlServer, although a resolved index of 0 on SqlServer would
        // be skipped below.
        if (cacheIdx < 0)
        {
            // The kind is read before the index. GetDsnManager is called separately for each of
            // the two queries, not fetched once and reused.
            AstDSNDefinitions.DsnKind kind = GetDsnKind(GetDsnManager());
            // The value from GetDsnIndex is cast to int before the range test. The comparison with
            // 2 below therefore works on the converted value.
            index = (int)GetDsnIndex(GetDsnManager());
            // For SqlServer and SqlServerCe sources, indices 0 and 1 are not invalidated. For
            // example, cacheIdx -1 with kind SqlServer and GetDsnIndex giving 1 returns here with nothing
            // dropped. The same call with GetDsnIndex giving 3 invalidates slot 3. Any other DsnKind is
            // invalidated even at index 0.
            if ((kind == AstDSNDefinitions.DsnKind.SqlServer || kind == AstDSNDefinitions.DsnKind.SqlServerCe) && index < 2)
            {
                return;
            }
        }
        // Reached with either the caller's non-negative index or a resolved one. A resolved index
        // must be 2 or more for SqlServer and SqlServerCe, and can be any value for other kinds.
        InvalidateTable(ASRepositoryProxyMan.eTables.AutoConnectionParamSetItems, index);
    }

    /// <summary>
    /// Returns the key as the int in the first four bytes of the record, so the key must sit at
    /// offset 0. The pointer is dereferenced without a null check.
    /// </summary>
    internal static unsafe int ReadParamSetItemsKey(StructAutoConnectionParamSetItems* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Copies the int behind key into the first four bytes of structure, overwriting the previous
    /// key. Neither pointer is checked, so both must be valid.
    /// </summary>
    internal static unsafe void WriteParamSetItemsKey(int* key, StructAutoConnectionParamSetItems* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Compares two int keys with berl when both pointers are set. If either or both are null, the
    /// result is -1 in either argument order, so a null key never matches, not even another null.
    /// </summary>
    internal static unsafe int CompareParamSetItemsKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillParamSetItemsRow(Record16Slot25* record, RowBuffer* row, StructAutoConnectionParamSetItems* result)
    {
        return 0;
    }

    internal static unsafe int WriteParamSetItemsRow(Record16Slot25* record, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int GetParamSetItemsColumns(Record16Slot25* record, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int ParamSetItemsCount(SizedBlock1312* block)
    {
        return 1;
    }

    internal static unsafe int ParamSetItemsIndexValid(SizedBlock1312* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ParamSetItemsSlotFree(SizedBlock1312* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsParamSetItems(SizedBlock1312* block, StructAutoConnectionParamSetItems* el)
    {
        return 0;
    }

    internal static unsafe StructAutoConnectionProfilesMarshal* ResolveProfilesMarshal(StructAutoConnectionProfilesMarshal* target, StructAutoConnectionProfilesMarshal* source)
    {
        return target;
    }

    internal static unsafe StructAutoConnectionProfilesMarshal* ResolveProfilesMarshalAlt(StructAutoConnectionProfilesMarshal* target, StructAutoConnectionProfilesMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Uses the same rule as InvalidateParamSetItemsCache. A negative cacheIdx takes the index from
    /// GetDsnIndex(GetDsnManager()), and SQL Server kinds skip indices 0 and 1.
    /// </summary>
    internal static unsafe void InvalidateProfilesCache(int cacheIdx)
    {
        // Same start as the ParamSetItems variant. A caller value of 0 or more is kept and used as
        // the slot directly.
        int index = cacheIdx;
        // A negative cacheIdx is a request to use the current data source instead of a given slot.
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind kind = GetDsnKind(GetDsnManager());
            // The index comes from a second GetDsnManager call, made after the kind was read.
            index = (int)GetDsnIndex(GetDsnManager());
            // Example: kind SqlServerCe with a resolved index 0 returns with nothing dropped. Kind
            // SqlServer with index 2 falls through and drops slot 2 of AutoConnectionProfiles.
            if ((kind == AstDSNDefinitions.DsnKind.SqlServer || kind == AstDSNDefinitions.DsnKind.SqlServerCe) && index < 2)
            {
                return;
            }
        }
        // Only the AutoConnectionProfiles table is named here. Other tables' caches stay untouched
        // unless their own Invalidate method is called.
        InvalidateTable(ASRepositoryProxyMan.eTables.AutoConnectionProfiles, index);
    }

    /// <summary>
    /// Treats the first four bytes of a profiles record as its int key. This holds only while the
    /// key is the leading field of StructAutoConnectionProfiles.
    /// </summary>
    internal static unsafe int ReadProfilesKey(StructAutoConnectionProfiles* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Stores *key as the record's leading int. Nothing else in the structure changes, and neither
    /// pointer is checked for null.
    /// </summary>
    internal static unsafe void WriteProfilesKey(int* key, StructAutoConnectionProfiles* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Int-key comparison for profile records, delegated to berl once both sides are non-null. A
    /// null on either side gives -1.
    /// </summary>
    internal static unsafe int CompareProfilesKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillProfilesRow(Record16Slot26* record, RowBuffer* row, StructAutoConnectionProfiles* result)
    {
        return 0;
    }

    internal static unsafe int WriteProfilesRow(Record16Slot26* record, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int GetProfilesColumns(Record16Slot26* record, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int ProfilesCount(SizedBlock1322* block)
    {
        return 1;
    }

    internal static unsafe int ProfilesIndexValid(SizedBlock1322* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ProfilesSlotFree(SizedBlock1322* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsProfiles(SizedBlock1322* block, StructAutoConnectionProfiles* el)
    {
        return 0;
    }

    internal static unsafe StructAutoConnectionRuleSettingsCategoriesMarshal* ResolveRuleSettingsCategoriesMarshal(StructAutoConnectionRuleSettingsCategoriesMarshal* target, StructAutoConnectionRuleSettingsCategoriesMarshal* source)
    {
        return target;
    }

    internal static unsafe StructAutoConnectionRuleSettingsCategoriesMarshal* ResolveRuleSettingsCategoriesMarshalAlt(StructAutoConnectionRuleSettingsCategoriesMarshal* target, StructAutoConnectionRuleSettingsCategoriesMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops cached AutoConnectionRuleSettingsCategories data for one slot. A negative cacheIdx
    /// picks the current data source's index, and SqlServer or SqlServerCe sources skip resolved
    /// indices 0 and 1.
    /// </summary>
    internal static unsafe void InvalidateRuleSettingsCategoriesCache(int cacheIdx)
    {
        // An explicit slot of 0 or more bypasses the SQL Server exemption, because that test only
        // runs on the negative path.
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind kind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            // Example: kind SqlServer with GetDsnIndex 1 leaves the cache as is. A non-SQL-Server
            // kind with GetDsnIndex 1 still drops slot 1.
            if ((kind == AstDSNDefinitions.DsnKind.SqlServer || kind == AstDSNDefinitions.DsnKind.SqlServerCe) && index < 2)
            {
                return;
            }
        }
        InvalidateTable(ASRepositoryProxyMan.eTables.AutoConnectionRuleSettingsCategories, index);
    }

    /// <summary>
    /// Key read for category records: the leading int at offset 0, read through a cast rather than
    /// a named field.
    /// </summary>
    internal static unsafe int ReadRuleSettingsCategoriesKey(StructAutoConnectionRuleSettingsCategories* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes the int behind key into the category record's first four bytes. The caller must
    /// supply two valid pointers.
    /// </summary>
    internal static unsafe void WriteRuleSettingsCategoriesKey(int* key, StructAutoConnectionRuleSettingsCategories* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Category keys compare as ints through berl. The null guard returns -1 before berl is
    /// reached, so berl never sees a null pointer from this method.
    /// </summary>
    internal static unsafe int CompareRuleSettingsCategoriesKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillRuleSettingsCategoriesRow(Record16Slot27* record, RowBuffer* row, StructAutoConnectionRuleSettingsCategories* result)
    {
        return 0;
    }

    internal static unsafe int WriteRuleSettingsCategoriesRow(Record16Slot27* record, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int GetRuleSettingsCategoriesColumns(Record16Slot27* record, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int RuleSettingsCategoriesCount(SizedBlock1332* block)
    {
        return 1;
    }

    internal static unsafe int RuleSettingsCategoriesIndexValid(SizedBlock1332* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RuleSettingsCategoriesSlotFree(SizedBlock1332* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsRuleSettingsCategories(SizedBlock1332* block, StructAutoConnectionRuleSettingsCategories* el)
    {
        return 0;
    }

    internal static unsafe StructAutoConnectionRuleSettingsConfigurationsMarshal* ResolveRuleSettingsConfigurationsMarshal(StructAutoConnectionRuleSettingsConfigurationsMarshal* target, StructAutoConnectionRuleSettingsConfigurationsMarshal* source)
    {
        return target;
    }

    internal static unsafe StructAutoConnectionRuleSettingsConfigurationsMarshal* ResolveRuleSettingsConfigurationsMarshalAlt(StructAutoConnectionRuleSettingsConfigurationsMarshal* target, StructAutoConnectionRuleSettingsConfigurationsMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Same slot rule as the other Invalidate methods, applied to
    /// AutoConnectionRuleSettingsConfigurations. Explicit slots pass through, and negative values
    /// resolve from the current data source.
    /// </summary>
    internal static unsafe void InvalidateRuleSettingsConfigurationsCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind kind = GetDsnKind(GetDsnManager());
            // The resolved index replaces the negative caller value. From here on the original
            // cacheIdx is not used.
            index = (int)GetDsnIndex(GetDsnManager());
            // Both SqlServer and SqlServerCe share the exemption for indices below 2. Example:
            // resolved index 3 on SqlServerCe goes on to drop slot 3.
            if ((kind == AstDSNDefinitions.DsnKind.SqlServer || kind == AstDSNDefinitions.DsnKind.SqlServerCe) && index < 2)
            {
                return;
            }
        }
        InvalidateTable(ASRepositoryProxyMan.eTables.AutoConnectionRuleSettingsConfigurations, index);
    }

    /// <summary>
    /// Reads a configuration record's int key from its first four bytes.
    /// </summary>
    internal static unsafe int ReadRuleSettingsConfigurationsKey(StructAutoConnectionRuleSettingsConfigurations* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Overwrites the configuration record's leading int with *key. Both pointers must be valid,
    /// since neither is checked.
    /// </summary>
    internal static unsafe void WriteRuleSettingsConfigurationsKey(int* key, StructAutoConnectionRuleSettingsConfigurations* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Int-key comparer for configuration records. berl decides when both sides are present, and -1
    /// is returned for any null.
    /// </summary>
    internal static unsafe int CompareRuleSettingsConfigurationsKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillRuleSettingsConfigurationsRow(Record16Slot28* record, RowBuffer* row, StructAutoConnectionRuleSettingsConfigurations* result)
    {
        return 0;
    }

    internal static unsafe int WriteRuleSettingsConfigurationsRow(Record16Slot28* record, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int GetRuleSettingsConfigurationsColumns(Record16Slot28* record, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int RuleSettingsConfigurationsCount(SizedBlock1342* block)
    {
        return 1;
    }

    internal static unsafe int RuleSettingsConfigurationsIndexValid(SizedBlock1342* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RuleSettingsConfigurationsSlotFree(SizedBlock1342* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsRuleSettingsConfigurations(SizedBlock1342* block, StructAutoConnectionRuleSettingsConfigurations* el)
    {
        return 0;
    }

    internal static unsafe StructAutoConnectionRuleSettingsGeneralMarshal* ResolveRuleSettingsGeneralMarshal(StructAutoConnectionRuleSettingsGeneralMarshal* target, StructAutoConnectionRuleSettingsGeneralMarshal* source)
    {
        return target;
    }

    internal static unsafe StructAutoConnectionRuleSettingsGeneralMarshal* ResolveRuleSettingsGeneralMarshalAlt(StructAutoConnectionRuleSettingsGeneralMarshal* target, StructAutoConnectionRuleSettingsGeneralMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Invalidates one AutoConnectionRuleSettingsGeneral cache slot. The negative-index path and
    /// the SQL Server exemption for slots 0 and 1 work as in the methods above.
    /// </summary>
    internal static unsafe void InvalidateRuleSettingsGeneralCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind kind = GetDsnKind(GetDsnManager());
            // The cast to int happens before the comparison with 2. A resolved value of 0 or 1 on
            // a SQL Server kind ends the method.
            index = (int)GetDsnIndex(GetDsnManager());
            if ((kind == AstDSNDefinitions.DsnKind.SqlServer || kind == AstDSNDefinitions.DsnKind.SqlServerCe) && index < 2)
            {
                return;
            }
        }
        // Example: cacheIdx -1 with an Access-style non-SQL-Server kind and GetDsnIndex 0 arrives
        // here and drops slot 0.
        InvalidateTable(ASRepositoryProxyMan.eTables.AutoConnectionRuleSettingsGeneral, index);
    }

    /// <summary>
    /// General-settings records keep their int key at offset 0, and this reads it directly.
    /// </summary>
    internal static unsafe int ReadRuleSettingsGeneralKey(StructAutoConnectionRuleSettingsGeneral* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Sets the general-settings record's key by writing the int behind key over its first four
    /// bytes.
    /// </summary>
    internal static unsafe void WriteRuleSettingsGeneralKey(int* key, StructAutoConnectionRuleSettingsGeneral* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Compares general-settings keys as ints through berl. If either argument is null, -1 comes
    /// back without calling berl.
    /// </summary>
    internal static unsafe int CompareRuleSettingsGeneralKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillRuleSettingsGeneralRow(Record16Slot29* record, RowBuffer* row, StructAutoConnectionRuleSettingsGeneral* result)
    {
        return 0;
    }

    internal static unsafe int WriteRuleSettingsGeneralRow(Record16Slot29* record, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int GetRuleSettingsGeneralColumns(Record16Slot29* record, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int RuleSettingsGeneralCount(SizedBlock1352* block)
    {
        return 1;
    }

    internal static unsafe int RuleSettingsGeneralIndexValid(SizedBlock1352* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RuleSettingsGeneralSlotFree(SizedBlock1352* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsRuleSettingsGeneral(SizedBlock1352* block, StructAutoConnectionRuleSettingsGeneral* el)
    {
        return 0;
    }

    internal static unsafe StructAutoConnectionRuleSettingsProfilesMarshal* ResolveRuleSettingsProfilesMarshal(StructAutoConnectionRuleSettingsProfilesMarshal* target, StructAutoConnectionRuleSettingsProfilesMarshal* source)
    {
        return target;
    }

    internal static unsafe StructAutoConnectionRuleSettingsProfilesMarshal* ResolveRuleSettingsProfilesMarshalAlt(StructAutoConnectionRuleSettingsProfilesMarshal* target, StructAutoConnectionRuleSettingsProfilesMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops AutoConnectionRuleSettingsProfiles cache data for one slot. A non-negative argument is
    /// the slot. A negative one means the current data source, which SQL Server kinds skip at
    /// indices 0 and 1.
    /// </summary>
    internal static unsafe void InvalidateRuleSettingsProfilesCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind kind = GetDsnKind(GetDsnManager());
            // The second GetDsnManager call supplies the index. The first one, on the line above,
            // supplied the kind.
            index = (int)GetDsnIndex(GetDsnManager());
            if ((kind == AstDSNDefinitions.DsnKind.SqlServer || kind == AstDSNDefinitions.DsnKind.SqlServerCe) && index < 2)
            {
                return;
            }
        }
        // Called with the caller's index or the resolved one. It is never called when the SQL
        // Server exemption applied.
        InvalidateTable(ASRepositoryProxyMan.eTables.AutoConnectionRuleSettingsProfiles, index);
    }

    /// <summary>
    /// Returns the first int of a rule-settings profile record as its key.
    /// </summary>
    internal static unsafe int ReadRuleSettingsProfilesKey(StructAutoConnectionRuleSettingsProfiles* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes *key into the leading int of the rule-settings profile record. Neither pointer is
    /// checked for null.
    /// </summary>
    internal static unsafe void WriteRuleSettingsProfilesKey(int* key, StructAutoConnectionRuleSettingsProfiles* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// berl compares the two int keys. A missing pointer on either side yields -1, which also means
    /// compare(a, null) and compare(null, a) both return -1.
    /// </summary>
    internal static unsafe int CompareRuleSettingsProfilesKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillRuleSettingsProfilesRow(Record16Slot30* record, RowBuffer* row, StructAutoConnectionRuleSettingsProfiles* result)
    {
        return 0;
    }

    internal static unsafe int WriteRuleSettingsProfilesRow(Record16Slot30* record, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int GetRuleSettingsProfilesColumns(Record16Slot30* record, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int RuleSettingsProfilesCount(SizedBlock1362* block)
    {
        return 1;
    }

    internal static unsafe int RuleSettingsProfilesIndexValid(SizedBlock1362* block, int idx)
    {
        return 1;
    }

    internal static unsafe int RuleSettingsProfilesSlotFree(SizedBlock1362* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsRuleSettingsProfiles(SizedBlock1362* block, StructAutoConnectionRuleSettingsProfiles* el)
    {
        return 0;
    }

    internal static unsafe StructAutoConnGeomCondMarshal* ResolveGeomCondMarshal(StructAutoConnGeomCondMarshal* target, StructAutoConnGeomCondMarshal* source)
    {
        return target;
    }

    internal static unsafe StructAutoConnGeomCondMarshal* ResolveGeomCondMarshalAlt(StructAutoConnGeomCondMarshal* target, StructAutoConnGeomCondMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Invalidates one AutoConnGeomCond cache slot. It uses the same negative-index lookup and the
    /// same SqlServer/SqlServerCe exemption for resolved indices below 2.
    /// </summary>
    internal static unsafe void InvalidateGeomCondCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind kind = GetDsnKind(GetDsnManager());
            // GetDsnIndex supplies the slot only on this path. An explicit slot from the caller
            // never consults the data source at all.
            index = (int)GetDsnIndex(GetDsnManager());
            if ((kind == AstDSNDefinitions.DsnKind.SqlServer || kind == AstDSNDefinitions.DsnKind.SqlServerCe) && index < 2)
            {
                return;
            }
        }
        InvalidateTable(ASRepositoryProxyMan.eTables.AutoConnGeomCond, index);
    }

    /// <summary>
    /// Geometry-condition records store an int key at offset 0, read here through a cast.
    /// </summary>
    internal static unsafe int ReadGeomCondKey(StructAutoConnGeomCond* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Replaces the geometry-condition record's first int with the value behind key.
    /// </summary>
    internal static unsafe void WriteGeomCondKey(int* key, StructAutoConnGeomCond* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Compares geometry-condition keys as ints through berl. If either side is null the result is
    /// -1, so a sort or lookup that uses it never treats a null as equal.
    /// </summary>
    internal static unsafe int CompareGeomCondKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillGeomCondRow(Record16Slot13* record, RowBuffer* row, StructAutoConnGeomCond* result)
    {
        return 0;
    }

    internal static unsafe int WriteGeomCondRow(Record16Slot13* record, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int GetGeomCondColumns(Record16Slot13* record, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int GeomCondCount(SizedBlock1192* block)
    {
        return 1;
    }

    internal static unsafe int GeomCondIndexValid(SizedBlock1192* block, int idx)
    {
        return 1;
    }

    internal static unsafe int GeomCondSlotFree(SizedBlock1192* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsGeomCond(SizedBlock1192* block, StructAutoConnGeomCond* el)
    {
        return 0;
    }

    internal static unsafe StructAutoFilteringConfigMarshal* ResolveAutoFilteringConfigMarshal(StructAutoFilteringConfigMarshal* target, StructAutoFilteringConfigMarshal* source)
    {
        return target;
    }

    internal static unsafe StructAutoFilteringConfigMarshal* ResolveAutoFilteringConfigMarshalAlt(StructAutoFilteringConfigMarshal* target, StructAutoFilteringConfigMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Invalidates the AutoConnectionConfig table, although the marshal helpers beside it name
    /// AutoFilteringConfig. The slot rule is the same as in the other Invalidate methods: explicit
    /// non-negative slots pass through, and negative ones resolve with the SQL Server exemption for
    /// 0 and 1.
    /// </summary>
    internal static unsafe void InvalidateAutoConnectionConfigCache2(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind kind = GetDsnKind(GetDsnManager());
            // Example: SqlServer with GetDsnIndex 5 drops slot 5 of AutoConnectionConfig, and with
            // GetDsnIndex 0 it drops nothing.
            index = (int)GetDsnIndex(GetDsnManager());
            if ((kind == AstDSNDefinitions.DsnKind.SqlServer || kind == AstDSNDefinitions.DsnKind.SqlServerCe) && index < 2)
            {
                return;
            }
        }
        InvalidateTable(ASRepositoryProxyMan.eTables.AutoConnectionConfig, index);
    }

    /// <summary>
    /// Reads the AutoConnectionConfig record's key as the int in its first four bytes.
    /// </summary>
    internal static unsafe int ReadAutoConnectionConfigKey(StructAutoConnectionConfig* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes *key over the AutoConnectionConfig record's leading int. The rest of the record is
    /// left as it was.
    /// </summary>
    internal static unsafe void WriteAutoConnectionConfigKey(int* key, StructAutoConnectionConfig* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Int comparison through berl for AutoConnectionConfig keys. A null on either side returns -1
    /// before any dereference.
    /// </summary>
    internal static unsafe int CompareAutoConnectionConfigKeys2(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe StructBarGratingMarshal* ResolveBarGratingMarshal(StructBarGratingMarshal* target, StructBarGratingMarshal* source)
    {
        return target;
    }

    internal static unsafe StructBarGratingMarshal* ResolveBarGratingMarshalAlt(StructBarGratingMarshal* target, StructBarGratingMarshal* source)
    {
        return target;
    }

    internal static unsafe StructBarGratingSeriesMarshal* ResolveBarGratingSeriesMarshal(StructBarGratingSeriesMarshal* target, StructBarGratingSeriesMarshal* source)
    {
        return target;
    }

    internal static unsafe StructBarGratingSeriesMarshal* ResolveBarGratingSeriesMarshalAlt(StructBarGratingSeriesMarshal* target, StructBarGratingSeriesMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Invalidates one BarGratingSeries cache slot. A negative cacheIdx uses the current data
    /// source's index, and SqlServer or SqlServerCe skip resolved indices 0 and 1.
    /// </summary>
    internal static unsafe void InvalidateBarGratingSeriesCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind kind = GetDsnKind(GetDsnManager());
            // The kind from the line above decides whether this resolved index is exempt. Any
            // other kind is invalidated at every index.
            index = (int)GetDsnIndex(GetDsnManager());
            if ((kind == AstDSNDefinitions.DsnKind.SqlServer || kind == AstDSNDefinitions.DsnKind.SqlServerCe) && index < 2)
            {
                return;
            }
        }
        InvalidateTable(ASRepositoryProxyMan.eTables.BarGratingSeries, index);
    }

    /// <summary>
    /// This table's key is a string, not an int. AssignString copies key into the AstString that
    /// starts the record, so the key must be the structure's first field.
    /// </summary>
    internal static unsafe void SetBarGratingSeriesKey(AstString* key, StructBarGratingSeries* structure)
    {
        AssignString((AstString*)structure, key);
    }

    /// <summary>
    /// Compares string keys through compareValues on AstString pointers, rather than through berl
    /// as the int-keyed tables do. The null guard still returns -1 when either side is missing.
    /// </summary>
    internal static unsafe int CompareBarGratingSeriesKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }

    internal static unsafe int FillBarGratingSeriesRow(Record16Slot32* record, RowBuffer* row, StructBarGratingSeries* result)
    {
        return 0;
    }

    internal static unsafe int WriteBarGratingSeriesRow(Record16Slot32* record, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int GetBarGratingSeriesColumns(Record16Slot32* record, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int BarGratingSeriesCount(SizedBlock1382* block)
    {
        return 1;
    }

    internal static unsafe int BarGratingSeriesIndexValid(SizedBlock1382* block, int idx)
    {
        return 1;
    }

    internal static unsafe int BarGratingSeriesSlotFree(SizedBlock1382* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsBarGratingSeries(SizedBlock1382* block, StructBarGratingSeries* el)
    {
        return 0;
    }

    internal static unsafe StructBeamConnectionTypeMarshal* ResolveBeamConnectionTypeMarshal(StructBeamConnectionTypeMarshal* target, StructBeamConnectionTypeMarshal* source)
    {
        return target;
    }

    internal static unsafe StructBeamConnectionTypeMarshal* ResolveBeamConnectionTypeMarshalAlt(StructBeamConnectionTypeMarshal* target, StructBeamConnectionTypeMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Invalidates one BeamConnectionType cache slot, using the same negative-index resolution and
    /// the same SQL Server exemption below 2 as the other tables.
    /// </summary>
    internal static unsafe void InvalidateBeamConnectionTypeCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind kind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            // Example: kind SqlServerCe with resolved index 1 returns at once. The same kind with
            // index 2 drops slot 2.
            if ((kind == AstDSNDefinitions.DsnKind.SqlServer || kind == AstDSNDefinitions.DsnKind.SqlServerCe) && index < 2)
            {
                return;
            }
        }
        InvalidateTable(ASRepositoryProxyMan.eTables.BeamConnectionType, index);
    }

    /// <summary>
    /// Returns the leading int of a BeamConnectionType record as its key.
    /// </summary>
    internal static unsafe int ReadBeamConnectionTypeKey(StructBeamConnectionType* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Stores *key as the BeamConnectionType record's first int. Both pointers are used unchecked.
    /// </summary>
    internal static unsafe void WriteBeamConnectionTypeKey(int* key, StructBeamConnectionType* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// berl orders two BeamConnectionType int keys. A null argument gives -1 without calling it.
    /// </summary>
    internal static unsafe int CompareBeamConnectionTypeKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillBeamConnectionTypeRow(Record16Slot33* record, RowBuffer* row, StructBeamConnectionType* result)
    {
        return 0;
    }

    internal static unsafe int WriteBeamConnectionTypeRow(Record16Slot33* record, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int GetBeamConnectionTypeColumns(Record16Slot33* record, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int BeamConnectionTypeCount(SizedBlock139* block)
    {
        return 1;
    }

    internal static unsafe int BeamConnectionTypeIndexValid(SizedBlock139* block, int idx)
    {
        return 1;
    }

    internal static unsafe int BeamConnectionTypeSlotFree(SizedBlock139* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsBeamConnectionType(SizedBlock139* block, StructBeamConnectionType* el)
    {
        return 0;
    }

    internal static unsafe StructBeamPositionCalculationMarshal* ResolveBeamPositionCalculationMarshal(StructBeamPositionCalculationMarshal* target, StructBeamPositionCalculationMarshal* source)
    {
        return target;
    }

    internal static unsafe StructBeamPositionCalculationMarshal* ResolveBeamPositionCalculationMarshalAlt(StructBeamPositionCalculationMarshal* target, StructBeamPositionCalculationMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops one BeamPositionCalculation cache slot. The slot is either the caller's non-negative
    /// index or the current data source's index, and SQL Server kinds are exempt at 0 and 1.
    /// </summary>
    internal static unsafe void InvalidateBeamPositionCalculationCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind kind = GetDsnKind(GetDsnManager());
            // The index query runs after the kind query, and the two use separate GetDsnManager
            // calls.
            index = (int)GetDsnIndex(GetDsnManager());
            if ((kind == AstDSNDefinitions.DsnKind.SqlServer || kind == AstDSNDefinitions.DsnKind.SqlServerCe) && index < 2)
            {
                return;
            }
        }
        InvalidateTable(ASRepositoryProxyMan.eTables.BeamPositionCalculation, index);
    }

    /// <summary>
    /// Reads the BeamPositionCalculation record's key from offset 0 as an int.
    /// </summary>
    internal static unsafe int ReadBeamPositionCalculationKey(StructBeamPositionCalculation* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Overwrites the BeamPositionCalculation record's first four bytes with the int behind key.
    /// </summary>
    internal static unsafe void WriteBeamPositionCalculationKey(int* key, StructBeamPositionCalculation* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Int-key comparer for BeamPositionCalculation records. It returns berl's result for two
    /// non-null pointers and -1 otherwise.
    /// </summary>
    internal static unsafe int CompareBeamPositionCalculationKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillBeamPositionCalculationRow(Record16Slot34* record, RowBuffer* row, StructBeamPositionCalculation* result)
    {
        return 0;
    }

    internal static unsafe int WriteBeamPositionCalculationRow(Record16Slot34* record, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int GetBeamPositionCalculationColumns(Record16Slot34* record, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int BeamPositionCalculationCount(SizedBlock0012* block)
    {
        return 1;
    }

    internal static unsafe int BeamPositionCalculationIndexValid(SizedBlock0012* block, int idx)
    {
        return 1;
    }

    internal static unsafe int BeamPositionCalculationSlotFree(SizedBlock0012* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsBeamPositionCalculation(SizedBlock0012* block, StructBeamPositionCalculation* el)
    {
        return 0;
    }

    internal static unsafe StructBeamTypeMarshal* ResolveBeamTypeMarshal(StructBeamTypeMarshal* target, StructBeamTypeMarshal* source)
    {
        return target;
    }

    internal static unsafe StructBeamTypeMarshal* ResolveBeamTypeMarshalAlt(StructBeamTypeMarshal* target, StructBeamTypeMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Invalidates a BeamType cache slot. Explicit slots pass straight through, and negative values
    /// resolve from the data source, with SqlServer and SqlServerCe skipping 0 and 1.
    /// </summary>
    internal static unsafe void InvalidateBeamTypeCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind kind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            // Example: a non-SQL-Server kind with resolved index 1 still reaches InvalidateTable
            // and drops slot 1. Only the two SQL Server kinds return here.
            if ((kind == AstDSNDefinitions.DsnKind.SqlServer || kind == AstDSNDefinitions.DsnKind.SqlServerCe) && index < 2)
            {
                return;
            }
        }
        InvalidateTable(ASRepositoryProxyMan.eTables.BeamType, index);
    }

    /// <summary>
    /// BeamType records keep an int key in their first four bytes.
    /// </summary>
    internal static unsafe int ReadBeamTypeKey(StructBeamType* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Sets a BeamType record's key by copying the int behind key into its first four bytes.
    /// </summary>
    internal static unsafe void WriteBeamTypeKey(int* key, StructBeamType* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Compares BeamType int keys with berl once both pointers are set. A null on either side
    /// yields -1.
    /// </summary>
    internal static unsafe int CompareBeamTypeKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillBeamTypeRow(Record16Slot35* record, RowBuffer* row, StructBeamType* result)
    {
        return 0;
    }

    internal static unsafe int WriteBeamTypeRow(Record16Slot35* record, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int GetBeamTypeColumns(Record16Slot35* record, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int BeamTypeCount(SizedBlock0022* block)
    {
        return 1;
    }

    internal static unsafe int BeamTypeIndexValid(SizedBlock0022* block, int idx)
    {
        return 1;
    }

    internal static unsafe int BeamTypeSlotFree(SizedBlock0022* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsBeamType(SizedBlock0022* block, StructBeamType* el)
    {
        return 0;
    }

    internal static unsafe StructBearingBarSpacingMarshal* ResolveBearingBarSpacingMarshal(StructBearingBarSpacingMarshal* target, StructBearingBarSpacingMarshal* source)
    {
        return target;
    }

    internal static unsafe StructBearingBarSpacingMarshal* ResolveBearingBarSpacingMarshalAlt(StructBearingBarSpacingMarshal* target, StructBearingBarSpacingMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Invalidates one BearingBarSpacing cache slot under the same rules as the other tables. A
    /// negative cacheIdx resolves through the current data source, and SQL Server kinds skip 0 and
    /// 1.
    /// </summary>
    internal static unsafe void InvalidateBearingBarSpacingCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind kind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((kind == AstDSNDefinitions.DsnKind.SqlServer || kind == AstDSNDefinitions.DsnKind.SqlServerCe) && index < 2)
            {
                return;
            }
        }
        InvalidateTable(ASRepositoryProxyMan.eTables.BearingBarSpacing, index);
    }

    /// <summary>
    /// Reads the BearingBarSpacing record's int key from offset 0.
    /// </summary>
    internal static unsafe int ReadBearingBarSpacingKey(StructBearingBarSpacing* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes *key into the BearingBarSpacing record's leading int.
    /// </summary>
    internal static unsafe void WriteBearingBarSpacingKey(int* key, StructBearingBarSpacing* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Unlike the other int-keyed comparers in this class, this one passes the two int pointers to
    /// compareValues instead of berl. The -1 result for any null argument is the same.
    /// </summary>
    internal static unsafe int CompareBearingBarSpacingKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillBearingBarSpacingRow(Record16Slot36* record, RowBuffer* row, StructBearingBarSpacing* result)
    {
        return 0;
    }

    internal static unsafe int WriteBearingBarSpacingRow(Record16Slot36* record, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int GetBearingBarSpacingColumns(Record16Slot36* record, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int BearingBarSpacingCount(SizedBlock0032* block)
    {
        return 1;
    }

    internal static unsafe int BearingBarSpacingIndexValid(SizedBlock0032* block, int idx)
    {
        return 1;
    }

    internal static unsafe int BearingBarSpacingSlotFree(SizedBlock0032* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsBearingBarSpacing(SizedBlock0032* block, StructBearingBarSpacing* el)
    {
        return 0;
    }

    internal static unsafe StructBearingBarThicknessMarshal* ResolveBearingBarThicknessMarshal(StructBearingBarThicknessMarshal* target, StructBearingBarThicknessMarshal* source)
    {
        return target;
    }

    internal static unsafe StructBearingBarThicknessMarshal* ResolveBearingBarThicknessMarshalAlt(StructBearingBarThicknessMarshal* target, StructBearingBarThicknessMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Drops a BearingBarThickness cache slot. It resolves negative indices from the current data
    /// source, and SQL Server kinds skip slots 0 and 1.
    /// </summary>
    internal static unsafe void InvalidateBearingBarThicknessCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind kind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            // Example: kind SqlServer with resolved index 0 returns with nothing invalidated.
            // Index 4 goes on to drop slot 4.
            if ((kind == AstDSNDefinitions.DsnKind.SqlServer || kind == AstDSNDefinitions.DsnKind.SqlServerCe) && index < 2)
            {
                return;
            }
        }
        InvalidateTable(ASRepositoryProxyMan.eTables.BearingBarThickness, index);
    }

    /// <summary>
    /// BearingBarThickness is keyed by an AstString at the start of the record. AssignString copies
    /// key into that leading string.
    /// </summary>
    internal static unsafe void SetBearingBarThicknessKey(AstString* key, StructBearingBarThickness* structure)
    {
        AssignString((AstString*)structure, key);
    }

    /// <summary>
    /// String-key comparer: compareValues on the two AstString pointers decides the order. -1 is
    /// returned if either pointer is null.
    /// </summary>
    internal static unsafe int CompareBearingBarThicknessKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }

    internal static unsafe int FillBearingBarThicknessRow(Record16Slot37* record, RowBuffer* row, StructBearingBarThickness* result)
    {
        return 0;
    }

    internal static unsafe int WriteBearingBarThicknessRow(Record16Slot37* record, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int GetBearingBarThicknessColumns(Record16Slot37* record, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int BearingBarThicknessCount(SizedBlock004* block)
    {
        return 1;
    }

    internal static unsafe int BearingBarThicknessIndexValid(SizedBlock004* block, int idx)
    {
        return 1;
    }

    internal static unsafe int BearingBarThicknessSlotFree(SizedBlock004* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsBearingBarThickness(SizedBlock004* block, StructBearingBarThickness* el)
    {
        return 0;
    }

    internal static unsafe StructBearingBarWidthMarshal* ResolveBearingBarWidthMarshal(StructBearingBarWidthMarshal* target, StructBearingBarWidthMarshal* source)
    {
        return target;
    }

    internal static unsafe StructBearingBarWidthMarshal* ResolveBearingBarWidthMarshalAlt(StructBearingBarWidthMarshal* target, StructBearingBarWidthMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Invalidates one BearingBarWidth cache slot. Negative cacheIdx values resolve from the data
    /// source, and SqlServer or SqlServerCe skip resolved slots 0 and 1.
    /// </summary>
    internal static unsafe void InvalidateBearingBarWidthCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind kind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((kind == AstDSNDefinitions.DsnKind.SqlServer || kind == AstDSNDefinitions.DsnKind.SqlServerCe) && index < 2)
            {
                return;
            }
        }
        InvalidateTable(ASRepositoryProxyMan.eTables.BearingBarWidth, index);
    }

    /// <summary>
    /// BearingBarWidth is keyed by string too. AssignString copies the key into the AstString at
    /// the start of the record.
    /// </summary>
    internal static unsafe void SetBearingBarWidthKey(AstString* key, StructBearingBarWidth* structure)
    {
        AssignString((AstString*)structure, key);
    }

    /// <summary>
    /// Compares two BearingBarWidth string keys through compareValues. A null on either side
    /// returns -1.
    /// </summary>
    internal static unsafe int CompareBearingBarWidthKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        }
        return -1;
    }

    internal static unsafe int FillBearingBarWidthRow(Record16Slot38* record, RowBuffer* row, StructBearingBarWidth* result)
    {
        return 0;
    }

    internal static unsafe int WriteBearingBarWidthRow(Record16Slot38* record, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int GetBearingBarWidthColumns(Record16Slot38* record, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int BearingBarWidthCount(SizedBlock0052* block)
    {
        return 1;
    }

    internal static unsafe int BearingBarWidthIndexValid(SizedBlock0052* block, int idx)
    {
        return 1;
    }

    internal static unsafe int BearingBarWidthSlotFree(SizedBlock0052* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsBearingBarWidth(SizedBlock0052* block, StructBearingBarWidth* el)
    {
        return 0;
    }

    internal static unsafe StructBitmapIndexMarshal* ResolveBitmapIndexMarshal(StructBitmapIndexMarshal* target, StructBitmapIndexMarshal* source)
    {
        return target;
    }

    internal static unsafe StructBitmapIndexMarshal* ResolveBitmapIndexMarshalAlt(StructBitmapIndexMarshal* target, StructBitmapIndexMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Invalidates one BitmapIndex cache slot. A non-negative argument is used as given. A negative
    /// one takes the current data source's index, except that SQL Server kinds stop at 0 and 1.
    /// </summary>
    internal static unsafe void InvalidateBitmapIndexCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind kind = GetDsnKind(GetDsnManager());
            // Example: cacheIdx -1, kind SqlServerCe, GetDsnIndex 6: the check below fails and
            // slot 6 of BitmapIndex is dropped.
            index = (int)GetDsnIndex(GetDsnManager());
            if ((kind == AstDSNDefinitions.DsnKind.SqlServer || kind == AstDSNDefinitions.DsnKind.SqlServerCe) && index < 2)
            {
                return;
            }
        }
        InvalidateTable(ASRepositoryProxyMan.eTables.BitmapIndex, index);
    }

    /// <summary>
    /// Reads a BitmapIndex record's int key from its first four bytes.
    /// </summary>
    internal static unsafe int ReadBitmapIndexKey(StructBitmapIndex* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Copies the int behind key into the BitmapIndex record's first four bytes.
    /// </summary>
    internal static unsafe void WriteBitmapIndexKey(int* key, StructBitmapIndex* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Int-key comparison through berl for BitmapIndex records. Any null argument gives -1.
    /// </summary>
    internal static unsafe int CompareBitmapIndexKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillBitmapIndexRow(Record16Slot40* record, RowBuffer* row, StructBitmapIndex* result)
    {
        return 0;
    }

    internal static unsafe int WriteBitmapIndexRow(Record16Slot40* record, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int GetBitmapIndexColumns(Record16Slot40* record, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int BitmapIndexCount(SizedBlock0072* block)
    {
        return 1;
    }

    internal static unsafe int BitmapIndexIndexValid(SizedBlock0072* block, int idx)
    {
        return 1;
    }

    internal static unsafe int BitmapIndexSlotFree(SizedBlock0072* block, int idx)
    {
        return 1;
    }

    internal static unsafe int ContainsBitmapIndex(SizedBlock0072* block, StructBitmapIndex* el)
    {
        return 0;
    }

    internal static unsafe StructBitmapMarshal* ResolveBitmapMarshal(StructBitmapMarshal* target, StructBitmapMarshal* source)
    {
        return target;
    }

    internal static unsafe StructBitmapMarshal* ResolveBitmapMarshalAlt(StructBitmapMarshal* target, StructBitmapMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Invalidates one Bitmap cache slot. It uses the same negative-index lookup and SQL Server
    /// exemption for resolved slots below 2 as each Invalidate method above.
    /// </summary>
    internal static unsafe void InvalidateBitmapCache(int cacheIdx)
    {
        int index = cacheIdx;
        if (cacheIdx < 0)
        {
            AstDSNDefinitions.DsnKind kind = GetDsnKind(GetDsnManager());
            // The resolved value replaces cacheIdx for the rest of the method, so the caller's
            // negative value never reaches InvalidateTable.
            index = (int)GetDsnIndex(GetDsnManager());
            if ((kind == AstDSNDefinitions.DsnKind.SqlServer || kind == AstDSNDefinitions.DsnKind.SqlServerCe) && index < 2)
            {
                return;
            }
        }
        InvalidateTable(ASRepositoryProxyMan.eTables.Bitmap, index);
    }

    /// <summary>
    /// Bitmap records carry an int key at offset 0, returned here.
    /// </summary>
    internal static unsafe int ReadBitmapKey(StructBitmap* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes *key as the Bitmap record's leading int. Neither pointer is checked.
    /// </summary>
    internal static unsafe void WriteBitmapKey(int* key, StructBitmap* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Compares Bitmap int keys with berl when both are present. If either is null, the result is
    /// -1 in either argument order.
    /// </summary>
    internal static unsafe int CompareBitmapKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        }
        return -1;
    }

    internal static unsafe int FillBitmapRow(Record16Slot39* record, RowBuffer* row, StructBitmap* result)
    {
        return 0;
    }

    internal static unsafe int WriteBitmapRow(Record16Slot39* record, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal static unsafe int GetBitmapColumns(Record16Slot39* record, ColumnSet* columns)
    {
        return 0;
    }

    internal static unsafe int BitmapCount(SizedBlock0062* block)
    {
        return 1;
    }

    internal static unsafe int BitmapIndexValid(SizedBlock0062* block, int idx)
    {
        return 1;
    }
}
