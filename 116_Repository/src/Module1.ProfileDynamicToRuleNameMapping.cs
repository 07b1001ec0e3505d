unsafe internal partial class Module1
{
#pragma warning disable 105, 108, 162, 219, 414, 628, 649, 664, 672, 675, 693, 694, 809, 824, 1522, 1570
	//ProfileDynamic
	internal unsafe static int compareKeys_ProfileDynamic(void* x1, void* x2)
	{
		// Both pointers are read as AstString because the key is stored at the start of the
		// record, so either a bare key or a whole record can be passed. If either pointer is null
		// the result is -1 whatever the other holds, so the first argument is reported as ordering
		// first. Only two non-null pointers reach compareValues.
		if (((x1) != (null)) && ((x2) != (null)))
		{
			return compareValues(((AstString*)(x1)), ((AstString*)(x2)));
		}
		return -1;
	}
	/// <summary>
	/// Returns 0 without reading the row buffer or filling result. A caller that tests the return
	/// value gets 0 for every row of this table.
	/// </summary>
	internal unsafe static int dbRead_ProfileDynamic(SizedBlock034* a, RowBuffer* row, StructProfileDynamic* result)
	{
		return 0;
	}
	/// <summary>
	/// Returns 0 for any index and leaves the row buffer as it was.
	/// </summary>
	internal unsafe static int dbWrite_ProfileDynamic(SizedBlock034* a, int idx, RowBuffer* row)
	{
		return 0;
	}
	/// <summary>
	/// Reports 0 and adds nothing to the column set.
	/// </summary>
	internal unsafe static int dbColumns_ProfileDynamic(SizedBlock034* a, ColumnSet* columns)
	{
		return 0;
	}
	/// <summary>
	/// The four cache hooks for ProfileDynamic ignore the block and the index. Load, check and
	/// refresh always report 1, and add always reports 0, so a caller branching on these values
	/// takes the same path every time.
	/// </summary>
	internal unsafe static int cacheLoad_ProfileDynamic(NativeBlock0432* a)
	{
		return 1;
	}
	internal unsafe static int cacheCheck_ProfileDynamic(NativeBlock0432* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheRefresh_ProfileDynamic(NativeBlock0432* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheAdd_ProfileDynamic(NativeBlock0432* a, StructProfileDynamic* el)
	{
		return 0;
	}

	//ProfileDynamicSubtype
	internal unsafe static void openTable_ProfileDynamicSubtype(int cacheIdx)
	{
		// A non-negative cacheIdx is used as the table index as is, and the project connection is
		// not queried at all.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			// A negative cacheIdx means the index comes from the project connection.
			// GetASProjectConnection is called twice here, once for the DSN kind and once for the
			// DSN index. Example: cacheIdx -1 on an ORA connection with DSN index 1 returns below
			// without opening anything. The same call with DSN index 2 opens the table at index 2.
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			// Only the ORA and ODBC kinds can skip the open. Any other DSN kind opens at whatever
			// DSN index the connection reports, including 0 or 1.
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				// The method returns void, so the caller gets no signal that the table was left
				// unopened.
				return;
			}
		}
		// index here is either the caller's non-negative cacheIdx or the DSN index that passed the
		// check above.
		openDTableD2(ASRepositoryProxyMan.eTables.ProfileDynamicSubtype, index);
	}
	internal unsafe static void setKey_ProfileDynamicSubtype(AstString* key, StructProfileDynamicSubtype* structure)
	{
		// Writes the key into the AstString at offset 0 of the record.
		// compareKeys_ProfileDynamicSubtype depends on this layout when it casts a record pointer
		// to AstString.
		assignAstString(((AstString*)(structure)), key);
	}
	internal unsafe static int compareKeys_ProfileDynamicSubtype(void* x1, void* x2)
	{
		if (((x1) != (null)) && ((x2) != (null)))
		{
			// The same null rule as ProfileDynamic applies: a null on either side gives -1, and
			// only non-null pairs are compared by compareValues.
			return compareValues(((AstString*)(x1)), ((AstString*)(x2)));
		}
		return -1;
	}
	/// <summary>
	/// The row-level hooks for this table return 0 and do not touch the row, the record or the
	/// column set.
	/// </summary>
	internal unsafe static int dbRead_ProfileDynamicSubtype(SizedBlock036* a, RowBuffer* row, StructProfileDynamicSubtype* result)
	{
		return 0;
	}
	internal unsafe static int dbWrite_ProfileDynamicSubtype(SizedBlock036* a, int idx, RowBuffer* row)
	{
		return 0;
	}
	internal unsafe static int dbColumns_ProfileDynamicSubtype(SizedBlock036* a, ColumnSet* columns)
	{
		return 0;
	}
	/// <summary>
	/// Load, check and refresh return 1 for every block and index. cacheAdd below returns 0 and
	/// does not insert el.
	/// </summary>
	internal unsafe static int cacheLoad_ProfileDynamicSubtype(NativeBlock0452* a)
	{
		return 1;
	}
	internal unsafe static int cacheCheck_ProfileDynamicSubtype(NativeBlock0452* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheRefresh_ProfileDynamicSubtype(NativeBlock0452* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheAdd_ProfileDynamicSubtype(NativeBlock0452* a, StructProfileDynamicSubtype* el)
	{
		return 0;
	}

	//ProfileShapeRunName
	internal unsafe static StructProfileShapeRunNameMarshal* assignMarshal_ProfileShapeRunName(StructProfileShapeRunNameMarshal* a, StructProfileShapeRunNameMarshal* other)
	{
		// Returns the destination pointer a without reading other, so the destination keeps the
		// contents it already had. A null a comes back as null.
		return a;
	}
	internal unsafe static StructProfileShapeRunNameMarshal* copyMarshal_ProfileShapeRunName(StructProfileShapeRunNameMarshal* a, StructProfileShapeRunNameMarshal* other)
	{
		// Behaves like assignMarshal_ProfileShapeRunName: the result is a and other is not read.
		return a;
	}
	internal unsafe static void openTable_ProfileShapeRunName(int cacheIdx)
	{
		// Opens ProfileShapeRunName using the index rule described for ProfileDynamicSubtype. A
		// negative cacheIdx defers to the connection, and ORA or ODBC below DSN index 2 skips the
		// open.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				return;
			}
		}
		openDTableD2(ASRepositoryProxyMan.eTables.ProfileShapeRunName, index);
	}
	internal unsafe static int getKey_ProfileShapeRunName(StructProfileShapeRunName* structure)
	{
		// Reads the first four bytes of the record as the integer key. The record pointer must be
		// non-null, and the key must be the first field.
		return *((int*)(structure));
	}
	/// <summary>
	/// Overwrites the first int of the record with *key. Both pointers must be non-null. This is
	/// the same slot that getKey_ProfileShapeRunName reads.
	/// </summary>
	internal unsafe static void setKey_ProfileShapeRunName(int* key, StructProfileShapeRunName* structure)
	{
		*((int*)(structure)) = *key;
	}
	internal unsafe static int compareKeys_ProfileShapeRunName(void* x1, void* x2)
	{
		if (((x1) != (null)) && ((x2) != (null)))
		{
			// Integer keys go through CompareIntelligent on the two int pointers. Because the key
			// sits at offset 0, a record pointer and a pointer to a bare int compare the same way.
			return CompareIntelligent(((int*)(x1)), ((int*)(x2)));
		}
		return -1;
	}
	/// <summary>
	/// Returns 0 and does not fill result from the row.
	/// </summary>
	internal unsafe static int dbRead_ProfileShapeRunName(SizedBlock0382* a, RowBuffer* row, StructProfileShapeRunName* result)
	{
		return 0;
	}
	/// <summary>
	/// Returns 0 for any idx and does not write to the row.
	/// </summary>
	internal unsafe static int dbWrite_ProfileShapeRunName(SizedBlock0382* a, int idx, RowBuffer* row)
	{
		return 0;
	}
	internal unsafe static int dbColumns_ProfileShapeRunName(SizedBlock0382* a, ColumnSet* columns)
	{
		return 0;
	}
	/// <summary>
	/// All three cache queries for this table answer 1, and cacheAdd answers 0 without storing el.
	/// </summary>
	internal unsafe static int cacheLoad_ProfileShapeRunName(NativeBlock0472* a)
	{
		return 1;
	}
	internal unsafe static int cacheCheck_ProfileShapeRunName(NativeBlock0472* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheRefresh_ProfileShapeRunName(NativeBlock0472* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheAdd_ProfileShapeRunName(NativeBlock0472* a, StructProfileShapeRunName* el)
	{
		return 0;
	}

	//ProfileSubtypes
	internal unsafe static void openTable_ProfileSubtypes(int cacheIdx)
	{
		// Same index rule as the other openTable methods: a caller-supplied index of 0 or more
		// goes straight to openDTableD2.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			// Example: on an ODBC connection whose DSN index is 0, a call with cacheIdx -5 returns
			// here and ProfileSubtypes stays closed.
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				return;
			}
		}
		openDTableD2(ASRepositoryProxyMan.eTables.ProfileSubtypes, index);
	}
	internal unsafe static void setKey_ProfileSubtypes(AstString* key, StructProfileSubtypes* structure)
	{
		// Copies the string key into the AstString at offset 0 of the record via assignAstString.
		assignAstString(((AstString*)(structure)), key);
	}
	internal unsafe static int compareKeys_ProfileSubtypes(void* x1, void* x2)
	{
		if (((x1) != (null)) && ((x2) != (null)))
		{
			// String keys are ordered by compareValues. A null on either side yields -1.
			return compareValues(((AstString*)(x1)), ((AstString*)(x2)));
		}
		return -1;
	}
	/// <summary>
	/// The read, write and column hooks return 0 and leave their buffers unchanged.
	/// </summary>
	internal unsafe static int dbRead_ProfileSubtypes(SizedBlock0392* a, RowBuffer* row, StructProfileSubtypes* result)
	{
		return 0;
	}
	internal unsafe static int dbWrite_ProfileSubtypes(SizedBlock0392* a, int idx, RowBuffer* row)
	{
		return 0;
	}
	internal unsafe static int dbColumns_ProfileSubtypes(SizedBlock0392* a, ColumnSet* columns)
	{
		return 0;
	}
	/// <summary>
	/// Cache hooks report 1 from load, check and refresh for any block and index.
	/// </summary>
	internal unsafe static int cacheLoad_ProfileSubtypes(NativeBlock0482* a)
	{
		return 1;
	}
	internal unsafe static int cacheCheck_ProfileSubtypes(NativeBlock0482* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheRefresh_ProfileSubtypes(NativeBlock0482* a, int idx)
	{
		return 1;
	}
	/// <summary>
	/// Returns 0 and does not insert el into the cache block.
	/// </summary>
	internal unsafe static int cacheAdd_ProfileSubtypes(NativeBlock0482* a, StructProfileSubtypes* el)
	{
		return 0;
	}

	//Profile_Exports_Conversion
	internal unsafe static StructProfile_Exports_ConversionMarshal* assignMarshal_Profile_Exports_Conversion(StructProfile_Exports_ConversionMarshal* a, StructProfile_Exports_ConversionMarshal* other)
	{
		// Hands back a unchanged and does not copy from other.
		return a;
	}
	internal unsafe static StructProfile_Exports_ConversionMarshal* copyMarshal_Profile_Exports_Conversion(StructProfile_Exports_ConversionMarshal* a, StructProfile_Exports_ConversionMarshal* other)
	{
		// Returns a. The contents of other are not copied into it.
		return a;
	}
	internal unsafe static void openTable_Profile_Exports_Conversion(int cacheIdx)
	{
		// Resolves the index for Profile_Exports_Conversion the same way as the other openTable
		// methods before calling openDTableD2.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				return;
			}
		}
		openDTableD2(ASRepositoryProxyMan.eTables.Profile_Exports_Conversion, index);
	}
	internal unsafe static int getKey_Profile_Exports_Conversion(StructProfile_Exports_Conversion* structure)
	{
		// The key is the int stored at offset 0 of the record.
		return *((int*)(structure));
	}
	internal unsafe static void setKey_Profile_Exports_Conversion(int* key, StructProfile_Exports_Conversion* structure)
	{
		*((int*)(structure)) = *key;
	}
	internal unsafe static int compareKeys_Profile_Exports_Conversion(void* x1, void* x2)
	{
		if (((x1) != (null)) && ((x2) != (null)))
		{
			// Compares the leading ints with CompareIntelligent. Passing null on either side gives
			// -1 instead of a comparison.
			return CompareIntelligent(((int*)(x1)), ((int*)(x2)));
		}
		return -1;
	}
	/// <summary>
	/// Returns 0 without decoding the row into result.
	/// </summary>
	internal unsafe static int dbRead_Profile_Exports_Conversion(SizedBlock0412* a, RowBuffer* row, StructProfile_Exports_Conversion* result)
	{
		return 0;
	}
	internal unsafe static int dbWrite_Profile_Exports_Conversion(SizedBlock0412* a, int idx, RowBuffer* row)
	{
		return 0;
	}
	internal unsafe static int dbColumns_Profile_Exports_Conversion(SizedBlock0412* a, ColumnSet* columns)
	{
		return 0;
	}
	/// <summary>
	/// Load, check and refresh give 1, and add gives 0, for every argument.
	/// </summary>
	internal unsafe static int cacheLoad_Profile_Exports_Conversion(NativeBlock0502* a)
	{
		return 1;
	}
	internal unsafe static int cacheCheck_Profile_Exports_Conversion(NativeBlock0502* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheRefresh_Profile_Exports_Conversion(NativeBlock0502* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheAdd_Profile_Exports_Conversion(NativeBlock0502* a, StructProfile_Exports_Conversion* el)
	{
		return 0;
	}

	//ProfileTypeClassDefinition
	internal unsafe static void openTable_ProfileTypeClassDefinition(int cacheIdx)
	{
		// The open logic for ProfileTypeClassDefinition uses the same rule: with a negative
		// cacheIdx, ORA or ODBC connections at DSN index 0 or 1 are skipped.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				return;
			}
		}
		openDTableD2(ASRepositoryProxyMan.eTables.ProfileTypeClassDefinition, index);
	}
	internal unsafe static void setKey_ProfileTypeClassDefinition(AstString* key, StructProfileTypeClassDefinition* structure)
	{
		// Places the string key at the head of the record, which is where
		// compareKeys_ProfileTypeClassDefinition reads it.
		assignAstString(((AstString*)(structure)), key);
	}
	internal unsafe static int compareKeys_ProfileTypeClassDefinition(void* x1, void* x2)
	{
		if (((x1) != (null)) && ((x2) != (null)))
		{
			// compareValues orders two non-null string keys. Any null pointer yields -1.
			return compareValues(((AstString*)(x1)), ((AstString*)(x2)));
		}
		return -1;
	}

	//ProjModelExtract
	internal unsafe static StructProjModelExtractMarshal* assignMarshal_ProjModelExtract(StructProjModelExtractMarshal* a, StructProjModelExtractMarshal* other)
	{
		// Returns a as is. other is not read.
		return a;
	}
	internal unsafe static StructProjModelExtractMarshal* copyMarshal_ProjModelExtract(StructProjModelExtractMarshal* a, StructProjModelExtractMarshal* other)
	{
		// Returns a without copying the fields of other.
		return a;
	}
	internal unsafe static void openTable_ProjModelExtract(int cacheIdx)
	{
		// Index resolution for ProjModelExtract matches the other openTable methods. Only a
		// negative cacheIdx consults the connection.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				return;
			}
		}
		openDTableD2(ASRepositoryProxyMan.eTables.ProjModelExtract, index);
	}
	internal unsafe static int getKey_ProjModelExtract(StructProjModelExtract* structure)
	{
		// Reads the integer key from offset 0 of the record.
		return *((int*)(structure));
	}
	/// <summary>
	/// Writes the integer key into offset 0 of the record.
	/// </summary>
	internal unsafe static void setKey_ProjModelExtract(int* key, StructProjModelExtract* structure)
	{
		*((int*)(structure)) = *key;
	}
	internal unsafe static int compareKeys_ProjModelExtract(void* x1, void* x2)
	{
		if (((x1) != (null)) && ((x2) != (null)))
		{
			// Orders two integer keys with CompareIntelligent. A null pointer on either side gives
			// -1.
			return CompareIntelligent(((int*)(x1)), ((int*)(x2)));
		}
		return -1;
	}
	/// <summary>
	/// Row-level hooks return 0 and do not use the row buffer.
	/// </summary>
	internal unsafe static int dbRead_ProjModelExtract(SizedBlock0432* a, RowBuffer* row, StructProjModelExtract* result)
	{
		return 0;
	}
	internal unsafe static int dbWrite_ProjModelExtract(SizedBlock0432* a, int idx, RowBuffer* row)
	{
		return 0;
	}
	internal unsafe static int dbColumns_ProjModelExtract(SizedBlock0432* a, ColumnSet* columns)
	{
		return 0;
	}
	/// <summary>
	/// Cache hooks answer 1, except cacheAdd, which answers 0.
	/// </summary>
	internal unsafe static int cacheLoad_ProjModelExtract(NativeBlock0512* a)
	{
		return 1;
	}
	internal unsafe static int cacheCheck_ProjModelExtract(NativeBlock0512* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheRefresh_ProjModelExtract(NativeBlock0512* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheAdd_ProjModelExtract(NativeBlock0512* a, StructProjModelExtract* el)
	{
		return 0;
	}

	//ProjModelExtractUpdateInfo
	internal unsafe static StructProjModelExtractUpdateInfoMarshal* assignMarshal_ProjModelExtractUpdateInfo(StructProjModelExtractUpdateInfoMarshal* a, StructProjModelExtractUpdateInfoMarshal* other)
	{
		// Returns the destination a unchanged.
		return a;
	}
	internal unsafe static StructProjModelExtractUpdateInfoMarshal* copyMarshal_ProjModelExtractUpdateInfo(StructProjModelExtractUpdateInfoMarshal* a, StructProjModelExtractUpdateInfoMarshal* other)
	{
		// Result is a. Nothing from other is copied.
		return a;
	}
	internal unsafe static void openTable_ProjModelExtractUpdateInfo(int cacheIdx)
	{
		// ProjModelExtractUpdateInfo opens through the same index rule before openDTableD2 is
		// reached.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				return;
			}
		}
		openDTableD2(ASRepositoryProxyMan.eTables.ProjModelExtractUpdateInfo, index);
	}
	internal unsafe static int getKey_ProjModelExtractUpdateInfo(StructProjModelExtractUpdateInfo* structure)
	{
		// Key read: the first int of the record.
		return *((int*)(structure));
	}
	/// <summary>
	/// Key write: *key replaces the first int of the record.
	/// </summary>
	internal unsafe static void setKey_ProjModelExtractUpdateInfo(int* key, StructProjModelExtractUpdateInfo* structure)
	{
		*((int*)(structure)) = *key;
	}
	internal unsafe static int compareKeys_ProjModelExtractUpdateInfo(void* x1, void* x2)
	{
		if (((x1) != (null)) && ((x2) != (null)))
		{
			// CompareIntelligent decides the order for non-null pointers. A null pointer gives -1.
			return CompareIntelligent(((int*)(x1)), ((int*)(x2)));
		}
		return -1;
	}
	/// <summary>
	/// Returns 0 and leaves result untouched.
	/// </summary>
	internal unsafe static int dbRead_ProjModelExtractUpdateInfo(SizedBlock0442* a, RowBuffer* row, StructProjModelExtractUpdateInfo* result)
	{
		return 0;
	}
	internal unsafe static int dbWrite_ProjModelExtractUpdateInfo(SizedBlock0442* a, int idx, RowBuffer* row)
	{
		return 0;
	}
	internal unsafe static int dbColumns_ProjModelExtractUpdateInfo(SizedBlock0442* a, ColumnSet* columns)
	{
		return 0;
	}
	/// <summary>
	/// Each cache query returns 1 regardless of block or idx.
	/// </summary>
	internal unsafe static int cacheLoad_ProjModelExtractUpdateInfo(NativeBlock0522* a)
	{
		return 1;
	}
	internal unsafe static int cacheCheck_ProjModelExtractUpdateInfo(NativeBlock0522* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheRefresh_ProjModelExtractUpdateInfo(NativeBlock0522* a, int idx)
	{
		return 1;
	}
	/// <summary>
	/// Returns 0 and does not add el.
	/// </summary>
	internal unsafe static int cacheAdd_ProjModelExtractUpdateInfo(NativeBlock0522* a, StructProjModelExtractUpdateInfo* el)
	{
		return 0;
	}

	//ProjModelSelectionApplication
	internal unsafe static StructProjModelSelectionApplicationMarshal* assignMarshal_ProjModelSelectionApplication(StructProjModelSelectionApplicationMarshal* a, StructProjModelSelectionApplicationMarshal* other)
	{
		// Returns a. other is not consulted.
		return a;
	}
	internal unsafe static StructProjModelSelectionApplicationMarshal* copyMarshal_ProjModelSelectionApplication(StructProjModelSelectionApplicationMarshal* a, StructProjModelSelectionApplicationMarshal* other)
	{
		// Returns a without taking any value from other.
		return a;
	}
	internal unsafe static void openTable_ProjModelSelectionApplication(int cacheIdx)
	{
		// With cacheIdx 3 the table opens at index 3 directly. With cacheIdx -1 the connection's
		// DSN kind and index decide, as in the other openTable methods.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				return;
			}
		}
		openDTableD2(ASRepositoryProxyMan.eTables.ProjModelSelectionApplication, index);
	}
	internal unsafe static int getKey_ProjModelSelectionApplication(StructProjModelSelectionApplication* structure)
	{
		// Integer key at offset 0 of the record.
		return *((int*)(structure));
	}
	/// <summary>
	/// Sets the record's leading int to *key.
	/// </summary>
	internal unsafe static void setKey_ProjModelSelectionApplication(int* key, StructProjModelSelectionApplication* structure)
	{
		*((int*)(structure)) = *key;
	}
	internal unsafe static int compareKeys_ProjModelSelectionApplication(void* x1, void* x2)
	{
		if (((x1) != (null)) && ((x2) != (null)))
		{
			// Compares leading ints via CompareIntelligent. A null pointer on either side returns
			// -1.
			return CompareIntelligent(((int*)(x1)), ((int*)(x2)));
		}
		return -1;
	}
	/// <summary>
	/// Read, write and column hooks all return 0.
	/// </summary>
	internal unsafe static int dbRead_ProjModelSelectionApplication(SizedBlock0462* a, RowBuffer* row, StructProjModelSelectionApplication* result)
	{
		return 0;
	}
	internal unsafe static int dbWrite_ProjModelSelectionApplication(SizedBlock0462* a, int idx, RowBuffer* row)
	{
		return 0;
	}
	internal unsafe static int dbColumns_ProjModelSelectionApplication(SizedBlock0462* a, ColumnSet* columns)
	{
		return 0;
	}
	/// <summary>
	/// Load, check and refresh report 1. Add reports 0.
	/// </summary>
	internal unsafe static int cacheLoad_ProjModelSelectionApplication(NativeBlock054* a)
	{
		return 1;
	}
	internal unsafe static int cacheCheck_ProjModelSelectionApplication(NativeBlock054* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheRefresh_ProjModelSelectionApplication(NativeBlock054* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheAdd_ProjModelSelectionApplication(NativeBlock054* a, StructProjModelSelectionApplication* el)
	{
		return 0;
	}

	//ProjModelSelection
	internal unsafe static StructProjModelSelectionMarshal* assignMarshal_ProjModelSelection(StructProjModelSelectionMarshal* a, StructProjModelSelectionMarshal* other)
	{
		// Returns a unchanged.
		return a;
	}
	internal unsafe static StructProjModelSelectionMarshal* copyMarshal_ProjModelSelection(StructProjModelSelectionMarshal* a, StructProjModelSelectionMarshal* other)
	{
		// Returns a and does not copy other into it.
		return a;
	}
	internal unsafe static void openTable_ProjModelSelection(int cacheIdx)
	{
		// ProjModelSelection follows the shared open rule: a negative index defers to the
		// connection, and an ORA or ODBC connection below DSN index 2 opens nothing.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				return;
			}
		}
		openDTableD2(ASRepositoryProxyMan.eTables.ProjModelSelection, index);
	}
	internal unsafe static int getKey_ProjModelSelection(StructProjModelSelection* structure)
	{
		// Returns the int stored first in the record.
		return *((int*)(structure));
	}
	/// <summary>
	/// Stores the key as the record's first int.
	/// </summary>
	internal unsafe static void setKey_ProjModelSelection(int* key, StructProjModelSelection* structure)
	{
		*((int*)(structure)) = *key;
	}
	internal unsafe static int compareKeys_ProjModelSelection(void* x1, void* x2)
	{
		if (((x1) != (null)) && ((x2) != (null)))
		{
			// Integer ordering by CompareIntelligent. A null pointer on either side gives -1.
			return CompareIntelligent(((int*)(x1)), ((int*)(x2)));
		}
		return -1;
	}
	/// <summary>
	/// Returns 0 without filling result.
	/// </summary>
	internal unsafe static int dbRead_ProjModelSelection(SizedBlock0452* a, RowBuffer* row, StructProjModelSelection* result)
	{
		return 0;
	}
	internal unsafe static int dbWrite_ProjModelSelection(SizedBlock0452* a, int idx, RowBuffer* row)
	{
		return 0;
	}
	internal unsafe static int dbColumns_ProjModelSelection(SizedBlock0452* a, ColumnSet* columns)
	{
		return 0;
	}
	/// <summary>
	/// Every cache query here returns 1.
	/// </summary>
	internal unsafe static int cacheLoad_ProjModelSelection(NativeBlock053* a)
	{
		return 1;
	}
	internal unsafe static int cacheCheck_ProjModelSelection(NativeBlock053* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheRefresh_ProjModelSelection(NativeBlock053* a, int idx)
	{
		return 1;
	}
	/// <summary>
	/// Returns 0 and leaves the cache block as it was.
	/// </summary>
	internal unsafe static int cacheAdd_ProjModelSelection(NativeBlock053* a, StructProjModelSelection* el)
	{
		return 0;
	}

	//ProjReportCategory
	internal unsafe static StructProjReportCategoryMarshal* assignMarshal_ProjReportCategory(StructProjReportCategoryMarshal* a, StructProjReportCategoryMarshal* other)
	{
		// Returns a as passed.
		return a;
	}
	internal unsafe static StructProjReportCategoryMarshal* copyMarshal_ProjReportCategory(StructProjReportCategoryMarshal* a, StructProjReportCategoryMarshal* other)
	{
		// Returns a. The fields of other are not copied.
		return a;
	}
	internal unsafe static void openTable_ProjReportCategory(int cacheIdx)
	{
		// Same index resolution as the earlier openTable methods, applied to ProjReportCategory.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				return;
			}
		}
		openDTableD2(ASRepositoryProxyMan.eTables.ProjReportCategory, index);
	}
	internal unsafe static int getKey_ProjReportCategory(StructProjReportCategory* structure)
	{
		// Integer key read from the start of the record.
		return *((int*)(structure));
	}
	/// <summary>
	/// Integer key written to the start of the record.
	/// </summary>
	internal unsafe static void setKey_ProjReportCategory(int* key, StructProjReportCategory* structure)
	{
		*((int*)(structure)) = *key;
	}
	internal unsafe static int compareKeys_ProjReportCategory(void* x1, void* x2)
	{
		if (((x1) != (null)) && ((x2) != (null)))
		{
			// Non-null key pointers are ordered by CompareIntelligent. A null pointer on either
			// side gives -1.
			return CompareIntelligent(((int*)(x1)), ((int*)(x2)));
		}
		return -1;
	}
	/// <summary>
	/// Returns 0 without reading the row.
	/// </summary>
	internal unsafe static int dbRead_ProjReportCategory(SizedBlock0482* a, RowBuffer* row, StructProjReportCategory* result)
	{
		return 0;
	}
	internal unsafe static int dbWrite_ProjReportCategory(SizedBlock0482* a, int idx, RowBuffer* row)
	{
		return 0;
	}
	internal unsafe static int dbColumns_ProjReportCategory(SizedBlock0482* a, ColumnSet* columns)
	{
		return 0;
	}
	/// <summary>
	/// Cache hooks report 1 for load, check and refresh.
	/// </summary>
	internal unsafe static int cacheLoad_ProjReportCategory(NativeBlock056* a)
	{
		return 1;
	}
	internal unsafe static int cacheCheck_ProjReportCategory(NativeBlock056* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheRefresh_ProjReportCategory(NativeBlock056* a, int idx)
	{
		return 1;
	}
	/// <summary>
	/// Returns 0 and does not store el.
	/// </summary>
	internal unsafe static int cacheAdd_ProjReportCategory(NativeBlock056* a, StructProjReportCategory* el)
	{
		return 0;
	}

	//ProjReport
	internal unsafe static StructProjReportMarshal* assignMarshal_ProjReport(StructProjReportMarshal* a, StructProjReportMarshal* other)
	{
		// Returns a unchanged.
		return a;
	}
	internal unsafe static StructProjReportMarshal* copyMarshal_ProjReport(StructProjReportMarshal* a, StructProjReportMarshal* other)
	{
		// Returns a without copying from other.
		return a;
	}
	internal unsafe static void openTable_ProjReport(int cacheIdx)
	{
		// ProjReport opens with the caller's index when it is 0 or more. Otherwise the
		// connection's DSN index is used, unless the DSN is ORA or ODBC with an index below 2.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				return;
			}
		}
		openDTableD2(ASRepositoryProxyMan.eTables.ProjReport, index);
	}
	internal unsafe static int getKey_ProjReport(StructProjReport* structure)
	{
		// Reads the leading int of the record as its key.
		return *((int*)(structure));
	}
	/// <summary>
	/// Writes *key into the leading int.
	/// </summary>
	internal unsafe static void setKey_ProjReport(int* key, StructProjReport* structure)
	{
		*((int*)(structure)) = *key;
	}
	internal unsafe static int compareKeys_ProjReport(void* x1, void* x2)
	{
		if (((x1) != (null)) && ((x2) != (null)))
		{
			// CompareIntelligent orders the two leading ints. A null pointer on either side gives
			// -1.
			return CompareIntelligent(((int*)(x1)), ((int*)(x2)));
		}
		return -1;
	}
	/// <summary>
	/// Row hooks return 0 and leave row and result as they were.
	/// </summary>
	internal unsafe static int dbRead_ProjReport(SizedBlock0472* a, RowBuffer* row, StructProjReport* result)
	{
		return 0;
	}
	internal unsafe static int dbWrite_ProjReport(SizedBlock0472* a, int idx, RowBuffer* row)
	{
		return 0;
	}
	internal unsafe static int dbColumns_ProjReport(SizedBlock0472* a, ColumnSet* columns)
	{
		return 0;
	}
	/// <summary>
	/// Load, check and refresh answer 1 whatever idx is.
	/// </summary>
	internal unsafe static int cacheLoad_ProjReport(NativeBlock055* a)
	{
		return 1;
	}
	internal unsafe static int cacheCheck_ProjReport(NativeBlock055* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheRefresh_ProjReport(NativeBlock055* a, int idx)
	{
		return 1;
	}
	/// <summary>
	/// Returns 0 and does not insert el.
	/// </summary>
	internal unsafe static int cacheAdd_ProjReport(NativeBlock055* a, StructProjReport* el)
	{
		return 0;
	}

	//ProjReportType
	internal unsafe static StructProjReportTypeMarshal* assignMarshal_ProjReportType(StructProjReportTypeMarshal* a, StructProjReportTypeMarshal* other)
	{
		// Returns a. other is not read.
		return a;
	}
	internal unsafe static StructProjReportTypeMarshal* copyMarshal_ProjReportType(StructProjReportTypeMarshal* a, StructProjReportTypeMarshal* other)
	{
		// Returns a with its contents unchanged.
		return a;
	}
	internal unsafe static void openTable_ProjReportType(int cacheIdx)
	{
		// ProjReportType follows the same index rule as the other openTable methods.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				return;
			}
		}
		openDTableD2(ASRepositoryProxyMan.eTables.ProjReportType, index);
	}
	internal unsafe static int getKey_ProjReportType(StructProjReportType* structure)
	{
		// The integer key is the first field of the record.
		return *((int*)(structure));
	}
	/// <summary>
	/// Replaces the first field of the record with *key.
	/// </summary>
	internal unsafe static void setKey_ProjReportType(int* key, StructProjReportType* structure)
	{
		*((int*)(structure)) = *key;
	}
	internal unsafe static int compareKeys_ProjReportType(void* x1, void* x2)
	{
		if (((x1) != (null)) && ((x2) != (null)))
		{
			// Two non-null keys are ordered by CompareIntelligent. A null pointer on either side
			// gives -1.
			return CompareIntelligent(((int*)(x1)), ((int*)(x2)));
		}
		return -1;
	}
	/// <summary>
	/// Returns 0 and does not decode the row.
	/// </summary>
	internal unsafe static int dbRead_ProjReportType(SizedBlock0492* a, RowBuffer* row, StructProjReportType* result)
	{
		return 0;
	}
	internal unsafe static int dbWrite_ProjReportType(SizedBlock0492* a, int idx, RowBuffer* row)
	{
		return 0;
	}
	internal unsafe static int dbColumns_ProjReportType(SizedBlock0492* a, ColumnSet* columns)
	{
		return 0;
	}
	/// <summary>
	/// Cache queries return 1.
	/// </summary>
	internal unsafe static int cacheLoad_ProjReportType(NativeBlock057* a)
	{
		return 1;
	}
	internal unsafe static int cacheCheck_ProjReportType(NativeBlock057* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheRefresh_ProjReportType(NativeBlock057* a, int idx)
	{
		return 1;
	}
	/// <summary>
	/// Returns 0 without touching the cache block.
	/// </summary>
	internal unsafe static int cacheAdd_ProjReportType(NativeBlock057* a, StructProjReportType* el)
	{
		return 0;
	}

	//ProjTemplate
	internal unsafe static StructProjTemplateMarshal* assignMarshal_ProjTemplate(StructProjTemplateMarshal* a, StructProjTemplateMarshal* other)
	{
		// Returns a unchanged.
		return a;
	}
	internal unsafe static StructProjTemplateMarshal* copyMarshal_ProjTemplate(StructProjTemplateMarshal* a, StructProjTemplateMarshal* other)
	{
		// Returns a. Nothing is copied from other.
		return a;
	}
	internal unsafe static void openTable_ProjTemplate(int cacheIdx)
	{
		// ProjTemplate uses the shared open logic. Example: cacheIdx -1 on an ORA connection with
		// DSN index 4 opens at index 4.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				return;
			}
		}
		openDTableD2(ASRepositoryProxyMan.eTables.ProjTemplate, index);
	}
	internal unsafe static int getKey_ProjTemplate(StructProjTemplate* structure)
	{
		// Leading int of the record is the key.
		return *((int*)(structure));
	}
	/// <summary>
	/// Writes *key as the record's leading int.
	/// </summary>
	internal unsafe static void setKey_ProjTemplate(int* key, StructProjTemplate* structure)
	{
		*((int*)(structure)) = *key;
	}
	internal unsafe static int compareKeys_ProjTemplate(void* x1, void* x2)
	{
		if (((x1) != (null)) && ((x2) != (null)))
		{
			// CompareIntelligent compares the leading ints. A null pointer on either side gives
			// -1.
			return CompareIntelligent(((int*)(x1)), ((int*)(x2)));
		}
		return -1;
	}
	/// <summary>
	/// Returns 0 and leaves result unfilled.
	/// </summary>
	internal unsafe static int dbRead_ProjTemplate(SizedBlock0502* a, RowBuffer* row, StructProjTemplate* result)
	{
		return 0;
	}
	internal unsafe static int dbWrite_ProjTemplate(SizedBlock0502* a, int idx, RowBuffer* row)
	{
		return 0;
	}
	internal unsafe static int dbColumns_ProjTemplate(SizedBlock0502* a, ColumnSet* columns)
	{
		return 0;
	}
	/// <summary>
	/// Load, check and refresh return 1.
	/// </summary>
	internal unsafe static int cacheLoad_ProjTemplate(NativeBlock058* a)
	{
		return 1;
	}
	internal unsafe static int cacheCheck_ProjTemplate(NativeBlock058* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheRefresh_ProjTemplate(NativeBlock058* a, int idx)
	{
		return 1;
	}
	/// <summary>
	/// Returns 0 and does not store el.
	/// </summary>
	internal unsafe static int cacheAdd_ProjTemplate(NativeBlock058* a, StructProjTemplate* el)
	{
		return 0;
	}

	//ProjUnwindingElongation
	internal unsafe static StructProjUnwindingElongationMarshal* assignMarshal_ProjUnwindingElongation(StructProjUnwindingElongationMarshal* a, StructProjUnwindingElongationMarshal* other)
	{
		// Returns a as is.
		return a;
	}
	internal unsafe static StructProjUnwindingElongationMarshal* copyMarshal_ProjUnwindingElongation(StructProjUnwindingElongationMarshal* a, StructProjUnwindingElongationMarshal* other)
	{
		// Returns a without reading other.
		return a;
	}
	internal unsafe static void openTable_ProjUnwindingElongation(int cacheIdx)
	{
		// ProjUnwindingElongation opens under the same DSN kind and index rule.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				return;
			}
		}
		openDTableD2(ASRepositoryProxyMan.eTables.ProjUnwindingElongation, index);
	}
	internal unsafe static int getKey_ProjUnwindingElongation(StructProjUnwindingElongation* structure)
	{
		// Reads the integer key at offset 0.
		return *((int*)(structure));
	}
	/// <summary>
	/// Writes the integer key at offset 0.
	/// </summary>
	internal unsafe static void setKey_ProjUnwindingElongation(int* key, StructProjUnwindingElongation* structure)
	{
		*((int*)(structure)) = *key;
	}
	internal unsafe static int compareKeys_ProjUnwindingElongation(void* x1, void* x2)
	{
		if (((x1) != (null)) && ((x2) != (null)))
		{
			// Integer keys compared by CompareIntelligent. A null pointer on either side gives -1.
			return CompareIntelligent(((int*)(x1)), ((int*)(x2)));
		}
		return -1;
	}
	/// <summary>
	/// Returns 0 without reading the row.
	/// </summary>
	internal unsafe static int dbRead_ProjUnwindingElongation(SizedBlock0512* a, RowBuffer* row, StructProjUnwindingElongation* result)
	{
		return 0;
	}
	internal unsafe static int dbWrite_ProjUnwindingElongation(SizedBlock0512* a, int idx, RowBuffer* row)
	{
		return 0;
	}
	internal unsafe static int dbColumns_ProjUnwindingElongation(SizedBlock0512* a, ColumnSet* columns)
	{
		return 0;
	}
	/// <summary>
	/// Each cache query answers 1.
	/// </summary>
	internal unsafe static int cacheLoad_ProjUnwindingElongation(NativeBlock059* a)
	{
		return 1;
	}
	internal unsafe static int cacheCheck_ProjUnwindingElongation(NativeBlock059* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheRefresh_ProjUnwindingElongation(NativeBlock059* a, int idx)
	{
		return 1;
	}
	/// <summary>
	/// Returns 0 and leaves the cache unchanged.
	/// </summary>
	internal unsafe static int cacheAdd_ProjUnwindingElongation(NativeBlock059* a, StructProjUnwindingElongation* el)
	{
		return 0;
	}
	/// <summary>
	/// Frees a record array only when the caller's slot holds a non-null pointer. An already-null
	/// slot is left alone. The address of the slot itself, cast to byte**, is what deleteArray
	/// receives, not the array pointer. curArray must therefore be a valid pointer to the slot.
	/// </summary>
	internal unsafe static void releaseArray_ProjUnwindingElongation(ElongationArrayHolder* a, StructProjUnwindingElongation** curArray, int numElements)
	{
		if ((*curArray) != (null))
		{
			deleteArray(((byte**)(curArray)));
		}
	}

	//ProjXMLData
	internal unsafe static StructProjXMLDataMarshal* assignMarshal_ProjXMLData(StructProjXMLDataMarshal* a, StructProjXMLDataMarshal* other)
	{
		// Returns a unchanged.
		return a;
	}
	internal unsafe static StructProjXMLDataMarshal* copyMarshal_ProjXMLData(StructProjXMLDataMarshal* a, StructProjXMLDataMarshal* other)
	{
		// Returns a. other is not copied.
		return a;
	}
	internal unsafe static void openTable_ProjXMLData(int cacheIdx)
	{
		// ProjXMLData resolves its table index as the other openTable methods do before opening.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				return;
			}
		}
		openDTableD2(ASRepositoryProxyMan.eTables.ProjXMLData, index);
	}
	internal unsafe static int getKey_ProjXMLData(StructProjXMLData* structure)
	{
		// The key is the record's first int.
		return *((int*)(structure));
	}
	/// <summary>
	/// Sets the record's first int to *key.
	/// </summary>
	internal unsafe static void setKey_ProjXMLData(int* key, StructProjXMLData* structure)
	{
		*((int*)(structure)) = *key;
	}
	internal unsafe static int compareKeys_ProjXMLData(void* x1, void* x2)
	{
		if (((x1) != (null)) && ((x2) != (null)))
		{
			// CompareIntelligent orders the two ints. A null pointer on either side gives -1.
			return CompareIntelligent(((int*)(x1)), ((int*)(x2)));
		}
		return -1;
	}
	/// <summary>
	/// Returns 0 and does not fill result.
	/// </summary>
	internal unsafe static int dbRead_ProjXMLData(SizedBlock0522* a, RowBuffer* row, StructProjXMLData* result)
	{
		return 0;
	}
	internal unsafe static int dbWrite_ProjXMLData(SizedBlock0522* a, int idx, RowBuffer* row)
	{
		return 0;
	}
	internal unsafe static int dbColumns_ProjXMLData(SizedBlock0522* a, ColumnSet* columns)
	{
		return 0;
	}
	/// <summary>
	/// Load, check and refresh report 1 for any block.
	/// </summary>
	internal unsafe static int cacheLoad_ProjXMLData(NativeBlock060* a)
	{
		return 1;
	}
	internal unsafe static int cacheCheck_ProjXMLData(NativeBlock060* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheRefresh_ProjXMLData(NativeBlock060* a, int idx)
	{
		return 1;
	}
	/// <summary>
	/// Returns 0 and does not add el.
	/// </summary>
	internal unsafe static int cacheAdd_ProjXMLData(NativeBlock060* a, StructProjXMLData* el)
	{
		return 0;
	}

	//RenderMaterial
	internal unsafe static StructRenderMaterialMarshal* assignMarshal_RenderMaterial(StructRenderMaterialMarshal* a, StructRenderMaterialMarshal* other)
	{
		// Returns a without reading other.
		return a;
	}
	internal unsafe static StructRenderMaterialMarshal* copyMarshal_RenderMaterial(StructRenderMaterialMarshal* a, StructRenderMaterialMarshal* other)
	{
		// Returns a unchanged.
		return a;
	}
	internal unsafe static void openTable_RenderMaterial(int cacheIdx)
	{
		// RenderMaterial opens by the same rule: a negative cacheIdx uses the DSN index unless the
		// DSN is ORA or ODBC with an index below 2.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				return;
			}
		}
		openDTableD2(ASRepositoryProxyMan.eTables.RenderMaterial, index);
	}
	/// <summary>
	/// Unlike the integer and string tables, both arguments are treated as whole RenderMaterial
	/// records and ordered by strCmp_StructRenderMaterial. Callers must therefore pass a full
	/// record as the search value, not a bare key. Either pointer being null gives -1.
	/// </summary>
	internal unsafe static int compareKeys_RenderMaterial(void* search_idx, void* search_struct)
	{
		if (((search_idx) != (null)) && ((search_struct) != (null)))
		{
			return (strCmp_StructRenderMaterial((((StructRenderMaterial*)(search_idx))), (((StructRenderMaterial*)(search_struct)))));
		}
		return -1;
	}
	/// <summary>
	/// Returns 0 and leaves the row and result alone.
	/// </summary>
	internal unsafe static int dbRead_RenderMaterial(SizedBlock0532* a, RowBuffer* row, StructRenderMaterial* result)
	{
		return 0;
	}
	internal unsafe static int dbWrite_RenderMaterial(SizedBlock0532* a, int idx, RowBuffer* row)
	{
		return 0;
	}
	internal unsafe static int dbColumns_RenderMaterial(SizedBlock0532* a, ColumnSet* columns)
	{
		return 0;
	}
	/// <summary>
	/// Cache queries return 1 regardless of idx.
	/// </summary>
	internal unsafe static int cacheLoad_RenderMaterial(NativeBlock061* a)
	{
		return 1;
	}
	internal unsafe static int cacheCheck_RenderMaterial(NativeBlock061* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheRefresh_RenderMaterial(NativeBlock061* a, int idx)
	{
		return 1;
	}
	/// <summary>
	/// Returns 0 without inserting el.
	/// </summary>
	internal unsafe static int cacheAdd_RenderMaterial(NativeBlock061* a, StructRenderMaterial* el)
	{
		return 0;
	}

	//ReprMode
	internal unsafe static StructReprModeMarshal* assignMarshal_ReprMode(StructReprModeMarshal* a, StructReprModeMarshal* other)
	{
		// Returns a as passed.
		return a;
	}
	internal unsafe static StructReprModeMarshal* copyMarshal_ReprMode(StructReprModeMarshal* a, StructReprModeMarshal* other)
	{
		// Returns a. The contents of other are not copied.
		return a;
	}
	/// <summary>
	/// Orders ReprMode records by the int at their start, using CompareIntelligent on the two
	/// pointers. A null on either side yields -1.
	/// </summary>
	internal unsafe static int compareReprModeByKey(void* elem1, void* elem2)
	{
		if (((elem1) != (null)) && ((elem2) != (null)))
		{
			return CompareIntelligent(((int*)(((void*)(elem1)))), ((int*)(((void*)(elem2)))));
		}
		return -1;
	}
	/// <summary>
	/// The body is empty, so the list behind a is left as it was after the call.
	/// </summary>
	internal unsafe static void disposeMarshalList_ReprMode(MaterialHandleA* a)
	{
	}
	/// <summary>
	/// Also has an empty body. The MaterialHandleB argument is not changed.
	/// </summary>
	internal unsafe static void disposeMarshalList_RuleNameMapping(MaterialHandleB* a)
	{
	}

	//RevitASProfileConversion
	internal unsafe static void openTable_RevitASProfileConversion(int cacheIdx)
	{
		// RevitASProfileConversion opens under the shared index rule: a caller index of 0 or more
		// is used directly.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				return;
			}
		}
		openDTableD2(ASRepositoryProxyMan.eTables.RevitASProfileConversion, index);
	}
	internal unsafe static int getKey_RevitASProfileConversion(StructRevitASProfileConversion* structure)
	{
		// Returns the int at offset 0 of the record.
		return *((int*)(structure));
	}
	/// <summary>
	/// Stores *key at offset 0 of the record.
	/// </summary>
	internal unsafe static void setKey_RevitASProfileConversion(int* key, StructRevitASProfileConversion* structure)
	{
		*((int*)(structure)) = *key;
	}
	internal unsafe static int compareKeys_RevitASProfileConversion(void* x1, void* x2)
	{
		if (((x1) != (null)) && ((x2) != (null)))
		{
			// This table compares its integer keys with the compareValues overload for int
			// pointers, where the other integer-keyed tables use CompareIntelligent. A null on
			// either side still gives -1.
			return compareValues(((int*)(((void*)(x1)))), ((int*)(((void*)(x2)))));
		}
		return -1;
	}
	/// <summary>
	/// Returns 0 and does not read the row.
	/// </summary>
	internal unsafe static int dbRead_RevitASProfileConversion(SizedBlock0542* a, RowBuffer* row, StructRevitASProfileConversion* result)
	{
		return 0;
	}
	internal unsafe static int dbWrite_RevitASProfileConversion(SizedBlock0542* a, int idx, RowBuffer* row)
	{
		return 0;
	}
	internal unsafe static int dbColumns_RevitASProfileConversion(SizedBlock0542* a, ColumnSet* columns)
	{
		return 0;
	}
	/// <summary>
	/// Load, check and refresh return 1.
	/// </summary>
	internal unsafe static int cacheLoad_RevitASProfileConversion(NativeBlock062* a)
	{
		return 1;
	}
	internal unsafe static int cacheCheck_RevitASProfileConversion(NativeBlock062* a, int idx)
	{
		return 1;
	}
	internal unsafe static int cacheRefresh_RevitASProfileConversion(NativeBlock062* a, int idx)
	{
		return 1;
	}
	/// <summary>
	/// Returns 0 and leaves the cache block unchanged.
	/// </summary>
	internal unsafe static int cacheAdd_RevitASProfileConversion(NativeBlock062* a, StructRevitASProfileConversion* el)
	{
		return 0;
	}

	//RuleNameMapping
	internal unsafe static StructRuleNameMappingMarshal* assignMarshal_RuleNameMapping(StructRuleNameMappingMarshal* a, StructRuleNameMappingMarshal* other)
	{
		// Returns a. other is not read.
		return a;
	}
	internal unsafe static StructRuleNameMappingMarshal* copyMarshal_RuleNameMapping(StructRuleNameMappingMarshal* a, StructRuleNameMappingMarshal* other)
	{
		// Returns a with nothing copied from other.
		return a;
	}
	internal unsafe static void openTable_RuleNameMapping(int cacheIdx)
	{
		// RuleNameMapping resolves its open index like the other tables. An ORA or ODBC connection
		// at DSN index 0 or 1 leaves it unopened when cacheIdx is negative.
		int index = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dbType = AS_ConnectionDSNType(GetASProjectConnection());
			index = (int)AS_ConnectionDSNIndex(GetASProjectConnection());
			if (((dbType == DsnKind.ORA) || (dbType == DsnKind.ODBC)) && (index < 2))
			{
				return;
			}
		}
		openDTableD2(ASRepositoryProxyMan.eTables.RuleNameMapping, index);
	}
	internal unsafe static int getKey_RuleNameMapping(StructRuleNameMapping* structure)
	{
		// Reads the integer key from the start of the record.
		return *((int*)(structure));
	}
	/// <summary>
	/// Writes *key into the start of the record, the same int that getKey_RuleNameMapping returns.
	/// </summary>
	internal unsafe static void setKey_RuleNameMapping(int* key, StructRuleNameMapping* structure)
	{
		*((int*)(structure)) = *key;
	}
#pragma warning restore 105, 108, 162, 219, 414, 628, 649, 664, 672, 675, 693, 694, 809, 824, 1522, 1570
}
