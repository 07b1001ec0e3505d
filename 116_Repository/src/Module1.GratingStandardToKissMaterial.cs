internal partial class Module1
{
	internal static unsafe int BindGratingStandardMasterColumns(NativeButtress* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static unsafe int IsGratingStandardMasterOpen(SizedBlock132* block)
	{
		return 1;
	}

	internal static unsafe int IsGratingStandardMasterRowValid(SizedBlock132* block, int idx)
	{
		return 1;
	}

	internal static unsafe int IsGratingStandardMasterFieldValid(SizedBlock132* block, int idx)
	{
		return 1;
	}

	internal static unsafe int TryAddGratingMaterialOption(SizedBlock132* block, StructGratingMaterialOption* element)
	{
		return 0;
	}

	internal static unsafe StructGratingStandardMasterMarshal* AssignGratingStandardMasterMarshal(StructGratingStandardMasterMarshal* target, StructGratingStandardMasterMarshal* source)
	{
		return target;
	}

	internal static unsafe StructGratingStandardMasterMarshal* CopyGratingStandardMasterMarshal(StructGratingStandardMasterMarshal* target, StructGratingStandardMasterMarshal* source)
	{
		return target;
	}

	/// <summary>
	/// Clears the cached GratingStandardMaster table for one slot. A caller that passes a slot
	/// number of zero or more has it used as is, with no data-source lookup. For example, cacheIdx
	/// 5 drops slot 5 even while an Oracle source is current. Only a negative value makes the
	/// method consult GetDsnManager().
	/// </summary>
	internal static unsafe void InvalidateGratingStandardMasterCache(int cacheIdx)
	{
		int cacheSlot = cacheIdx;
		// A negative cacheIdx means the caller wants the slot taken from the current data source.
		// In that case the slot comes from GetDsnIndex and the source kind from GetDsnKind, both read from
		// GetDsnManager().
		if (cacheIdx < 0)
		{
			DsnKind dsnKind = GetDsnKind(GetDsnManager());
			cacheSlot = (int)GetDsnIndex(GetDsnManager());
			// Both conditions must hold to skip the drop. The kind must be Oracle or SqlServer,
			// and the derived slot must be 0 or 1. Trace with cacheIdx -1: an Oracle source at
			// index 1 returns here and nothing is dropped, while the same source at index 2 falls
			// through to DropTableCache with slot 2. Any other DSN kind reaches the drop even for
			// slot 0 or 1.
			if ((dsnKind == DsnKind.eDSN_Oracle || dsnKind == DsnKind.eDSN_SqlServer) && cacheSlot < 2)
			{
				return;
			}
		}
		// cacheSlot is either the caller's non-negative cacheIdx or the index read from the
		// current data source. The eTables member chosen here is the only line that differs
		// between this method and the other Invalidate*Cache methods in the class.
		DropTableCache(ASRepositoryProxyMan.eTables.GratingStandardMaster, cacheSlot);
	}

	/// <summary>
	/// The structure pointer is reinterpreted as an AstString, so this relies on StructGratingClass
	/// holding its name string at offset zero. The structure goes to bala first and the key second,
	/// in that order.
	/// </summary>
	internal static unsafe void SetGratingClassName(AstString* key, StructGratingClass* structure)
	{
		bala((AstString*)structure, key);
	}

	/// <summary>
	/// Callback-shaped comparer taking untyped pointers. Both arguments are cast to AstString, so
	/// each must point at an AstString, or at a structure starting with one as SetGratingClassName
	/// assumes. Any non-null pair is passed straight to compareValues, and its result is returned
	/// unchanged.
	/// </summary>
	internal static unsafe int CompareGratingClassNames(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return compareValues((AstString*)x1, (AstString*)x2);
		}
		// Reached when either pointer is null. The result is -1 for (null, p), for (p, null) and
		// for (null, null) alike, so a null never compares equal to anything, including another
		// null.
		return -1;
	}

	internal static unsafe int ReadGratingClass(NativeYawl* table, RowBuffer* row, StructGratingClass* result)
	{
		return 0;
	}

	internal static unsafe int ReadGratingClassField(NativeYawl* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static unsafe int BindGratingClassColumns(NativeYawl* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static unsafe int IsGratingClassOpen(SizedBlock129* block)
	{
		return 1;
	}

	internal static unsafe int IsGratingClassRowValid(SizedBlock129* block, int idx)
	{
		return 1;
	}

	internal static unsafe int IsGratingClassFieldValid(SizedBlock129* block, int idx)
	{
		return 1;
	}

	internal static unsafe int TryAddGratingClass(SizedBlock129* block, StructGratingClass* element)
	{
		return 0;
	}

	internal static unsafe StructGratingVariableMasterMarshal* AssignGratingVariableMasterMarshal(StructGratingVariableMasterMarshal* target, StructGratingVariableMasterMarshal* source)
	{
		return target;
	}

	internal static unsafe StructGratingVariableMasterMarshal* CopyGratingVariableMasterMarshal(StructGratingVariableMasterMarshal* target, StructGratingVariableMasterMarshal* source)
	{
		return target;
	}

	/// <summary>
	/// Same slot rule as the other Invalidate*Cache methods, applied to GratingVariableMaster. A
	/// negative cacheIdx is replaced by the current DSN index. Non-negative values are used
	/// directly.
	/// </summary>
	internal static unsafe void InvalidateGratingVariableCache(int cacheIdx)
	{
		int cacheSlot = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dsnKind = GetDsnKind(GetDsnManager());
			cacheSlot = (int)GetDsnIndex(GetDsnManager());
			// Under an Oracle or SqlServer source, a derived slot of 0 or 1 leaves the
			// GratingVariableMaster cache untouched. For example, index 0 returns, and index 4
			// leads to DropTableCache(GratingVariableMaster, 4).
			if ((dsnKind == DsnKind.eDSN_Oracle || dsnKind == DsnKind.eDSN_SqlServer) && cacheSlot < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.GratingVariableMaster, cacheSlot);
	}

	/// <summary>
	/// Takes a StructGratingClass pointer, the same type SetGratingClassName uses, and writes
	/// through it in the same way. The key goes to bala alongside the structure, which is treated
	/// as an AstString at offset zero.
	/// </summary>
	internal static unsafe void SetGratingVariableName(AstString* key, StructGratingClass* structure)
	{
		bala((AstString*)structure, key);
	}

	/// <summary>
	/// Same null rule and delegation as CompareGratingClassNames. Non-null pointers are compared as
	/// AstStrings by compareValues. A null on either side yields -1.
	/// </summary>
	internal static unsafe int CompareGratingVariableNames(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return compareValues((AstString*)x1, (AstString*)x2);
		}
		return -1;
	}

	internal static unsafe StructGridReferenceTokenFormatMarshal* AssignGridReferenceTokenFormatMarshal(StructGridReferenceTokenFormatMarshal* target, StructGridReferenceTokenFormatMarshal* source)
	{
		return target;
	}

	internal static unsafe StructGridReferenceTokenFormatMarshal* CopyGridReferenceTokenFormatMarshal(StructGridReferenceTokenFormatMarshal* target, StructGridReferenceTokenFormatMarshal* source)
	{
		return target;
	}

	/// <summary>
	/// Drops the GridReferenceTokenFormat table cache. The slot comes from cacheIdx when it is zero
	/// or more. Otherwise it comes from the current DSN index, and the Oracle/SqlServer check on
	/// slots 0 and 1 can cancel the drop.
	/// </summary>
	internal static unsafe void InvalidateGridReferenceCache(int cacheIdx)
	{
		int cacheSlot = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dsnKind = GetDsnKind(GetDsnManager());
			cacheSlot = (int)GetDsnIndex(GetDsnManager());
			if ((dsnKind == DsnKind.eDSN_Oracle || dsnKind == DsnKind.eDSN_SqlServer) && cacheSlot < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.GridReferenceTokenFormat, cacheSlot);
	}

	/// <summary>
	/// The key is the first four bytes of the structure, read as an int. This relies on
	/// StructGridReferenceTokenFormat beginning with its int key. For a structure whose first field
	/// holds 42, the result is 42.
	/// </summary>
	internal static unsafe int ReadGridReferenceTokenFormatKey(StructGridReferenceTokenFormat* structure)
	{
		return *(int*)structure;
	}

	/// <summary>
	/// Overwrites only the leading int of the structure with the value key points to. The remaining
	/// bytes stay as they were. Both pointers are dereferenced without a check, so neither may be
	/// null.
	/// </summary>
	internal static unsafe void WriteGridReferenceTokenFormatKey(int* key, StructGridReferenceTokenFormat* structure)
	{
		*(int*)structure = *key;
	}

	/// <summary>
	/// Both arguments are viewed as int pointers, which fits either bare keys or structures that
	/// lead with their int key, as ReadGridReferenceTokenFormatKey assumes. Non-null pairs are
	/// decided by berl. A null on either side gives -1.
	/// </summary>
	internal static unsafe int CompareGridReferenceTokenFormatKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static unsafe int ReadGridReferenceTokenFormat(NativeCaisson* table, RowBuffer* row, StructGridReferenceTokenFormat* result)
	{
		return 0;
	}

	internal static unsafe int ReadGridReferenceTokenFormatField(NativeCaisson* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static unsafe int BindGridReferenceTokenFormatColumns(NativeCaisson* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static unsafe int IsGridReferenceTokenFormatOpen(SizedBlock133* block)
	{
		return 1;
	}

	internal static unsafe int IsGridReferenceTokenFormatRowValid(SizedBlock133* block, int idx)
	{
		return 1;
	}

	internal static unsafe int IsGridReferenceTokenFormatFieldValid(SizedBlock133* block, int idx)
	{
		return 1;
	}

	internal static unsafe int TryAddGridReferenceTokenFormat(SizedBlock133* block, StructGridReferenceTokenFormat* element)
	{
		return 0;
	}

	internal static unsafe StructGroupsJointAssignmentMarshal* AssignGroupsJointAssignmentMarshal(StructGroupsJointAssignmentMarshal* target, StructGroupsJointAssignmentMarshal* source)
	{
		return target;
	}

	internal static unsafe StructGroupsJointAssignmentMarshal* CopyGroupsJointAssignmentMarshal(StructGroupsJointAssignmentMarshal* target, StructGroupsJointAssignmentMarshal* source)
	{
		return target;
	}

	/// <summary>
	/// Same slot selection as the other Invalidate*Cache methods, targeting GroupsJointAssignment.
	/// With cacheIdx -1 and a SqlServer source at index 1, nothing happens. With index 3, slot 3 is
	/// dropped.
	/// </summary>
	internal static unsafe void InvalidateGroupsJointAssignmentCache(int cacheIdx)
	{
		int cacheSlot = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dsnKind = GetDsnKind(GetDsnManager());
			cacheSlot = (int)GetDsnIndex(GetDsnManager());
			if ((dsnKind == DsnKind.eDSN_Oracle || dsnKind == DsnKind.eDSN_SqlServer) && cacheSlot < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.GroupsJointAssignment, cacheSlot);
	}

	/// <summary>
	/// Reads the int stored in the first four bytes of the structure as its key.
	/// WriteGroupsJointAssignmentKey writes the same location, so the two stay consistent.
	/// </summary>
	internal static unsafe int ReadGroupsJointAssignmentKey(StructGroupsJointAssignment* structure)
	{
		return *(int*)structure;
	}

	/// <summary>
	/// Copies *key into the leading int of the structure, leaving other fields alone. Writing key 7
	/// into a structure whose key was 42 changes only those four bytes to 7.
	/// </summary>
	internal static unsafe void WriteGroupsJointAssignmentKey(int* key, StructGroupsJointAssignment* structure)
	{
		*(int*)structure = *key;
	}

	/// <summary>
	/// Compares two int-addressed values through berl, passing its result through. The null check
	/// covers both arguments and returns -1 whenever either is missing.
	/// </summary>
	internal static unsafe int CompareGroupsJointAssignmentKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static unsafe int ReadGroupsJointAssignment(NativeDyke* table, RowBuffer* row, StructGroupsJointAssignment* result)
	{
		return 0;
	}

	internal static unsafe int ReadGroupsJointAssignmentField(NativeDyke* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static unsafe int BindGroupsJointAssignmentColumns(NativeDyke* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static unsafe int IsGroupsJointAssignmentOpen(SizedBlock134* block)
	{
		return 1;
	}

	internal static unsafe int IsGroupsJointAssignmentRowValid(SizedBlock134* block, int idx)
	{
		return 1;
	}

	internal static unsafe int IsGroupsJointAssignmentFieldValid(SizedBlock134* block, int idx)
	{
		return 1;
	}

	internal static unsafe int TryAddGroupsJointAssignment(SizedBlock134* block, StructGroupsJointAssignment* element)
	{
		return 0;
	}

	internal static unsafe StructGTC_ApplicationMarshal* AssignGtcApplicationMarshal(StructGTC_ApplicationMarshal* target, StructGTC_ApplicationMarshal* source)
	{
		return target;
	}

	internal static unsafe StructGTC_ApplicationMarshal* CopyGtcApplicationMarshal(StructGTC_ApplicationMarshal* target, StructGTC_ApplicationMarshal* source)
	{
		return target;
	}

	/// <summary>
	/// Invalidates the GTC_Application table cache. A non-negative cacheIdx is used as the slot
	/// directly. A negative one is resolved from GetDsnManager(), and the call returns early for
	/// Oracle or SqlServer when that slot is below 2.
	/// </summary>
	internal static unsafe void InvalidateGtcApplicationCache(int cacheIdx)
	{
		int cacheSlot = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dsnKind = GetDsnKind(GetDsnManager());
			cacheSlot = (int)GetDsnIndex(GetDsnManager());
			if ((dsnKind == DsnKind.eDSN_Oracle || dsnKind == DsnKind.eDSN_SqlServer) && cacheSlot < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.GTC_Application, cacheSlot);
	}

	/// <summary>
	/// The key is the int at offset zero of StructGTC_Application. The structure must therefore
	/// start with that field for the value to mean anything.
	/// </summary>
	internal static unsafe int ReadGtcApplicationKey(StructGTC_Application* structure)
	{
		return *(int*)structure;
	}

	/// <summary>
	/// Writes the caller's int into the structure's first four bytes. This is the inverse of
	/// ReadGtcApplicationKey: a write of 12 followed by a read returns 12.
	/// </summary>
	internal static unsafe void WriteGtcApplicationKey(int* key, StructGTC_Application* structure)
	{
		*(int*)structure = *key;
	}

	/// <summary>
	/// Both pointers are treated as int pointers and handed to berl when non-null. Any null
	/// argument produces -1 rather than 0, even when both are null.
	/// </summary>
	internal static unsafe int CompareGtcApplicationKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static unsafe int ReadGtcApplication(NativeNook* table, RowBuffer* row, StructGTC_Application* result)
	{
		return 0;
	}

	internal static unsafe int ReadGtcApplicationField(NativeNook* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static unsafe int BindGtcApplicationColumns(NativeNook* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static unsafe int IsGtcApplicationOpen(SizedBlock119* block)
	{
		return 1;
	}

	internal static unsafe int IsGtcApplicationRowValid(SizedBlock119* block, int idx)
	{
		return 1;
	}

	internal static unsafe int IsGtcApplicationFieldValid(SizedBlock119* block, int idx)
	{
		return 1;
	}

	internal static unsafe int TryAddGtcApplication(SizedBlock119* block, StructGTC_Application* element)
	{
		return 0;
	}

	internal static unsafe StructGTC_Material_ConversionMarshal* AssignGtcMaterialConversionMarshal(StructGTC_Material_ConversionMarshal* target, StructGTC_Material_ConversionMarshal* source)
	{
		return target;
	}

	internal static unsafe StructGTC_Material_ConversionMarshal* CopyGtcMaterialConversionMarshal(StructGTC_Material_ConversionMarshal* target, StructGTC_Material_ConversionMarshal* source)
	{
		return target;
	}

	/// <summary>
	/// Cache drop for GTC_Material_Conversion. A negative cacheIdx is resolved to the current DSN
	/// index. Under Oracle or SqlServer, indexes 0 and 1 are left alone, and higher indexes are
	/// dropped.
	/// </summary>
	internal static unsafe void InvalidateGtcMaterialConversionCache(int cacheIdx)
	{
		int cacheSlot = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dsnKind = GetDsnKind(GetDsnManager());
			cacheSlot = (int)GetDsnIndex(GetDsnManager());
			if ((dsnKind == DsnKind.eDSN_Oracle || dsnKind == DsnKind.eDSN_SqlServer) && cacheSlot < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.GTC_Material_Conversion, cacheSlot);
	}

	/// <summary>
	/// Takes the leading int of StructGTC_Material_Conversion as its key, with no bounds or null
	/// check on the structure pointer.
	/// </summary>
	internal static unsafe int ReadGtcMaterialConversionKey(StructGTC_Material_Conversion* structure)
	{
		return *(int*)structure;
	}

	/// <summary>
	/// Overwrites the leading int of the structure with *key. Fields after the first four bytes are
	/// not touched.
	/// </summary>
	internal static unsafe void WriteGtcMaterialConversionKey(int* key, StructGTC_Material_Conversion* structure)
	{
		*(int*)structure = *key;
	}

	/// <summary>
	/// Passes two non-null int pointers to berl and returns its answer. A missing pointer on either
	/// side yields -1.
	/// </summary>
	internal static unsafe int CompareGtcMaterialConversionKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static unsafe int ReadGtcMaterialConversion(NativeOriel* table, RowBuffer* row, StructGTC_Material_Conversion* result)
	{
		return 0;
	}

	internal static unsafe int ReadGtcMaterialConversionField(NativeOriel* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static unsafe int BindGtcMaterialConversionColumns(NativeOriel* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static unsafe int IsGtcMaterialConversionOpen(SizedBlock120* block)
	{
		return 1;
	}

	internal static unsafe int IsGtcMaterialConversionRowValid(SizedBlock120* block, int idx)
	{
		return 1;
	}

	internal static unsafe int IsGtcMaterialConversionFieldValid(SizedBlock120* block, int idx)
	{
		return 1;
	}

	internal static unsafe int TryAddGtcMaterialConversion(SizedBlock120* block, StructGTC_Material_Conversion* element)
	{
		return 0;
	}

	internal static unsafe StructGTC_Profile_ConversionMarshal* AssignGtcProfileConversionMarshal(StructGTC_Profile_ConversionMarshal* target, StructGTC_Profile_ConversionMarshal* source)
	{
		return target;
	}

	internal static unsafe StructGTC_Profile_ConversionMarshal* CopyGtcProfileConversionMarshal(StructGTC_Profile_ConversionMarshal* target, StructGTC_Profile_ConversionMarshal* source)
	{
		return target;
	}

	internal static unsafe StructRevitASProfileConversionMarshal* AssignRevitAsProfileConversionMarshal(StructRevitASProfileConversionMarshal* target, StructRevitASProfileConversionMarshal* source)
	{
		return target;
	}

	internal static unsafe StructRevitASProfileConversionMarshal* CopyRevitAsProfileConversionMarshal(StructRevitASProfileConversionMarshal* target, StructRevitASProfileConversionMarshal* source)
	{
		return target;
	}

	/// <summary>
	/// Invalidates the GTC_Profile_Conversion table cache. This table pairs its key comparer with a
	/// case-insensitive name comparer (CompareGtcProfileConversionNames). The slot logic matches
	/// the other Invalidate*Cache methods.
	/// </summary>
	internal static unsafe void InvalidateGtcProfileConversionCache(int cacheIdx)
	{
		int cacheSlot = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dsnKind = GetDsnKind(GetDsnManager());
			cacheSlot = (int)GetDsnIndex(GetDsnManager());
			// An Oracle or SqlServer source at DSN index 0 or 1 ends the call here. Other kinds,
			// or higher indexes, continue to DropTableCache with that index.
			if ((dsnKind == DsnKind.eDSN_Oracle || dsnKind == DsnKind.eDSN_SqlServer) && cacheSlot < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.GTC_Profile_Conversion, cacheSlot);
	}

	/// <summary>
	/// The key is read as the int at the very start of StructGTC_Profile_Conversion.
	/// </summary>
	internal static unsafe int ReadGtcProfileConversionKey(StructGTC_Profile_Conversion* structure)
	{
		return *(int*)structure;
	}

	/// <summary>
	/// Stores *key in the first four bytes of the structure, the same place
	/// ReadGtcProfileConversionKey reads from.
	/// </summary>
	internal static unsafe void WriteGtcProfileConversionKey(int* key, StructGTC_Profile_Conversion* structure)
	{
		*(int*)structure = *key;
	}

	/// <summary>
	/// Key comparer. The two pointers are read as ints and compared by berl. Either pointer null
	/// gives -1.
	/// </summary>
	internal static unsafe int CompareGtcProfileConversionKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Unlike the compareValues-based name comparers elsewhere in the class, this extracts the
	/// character data with AstStringChars and uses _wcsicmp. The match is therefore
	/// case-insensitive on wide characters: "Ipe" and "IPE" compare equal (0). Both arguments must
	/// be AstStrings, or structures starting with one.
	/// </summary>
	internal static unsafe int CompareGtcProfileConversionNames(void* search_idx, void* search_struct)
	{
		if (search_idx != null && search_struct != null)
		{
			return _wcsicmp(AstStringChars((AstString*)search_idx), AstStringChars((AstString*)search_struct));
		}
		// Null for either the search value or the structure gives -1, never 0. Two null arguments
		// therefore do not match each other.
		return -1;
	}

	internal static unsafe int ReadGtcProfileConversion(NativePier* table, RowBuffer* row, StructGTC_Profile_Conversion* result)
	{
		return 0;
	}

	internal static unsafe int ReadGtcProfileConversionField(NativePier* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static unsafe int BindGtcProfileConversionColumns(NativePier* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static unsafe int IsGtcProfileConversionOpen(SizedBlock121* block)
	{
		return 1;
	}

	internal static unsafe int IsGtcProfileConversionRowValid(SizedBlock121* block, int idx)
	{
		return 1;
	}

	internal static unsafe int IsGtcProfileConversionFieldValid(SizedBlock121* block, int idx)
	{
		return 1;
	}

	internal static unsafe int TryAddGtcProfileConversion(SizedBlock121* block, StructGTC_Profile_Conversion* element)
	{
		return 0;
	}

	internal static unsafe void CloseCursor(CursorHandle* cursor)
	{
	}

	internal static unsafe StructHatchesMapMarshal* AssignHatchesMapMarshal(StructHatchesMapMarshal* target, StructHatchesMapMarshal* source)
	{
		return target;
	}

	internal static unsafe StructHatchesMapMarshal* CopyHatchesMapMarshal(StructHatchesMapMarshal* target, StructHatchesMapMarshal* source)
	{
		return target;
	}

	/// <summary>
	/// Drops the HatchesMap cache slot. The caller's non-negative cacheIdx is used directly. For a
	/// negative value, the DSN index is used unless the source is Oracle or SqlServer at index 0 or
	/// 1.
	/// </summary>
	internal static unsafe void InvalidateHatchesMapCache(int cacheIdx)
	{
		int cacheSlot = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dsnKind = GetDsnKind(GetDsnManager());
			cacheSlot = (int)GetDsnIndex(GetDsnManager());
			if ((dsnKind == DsnKind.eDSN_Oracle || dsnKind == DsnKind.eDSN_SqlServer) && cacheSlot < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.HatchesMap, cacheSlot);
	}

	/// <summary>
	/// Returns the int at offset zero of StructHatchesMap as its key.
	/// </summary>
	internal static unsafe int ReadHatchesMapKey(StructHatchesMap* structure)
	{
		return *(int*)structure;
	}

	/// <summary>
	/// Replaces the structure's leading int with *key. The rest of the structure keeps its previous
	/// contents.
	/// </summary>
	internal static unsafe void WriteHatchesMapKey(int* key, StructHatchesMap* structure)
	{
		*(int*)structure = *key;
	}

	/// <summary>
	/// Non-null int pointers are compared by berl, and its result is returned unchanged. Any null
	/// argument returns -1.
	/// </summary>
	internal static unsafe int CompareHatchesMapKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static unsafe int ReadHatchesMap(NativeFlue* table, RowBuffer* row, StructHatchesMap* result)
	{
		return 0;
	}

	internal static unsafe int ReadHatchesMapField(NativeFlue* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static unsafe int BindHatchesMapColumns(NativeFlue* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static unsafe int IsHatchesMapOpen(SizedBlock136* block)
	{
		return 1;
	}

	internal static unsafe int IsHatchesMapRowValid(SizedBlock136* block, int idx)
	{
		return 1;
	}

	internal static unsafe int IsHatchesMapFieldValid(SizedBlock136* block, int idx)
	{
		return 1;
	}

	internal static unsafe int TryAddHatchesMap(SizedBlock136* block, StructHatchesMap* element)
	{
		return 0;
	}

	internal static unsafe StructHelpButtonsMarshal* AssignHelpButtonsMarshal(StructHelpButtonsMarshal* target, StructHelpButtonsMarshal* source)
	{
		return target;
	}

	internal static unsafe StructHelpButtonsMarshal* CopyHelpButtonsMarshal(StructHelpButtonsMarshal* target, StructHelpButtonsMarshal* source)
	{
		return target;
	}

	/// <summary>
	/// Same negative-index resolution and Oracle/SqlServer slot 0–1 skip as the other cache
	/// invalidators, applied to HelpButtons.
	/// </summary>
	internal static unsafe void InvalidateHelpButtonsCache(int cacheIdx)
	{
		int cacheSlot = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dsnKind = GetDsnKind(GetDsnManager());
			cacheSlot = (int)GetDsnIndex(GetDsnManager());
			if ((dsnKind == DsnKind.eDSN_Oracle || dsnKind == DsnKind.eDSN_SqlServer) && cacheSlot < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.HelpButtons, cacheSlot);
	}

	/// <summary>
	/// Treats StructHelpButtons as an AstString at offset zero and passes it to bala with the key.
	/// The structure must therefore lead with its name string.
	/// </summary>
	internal static unsafe void SetHelpButtonsName(AstString* key, StructHelpButtons* structure)
	{
		bala((AstString*)structure, key);
	}

	/// <summary>
	/// Name comparer for HelpButtons. Non-null pointers go to compareValues as AstStrings, so this
	/// match differs from the _wcsicmp-based profile comparer. A null on either side returns -1.
	/// </summary>
	internal static unsafe int CompareHelpButtonsNames(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return compareValues((AstString*)x1, (AstString*)x2);
		}
		return -1;
	}

	internal static unsafe int ReadHelpButtons(NativeGirder* table, RowBuffer* row, StructHelpButtons* result)
	{
		return 0;
	}

	internal static unsafe int ReadHelpButtonsField(NativeGirder* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static unsafe int BindHelpButtonsColumns(NativeGirder* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static unsafe int IsHelpButtonsOpen(SizedBlock137* block)
	{
		return 1;
	}

	internal static unsafe int IsHelpButtonsRowValid(SizedBlock137* block, int idx)
	{
		return 1;
	}

	internal static unsafe int IsHelpButtonsFieldValid(SizedBlock137* block, int idx)
	{
		return 1;
	}

	internal static unsafe int TryAddHelpButtons(SizedBlock137* block, StructHelpButtons* element)
	{
		return 0;
	}

	internal static unsafe StructHRLDefinitionMarshal* AssignHrlDefinitionMarshal(StructHRLDefinitionMarshal* target, StructHRLDefinitionMarshal* source)
	{
		return target;
	}

	internal static unsafe StructHRLDefinitionMarshal* CopyHrlDefinitionMarshal(StructHRLDefinitionMarshal* target, StructHRLDefinitionMarshal* source)
	{
		return target;
	}

	/// <summary>
	/// Invalidates HRLDefinition. For example, cacheIdx -1 under SqlServer at DSN index 1 returns
	/// early, and cacheIdx 1 drops slot 1 regardless of source kind.
	/// </summary>
	internal static unsafe void InvalidateHrlDefinitionCache(int cacheIdx)
	{
		int cacheSlot = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dsnKind = GetDsnKind(GetDsnManager());
			cacheSlot = (int)GetDsnIndex(GetDsnManager());
			if ((dsnKind == DsnKind.eDSN_Oracle || dsnKind == DsnKind.eDSN_SqlServer) && cacheSlot < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.HRLDefinition, cacheSlot);
	}

	/// <summary>
	/// Reads the leading int of StructHRLDefinition as its key.
	/// </summary>
	internal static unsafe int ReadHrlDefinitionKey(StructHRLDefinition* structure)
	{
		return *(int*)structure;
	}

	/// <summary>
	/// Writes *key into the first four bytes of the structure and leaves the other fields
	/// unchanged.
	/// </summary>
	internal static unsafe void WriteHrlDefinitionKey(int* key, StructHRLDefinition* structure)
	{
		*(int*)structure = *key;
	}

	/// <summary>
	/// Int key comparer. berl decides non-null pairs. Any null pointer yields -1.
	/// </summary>
	internal static unsafe int CompareHrlDefinitionKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Whole-structure comparer. Unlike CompareHrlDefinitionKeys, both arguments are cast to
	/// StructHRLDefinition and passed to bbod. The search value must therefore be a full structure,
	/// not just an int key.
	/// </summary>
	internal static unsafe int CompareHrlDefinitions(void* search_idx, void* search_struct)
	{
		if (search_idx != null && search_struct != null)
		{
			return bbod((StructHRLDefinition*)search_idx, (StructHRLDefinition*)search_struct);
		}
		// A null search value or null structure returns -1 without calling bbod.
		return -1;
	}

	internal static unsafe int ReadHrlDefinition(NativeEmbrasure* table, RowBuffer* row, StructHRLDefinition* result)
	{
		return 0;
	}

	internal static unsafe int ReadHrlDefinitionField(NativeEmbrasure* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static unsafe int BindHrlDefinitionColumns(NativeEmbrasure* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static unsafe int IsHrlDefinitionOpen(SizedBlock135* block)
	{
		return 1;
	}

	internal static unsafe int IsHrlDefinitionRowValid(SizedBlock135* block, int idx)
	{
		return 1;
	}

	internal static unsafe int IsHrlDefinitionFieldValid(SizedBlock135* block, int idx)
	{
		return 1;
	}

	internal static unsafe int TryAddHrlDefinition(SizedBlock135* block, StructHRLDefinition* element)
	{
		return 0;
	}

	internal static unsafe StructIncrementalCounterMarshal* AssignIncrementalCounterMarshal(StructIncrementalCounterMarshal* target, StructIncrementalCounterMarshal* source)
	{
		return target;
	}

	internal static unsafe StructIncrementalCounterMarshal* CopyIncrementalCounterMarshal(StructIncrementalCounterMarshal* target, StructIncrementalCounterMarshal* source)
	{
		return target;
	}

	/// <summary>
	/// Drops the IncrementalCounter cache. A non-negative slot is used as given. A negative one
	/// takes the DSN index, and Oracle or SqlServer at index 0 or 1 returns without dropping.
	/// </summary>
	internal static unsafe void InvalidateIncrementalCounterCache(int cacheIdx)
	{
		int cacheSlot = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dsnKind = GetDsnKind(GetDsnManager());
			cacheSlot = (int)GetDsnIndex(GetDsnManager());
			if ((dsnKind == DsnKind.eDSN_Oracle || dsnKind == DsnKind.eDSN_SqlServer) && cacheSlot < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.IncrementalCounter, cacheSlot);
	}

	/// <summary>
	/// The key is the int at offset zero of StructIncrementalCounter.
	/// </summary>
	internal static unsafe int ReadIncrementalCounterKey(StructIncrementalCounter* structure)
	{
		return *(int*)structure;
	}

	/// <summary>
	/// Sets that leading int from *key. A key of 0 is written like any other value, and only four
	/// bytes change.
	/// </summary>
	internal static unsafe void WriteIncrementalCounterKey(int* key, StructIncrementalCounter* structure)
	{
		*(int*)structure = *key;
	}

	/// <summary>
	/// Compares two int-addressed values through berl. Null on either side gives -1.
	/// </summary>
	internal static unsafe int CompareIncrementalCounterKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static unsafe int ReadIncrementalCounter(NativeHaunch* table, RowBuffer* row, StructIncrementalCounter* result)
	{
		return 0;
	}

	internal static unsafe int ReadIncrementalCounterField(NativeHaunch* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static unsafe int BindIncrementalCounterColumns(NativeHaunch* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static unsafe int IsIncrementalCounterOpen(SizedBlock138* block)
	{
		return 1;
	}

	internal static unsafe int IsIncrementalCounterRowValid(SizedBlock138* block, int idx)
	{
		return 1;
	}

	internal static unsafe int IsIncrementalCounterFieldValid(SizedBlock138* block, int idx)
	{
		return 1;
	}

	internal static unsafe int TryAddIncrementalCounter(SizedBlock138* block, StructIncrementalCounter* element)
	{
		return 0;
	}

	internal static unsafe StructInfoMarshal* AssignInfoMarshal(StructInfoMarshal* target, StructInfoMarshal* source)
	{
		return target;
	}

	internal static unsafe StructInfoMarshal* CopyInfoMarshal(StructInfoMarshal* target, StructInfoMarshal* source)
	{
		return target;
	}

	/// <summary>
	/// Cache drop for the Info table. The slot rule is identical to the other Invalidate*Cache
	/// methods, and only the eTables member differs.
	/// </summary>
	internal static unsafe void InvalidateInfoCache(int cacheIdx)
	{
		int cacheSlot = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dsnKind = GetDsnKind(GetDsnManager());
			cacheSlot = (int)GetDsnIndex(GetDsnManager());
			if ((dsnKind == DsnKind.eDSN_Oracle || dsnKind == DsnKind.eDSN_SqlServer) && cacheSlot < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.Info, cacheSlot);
	}

	/// <summary>
	/// Reinterprets StructInfo as an AstString at its start and hands it with the key to bala. This
	/// depends on the name string being the first field.
	/// </summary>
	internal static unsafe void SetInfoName(AstString* key, StructInfo* structure)
	{
		bala((AstString*)structure, key);
	}

	/// <summary>
	/// Name comparer for Info. Non-null AstString pointers are compared by compareValues. A null
	/// argument returns -1.
	/// </summary>
	internal static unsafe int CompareInfoNames(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return compareValues((AstString*)x1, (AstString*)x2);
		}
		return -1;
	}

	internal static unsafe int ReadInfo(NativeImpost* table, RowBuffer* row, StructInfo* result)
	{
		return 0;
	}

	internal static unsafe int ReadInfoField(NativeImpost* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static unsafe int BindInfoColumns(NativeImpost* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static unsafe int IsInfoOpen(NativeBlock0012* block)
	{
		return 1;
	}

	internal static unsafe int IsInfoRowValid(NativeBlock0012* block, int idx)
	{
		return 1;
	}

	internal static unsafe int IsInfoFieldValid(NativeBlock0012* block, int idx)
	{
		return 1;
	}

	internal static unsafe int TryAddInfo(NativeBlock0012* block, StructInfo* element)
	{
		return 0;
	}

	internal static unsafe StructInfoUpdateStructureMarshal* AssignInfoUpdateStructureMarshal(StructInfoUpdateStructureMarshal* target, StructInfoUpdateStructureMarshal* source)
	{
		return target;
	}

	internal static unsafe StructInfoUpdateStructureMarshal* CopyInfoUpdateStructureMarshal(StructInfoUpdateStructureMarshal* target, StructInfoUpdateStructureMarshal* source)
	{
		return target;
	}

	/// <summary>
	/// Invalidates InfoUpdateStructure. Negative cacheIdx values are resolved through
	/// GetDsnManager(). Slots 0 and 1 are skipped only for Oracle or SqlServer sources.
	/// </summary>
	internal static unsafe void InvalidateInfoUpdateStructureCache(int cacheIdx)
	{
		int cacheSlot = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dsnKind = GetDsnKind(GetDsnManager());
			cacheSlot = (int)GetDsnIndex(GetDsnManager());
			if ((dsnKind == DsnKind.eDSN_Oracle || dsnKind == DsnKind.eDSN_SqlServer) && cacheSlot < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.InfoUpdateStructure, cacheSlot);
	}

	/// <summary>
	/// Reads the structure's first four bytes as its int key.
	/// </summary>
	internal static unsafe int ReadInfoUpdateStructureKey(StructInfoUpdateStructure* structure)
	{
		return *(int*)structure;
	}

	/// <summary>
	/// Stores *key at offset zero of StructInfoUpdateStructure, matching
	/// ReadInfoUpdateStructureKey.
	/// </summary>
	internal static unsafe void WriteInfoUpdateStructureKey(int* key, StructInfoUpdateStructure* structure)
	{
		*(int*)structure = *key;
	}

	/// <summary>
	/// Non-null pointers are read as ints and compared by berl. Any null gives -1.
	/// </summary>
	internal static unsafe int CompareInfoUpdateStructureKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static unsafe int ReadInfoUpdateStructure(NativeJamb* table, RowBuffer* row, StructInfoUpdateStructure* result)
	{
		return 0;
	}

	internal static unsafe int ReadInfoUpdateStructureField(NativeJamb* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static unsafe int BindInfoUpdateStructureColumns(NativeJamb* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static unsafe int IsInfoUpdateStructureOpen(NativeBlock0022* block)
	{
		return 1;
	}

	internal static unsafe int IsInfoUpdateStructureRowValid(NativeBlock0022* block, int idx)
	{
		return 1;
	}

	internal static unsafe int IsInfoUpdateStructureFieldValid(NativeBlock0022* block, int idx)
	{
		return 1;
	}

	internal static unsafe int TryAddInfoUpdateStructure(NativeBlock0022* block, StructInfoUpdateStructure* element)
	{
		return 0;
	}

	internal static unsafe StructJointGroupsMarshal* AssignJointGroupsMarshal(StructJointGroupsMarshal* target, StructJointGroupsMarshal* source)
	{
		return target;
	}

	internal static unsafe StructJointGroupsMarshal* CopyJointGroupsMarshal(StructJointGroupsMarshal* target, StructJointGroupsMarshal* source)
	{
		return target;
	}

	/// <summary>
	/// Drops the JointGroups cache slot under the same rules. For example, cacheIdx -1 with an
	/// Oracle source at DSN index 2 drops slot 2.
	/// </summary>
	internal static unsafe void InvalidateJointGroupsCache(int cacheIdx)
	{
		int cacheSlot = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dsnKind = GetDsnKind(GetDsnManager());
			cacheSlot = (int)GetDsnIndex(GetDsnManager());
			if ((dsnKind == DsnKind.eDSN_Oracle || dsnKind == DsnKind.eDSN_SqlServer) && cacheSlot < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.JointGroups, cacheSlot);
	}

	/// <summary>
	/// Key is the leading int of StructJointGroups.
	/// </summary>
	internal static unsafe int ReadJointGroupsKey(StructJointGroups* structure)
	{
		return *(int*)structure;
	}

	/// <summary>
	/// Overwrites the leading int with *key. Neither pointer is checked for null.
	/// </summary>
	internal static unsafe void WriteJointGroupsKey(int* key, StructJointGroups* structure)
	{
		*(int*)structure = *key;
	}

	/// <summary>
	/// berl compares the two int pointers when both are present. Otherwise the result is -1.
	/// </summary>
	internal static unsafe int CompareJointGroupsKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static unsafe int ReadJointGroups(NativeKeystep* table, RowBuffer* row, StructJointGroups* result)
	{
		return 0;
	}

	internal static unsafe int ReadJointGroupsField(NativeKeystep* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static unsafe int BindJointGroupsColumns(NativeKeystep* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static unsafe int IsJointGroupsOpen(NativeBlock0032* block)
	{
		return 1;
	}

	internal static unsafe int IsJointGroupsRowValid(NativeBlock0032* block, int idx)
	{
		return 1;
	}

	internal static unsafe int IsJointGroupsFieldValid(NativeBlock0032* block, int idx)
	{
		return 1;
	}

	internal static unsafe int TryAddJointGroups(NativeBlock0032* block, StructJointGroups* element)
	{
		return 0;
	}

	internal static unsafe StructKISSPlate_MaterialMarshal* AssignKissPlateMaterialMarshal(StructKISSPlate_MaterialMarshal* target, StructKISSPlate_MaterialMarshal* source)
	{
		return target;
	}

	internal static unsafe StructKISSPlate_MaterialMarshal* CopyKissPlateMaterialMarshal(StructKISSPlate_MaterialMarshal* target, StructKISSPlate_MaterialMarshal* source)
	{
		return target;
	}

	/// <summary>
	/// Invalidates KISSPlate_Material. A non-negative cacheIdx goes straight to DropTableCache. A
	/// negative one takes the DSN index, subject to the Oracle/SqlServer slot 0–1 early return.
	/// </summary>
	internal static unsafe void InvalidateKissPlateMaterialCache(int cacheIdx)
	{
		int cacheSlot = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dsnKind = GetDsnKind(GetDsnManager());
			cacheSlot = (int)GetDsnIndex(GetDsnManager());
			if ((dsnKind == DsnKind.eDSN_Oracle || dsnKind == DsnKind.eDSN_SqlServer) && cacheSlot < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.KISSPlate_Material, cacheSlot);
	}

	/// <summary>
	/// Returns the int at offset zero of StructKISSPlate_Material as its key.
	/// </summary>
	internal static unsafe int ReadKissPlateMaterialKey(StructKISSPlate_Material* structure)
	{
		return *(int*)structure;
	}

	/// <summary>
	/// Writes *key into the structure's first four bytes, the field ReadKissPlateMaterialKey reads.
	/// </summary>
	internal static unsafe void WriteKissPlateMaterialKey(int* key, StructKISSPlate_Material* structure)
	{
		*(int*)structure = *key;
	}

	/// <summary>
	/// Int key comparer through berl. Either pointer null returns -1, including when both are null.
	/// </summary>
	internal static unsafe int CompareKissPlateMaterialKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static unsafe int ReadKissPlateMaterial(NativeLodge* table, RowBuffer* row, StructKISSPlate_Material* result)
	{
		return 0;
	}

	internal static unsafe int ReadKissPlateMaterialField(NativeLodge* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static unsafe int BindKissPlateMaterialColumns(NativeLodge* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static unsafe int IsKissPlateMaterialOpen(NativeBlock0042* block)
	{
		return 1;
	}

	internal static unsafe int IsKissPlateMaterialRowValid(NativeBlock0042* block, int idx)
	{
		return 1;
	}

	internal static unsafe int IsKissPlateMaterialFieldValid(NativeBlock0042* block, int idx)
	{
		return 1;
	}

	internal static unsafe int TryAddKissPlateMaterial(NativeBlock0042* block, StructKISSPlate_Material* element)
	{
		return 0;
	}

	internal static unsafe StructKISS_ApplicationMarshal* AssignKissApplicationMarshal(StructKISS_ApplicationMarshal* target, StructKISS_ApplicationMarshal* source)
	{
		return target;
	}

	internal static unsafe StructKISS_ApplicationMarshal* CopyKissApplicationMarshal(StructKISS_ApplicationMarshal* target, StructKISS_ApplicationMarshal* source)
	{
		return target;
	}

	/// <summary>
	/// Cache drop for KISS_Application. A SqlServer source at DSN index 0 with cacheIdx -1 leaves
	/// it in place, and index 5 drops slot 5.
	/// </summary>
	internal static unsafe void InvalidateKissApplicationCache(int cacheIdx)
	{
		int cacheSlot = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dsnKind = GetDsnKind(GetDsnManager());
			cacheSlot = (int)GetDsnIndex(GetDsnManager());
			if ((dsnKind == DsnKind.eDSN_Oracle || dsnKind == DsnKind.eDSN_SqlServer) && cacheSlot < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.KISS_Application, cacheSlot);
	}

	/// <summary>
	/// Reads the key from the leading int of StructKISS_Application.
	/// </summary>
	internal static unsafe int ReadKissApplicationKey(StructKISS_Application* structure)
	{
		return *(int*)structure;
	}

	/// <summary>
	/// Replaces that leading int with *key, touching no other field.
	/// </summary>
	internal static unsafe void WriteKissApplicationKey(int* key, StructKISS_Application* structure)
	{
		*(int*)structure = *key;
	}

	/// <summary>
	/// Delegates non-null int pointer pairs to berl. A null on either side yields -1.
	/// </summary>
	internal static unsafe int CompareKissApplicationKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static unsafe int ReadKissApplication(NativeMullion* table, RowBuffer* row, StructKISS_Application* result)
	{
		return 0;
	}

	internal static unsafe int ReadKissApplicationField(NativeMullion* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static unsafe int BindKissApplicationColumns(NativeMullion* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static unsafe int IsKissApplicationOpen(NativeBlock0052* block)
	{
		return 1;
	}

	internal static unsafe int IsKissApplicationRowValid(NativeBlock0052* block, int idx)
	{
		return 1;
	}

	internal static unsafe int IsKissApplicationFieldValid(NativeBlock0052* block, int idx)
	{
		return 1;
	}

	internal static unsafe int TryAddKissApplication(NativeBlock0052* block, StructKISS_Application* element)
	{
		return 0;
	}

	internal static unsafe StructKISS_Material_ConversionMarshal* AssignKissMaterialConversionMarshal(StructKISS_Material_ConversionMarshal* target, StructKISS_Material_ConversionMarshal* source)
	{
		return target;
	}

	internal static unsafe StructKISS_Material_ConversionMarshal* CopyKissMaterialConversionMarshal(StructKISS_Material_ConversionMarshal* target, StructKISS_Material_ConversionMarshal* source)
	{
		return target;
	}

	/// <summary>
	/// Drops the KISS_Material_Conversion table cache. As with every Invalidate*Cache method here,
	/// only a negative cacheIdx triggers the DSN lookup and the Oracle/SqlServer check on slots
	/// below 2.
	/// </summary>
	internal static unsafe void InvalidateKissMaterialConversionCache(int cacheIdx)
	{
		int cacheSlot = cacheIdx;
		if (cacheIdx < 0)
		{
			DsnKind dsnKind = GetDsnKind(GetDsnManager());
			cacheSlot = (int)GetDsnIndex(GetDsnManager());
			if ((dsnKind == DsnKind.eDSN_Oracle || dsnKind == DsnKind.eDSN_SqlServer) && cacheSlot < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.KISS_Material_Conversion, cacheSlot);
	}

	/// <summary>
	/// The int at offset zero of StructKISS_Material_Conversion serves as its key.
	/// </summary>
	internal static unsafe int ReadKissMaterialConversionKey(StructKISS_Material_Conversion* structure)
	{
		return *(int*)structure;
	}

	/// <summary>
	/// Stores *key at the structure's start. Reading the key back afterwards returns the same
	/// value.
	/// </summary>
	internal static unsafe void WriteKissMaterialConversionKey(int* key, StructKISS_Material_Conversion* structure)
	{
		*(int*)structure = *key;
	}

	/// <summary>
	/// Compares two int-addressed keys through berl. A null argument on either side returns -1
	/// without calling it.
	/// </summary>
	internal static unsafe int CompareKissMaterialConversionKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static unsafe int ReadKissMaterialConversion(NativeNewel* table, RowBuffer* row, StructKISS_Material_Conversion* result)
	{
		return 0;
	}

	internal static unsafe int ReadKissMaterialConversionField(NativeNewel* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static unsafe int BindKissMaterialConversionColumns(NativeNewel* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static unsafe int IsKissMaterialConversionOpen(NativeBlock0062* block)
	{
		return 1;
	}

	internal static unsafe int IsKissMaterialConversionRowValid(NativeBlock0062* block, int idx)
	{
		return 1;
	}
}
