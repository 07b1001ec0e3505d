internal unsafe partial class Module1
{
	/// <summary>
	/// Drops this table's cache entry for the given index. A negative index means "use the current
	/// context": the kind and index are then taken from GetDsnKind and GetDsnIndex applied to GetDsnManager().
	/// </summary>
	internal static void InvalidateDimStrategyCache(int cacheIdx)
	{
		var local = cacheIdx;
		// Only negative input triggers the lookup. Zero and positive indexes go straight to DropTableCache
		// unchanged, whatever the current kind is.
		if (cacheIdx < 0)
		{
			var dsnKind = GetDsnKind(GetDsnManager());
			// The unchecked cast keeps only the low 32 bits of whatever GetDsnIndex returns, so an
			// out-of-range value wraps rather than throwing.
			local = unchecked((int)GetDsnIndex(GetDsnManager()));
			// Both tests must pass to skip the drop. With kind eeDSNSearches and a resolved index
			// of 1, this returns and nothing is dropped. The same kind with index 2, or
			// eeDSNLoSearches with index 5, falls through and drops that index. Any other kind
			// drops even at index 0 or 1. A negative value left by the wrap is also below 2, so it
			// skips for these two kinds.
			if ((dsnKind == AstDSNDefinitions.DsnKind.eeDSNLoSearches || dsnKind == AstDSNDefinitions.DsnKind.eeDSNSearches) && local < 2)
			{
				return;
			}
		}
		// On this path local is either the caller's own index, when that was 0 or more, or the
		// looked-up one. For example, InvalidateDimStrategyCache(7) drops entry 7 of
		// tDetermViewsDimStrategy without calling GetDsnManager at all.
		DropTableCache(ASRepositoryProxyMan.eTables.tDetermViewsDimStrategy, local);
	}

	internal static int FetchDimStrategyRow(NativeVane* table, RowBuffer* row, StructDetViewDimStrategy* result)
	{
		return 0;
	}

	internal static int ProbeDimStrategyRow(NativeVane* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static int BindDimStrategyColumns(NativeVane* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static int HasDimStrategyRows(SizedBlock078* self)
	{
		return 1;
	}

	internal static int SeekDimStrategyRow(SizedBlock078* table, int idx)
	{
		return 1;
	}

	internal static int CheckDimStrategyRow(SizedBlock078* table, int idx)
	{
		return 1;
	}

	internal static int AddDimStrategy(SizedBlock078* table, StructDetViewDimStrategy* el)
	{
		return 0;
	}

	internal static void ClearDimStrategy(DimStrategyBuffer* buffer)
	{
	}

	internal static StructDetViewDimSumMarshal* AssignDimSumMarshal(StructDetViewDimSumMarshal* @this, StructDetViewDimSumMarshal* other)
	{
		return @this;
	}

	internal static StructDetViewDimSumMarshal* CopyDimSumMarshal(StructDetViewDimSumMarshal* @this, StructDetViewDimSumMarshal* other)
	{
		return @this;
	}

	/// <summary>
	/// Resolves the index the same way as InvalidateDimStrategyCache, but drops from
	/// tDetermViewsDimSum. A negative cacheIdx is replaced by the current DSN index, and either
	/// search kind with an index below 2 leaves the cache as it is.
	/// </summary>
	internal static void InvalidateDimSumCache(int cacheIdx)
	{
		var local = cacheIdx;
		if (cacheIdx < 0)
		{
			var dsnKind = GetDsnKind(GetDsnManager());
			// GetDsnManager is called again here rather than reused from the line above, so the
			// kind and the index come from two separate calls.
			local = unchecked((int)GetDsnIndex(GetDsnManager()));
			if ((dsnKind == AstDSNDefinitions.DsnKind.eeDSNLoSearches || dsnKind == AstDSNDefinitions.DsnKind.eeDSNSearches) && local < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.tDetermViewsDimSum, local);
	}

	/// <summary>
	/// Returns fiKey as stored. WriteDimSumKey sets the same field, so writing 12 and then reading
	/// gives 12.
	/// </summary>
	internal static int ReadDimSumKey(StructDetViewDimSum* structure)
	{
		return structure->fiKey;
	}

	/// <summary>
	/// key is dereferenced with no null check, so it must point to a readable int. The structure's
	/// fiKey is overwritten in place.
	/// </summary>
	internal static void WriteDimSumKey(int* key, StructDetViewDimSum* structure)
	{
		structure->fiKey = *key;
	}

	/// <summary>
	/// Each void pointer is reinterpreted as int* and the two are compared through berl. If either
	/// pointer is null, berl is not called and the result is -1, so (null, p) and (p, null) both
	/// give -1.
	/// </summary>
	internal static int CompareDimSumKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static int FetchDimSumRow(NativeXylem* table, RowBuffer* row, StructDetViewDimSum* result)
	{
		return 0;
	}

	internal static int ProbeDimSumRow(NativeXylem* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static int BindDimSumColumns(NativeXylem* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static int HasDimSumRows(SizedBlock080* self)
	{
		return 1;
	}

	internal static int SeekDimSumRow(SizedBlock080* table, int idx)
	{
		return 1;
	}

	internal static int CheckDimSumRow(SizedBlock080* table, int idx)
	{
		return 1;
	}

	internal static int AddDimSum(SizedBlock080* table, StructDetViewDimSum* el)
	{
		return 0;
	}

	internal static StructDetViewLengthClipMarshal* AssignLengthClipMarshal(StructDetViewLengthClipMarshal* @this, StructDetViewLengthClipMarshal* other)
	{
		return @this;
	}

	internal static StructDetViewLengthClipMarshal* CopyLengthClipMarshal(StructDetViewLengthClipMarshal* @this, StructDetViewLengthClipMarshal* other)
	{
		return @this;
	}

	/// <summary>
	/// Drops entries of tDetVwLenClip. Traced: cacheIdx -1 with current kind eeDSNLoSearches and
	/// current index 0 returns early. cacheIdx -1 with current index 3 drops entry 3. cacheIdx 0
	/// drops entry 0 directly.
	/// </summary>
	internal static void InvalidateLengthClipCache(int cacheIdx)
	{
		var local = cacheIdx;
		// Only a negative argument consults the DSN manager. Zero is treated as a real index and
		// is passed to DropTableCache unchanged.
		if (cacheIdx < 0)
		{
			var dsnKind = GetDsnKind(GetDsnManager());
			local = unchecked((int)GetDsnIndex(GetDsnManager()));
			if ((dsnKind == AstDSNDefinitions.DsnKind.eeDSNLoSearches || dsnKind == AstDSNDefinitions.DsnKind.eeDSNSearches) && local < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.tDetVwLenClip, local);
	}

	/// <summary>
	/// Reads fiKey, the same field that WriteLengthClipKey assigns, so the pair round-trips any
	/// int, negative values included.
	/// </summary>
	internal static int ReadLengthClipKey(StructDetViewLengthClip* structure)
	{
		return structure->fiKey;
	}

	/// <summary>
	/// Copies the int that key points to into fiKey. Both pointers are dereferenced unchecked, so
	/// both must be valid.
	/// </summary>
	internal static void WriteLengthClipKey(int* key, StructDetViewLengthClip* structure)
	{
		structure->fiKey = *key;
	}

	/// <summary>
	/// Compares the int keys with berl after casting from void*. A null on either side skips berl
	/// and yields -1.
	/// </summary>
	internal static int CompareLengthClipKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static int FetchLengthClipRow(NativeYarrow* table, RowBuffer* row, StructDetViewLengthClip* result)
	{
		return 0;
	}

	internal static int ProbeLengthClipRow(NativeYarrow* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static int BindLengthClipColumns(NativeYarrow* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static int HasLengthClipRows(SizedBlock081* self)
	{
		return 1;
	}

	internal static int SeekLengthClipRow(SizedBlock081* table, int idx)
	{
		return 1;
	}

	internal static int CheckLengthClipRow(SizedBlock081* table, int idx)
	{
		return 1;
	}

	internal static int AddLengthClip(SizedBlock081* table, StructDetViewLengthClip* el)
	{
		return 0;
	}

	internal static StructDetViewRequestCategoryMarshal* AssignRequestCategoryMarshal(StructDetViewRequestCategoryMarshal* @this, StructDetViewRequestCategoryMarshal* other)
	{
		return @this;
	}

	internal static StructDetViewRequestCategoryMarshal* CopyRequestCategoryMarshal(StructDetViewRequestCategoryMarshal* @this, StructDetViewRequestCategoryMarshal* other)
	{
		return @this;
	}

	/// <summary>
	/// Same index resolution, targeting tDetVwReqCateg. A non-negative cacheIdx such as 4 drops
	/// entry 4 whatever the current DSN kind is, including the two search kinds.
	/// </summary>
	internal static void InvalidateRequestCategoryCache(int cacheIdx)
	{
		var local = cacheIdx;
		if (cacheIdx < 0)
		{
			var dsnKind = GetDsnKind(GetDsnManager());
			local = unchecked((int)GetDsnIndex(GetDsnManager()));
			if ((dsnKind == AstDSNDefinitions.DsnKind.eeDSNLoSearches || dsnKind == AstDSNDefinitions.DsnKind.eeDSNSearches) && local < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.tDetVwReqCateg, local);
	}

	/// <summary>
	/// In this table the key is fiCategory, not fiKey. WriteRequestCategoryKey assigns that same
	/// field.
	/// </summary>
	internal static int ReadRequestCategoryKey(StructDetViewRequestCategory* structure)
	{
		return structure->fiCategory;
	}

	/// <summary>
	/// Overwrites fiCategory with the int at key. No null check is made on either pointer.
	/// </summary>
	internal static void WriteRequestCategoryKey(int* key, StructDetViewRequestCategory* structure)
	{
		structure->fiCategory = *key;
	}

	/// <summary>
	/// Category keys are plain ints compared by berl. Either pointer being null returns -1 without
	/// calling berl.
	/// </summary>
	internal static int CompareRequestCategoryKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static int FetchRequestCategoryRow(NativeAlcove* table, RowBuffer* row, StructDetViewRequestCategory* result)
	{
		return 0;
	}

	internal static int ProbeRequestCategoryRow(NativeAlcove* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static int BindRequestCategoryColumns(NativeAlcove* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static int HasRequestCategoryRows(SizedBlock083* self)
	{
		return 1;
	}

	internal static int SeekRequestCategoryRow(SizedBlock083* table, int idx)
	{
		return 1;
	}

	internal static int CheckRequestCategoryRow(SizedBlock083* table, int idx)
	{
		return 1;
	}

	internal static int AddRequestCategory(SizedBlock083* table, StructDetViewRequestCategory* el)
	{
		return 0;
	}

	internal static StructDetViewRequestMarshal* AssignRequestMarshal(StructDetViewRequestMarshal* @this, StructDetViewRequestMarshal* other)
	{
		return @this;
	}

	internal static StructDetViewRequestMarshal* CopyRequestMarshal(StructDetViewRequestMarshal* @this, StructDetViewRequestMarshal* other)
	{
		return @this;
	}

	/// <summary>
	/// Drops entries of tDetermViewsRequests. This table's keys are AstString values (see
	/// CompareRequestKeys), but the cache index is chosen exactly as for the int-keyed tables.
	/// </summary>
	internal static void InvalidateRequestCache(int cacheIdx)
	{
		int local = cacheIdx;
		if (cacheIdx < 0)
		{
			AstDSNDefinitions.DsnKind eDSN = GetDsnKind(GetDsnManager());
			local = unchecked((int)GetDsnIndex(GetDsnManager()));
			// For eeDSNSearches or eeDSNLoSearches with a resolved index of 0 or 1, nothing is
			// dropped. Any larger index, or any other kind, reaches DropTableCache below.
			if ((eDSN == AstDSNDefinitions.DsnKind.eeDSNLoSearches || eDSN == AstDSNDefinitions.DsnKind.eeDSNSearches) && local < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.tDetermViewsRequests, local);
	}

	/// <summary>
	/// Request keys are AstString values, not ints, and are ordered by CompareAstStrings. A null on either side
	/// gives -1, including when both are null.
	/// </summary>
	internal static int CompareRequestKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return CompareAstStrings((AstString*)x1, (AstString*)x2);
		}
		return -1;
	}

	internal static int FetchRequestRow(NativeZephyr* table, RowBuffer* row, StructDetViewRequest* result)
	{
		return 0;
	}

	internal static int ProbeRequestRow(NativeZephyr* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static int BindRequestColumns(NativeZephyr* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static int HasRequestRows(SizedBlock082* self)
	{
		return 1;
	}

	internal static int SeekRequestRow(SizedBlock082* table, int idx)
	{
		return 1;
	}

	internal static int CheckRequestRow(SizedBlock082* table, int idx)
	{
		return 1;
	}

	internal static int AddRequest(SizedBlock082* table, StructDetViewRequest* el)
	{
		return 0;
	}

	internal static StructDetViewSelectModeMarshal* AssignSelectModeMarshal(StructDetViewSelectModeMarshal* @this, StructDetViewSelectModeMarshal* other)
	{
		return @this;
	}

	internal static StructDetViewSelectModeMarshal* CopySelectModeMarshal(StructDetViewSelectModeMarshal* @this, StructDetViewSelectModeMarshal* other)
	{
		return @this;
	}

	/// <summary>
	/// Drops entries of tDetermViewsSelectMode. A negative cacheIdx is resolved from the current
	/// DSN, and the drop is skipped for the two search kinds below index 2.
	/// </summary>
	internal static void InvalidateSelectModeCache(int cacheIdx)
	{
		int local = cacheIdx;
		if (cacheIdx < 0)
		{
			AstDSNDefinitions.DsnKind eDSN = GetDsnKind(GetDsnManager());
			// The unchecked cast means a returned index of 4294967298 becomes 2 here, which is not
			// below 2, so the drop goes ahead.
			local = unchecked((int)GetDsnIndex(GetDsnManager()));
			if ((eDSN == AstDSNDefinitions.DsnKind.eeDSNLoSearches || eDSN == AstDSNDefinitions.DsnKind.eeDSNSearches) && local < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.tDetermViewsSelectMode, local);
	}

	/// <summary>
	/// Returns fiKey. This is the field WriteSelectModeKey assigns.
	/// </summary>
	internal static int ReadSelectModeKey(StructDetViewSelectMode* structure)
	{
		return structure->fiKey;
	}

	/// <summary>
	/// Assigns *key to fiKey. key must point to a valid int, because it is read with no check.
	/// </summary>
	internal static void WriteSelectModeKey(int* key, StructDetViewSelectMode* structure)
	{
		structure->fiKey = *key;
	}

	/// <summary>
	/// berl compares the two int keys. When either pointer is null the result is -1, so argument
	/// order does not change a null result.
	/// </summary>
	internal static int CompareSelectModeKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static int FetchSelectModeRow(NativeBastion* table, RowBuffer* row, StructDetViewSelectMode* result)
	{
		return 0;
	}

	internal static int ProbeSelectModeRow(NativeBastion* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static int BindSelectModeColumns(NativeBastion* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static int HasSelectModeRows(SizedBlock084* self)
	{
		return 1;
	}

	internal static int SeekSelectModeRow(SizedBlock084* table, int idx)
	{
		return 1;
	}

	internal static int CheckSelectModeRow(SizedBlock084* table, int idx)
	{
		return 1;
	}

	internal static int AddSelectMode(SizedBlock084* table, StructDetViewSelectMode* el)
	{
		return 0;
	}

	internal static StructDetViewSystemAndBoxMarshal* AssignSystemAndBoxMarshal(StructDetViewSystemAndBoxMarshal* @this, StructDetViewSystemAndBoxMarshal* other)
	{
		return @this;
	}

	internal static StructDetViewSystemAndBoxMarshal* CopySystemAndBoxMarshal(StructDetViewSystemAndBoxMarshal* @this, StructDetViewSystemAndBoxMarshal* other)
	{
		return @this;
	}

	/// <summary>
	/// Same pattern for tDetVwSystemsAndBoxes. With cacheIdx -1, kind eeDSNSearches and current
	/// index 1, the method returns without dropping anything.
	/// </summary>
	internal static void InvalidateSystemAndBoxCache(int cacheIdx)
	{
		int local = cacheIdx;
		if (cacheIdx < 0)
		{
			AstDSNDefinitions.DsnKind eDSN = GetDsnKind(GetDsnManager());
			local = unchecked((int)GetDsnIndex(GetDsnManager()));
			if ((eDSN == AstDSNDefinitions.DsnKind.eeDSNLoSearches || eDSN == AstDSNDefinitions.DsnKind.eeDSNSearches) && local < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.tDetVwSystemsAndBoxes, local);
	}

	/// <summary>
	/// Returns fiKey, written by WriteSystemAndBoxKey.
	/// </summary>
	internal static int ReadSystemAndBoxKey(StructDetViewSystemAndBox* structure)
	{
		return structure->fiKey;
	}

	/// <summary>
	/// Stores the pointed-to int in fiKey. Neither pointer is checked for null.
	/// </summary>
	internal static void WriteSystemAndBoxKey(int* key, StructDetViewSystemAndBox* structure)
	{
		structure->fiKey = *key;
	}

	/// <summary>
	/// Int keys are compared through berl. A null pointer on either side gives -1 without a
	/// comparison.
	/// </summary>
	internal static int CompareSystemAndBoxKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static int FetchSystemAndBoxRow(NativeConduit* table, RowBuffer* row, StructDetViewSystemAndBox* result)
	{
		return 0;
	}

	internal static int ProbeSystemAndBoxRow(NativeConduit* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static int BindSystemAndBoxColumns(NativeConduit* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static int HasSystemAndBoxRows(SizedBlock085* self)
	{
		return 1;
	}

	internal static int SeekSystemAndBoxRow(SizedBlock085* table, int idx)
	{
		return 1;
	}

	internal static int CheckSystemAndBoxRow(SizedBlock085* table, int idx)
	{
		return 1;
	}

	internal static int AddSystemAndBox(SizedBlock085* table, StructDetViewSystemAndBox* el)
	{
		return 0;
	}

	internal static StructDetViewSystemSourceMarshal* AssignSystemSourceMarshal(StructDetViewSystemSourceMarshal* @this, StructDetViewSystemSourceMarshal* other)
	{
		return @this;
	}

	internal static StructDetViewSystemSourceMarshal* CopySystemSourceMarshal(StructDetViewSystemSourceMarshal* @this, StructDetViewSystemSourceMarshal* other)
	{
		return @this;
	}

	/// <summary>
	/// Drops entries of tDetermViewsSystemsAndSources. Negative input is replaced by the current
	/// DSN index. Zero or positive input is dropped as given.
	/// </summary>
	internal static void InvalidateSystemSourceCache(int cacheIdx)
	{
		int local = cacheIdx;
		if (cacheIdx < 0)
		{
			AstDSNDefinitions.DsnKind eDSN = GetDsnKind(GetDsnManager());
			local = unchecked((int)GetDsnIndex(GetDsnManager()));
			if ((eDSN == AstDSNDefinitions.DsnKind.eeDSNLoSearches || eDSN == AstDSNDefinitions.DsnKind.eeDSNSearches) && local < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.tDetermViewsSystemsAndSources, local);
	}

	/// <summary>
	/// Returns fiKey, the field WriteSystemSourceKey sets.
	/// </summary>
	internal static int ReadSystemSourceKey(StructDetViewSystemSource* structure)
	{
		return structure->fiKey;
	}

	/// <summary>
	/// Writes the int at key into fiKey in place. Both pointers must be valid.
	/// </summary>
	internal static void WriteSystemSourceKey(int* key, StructDetViewSystemSource* structure)
	{
		structure->fiKey = *key;
	}

	/// <summary>
	/// Compares int keys via berl. If either pointer is null, the result is -1.
	/// </summary>
	internal static int CompareSystemSourceKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static int FetchSystemSourceRow(NativeDormer* table, RowBuffer* row, StructDetViewSystemSource* result)
	{
		return 0;
	}

	internal static int ProbeSystemSourceRow(NativeDormer* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static int BindSystemSourceColumns(NativeDormer* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static int HasSystemSourceRows(SizedBlock086* self)
	{
		return 1;
	}

	internal static int SeekSystemSourceRow(SizedBlock086* table, int idx)
	{
		return 1;
	}

	internal static int CheckSystemSourceRow(SizedBlock086* table, int idx)
	{
		return 1;
	}

	internal static int AddSystemSource(SizedBlock086* table, StructDetViewSystemSource* el)
	{
		return 0;
	}

	internal static StructDetVwDimGeomRestrictionsMarshal* AssignDimGeomRestrictionsMarshal(StructDetVwDimGeomRestrictionsMarshal* @this, StructDetVwDimGeomRestrictionsMarshal* other)
	{
		return @this;
	}

	internal static StructDetVwDimGeomRestrictionsMarshal* CopyDimGeomRestrictionsMarshal(StructDetVwDimGeomRestrictionsMarshal* @this, StructDetVwDimGeomRestrictionsMarshal* other)
	{
		return @this;
	}

	/// <summary>
	/// Drops entries of tDetermViewsRestrictionsDefinitions, using the same negative-index lookup
	/// and the same early return for search kinds with an index below 2.
	/// </summary>
	internal static void InvalidateDimGeomRestrictionsCache(int cacheIdx)
	{
		int local = cacheIdx;
		if (cacheIdx < 0)
		{
			AstDSNDefinitions.DsnKind eDSN = GetDsnKind(GetDsnManager());
			local = unchecked((int)GetDsnIndex(GetDsnManager()));
			if ((eDSN == AstDSNDefinitions.DsnKind.eeDSNLoSearches || eDSN == AstDSNDefinitions.DsnKind.eeDSNSearches) && local < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.tDetermViewsRestrictionsDefinitions, local);
	}

	/// <summary>
	/// Returns fiKey, which WriteDimGeomRestrictionsKey assigns.
	/// </summary>
	internal static int ReadDimGeomRestrictionsKey(StructDetVwDimGeomRestrictions* structure)
	{
		return structure->fiKey;
	}

	/// <summary>
	/// Assigns *key to fiKey with no null check on key or structure.
	/// </summary>
	internal static void WriteDimGeomRestrictionsKey(int* key, StructDetVwDimGeomRestrictions* structure)
	{
		structure->fiKey = *key;
	}

	/// <summary>
	/// berl compares the int keys. A null on either side returns -1.
	/// </summary>
	internal static int CompareDimGeomRestrictionsKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static int FetchDimGeomRestrictionsRow(NativeEyelet* table, RowBuffer* row, StructDetVwDimGeomRestrictions* result)
	{
		return 0;
	}

	internal static int ProbeDimGeomRestrictionsRow(NativeEyelet* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static int BindDimGeomRestrictionsColumns(NativeEyelet* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static int HasDimGeomRestrictionsRows(SizedBlock087* self)
	{
		return 1;
	}

	internal static int SeekDimGeomRestrictionsRow(SizedBlock087* table, int idx)
	{
		return 1;
	}

	internal static int CheckDimGeomRestrictionsRow(SizedBlock087* table, int idx)
	{
		return 1;
	}

	internal static int AddDimGeomRestrictions(SizedBlock087* table, StructDetVwDimGeomRestrictions* el)
	{
		return 0;
	}

	internal static StructDetVwDimParentRelaPosRestrictionMarshal* AssignDimParentRelaPosMarshal(StructDetVwDimParentRelaPosRestrictionMarshal* @this, StructDetVwDimParentRelaPosRestrictionMarshal* other)
	{
		return @this;
	}

	internal static StructDetVwDimParentRelaPosRestrictionMarshal* CopyDimParentRelaPosMarshal(StructDetVwDimParentRelaPosRestrictionMarshal* @this, StructDetVwDimParentRelaPosRestrictionMarshal* other)
	{
		return @this;
	}

	/// <summary>
	/// Drops entries of eDetVwDimParentRelaRestrictions, resolving a negative cacheIdx from the
	/// current DSN kind and index before the drop.
	/// </summary>
	internal static void InvalidateDimParentRelaPosCache(int cacheIdx)
	{
		int local = cacheIdx;
		if (cacheIdx < 0)
		{
			AstDSNDefinitions.DsnKind eDSN = GetDsnKind(GetDsnManager());
			local = unchecked((int)GetDsnIndex(GetDsnManager()));
			if ((eDSN == AstDSNDefinitions.DsnKind.eeDSNLoSearches || eDSN == AstDSNDefinitions.DsnKind.eeDSNSearches) && local < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.eDetVwDimParentRelaRestrictions, local);
	}

	/// <summary>
	/// Returns fiKey. WriteDimParentRelaPosKey writes the same field.
	/// </summary>
	internal static int ReadDimParentRelaPosKey(StructDetVwDimParentRelaPosRestriction* structure)
	{
		return structure->fiKey;
	}

	/// <summary>
	/// Overwrites fiKey with the int at key. Both pointers are used unchecked.
	/// </summary>
	internal static void WriteDimParentRelaPosKey(int* key, StructDetVwDimParentRelaPosRestriction* structure)
	{
		structure->fiKey = *key;
	}

	/// <summary>
	/// Int keys are compared through berl. A null pointer gives -1 regardless of the other
	/// argument.
	/// </summary>
	internal static int CompareDimParentRelaPosKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static int FetchDimParentRelaPosRow(NativeFurrow* table, RowBuffer* row, StructDetVwDimParentRelaPosRestriction* result)
	{
		return 0;
	}

	internal static int ProbeDimParentRelaPosRow(NativeFurrow* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static int BindDimParentRelaPosColumns(NativeFurrow* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static int HasDimParentRelaPosRows(SizedBlock088* self)
	{
		return 1;
	}

	internal static int SeekDimParentRelaPosRow(SizedBlock088* table, int idx)
	{
		return 1;
	}

	internal static int CheckDimParentRelaPosRow(SizedBlock088* table, int idx)
	{
		return 1;
	}

	internal static int AddDimParentRelaPos(SizedBlock088* table, StructDetVwDimParentRelaPosRestriction* el)
	{
		return 0;
	}

	internal static StructDevelopersIDMarshal* AssignDevelopersIDMarshal(StructDevelopersIDMarshal* @this, StructDevelopersIDMarshal* other)
	{
		return @this;
	}

	internal static StructDevelopersIDMarshal* CopyDevelopersIDMarshal(StructDevelopersIDMarshal* @this, StructDevelopersIDMarshal* other)
	{
		return @this;
	}

	/// <summary>
	/// Drops entries of tDevelopersIDs. For example, cacheIdx -1 with a non-search kind and current
	/// index 0 still drops entry 0, because the early return covers only the two search kinds.
	/// </summary>
	internal static void InvalidateDevelopersIDCache(int cacheIdx)
	{
		int local = cacheIdx;
		if (cacheIdx < 0)
		{
			AstDSNDefinitions.DsnKind eDSN = GetDsnKind(GetDsnManager());
			local = unchecked((int)GetDsnIndex(GetDsnManager()));
			if ((eDSN == AstDSNDefinitions.DsnKind.eeDSNLoSearches || eDSN == AstDSNDefinitions.DsnKind.eeDSNSearches) && local < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.tDevelopersIDs, local);
	}

	/// <summary>
	/// The key here is fiEntID rather than fiKey. WriteDevelopersIDKey assigns the same field.
	/// </summary>
	internal static int ReadDevelopersIDKey(StructDevelopersID* structure)
	{
		return structure->fiEntID;
	}

	/// <summary>
	/// Stores the int at key into fiEntID. No null check is made.
	/// </summary>
	internal static void WriteDevelopersIDKey(int* key, StructDevelopersID* structure)
	{
		structure->fiEntID = *key;
	}

	/// <summary>
	/// fiEntID values are compared as ints by berl. Either pointer being null yields -1.
	/// </summary>
	internal static int CompareDevelopersIDKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static int FetchDevelopersIDRow(NativeCornice* table, RowBuffer* row, StructDevelopersID* result)
	{
		return 0;
	}

	internal static int ProbeDevelopersIDRow(NativeCornice* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static int BindDevelopersIDColumns(NativeCornice* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static int HasDevelopersIDRows(SizedBlock109* self)
	{
		return 1;
	}

	internal static int SeekDevelopersIDRow(SizedBlock109* table, int idx)
	{
		return 1;
	}

	internal static int CheckDevelopersIDRow(SizedBlock109* table, int idx)
	{
		return 1;
	}

	internal static int AddDevelopersID(SizedBlock109* table, StructDevelopersID* el)
	{
		return 0;
	}

	internal static StructDimDefRecordMarshal* AssignDimDefRecordMarshal(StructDimDefRecordMarshal* @this, StructDimDefRecordMarshal* other)
	{
		return @this;
	}

	internal static StructDimDefRecordMarshal* CopyDimDefRecordMarshal(StructDimDefRecordMarshal* @this, StructDimDefRecordMarshal* other)
	{
		return @this;
	}

	internal static StructDimDemandItemMarshal* AssignDimDemandItemMarshal(StructDimDemandItemMarshal* @this, StructDimDemandItemMarshal* other)
	{
		return @this;
	}

	internal static StructDimDemandItemMarshal* CopyDimDemandItemMarshal(StructDimDemandItemMarshal* @this, StructDimDemandItemMarshal* other)
	{
		return @this;
	}

	internal static StructDisplayControlMarshal* AssignDisplayControlMarshal(StructDisplayControlMarshal* @this, StructDisplayControlMarshal* other)
	{
		return @this;
	}

	internal static StructDisplayControlMarshal* CopyDisplayControlMarshal(StructDisplayControlMarshal* @this, StructDisplayControlMarshal* other)
	{
		return @this;
	}

	/// <summary>
	/// Drops entries of tDisplayControl after the usual resolution. A negative cacheIdx takes the
	/// current DSN index, and the two search kinds skip the drop for indexes 0 and 1.
	/// </summary>
	internal static void InvalidateDisplayControlCache(int cacheIdx)
	{
		int local = cacheIdx;
		if (cacheIdx < 0)
		{
			AstDSNDefinitions.DsnKind eDSN = GetDsnKind(GetDsnManager());
			local = unchecked((int)GetDsnIndex(GetDsnManager()));
			if ((eDSN == AstDSNDefinitions.DsnKind.eeDSNLoSearches || eDSN == AstDSNDefinitions.DsnKind.eeDSNSearches) && local < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.tDisplayControl, local);
	}

	/// <summary>
	/// The key for this table is fiId. WriteDisplayControlKey sets that same field.
	/// </summary>
	internal static int ReadDisplayControlKey(StructDisplayControl* structure)
	{
		return structure->fiId;
	}

	/// <summary>
	/// Assigns the int at key to fiId. Both pointers must be valid.
	/// </summary>
	internal static void WriteDisplayControlKey(int* key, StructDisplayControl* structure)
	{
		structure->fiId = *key;
	}

	/// <summary>
	/// Compares the int keys with berl. A null on either side returns -1 without comparing.
	/// </summary>
	internal static int CompareDisplayControlKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static int FetchDisplayControlRow(NativeDado* table, RowBuffer* row, StructDisplayControl* result)
	{
		return 0;
	}

	internal static int ProbeDisplayControlRow(NativeDado* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static int BindDisplayControlColumns(NativeDado* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static int HasDisplayControlRows(SizedBlock110* self)
	{
		return 1;
	}

	internal static int SeekDisplayControlRow(SizedBlock110* table, int idx)
	{
		return 1;
	}

	internal static int CheckDisplayControlRow(SizedBlock110* table, int idx)
	{
		return 1;
	}

	internal static int AddDisplayControl(SizedBlock110* table, StructDisplayControl* el)
	{
		return 0;
	}

	internal static StructDSTVNamesMarshal* AssignDSTVNamesMarshal(StructDSTVNamesMarshal* @this, StructDSTVNamesMarshal* other)
	{
		return @this;
	}

	internal static StructDSTVNamesMarshal* CopyDSTVNamesMarshal(StructDSTVNamesMarshal* @this, StructDSTVNamesMarshal* other)
	{
		return @this;
	}

	/// <summary>
	/// Drops entries of tDetViewsDstNames. The index is resolved as in the other invalidators, so a
	/// negative cacheIdx depends on the current DSN manager.
	/// </summary>
	internal static void InvalidateDSTVNamesCache(int cacheIdx)
	{
		int local = cacheIdx;
		if (cacheIdx < 0)
		{
			AstDSNDefinitions.DsnKind eDSN = GetDsnKind(GetDsnManager());
			local = unchecked((int)GetDsnIndex(GetDsnManager()));
			if ((eDSN == AstDSNDefinitions.DsnKind.eeDSNLoSearches || eDSN == AstDSNDefinitions.DsnKind.eeDSNSearches) && local < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.tDetViewsDstNames, local);
	}

	/// <summary>
	/// The structure pointer itself is cast to AstString*, so bala works on the AstString at offset
	/// zero of StructDSTVNames. Unlike the int-keyed writers, the key arrives as an AstString
	/// pointer and is handed to bala rather than assigned.
	/// </summary>
	internal static void WriteDSTVNamesKey(AstString* key, StructDSTVNames* structure)
	{
		bala((AstString*)structure, key);
	}

	/// <summary>
	/// Name keys are AstString values ordered by compareValues, not CompareAstStrings as the request table uses.
	/// A null on either side gives -1.
	/// </summary>
	internal static int CompareDSTVNamesKeys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return compareValues((AstString*)x1, (AstString*)x2);
		}
		return -1;
	}

	internal static int FetchDSTVNamesRow(NativeQuiver* table, RowBuffer* row, StructDSTVNames* result)
	{
		return 0;
	}

	internal static int ProbeDSTVNamesRow(NativeQuiver* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static int BindDSTVNamesColumns(NativeQuiver* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static int HasDSTVNamesRows(SizedBlock026* self)
	{
		return 1;
	}

	internal static int SeekDSTVNamesRow(SizedBlock026* table, int idx)
	{
		return 1;
	}

	internal static int CheckDSTVNamesRow(SizedBlock026* table, int idx)
	{
		return 1;
	}

	internal static int AddDSTVNames(SizedBlock026* table, StructDSTVNames* el)
	{
		return 0;
	}

	internal static StructDSTVStaticInB01Marshal* AssignDSTVStaticInB01Marshal(StructDSTVStaticInB01Marshal* @this, StructDSTVStaticInB01Marshal* other)
	{
		return @this;
	}

	internal static StructDSTVStaticInB01Marshal* CopyDSTVStaticInB01Marshal(StructDSTVStaticInB01Marshal* @this, StructDSTVStaticInB01Marshal* other)
	{
		return @this;
	}

	/// <summary>
	/// Drops entries of tDetViewsStaticInB01, with the same negative-index lookup and the same
	/// early return for the search kinds below index 2.
	/// </summary>
	internal static void InvalidateDSTVStaticInB01Cache(int cacheIdx)
	{
		int local = cacheIdx;
		if (cacheIdx < 0)
		{
			AstDSNDefinitions.DsnKind eDSN = GetDsnKind(GetDsnManager());
			local = unchecked((int)GetDsnIndex(GetDsnManager()));
			if ((eDSN == AstDSNDefinitions.DsnKind.eeDSNLoSearches || eDSN == AstDSNDefinitions.DsnKind.eeDSNSearches) && local < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.tDetViewsStaticInB01, local);
	}

	/// <summary>
	/// This table keys on fiVariableID, the field that WriteDSTVStaticInB01Key assigns.
	/// </summary>
	internal static int ReadDSTVStaticInB01Key(StructDSTVStaticInB01* structure)
	{
		return structure->fiVariableID;
	}

	/// <summary>
	/// Writes the int at key into fiVariableID. key must be valid, because it is dereferenced
	/// unchecked.
	/// </summary>
	internal static void WriteDSTVStaticInB01Key(int* key, StructDSTVStaticInB01* structure)
	{
		structure->fiVariableID = *key;
	}

	/// <summary>
	/// fiVariableID values are compared as ints via berl. A null pointer on either side returns -1.
	/// </summary>
	internal static int CompareDSTVStaticInB01Keys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static int FetchDSTVStaticInB01Row(NativeRotor* table, RowBuffer* row, StructDSTVStaticInB01* result)
	{
		return 0;
	}

	internal static int ProbeDSTVStaticInB01Row(NativeRotor* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static int BindDSTVStaticInB01Columns(NativeRotor* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static int HasDSTVStaticInB01Rows(SizedBlock027* self)
	{
		return 1;
	}

	internal static int SeekDSTVStaticInB01Row(SizedBlock027* table, int idx)
	{
		return 1;
	}

	internal static int CheckDSTVStaticInB01Row(SizedBlock027* table, int idx)
	{
		return 1;
	}

	internal static int AddDSTVStaticInB01(SizedBlock027* table, StructDSTVStaticInB01* el)
	{
		return 0;
	}

	/// <summary>
	/// Hands the address of the caller's array pointer to bakz, cast to byte**, so bakz acts on the
	/// caller's own pointer variable rather than on a copy. curArray itself is dereferenced, so it
	/// must not be null.
	/// </summary>
	internal static void ReleaseDSTVStaticInB01Array(DSTVStaticInB01Pool* pool, StructDSTVStaticInB01** curArray, int numElements)
	{
		// A null *curArray skips bakz entirely, so releasing a slot that holds no array does
		// nothing here.
		if (*curArray != null)
		{
			bakz((byte**)curArray);
		}
	}

	internal static StructDSTVStaticInB02Marshal* AssignDSTVStaticInB02Marshal(StructDSTVStaticInB02Marshal* @this, StructDSTVStaticInB02Marshal* other)
	{
		return @this;
	}

	internal static StructDSTVStaticInB02Marshal* CopyDSTVStaticInB02Marshal(StructDSTVStaticInB02Marshal* @this, StructDSTVStaticInB02Marshal* other)
	{
		return @this;
	}

	/// <summary>
	/// Drops entries of tDetViewsStaticInB02. With cacheIdx 6 the entry at index 6 is dropped
	/// directly, and the DSN manager is not queried.
	/// </summary>
	internal static void InvalidateDSTVStaticInB02Cache(int cacheIdx)
	{
		int local = cacheIdx;
		if (cacheIdx < 0)
		{
			AstDSNDefinitions.DsnKind eDSN = GetDsnKind(GetDsnManager());
			local = unchecked((int)GetDsnIndex(GetDsnManager()));
			if ((eDSN == AstDSNDefinitions.DsnKind.eeDSNLoSearches || eDSN == AstDSNDefinitions.DsnKind.eeDSNSearches) && local < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.tDetViewsStaticInB02, local);
	}

	/// <summary>
	/// Returns fiVariableID, the same key field the B01 table uses, written by
	/// WriteDSTVStaticInB02Key.
	/// </summary>
	internal static int ReadDSTVStaticInB02Key(StructDSTVStaticInB02* structure)
	{
		return structure->fiVariableID;
	}

	/// <summary>
	/// Assigns *key to fiVariableID in place, with no null checks.
	/// </summary>
	internal static void WriteDSTVStaticInB02Key(int* key, StructDSTVStaticInB02* structure)
	{
		structure->fiVariableID = *key;
	}

	/// <summary>
	/// Compares the int keys through berl. A null on either side gives -1.
	/// </summary>
	internal static int CompareDSTVStaticInB02Keys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static int FetchDSTVStaticInB02Row(NativeSpindle* table, RowBuffer* row, StructDSTVStaticInB02* result)
	{
		return 0;
	}

	internal static int ProbeDSTVStaticInB02Row(NativeSpindle* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static int BindDSTVStaticInB02Columns(NativeSpindle* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static int HasDSTVStaticInB02Rows(SizedBlock028* self)
	{
		return 1;
	}

	internal static int SeekDSTVStaticInB02Row(SizedBlock028* table, int idx)
	{
		return 1;
	}

	internal static int CheckDSTVStaticInB02Row(SizedBlock028* table, int idx)
	{
		return 1;
	}

	internal static int AddDSTVStaticInB02(SizedBlock028* table, StructDSTVStaticInB02* el)
	{
		return 0;
	}

	/// <summary>
	/// Same release as the B01 array: bakz receives the address of the caller's pointer, and only
	/// when that pointer is not null.
	/// </summary>
	internal static void ReleaseDSTVStaticInB02Array(DSTVStaticInB02Pool* pool, StructDSTVStaticInB02** curArray, int numElements)
	{
		if (*curArray != null)
		{
			bakz((byte**)curArray);
		}
	}

	internal static StructDSTVStaticInB03Marshal* AssignDSTVStaticInB03Marshal(StructDSTVStaticInB03Marshal* @this, StructDSTVStaticInB03Marshal* other)
	{
		return @this;
	}

	internal static StructDSTVStaticInB03Marshal* CopyDSTVStaticInB03Marshal(StructDSTVStaticInB03Marshal* @this, StructDSTVStaticInB03Marshal* other)
	{
		return @this;
	}

	/// <summary>
	/// Drops entries of tDetViewsStaticInB03, with the index resolved from the current DSN when
	/// cacheIdx is negative.
	/// </summary>
	internal static void InvalidateDSTVStaticInB03Cache(int cacheIdx)
	{
		int local = cacheIdx;
		if (cacheIdx < 0)
		{
			AstDSNDefinitions.DsnKind eDSN = GetDsnKind(GetDsnManager());
			local = unchecked((int)GetDsnIndex(GetDsnManager()));
			if ((eDSN == AstDSNDefinitions.DsnKind.eeDSNLoSearches || eDSN == AstDSNDefinitions.DsnKind.eeDSNSearches) && local < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.tDetViewsStaticInB03, local);
	}

	/// <summary>
	/// Returns fiVariableID, which WriteDSTVStaticInB03Key sets.
	/// </summary>
	internal static int ReadDSTVStaticInB03Key(StructDSTVStaticInB03* structure)
	{
		return structure->fiVariableID;
	}

	/// <summary>
	/// Stores the int at key into fiVariableID. Both pointers are used without checks.
	/// </summary>
	internal static void WriteDSTVStaticInB03Key(int* key, StructDSTVStaticInB03* structure)
	{
		structure->fiVariableID = *key;
	}

	/// <summary>
	/// berl compares the int keys. Either pointer being null returns -1.
	/// </summary>
	internal static int CompareDSTVStaticInB03Keys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static int FetchDSTVStaticInB03Row(NativeTether* table, RowBuffer* row, StructDSTVStaticInB03* result)
	{
		return 0;
	}

	internal static int ProbeDSTVStaticInB03Row(NativeTether* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static int BindDSTVStaticInB03Columns(NativeTether* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static int HasDSTVStaticInB03Rows(SizedBlock029* self)
	{
		return 1;
	}

	internal static int SeekDSTVStaticInB03Row(SizedBlock029* table, int idx)
	{
		return 1;
	}

	internal static int CheckDSTVStaticInB03Row(SizedBlock029* table, int idx)
	{
		return 1;
	}

	internal static int AddDSTVStaticInB03(SizedBlock029* table, StructDSTVStaticInB03* el)
	{
		return 0;
	}

	internal static StructDSTVStaticInB04Marshal* AssignDSTVStaticInB04Marshal(StructDSTVStaticInB04Marshal* @this, StructDSTVStaticInB04Marshal* other)
	{
		return @this;
	}

	internal static StructDSTVStaticInB04Marshal* CopyDSTVStaticInB04Marshal(StructDSTVStaticInB04Marshal* @this, StructDSTVStaticInB04Marshal* other)
	{
		return @this;
	}

	/// <summary>
	/// Drops entries of tDetViewsStaticInB04. For example, cacheIdx -1 with kind eeDSNLoSearches
	/// and current index 1 returns without dropping, and with current index 2 it drops entry 2.
	/// </summary>
	internal static void InvalidateDSTVStaticInB04Cache(int cacheIdx)
	{
		int local = cacheIdx;
		if (cacheIdx < 0)
		{
			AstDSNDefinitions.DsnKind eDSN = GetDsnKind(GetDsnManager());
			local = unchecked((int)GetDsnIndex(GetDsnManager()));
			if ((eDSN == AstDSNDefinitions.DsnKind.eeDSNLoSearches || eDSN == AstDSNDefinitions.DsnKind.eeDSNSearches) && local < 2)
			{
				return;
			}
		}
		DropTableCache(ASRepositoryProxyMan.eTables.tDetViewsStaticInB04, local);
	}

	/// <summary>
	/// Returns fiVariableID, the field WriteDSTVStaticInB04Key assigns, so the two round-trip any
	/// int value.
	/// </summary>
	internal static int ReadDSTVStaticInB04Key(StructDSTVStaticInB04* structure)
	{
		return structure->fiVariableID;
	}

	/// <summary>
	/// Copies the int at key into fiVariableID. key and structure must both be valid pointers.
	/// </summary>
	internal static void WriteDSTVStaticInB04Key(int* key, StructDSTVStaticInB04* structure)
	{
		structure->fiVariableID = *key;
	}

	/// <summary>
	/// Compares int keys with berl after casting from void*. A null on either side skips berl and
	/// yields -1.
	/// </summary>
	internal static int CompareDSTVStaticInB04Keys(void* x1, void* x2)
	{
		if (x1 != null && x2 != null)
		{
			return berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	internal static int FetchDSTVStaticInB04Row(NativeUplink* table, RowBuffer* row, StructDSTVStaticInB04* result)
	{
		return 0;
	}

	internal static int ProbeDSTVStaticInB04Row(NativeUplink* table, int idx, RowBuffer* row)
	{
		return 0;
	}

	internal static int BindDSTVStaticInB04Columns(NativeUplink* table, ColumnSet* columns)
	{
		return 0;
	}

	internal static int HasDSTVStaticInB04Rows(SizedBlock030* self)
	{
		return 1;
	}
}
