internal partial class Module1 {
	/// <summary>
	/// Returns 0 for every input and writes nothing through result, so the caller's
	/// StructCrossBarSpacing keeps whatever it held before the call. Neither native nor row is
	/// read.
	/// </summary>
	internal static unsafe int ReadCrossBarSpacingRow(global::NativePylon* native, global::RowBuffer* row, global::StructCrossBarSpacing* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for any idx, whether negative or past any end, and leaves row exactly as it was
	/// passed in.
	/// </summary>
	internal static unsafe int ReadCrossBarSpacingRowAt(global::NativePylon* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0 without filling columns, whatever native points at.
	/// </summary>
	internal static unsafe int GetCrossBarSpacingColumns(global::NativePylon* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Reports 1 for every block, a null one included, because the pointer is never dereferenced.
	/// </summary>
	internal static unsafe int IsCrossBarSpacingOpen(global::SizedBlock0252* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for any block and index. Even idx -5 gets 1, so no position is refused here.
	/// </summary>
	internal static unsafe int CanSeekCrossBarSpacing(global::SizedBlock0252* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Like the seek check, answers 1 for every block and idx without looking at either argument.
	/// </summary>
	internal static unsafe int CanUpdateCrossBarSpacing(global::SizedBlock0252* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0 and stores nothing: neither block nor el is read or written.
	/// </summary>
	internal static unsafe int AppendCrossBarSpacingRow(global::SizedBlock0252* block, global::StructCrossBarSpacing* el) {
		return 0;
	}
	/// <summary>
	/// Hands back marshal itself and ignores other. No field moves between the two, so
	/// PassDateTimeFormatMarshal(a, b) returns a with both structs untouched, and a null marshal
	/// comes back as null.
	/// </summary>
	internal static unsafe global::StructDateTimeFormatMarshal* PassDateTimeFormatMarshal(global::StructDateTimeFormatMarshal* marshal, global::StructDateTimeFormatMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Has the same effect as the Pass variant: the first pointer is returned as is, and other is
	/// never used.
	/// </summary>
	internal static unsafe global::StructDateTimeFormatMarshal* ReturnDateTimeFormatMarshal(global::StructDateTimeFormatMarshal* marshal, global::StructDateTimeFormatMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// A non-negative cacheIdx goes straight to DropTableCache. A negative one means "use the current data
	/// source": the value from GetDsnIndex replaces it, and that value is also what DropTableCache receives. For
	/// DSN_DOCPM and DSN_PMOPM sources with a value below 2, nothing is invalidated. For example,
	/// cacheIdx -1 with DSN_DOCPM and GetDsnIndex returning 1 makes no call, while GetDsnIndex returning 3 calls
	/// DropTableCache(DATETIMEFORMAT, 3). Every Invalidate method below follows this same rule.
	/// </summary>
	internal static unsafe void InvalidateDateTimeFormatCache(int cacheIdx) {
		// num starts as the caller's index and is replaced only in the negative branch. An
		// explicit 0 or 1 therefore reaches DropTableCache even under a DSN_DOCPM source, because
		// the under-2 test never sees it.
		int num = cacheIdx;
		if (cacheIdx < 0) {
			// The kind and the value must come from the same GetDsnManager() source. A DSN_DOCPM or
			// DSN_PMOPM kind is tested only together with its own value.
			global::AstDSNDefinitions.DsnKind dsnKind = global::Module1.GetDsnKind(global::Module1.GetDsnManager());
			num = (int)global::Module1.GetDsnIndex(global::Module1.GetDsnManager());
			// Any kind other than these two passes its value on. If GetDsnIndex returns 0, or even
			// -1, under another kind, DropTableCache still receives that value.
			if ((dsnKind == global::AstDSNDefinitions.DsnKind.DSN_DOCPM || dsnKind == global::AstDSNDefinitions.DsnKind.DSN_PMOPM) && num < 2) {
				return;
			}
		}
		// Reached for every non-negative cacheIdx, and for a negative one whose DSN index got past
		// the test above.
		global::Module1.DropTableCache(global::ASRepositoryProxyMan.eTables.DATETIMEFORMAT, num);
	}

	/// <summary>
	/// Reads the first four bytes of the structure as an int, so the key has to sit at offset 0 of
	/// StructDateTimeFormat. A null structure is dereferenced without a check.
	/// </summary>
	internal static unsafe int GetDateTimeFormatKey(global::StructDateTimeFormat* structure) {
		return *(int*)structure;
	}

	/// <summary>
	/// Writes *key into the same first-int slot that GetDateTimeFormatKey reads, so after setting 7
	/// the getter returns 7. Both pointers are dereferenced, so neither may be null.
	/// </summary>
	internal static unsafe void SetDateTimeFormatKey(int* key, global::StructDateTimeFormat* structure) {
		*(int*)structure = *key;
	}

	/// <summary>
	/// Comparison callback over untyped pointers: each is taken as an int* to a key, and the two go
	/// to berl, whose result is returned unchanged. A null on either side, or on both, gives -1
	/// without calling berl, so two nulls never compare as equal.
	/// </summary>
	internal static unsafe int CompareDateTimeFormatKeys(void* x1, void* x2) {
		if (x1 != null && x2 != null) {
			return global::Module1.berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Returns 0 and leaves result untouched; native and row are not read.
	/// </summary>
	internal static unsafe int ReadDateTimeFormatRow(global::NativeValve* native, global::RowBuffer* row, global::StructDateTimeFormat* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for every idx and does not write to row.
	/// </summary>
	internal static unsafe int ReadDateTimeFormatRowAt(global::NativeValve* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0 and puts nothing into columns.
	/// </summary>
	internal static unsafe int GetDateTimeFormatColumns(global::NativeValve* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Answers 1 for any block, null included, without dereferencing it.
	/// </summary>
	internal static unsafe int IsDateTimeFormatOpen(global::SizedBlock0312* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every block and idx, with no range check on the index.
	/// </summary>
	internal static unsafe int CanSeekDateTimeFormat(global::SizedBlock0312* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 1 without inspecting block or idx.
	/// </summary>
	internal static unsafe int CanUpdateDateTimeFormat(global::SizedBlock0312* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0. el is not copied anywhere and block is left unchanged.
	/// </summary>
	internal static unsafe int AppendDateTimeFormatRow(global::SizedBlock0312* block, global::StructDateTimeFormat* el) {
		return 0;
	}
	/// <summary>
	/// Applies the rule described on InvalidateDateTimeFormatCache to the DEFAULTDBL table.
	/// cacheIdx 4 calls DropTableCache(DEFAULTDBL, 4) without asking the DSN manager anything.
	/// </summary>
	internal static unsafe void InvalidateDefaultDblCache(int cacheIdx) {
		int num = cacheIdx;
		if (cacheIdx < 0) {
			global::AstDSNDefinitions.DsnKind dsnKind = global::Module1.GetDsnKind(global::Module1.GetDsnManager());
			num = (int)global::Module1.GetDsnIndex(global::Module1.GetDsnManager());
			// Under DSN_PMOPM, an index of exactly 2 fails the num < 2 test, so
			// DropTableCache(DEFAULTDBL, 2) still runs. An index of 1 returns early instead.
			if ((dsnKind == global::AstDSNDefinitions.DsnKind.DSN_DOCPM || dsnKind == global::AstDSNDefinitions.DsnKind.DSN_PMOPM) && num < 2) {
				return;
			}
		}
		global::Module1.DropTableCache(global::ASRepositoryProxyMan.eTables.DEFAULTDBL, num);
	}

	/// <summary>
	/// Treats the start of StructDefaultDbl as an AstString and passes it, then key, to bala, so
	/// the text key lives at offset 0 of the structure. The argument order is structure first, key
	/// second.
	/// </summary>
	internal static unsafe void SetDefaultDblText(global::AstString* key, global::StructDefaultDbl* structure) {
		global::Module1.bala((global::AstString*)structure, key);
	}

	/// <summary>
	/// Compares text keys rather than ints: both pointers are read as AstString* and handed to
	/// compareValues, whose result is returned. If either pointer is null, the method gives -1 and
	/// compareValues is not called.
	/// </summary>
	internal static unsafe int CompareDefaultDblText(void* x1, void* x2) {
		if (x1 != null && x2 != null) {
			return global::Module1.compareValues((global::AstString*)x1, (global::AstString*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Returns 0 without writing to result or reading the row buffer.
	/// </summary>
	internal static unsafe int ReadDefaultDblRow(global::NativeWinch* native, global::RowBuffer* row, global::StructDefaultDbl* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for any idx; row stays as passed.
	/// </summary>
	internal static unsafe int ReadDefaultDblRowAt(global::NativeWinch* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0 and leaves columns unfilled.
	/// </summary>
	internal static unsafe int GetDefaultDblColumns(global::NativeWinch* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Returns 1 for every block, null included.
	/// </summary>
	internal static unsafe int IsDefaultDblOpen(global::SizedBlock0322* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for any idx, including negative ones.
	/// </summary>
	internal static unsafe int CanSeekDefaultDbl(global::SizedBlock0322* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 1 regardless of block or idx.
	/// </summary>
	internal static unsafe int CanUpdateDefaultDbl(global::SizedBlock0322* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0 and appends nothing to block.
	/// </summary>
	internal static unsafe int AppendDefaultDblRow(global::SizedBlock0322* block, global::StructDefaultDbl* el) {
		return 0;
	}
	/// <summary>
	/// Applies the same rule to DEFAULTINT. With DSN_DOCPM and cacheIdx -1, a GetDsnIndex result of
	/// 0 makes the method return with no drop, while a result of 5 calls DropTableCache(DEFAULTINT,
	/// 5).
	/// </summary>
	internal static unsafe void InvalidateDefaultIntCache(int cacheIdx) {
		int num = cacheIdx;
		if (cacheIdx < 0) {
			// The kind is fetched before the index, and each call gets its own GetDsnManager()
			// result rather than a shared local.
			global::AstDSNDefinitions.DsnKind dsnKind = global::Module1.GetDsnKind(global::Module1.GetDsnManager());
			num = (int)global::Module1.GetDsnIndex(global::Module1.GetDsnManager());
			if ((dsnKind == global::AstDSNDefinitions.DsnKind.DSN_DOCPM || dsnKind == global::AstDSNDefinitions.DsnKind.DSN_PMOPM) && num < 2) {
				return;
			}
		}
		// num here is either the caller's non-negative index or a DSN index that passed the test,
		// never the original negative cacheIdx.
		global::Module1.DropTableCache(global::ASRepositoryProxyMan.eTables.DEFAULTINT, num);
	}

	/// <summary>
	/// Writes the text key into the AstString at offset 0 of StructDefaultInt by calling bala with
	/// the structure first and key second.
	/// </summary>
	internal static unsafe void SetDefaultIntText(global::AstString* key, global::StructDefaultInt* structure) {
		global::Module1.bala((global::AstString*)structure, key);
	}

	/// <summary>
	/// Orders two AstString keys through compareValues. A null on either side, or on both, yields
	/// -1 without the call.
	/// </summary>
	internal static unsafe int CompareDefaultIntText(void* x1, void* x2) {
		if (x1 != null && x2 != null) {
			return global::Module1.compareValues((global::AstString*)x1, (global::AstString*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Returns 0 and writes nothing to result.
	/// </summary>
	internal static unsafe int ReadDefaultIntRow(global::NativeAxle* native, global::RowBuffer* row, global::StructDefaultInt* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for every idx without touching row.
	/// </summary>
	internal static unsafe int ReadDefaultIntRowAt(global::NativeAxle* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0; columns is left as passed.
	/// </summary>
	internal static unsafe int GetDefaultIntColumns(global::NativeAxle* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Returns 1 for every block.
	/// </summary>
	internal static unsafe int IsDefaultIntOpen(global::SizedBlock0332* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every block and idx.
	/// </summary>
	internal static unsafe int CanSeekDefaultInt(global::SizedBlock0332* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 1 without reading its arguments.
	/// </summary>
	internal static unsafe int CanUpdateDefaultInt(global::SizedBlock0332* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0; neither block nor el is touched.
	/// </summary>
	internal static unsafe int AppendDefaultIntRow(global::SizedBlock0332* block, global::StructDefaultInt* el) {
		return 0;
	}
	/// <summary>
	/// Applies the same rule to DEFAULTSTR. A non-negative cacheIdx such as 1 goes straight to
	/// DropTableCache(DEFAULTSTR, 1), even though the DSN test would stop that value in the
	/// negative branch under DSN_DOCPM or DSN_PMOPM.
	/// </summary>
	internal static unsafe void InvalidateDefaultStrCache(int cacheIdx) {
		int num = cacheIdx;
		if (cacheIdx < 0) {
			global::AstDSNDefinitions.DsnKind dsnKind = global::Module1.GetDsnKind(global::Module1.GetDsnManager());
			num = (int)global::Module1.GetDsnIndex(global::Module1.GetDsnManager());
			// The early return skips the drop entirely, so the DEFAULTSTR cache for that source is
			// left as it was.
			if ((dsnKind == global::AstDSNDefinitions.DsnKind.DSN_DOCPM || dsnKind == global::AstDSNDefinitions.DsnKind.DSN_PMOPM) && num < 2) {
				return;
			}
		}
		global::Module1.DropTableCache(global::ASRepositoryProxyMan.eTables.DEFAULTSTR, num);
	}

	/// <summary>
	/// Stores key in the AstString at offset 0 of StructDefaultStr through bala, with the structure
	/// passed first and key second.
	/// </summary>
	internal static unsafe void SetDefaultStrText(global::AstString* key, global::StructDefaultStr* structure) {
		global::Module1.bala((global::AstString*)structure, key);
	}

	/// <summary>
	/// Text-key comparison through compareValues on AstString pointers. It returns -1 whenever
	/// either pointer is null, so CompareDefaultStrText(null, p) and CompareDefaultStrText(p, null)
	/// both give -1.
	/// </summary>
	internal static unsafe int CompareDefaultStrText(void* x1, void* x2) {
		if (x1 != null && x2 != null) {
			return global::Module1.compareValues((global::AstString*)x1, (global::AstString*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Returns 0 and leaves result unchanged.
	/// </summary>
	internal static unsafe int ReadDefaultStrRow(global::NativeBracket* native, global::RowBuffer* row, global::StructDefaultStr* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for any idx; row is not written.
	/// </summary>
	internal static unsafe int ReadDefaultStrRowAt(global::NativeBracket* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0 with columns unfilled.
	/// </summary>
	internal static unsafe int GetDefaultStrColumns(global::NativeBracket* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Returns 1 for any block, null included.
	/// </summary>
	internal static unsafe int IsDefaultStrOpen(global::SizedBlock0342* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for any index, with no bounds check.
	/// </summary>
	internal static unsafe int CanSeekDefaultStr(global::SizedBlock0342* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for any block and index.
	/// </summary>
	internal static unsafe int CanUpdateDefaultStr(global::SizedBlock0342* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0 without storing el.
	/// </summary>
	internal static unsafe int AppendDefaultStrRow(global::SizedBlock0342* block, global::StructDefaultStr* el) {
		return 0;
	}
	/// <summary>
	/// Returns marshal unchanged; other is not read, and nothing is copied between the two.
	/// </summary>
	internal static unsafe global::StructDegreeOfFreedomMarshal* PassDegreeOfFreedomMarshal(global::StructDegreeOfFreedomMarshal* marshal, global::StructDegreeOfFreedomMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Returns the first pointer as is; other plays no part.
	/// </summary>
	internal static unsafe global::StructDegreeOfFreedomMarshal* ReturnDegreeOfFreedomMarshal(global::StructDegreeOfFreedomMarshal* marshal, global::StructDegreeOfFreedomMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Applies the same rule, but the table dropped is PMAC_DEGREEOFFREEDOM. Under DSN_DOCPM,
	/// cacheIdx -1 with a DSN index of 2 calls DropTableCache(PMAC_DEGREEOFFREEDOM, 2).
	/// </summary>
	internal static unsafe void InvalidateDegreeOfFreedomCache(int cacheIdx) {
		int num = cacheIdx;
		if (cacheIdx < 0) {
			global::AstDSNDefinitions.DsnKind dsnKind = global::Module1.GetDsnKind(global::Module1.GetDsnManager());
			num = (int)global::Module1.GetDsnIndex(global::Module1.GetDsnManager());
			if ((dsnKind == global::AstDSNDefinitions.DsnKind.DSN_DOCPM || dsnKind == global::AstDSNDefinitions.DsnKind.DSN_PMOPM) && num < 2) {
				return;
			}
		}
		global::Module1.DropTableCache(global::ASRepositoryProxyMan.eTables.PMAC_DEGREEOFFREEDOM, num);
	}

	/// <summary>
	/// Reads the int at offset 0 of StructDegreeOfFreedom as its key.
	/// </summary>
	internal static unsafe int GetDegreeOfFreedomKey(global::StructDegreeOfFreedom* structure) {
		return *(int*)structure;
	}

	/// <summary>
	/// Writes *key into the first int of the structure, the slot GetDegreeOfFreedomKey reads back.
	/// </summary>
	internal static unsafe void SetDegreeOfFreedomKey(int* key, global::StructDegreeOfFreedom* structure) {
		*(int*)structure = *key;
	}

	/// <summary>
	/// Int-key comparison through berl. Either pointer being null gives -1 and skips the call.
	/// </summary>
	internal static unsafe int CompareDegreeOfFreedomKeys(void* x1, void* x2) {
		if (x1 != null && x2 != null) {
			return global::Module1.berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Returns 0; result is not written.
	/// </summary>
	internal static unsafe int ReadDegreeOfFreedomRow(global::NativeClamp* native, global::RowBuffer* row, global::StructDegreeOfFreedom* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for every idx and leaves row as passed.
	/// </summary>
	internal static unsafe int ReadDegreeOfFreedomRowAt(global::NativeClamp* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0 and fills no columns.
	/// </summary>
	internal static unsafe int GetDegreeOfFreedomColumns(global::NativeClamp* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Returns 1 for every block.
	/// </summary>
	internal static unsafe int IsDegreeOfFreedomOpen(global::SizedBlock0352* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every block and idx.
	/// </summary>
	internal static unsafe int CanSeekDegreeOfFreedom(global::SizedBlock0352* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every block and idx.
	/// </summary>
	internal static unsafe int CanUpdateDegreeOfFreedom(global::SizedBlock0352* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0; nothing is appended to block.
	/// </summary>
	internal static unsafe int AppendDegreeOfFreedomRow(global::SizedBlock0352* block, global::StructDegreeOfFreedom* el) {
		return 0;
	}
	/// <summary>
	/// Returns marshal; other is ignored and nothing is copied.
	/// </summary>
	internal static unsafe global::StructDepthStatusMarshal* PassDepthStatusMarshal(global::StructDepthStatusMarshal* marshal, global::StructDepthStatusMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Returns marshal; other is ignored.
	/// </summary>
	internal static unsafe global::StructDepthStatusMarshal* ReturnDepthStatusMarshal(global::StructDepthStatusMarshal* marshal, global::StructDepthStatusMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Applies the same rule to DEPTHSTATUS. cacheIdx 3 drops DEPTHSTATUS entry 3 directly, while
	/// cacheIdx -2 under DSN_PMOPM with a DSN index of 1 drops nothing.
	/// </summary>
	internal static unsafe void InvalidateDepthStatusCache(int cacheIdx) {
		int num = cacheIdx;
		if (cacheIdx < 0) {
			global::AstDSNDefinitions.DsnKind dsnKind = global::Module1.GetDsnKind(global::Module1.GetDsnManager());
			num = (int)global::Module1.GetDsnIndex(global::Module1.GetDsnManager());
			if ((dsnKind == global::AstDSNDefinitions.DsnKind.DSN_DOCPM || dsnKind == global::AstDSNDefinitions.DsnKind.DSN_PMOPM) && num < 2) {
				return;
			}
		}
		global::Module1.DropTableCache(global::ASRepositoryProxyMan.eTables.DEPTHSTATUS, num);
	}

	/// <summary>
	/// The key is the int at offset 0 of StructDepthStatus.
	/// </summary>
	internal static unsafe int GetDepthStatusKey(global::StructDepthStatus* structure) {
		return *(int*)structure;
	}

	/// <summary>
	/// Stores *key at offset 0, where GetDepthStatusKey reads it: set 12, and the getter returns
	/// 12.
	/// </summary>
	internal static unsafe void SetDepthStatusKey(int* key, global::StructDepthStatus* structure) {
		*(int*)structure = *key;
	}

	/// <summary>
	/// Passes both keys to berl as int* values. A null operand gives -1 and skips berl.
	/// </summary>
	internal static unsafe int CompareDepthStatusKeys(void* x1, void* x2) {
		if (x1 != null && x2 != null) {
			return global::Module1.berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Returns 0 and leaves result as it was.
	/// </summary>
	internal static unsafe int ReadDepthStatusRow(global::NativeDowel* native, global::RowBuffer* row, global::StructDepthStatus* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for any idx.
	/// </summary>
	internal static unsafe int ReadDepthStatusRowAt(global::NativeDowel* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0 and fills no columns.
	/// </summary>
	internal static unsafe int GetDepthStatusColumns(global::NativeDowel* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Returns 1 for every block.
	/// </summary>
	internal static unsafe int IsDepthStatusOpen(global::SizedBlock0362* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every block and index.
	/// </summary>
	internal static unsafe int CanSeekDepthStatus(global::SizedBlock0362* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every block and index.
	/// </summary>
	internal static unsafe int CanUpdateDepthStatus(global::SizedBlock0362* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0 without storing el.
	/// </summary>
	internal static unsafe int AppendDepthStatusRow(global::SizedBlock0362* block, global::StructDepthStatus* el) {
		return 0;
	}
	/// <summary>
	/// Returns marshal itself; other is never read.
	/// </summary>
	internal static unsafe global::StructDetAcadSettingsMarshal* PassDetAcadSettingsMarshal(global::StructDetAcadSettingsMarshal* marshal, global::StructDetAcadSettingsMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Returns marshal itself; other is never read.
	/// </summary>
	internal static unsafe global::StructDetAcadSettingsMarshal* ReturnDetAcadSettingsMarshal(global::StructDetAcadSettingsMarshal* marshal, global::StructDetAcadSettingsMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Applies the same rule to DETACADSETTINGS. With a kind other than DSN_DOCPM or DSN_PMOPM,
	/// cacheIdx -1 and a DSN index of 0 call DropTableCache(DETACADSETTINGS, 0).
	/// </summary>
	internal static unsafe void InvalidateDetAcadSettingsCache(int cacheIdx) {
		int num = cacheIdx;
		if (cacheIdx < 0) {
			global::AstDSNDefinitions.DsnKind dsnKind = global::Module1.GetDsnKind(global::Module1.GetDsnManager());
			num = (int)global::Module1.GetDsnIndex(global::Module1.GetDsnManager());
			if ((dsnKind == global::AstDSNDefinitions.DsnKind.DSN_DOCPM || dsnKind == global::AstDSNDefinitions.DsnKind.DSN_PMOPM) && num < 2) {
				return;
			}
		}
		global::Module1.DropTableCache(global::ASRepositoryProxyMan.eTables.DETACADSETTINGS, num);
	}

	/// <summary>
	/// The key is the first int of StructDetAcadSettings, read at offset 0.
	/// </summary>
	internal static unsafe int GetDetAcadSettingsKey(global::StructDetAcadSettings* structure) {
		return *(int*)structure;
	}

	/// <summary>
	/// Overwrites the first int of the structure with *key; the rest of the structure is untouched.
	/// </summary>
	internal static unsafe void SetDetAcadSettingsKey(int* key, global::StructDetAcadSettings* structure) {
		*(int*)structure = *key;
	}

	/// <summary>
	/// Keys are compared as int* values through berl. A null on either side, or on both, gives -1.
	/// </summary>
	internal static unsafe int CompareDetAcadSettingsKeys(void* x1, void* x2) {
		if (x1 != null && x2 != null) {
			return global::Module1.berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Returns 0; result is not filled.
	/// </summary>
	internal static unsafe int ReadDetAcadSettingsRow(global::NativeFlange* native, global::RowBuffer* row, global::StructDetAcadSettings* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for every idx.
	/// </summary>
	internal static unsafe int ReadDetAcadSettingsRowAt(global::NativeFlange* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0 and adds no columns.
	/// </summary>
	internal static unsafe int GetDetAcadSettingsColumns(global::NativeFlange* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Returns 1 for every block.
	/// </summary>
	internal static unsafe int IsDetAcadSettingsOpen(global::SizedBlock0372* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 regardless of idx.
	/// </summary>
	internal static unsafe int CanSeekDetAcadSettings(global::SizedBlock0372* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 1 regardless of idx.
	/// </summary>
	internal static unsafe int CanUpdateDetAcadSettings(global::SizedBlock0372* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0 and appends nothing.
	/// </summary>
	internal static unsafe int AppendDetAcadSettingsRow(global::SizedBlock0372* block, global::StructDetAcadSettings* el) {
		return 0;
	}
	/// <summary>
	/// Returns marshal unchanged, ignoring other.
	/// </summary>
	internal static unsafe global::StructDetailAreaTypeMarshal* PassDetailAreaTypeMarshal(global::StructDetailAreaTypeMarshal* marshal, global::StructDetailAreaTypeMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Returns marshal unchanged, ignoring other.
	/// </summary>
	internal static unsafe global::StructDetailAreaTypeMarshal* ReturnDetailAreaTypeMarshal(global::StructDetailAreaTypeMarshal* marshal, global::StructDetailAreaTypeMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Applies the same rule to DETAILAREATYPE. cacheIdx 0 passes 0 straight through, because the
	/// DSN manager is consulted only for negative values.
	/// </summary>
	internal static unsafe void InvalidateDetailAreaTypeCache(int cacheIdx) {
		int num = cacheIdx;
		if (cacheIdx < 0) {
			global::AstDSNDefinitions.DsnKind dsnKind = global::Module1.GetDsnKind(global::Module1.GetDsnManager());
			num = (int)global::Module1.GetDsnIndex(global::Module1.GetDsnManager());
			if ((dsnKind == global::AstDSNDefinitions.DsnKind.DSN_DOCPM || dsnKind == global::AstDSNDefinitions.DsnKind.DSN_PMOPM) && num < 2) {
				return;
			}
		}
		global::Module1.DropTableCache(global::ASRepositoryProxyMan.eTables.DETAILAREATYPE, num);
	}

	/// <summary>
	/// The key is the int at offset 0 of StructDetailAreaType.
	/// </summary>
	internal static unsafe int GetDetailAreaTypeKey(global::StructDetailAreaType* structure) {
		return *(int*)structure;
	}

	/// <summary>
	/// Writes *key at offset 0, the place GetDetailAreaTypeKey reads from.
	/// </summary>
	internal static unsafe void SetDetailAreaTypeKey(int* key, global::StructDetailAreaType* structure) {
		*(int*)structure = *key;
	}

	/// <summary>
	/// Int-key comparison via berl; returns -1 if either pointer is null.
	/// </summary>
	internal static unsafe int CompareDetailAreaTypeKeys(void* x1, void* x2) {
		if (x1 != null && x2 != null) {
			return global::Module1.berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Returns 0 without writing result.
	/// </summary>
	internal static unsafe int ReadDetailAreaTypeRow(global::NativeGantry* native, global::RowBuffer* row, global::StructDetailAreaType* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for any idx.
	/// </summary>
	internal static unsafe int ReadDetailAreaTypeRowAt(global::NativeGantry* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0 and fills no columns.
	/// </summary>
	internal static unsafe int GetDetailAreaTypeColumns(global::NativeGantry* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Returns 1 for every block.
	/// </summary>
	internal static unsafe int IsDetailAreaTypeOpen(global::SizedBlock0892* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanSeekDetailAreaType(global::SizedBlock0892* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanUpdateDetailAreaType(global::SizedBlock0892* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0; block is unchanged.
	/// </summary>
	internal static unsafe int AppendDetailAreaTypeRow(global::SizedBlock0892* block, global::StructDetailAreaType* el) {
		return 0;
	}
	/// <summary>
	/// Returns marshal; other is unused.
	/// </summary>
	internal static unsafe global::StructDetailDepthPositionMarshal* PassDetailDepthPositionMarshal(global::StructDetailDepthPositionMarshal* marshal, global::StructDetailDepthPositionMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Returns marshal; other is unused.
	/// </summary>
	internal static unsafe global::StructDetailDepthPositionMarshal* ReturnDetailDepthPositionMarshal(global::StructDetailDepthPositionMarshal* marshal, global::StructDetailDepthPositionMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Applies the same rule to DETAILDEPTHPOSITION. cacheIdx -7 and -1 behave alike, because any
	/// negative value is swapped for the DSN index before the test.
	/// </summary>
	internal static unsafe void InvalidateDetailDepthPositionCache(int cacheIdx) {
		int num = cacheIdx;
		if (cacheIdx < 0) {
			global::AstDSNDefinitions.DsnKind dsnKind = global::Module1.GetDsnKind(global::Module1.GetDsnManager());
			num = (int)global::Module1.GetDsnIndex(global::Module1.GetDsnManager());
			if ((dsnKind == global::AstDSNDefinitions.DsnKind.DSN_DOCPM || dsnKind == global::AstDSNDefinitions.DsnKind.DSN_PMOPM) && num < 2) {
				return;
			}
		}
		global::Module1.DropTableCache(global::ASRepositoryProxyMan.eTables.DETAILDEPTHPOSITION, num);
	}

	/// <summary>
	/// Reads the int key at offset 0 of StructDetailDepthPosition.
	/// </summary>
	internal static unsafe int GetDetailDepthPositionKey(global::StructDetailDepthPosition* structure) {
		return *(int*)structure;
	}

	/// <summary>
	/// Stores *key in that first int, so a following GetDetailDepthPositionKey returns it.
	/// </summary>
	internal static unsafe void SetDetailDepthPositionKey(int* key, global::StructDetailDepthPosition* structure) {
		*(int*)structure = *key;
	}

	/// <summary>
	/// Compares int keys through berl; a null operand yields -1.
	/// </summary>
	internal static unsafe int CompareDetailDepthPositionKeys(void* x1, void* x2) {
		if (x1 != null && x2 != null) {
			return global::Module1.berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Returns 0; result is left unchanged.
	/// </summary>
	internal static unsafe int ReadDetailDepthPositionRow(global::NativeHearth* native, global::RowBuffer* row, global::StructDetailDepthPosition* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for every idx.
	/// </summary>
	internal static unsafe int ReadDetailDepthPositionRowAt(global::NativeHearth* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0 and fills no columns.
	/// </summary>
	internal static unsafe int GetDetailDepthPositionColumns(global::NativeHearth* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Returns 1 for every block.
	/// </summary>
	internal static unsafe int IsDetailDepthPositionOpen(global::SizedBlock0902* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for any idx.
	/// </summary>
	internal static unsafe int CanSeekDetailDepthPosition(global::SizedBlock0902* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for any idx.
	/// </summary>
	internal static unsafe int CanUpdateDetailDepthPosition(global::SizedBlock0902* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0 without storing el.
	/// </summary>
	internal static unsafe int AppendDetailDepthPositionRow(global::SizedBlock0902* block, global::StructDetailDepthPosition* el) {
		return 0;
	}
	/// <summary>
	/// Returns marshal as is; other is ignored.
	/// </summary>
	internal static unsafe global::StructDetailFilenameSelectorMarshal* PassDetailFilenameSelectorMarshal(global::StructDetailFilenameSelectorMarshal* marshal, global::StructDetailFilenameSelectorMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Returns marshal as is; other is ignored.
	/// </summary>
	internal static unsafe global::StructDetailFilenameSelectorMarshal* ReturnDetailFilenameSelectorMarshal(global::StructDetailFilenameSelectorMarshal* marshal, global::StructDetailFilenameSelectorMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Applies the same rule to DETAILFILENAMESELECTOR. Under DSN_DOCPM, a DSN index of 2 or more
	/// is dropped, so cacheIdx -1 with index 4 calls DropTableCache(DETAILFILENAMESELECTOR, 4).
	/// </summary>
	internal static unsafe void InvalidateDetailFilenameSelectorCache(int cacheIdx) {
		int num = cacheIdx;
		if (cacheIdx < 0) {
			global::AstDSNDefinitions.DsnKind dsnKind = global::Module1.GetDsnKind(global::Module1.GetDsnManager());
			num = (int)global::Module1.GetDsnIndex(global::Module1.GetDsnManager());
			if ((dsnKind == global::AstDSNDefinitions.DsnKind.DSN_DOCPM || dsnKind == global::AstDSNDefinitions.DsnKind.DSN_PMOPM) && num < 2) {
				return;
			}
		}
		global::Module1.DropTableCache(global::ASRepositoryProxyMan.eTables.DETAILFILENAMESELECTOR, num);
	}

	/// <summary>
	/// The key is the int at offset 0 of StructDetailFilenameSelector.
	/// </summary>
	internal static unsafe int GetDetailFilenameSelectorKey(global::StructDetailFilenameSelector* structure) {
		return *(int*)structure;
	}

	/// <summary>
	/// Writes *key into the first int of the structure.
	/// </summary>
	internal static unsafe void SetDetailFilenameSelectorKey(int* key, global::StructDetailFilenameSelector* structure) {
		*(int*)structure = *key;
	}

	/// <summary>
	/// Int-key comparison through berl; either pointer null gives -1.
	/// </summary>
	internal static unsafe int CompareDetailFilenameSelectorKeys(void* x1, void* x2) {
		if (x1 != null && x2 != null) {
			return global::Module1.berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Returns 0 and does not fill result.
	/// </summary>
	internal static unsafe int ReadDetailFilenameSelectorRow(global::NativeInlet* native, global::RowBuffer* row, global::StructDetailFilenameSelector* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for any idx.
	/// </summary>
	internal static unsafe int ReadDetailFilenameSelectorRowAt(global::NativeInlet* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0 and fills no columns.
	/// </summary>
	internal static unsafe int GetDetailFilenameSelectorColumns(global::NativeInlet* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Returns 1 for every block.
	/// </summary>
	internal static unsafe int IsDetailFilenameSelectorOpen(global::SizedBlock0912* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanSeekDetailFilenameSelector(global::SizedBlock0912* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanUpdateDetailFilenameSelector(global::SizedBlock0912* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0 and appends nothing.
	/// </summary>
	internal static unsafe int AppendDetailFilenameSelectorRow(global::SizedBlock0912* block, global::StructDetailFilenameSelector* el) {
		return 0;
	}
	/// <summary>
	/// Returns marshal; other is not read.
	/// </summary>
	internal static unsafe global::StructDetailMasterMarshal* PassDetailMasterMarshal(global::StructDetailMasterMarshal* marshal, global::StructDetailMasterMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Returns marshal; other is not read.
	/// </summary>
	internal static unsafe global::StructDetailMasterMarshal* ReturnDetailMasterMarshal(global::StructDetailMasterMarshal* marshal, global::StructDetailMasterMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Applies the same rule to DETAILMASTER. cacheIdx 2 drops entry 2 at once, and cacheIdx -1
	/// under DSN_PMOPM with a DSN index of 0 returns without a drop.
	/// </summary>
	internal static unsafe void InvalidateDetailMasterCache(int cacheIdx) {
		int num = cacheIdx;
		if (cacheIdx < 0) {
			global::AstDSNDefinitions.DsnKind dsnKind = global::Module1.GetDsnKind(global::Module1.GetDsnManager());
			num = (int)global::Module1.GetDsnIndex(global::Module1.GetDsnManager());
			if ((dsnKind == global::AstDSNDefinitions.DsnKind.DSN_DOCPM || dsnKind == global::AstDSNDefinitions.DsnKind.DSN_PMOPM) && num < 2) {
				return;
			}
		}
		global::Module1.DropTableCache(global::ASRepositoryProxyMan.eTables.DETAILMASTER, num);
	}

	/// <summary>
	/// Reads the int key at offset 0 of StructDetailMaster.
	/// </summary>
	internal static unsafe int GetDetailMasterKey(global::StructDetailMaster* structure) {
		return *(int*)structure;
	}

	/// <summary>
	/// Stores *key at offset 0 of StructDetailMaster.
	/// </summary>
	internal static unsafe void SetDetailMasterKey(int* key, global::StructDetailMaster* structure) {
		*(int*)structure = *key;
	}

	/// <summary>
	/// Passes both keys to berl as int*; a null on either side gives -1.
	/// </summary>
	internal static unsafe int CompareDetailMasterKeys(void* x1, void* x2) {
		if (x1 != null && x2 != null) {
			return global::Module1.berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Returns 0; result is not written.
	/// </summary>
	internal static unsafe int ReadDetailMasterRow(global::NativeJournal* native, global::RowBuffer* row, global::StructDetailMaster* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for any idx.
	/// </summary>
	internal static unsafe int ReadDetailMasterRowAt(global::NativeJournal* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0 and fills no columns.
	/// </summary>
	internal static unsafe int GetDetailMasterColumns(global::NativeJournal* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Returns 1 for every block.
	/// </summary>
	internal static unsafe int IsDetailMasterOpen(global::SizedBlock0922* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanSeekDetailMaster(global::SizedBlock0922* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanUpdateDetailMaster(global::SizedBlock0922* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0 and stores nothing.
	/// </summary>
	internal static unsafe int AppendDetailMasterRow(global::SizedBlock0922* block, global::StructDetailMaster* el) {
		return 0;
	}
	/// <summary>
	/// Has an empty body: buffer is neither read nor written, so a call leaves it exactly as it
	/// was, and a null pointer is accepted too.
	/// </summary>
	internal static unsafe void ResetOrientationBuffer(global::OrientationBuffer* buffer) {
	}

	/// <summary>
	/// Returns marshal; other is ignored.
	/// </summary>
	internal static unsafe global::StructDetailOrientationMarshal* PassDetailOrientationMarshal(global::StructDetailOrientationMarshal* marshal, global::StructDetailOrientationMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Returns marshal; other is ignored.
	/// </summary>
	internal static unsafe global::StructDetailOrientationMarshal* ReturnDetailOrientationMarshal(global::StructDetailOrientationMarshal* marshal, global::StructDetailOrientationMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Applies the same rule to DETAILORIENTATION. With DSN_DOCPM and a DSN index of 1 nothing is
	/// dropped, but an explicit cacheIdx 1 drops entry 1.
	/// </summary>
	internal static unsafe void InvalidateDetailOrientationCache(int cacheIdx) {
		int num = cacheIdx;
		if (cacheIdx < 0) {
			global::AstDSNDefinitions.DsnKind dsnKind = global::Module1.GetDsnKind(global::Module1.GetDsnManager());
			num = (int)global::Module1.GetDsnIndex(global::Module1.GetDsnManager());
			if ((dsnKind == global::AstDSNDefinitions.DsnKind.DSN_DOCPM || dsnKind == global::AstDSNDefinitions.DsnKind.DSN_PMOPM) && num < 2) {
				return;
			}
		}
		global::Module1.DropTableCache(global::ASRepositoryProxyMan.eTables.DETAILORIENTATION, num);
	}

	/// <summary>
	/// The key is the int at offset 0 of StructDetailOrientation.
	/// </summary>
	internal static unsafe int GetDetailOrientationKey(global::StructDetailOrientation* structure) {
		return *(int*)structure;
	}

	/// <summary>
	/// Writes *key into that first int.
	/// </summary>
	internal static unsafe void SetDetailOrientationKey(int* key, global::StructDetailOrientation* structure) {
		*(int*)structure = *key;
	}

	/// <summary>
	/// Int comparison via berl; null operands give -1.
	/// </summary>
	internal static unsafe int CompareDetailOrientationKeys(void* x1, void* x2) {
		if (x1 != null && x2 != null) {
			return global::Module1.berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Returns 0 and leaves result unchanged.
	/// </summary>
	internal static unsafe int ReadDetailOrientationRow(global::NativeKeel* native, global::RowBuffer* row, global::StructDetailOrientation* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for any idx.
	/// </summary>
	internal static unsafe int ReadDetailOrientationRowAt(global::NativeKeel* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0 and fills no columns.
	/// </summary>
	internal static unsafe int GetDetailOrientationColumns(global::NativeKeel* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Returns 1 for every block.
	/// </summary>
	internal static unsafe int IsDetailOrientationOpen(global::SizedBlock0932* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanSeekDetailOrientation(global::SizedBlock0932* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanUpdateDetailOrientation(global::SizedBlock0932* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0 and appends nothing.
	/// </summary>
	internal static unsafe int AppendDetailOrientationRow(global::SizedBlock0932* block, global::StructDetailOrientation* el) {
		return 0;
	}
	/// <summary>
	/// Returns marshal; other is not used.
	/// </summary>
	internal static unsafe global::StructDetailOutputFileVersionMarshal* PassDetailOutputFileVersionMarshal(global::StructDetailOutputFileVersionMarshal* marshal, global::StructDetailOutputFileVersionMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Returns marshal; other is not used.
	/// </summary>
	internal static unsafe global::StructDetailOutputFileVersionMarshal* ReturnDetailOutputFileVersionMarshal(global::StructDetailOutputFileVersionMarshal* marshal, global::StructDetailOutputFileVersionMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Applies the same rule to DETAILOUTPUTFILEVERSION. For a negative cacheIdx, the value
	/// actually dropped is the DSN index, not cacheIdx.
	/// </summary>
	internal static unsafe void InvalidateDetailOutputFileVersionCache(int cacheIdx) {
		int num = cacheIdx;
		if (cacheIdx < 0) {
			global::AstDSNDefinitions.DsnKind dsnKind = global::Module1.GetDsnKind(global::Module1.GetDsnManager());
			num = (int)global::Module1.GetDsnIndex(global::Module1.GetDsnManager());
			if ((dsnKind == global::AstDSNDefinitions.DsnKind.DSN_DOCPM || dsnKind == global::AstDSNDefinitions.DsnKind.DSN_PMOPM) && num < 2) {
				return;
			}
		}
		global::Module1.DropTableCache(global::ASRepositoryProxyMan.eTables.DETAILOUTPUTFILEVERSION, num);
	}

	/// <summary>
	/// Reads the key from the int at offset 0.
	/// </summary>
	internal static unsafe int GetDetailOutputFileVersionKey(global::StructDetailOutputFileVersion* structure) {
		return *(int*)structure;
	}

	/// <summary>
	/// Writes *key into the int at offset 0.
	/// </summary>
	internal static unsafe void SetDetailOutputFileVersionKey(int* key, global::StructDetailOutputFileVersion* structure) {
		*(int*)structure = *key;
	}

	/// <summary>
	/// Compares int keys through berl, giving -1 for any null.
	/// </summary>
	internal static unsafe int CompareDetailOutputFileVersionKeys(void* x1, void* x2) {
		if (x1 != null && x2 != null) {
			return global::Module1.berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Returns 0; result is not filled.
	/// </summary>
	internal static unsafe int ReadDetailOutputFileVersionRow(global::NativeLatch* native, global::RowBuffer* row, global::StructDetailOutputFileVersion* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for any idx.
	/// </summary>
	internal static unsafe int ReadDetailOutputFileVersionRowAt(global::NativeLatch* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0 and fills no columns.
	/// </summary>
	internal static unsafe int GetDetailOutputFileVersionColumns(global::NativeLatch* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Returns 1 for every block.
	/// </summary>
	internal static unsafe int IsDetailOutputFileVersionOpen(global::SizedBlock0942* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanSeekDetailOutputFileVersion(global::SizedBlock0942* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanUpdateDetailOutputFileVersion(global::SizedBlock0942* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0 and stores nothing.
	/// </summary>
	internal static unsafe int AppendDetailOutputFileVersionRow(global::SizedBlock0942* block, global::StructDetailOutputFileVersion* el) {
		return 0;
	}
	/// <summary>
	/// Returns marshal; other is ignored.
	/// </summary>
	internal static unsafe global::StructDetailProcessCategoryMarshal* PassDetailProcessCategoryMarshal(global::StructDetailProcessCategoryMarshal* marshal, global::StructDetailProcessCategoryMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Returns marshal; other is ignored.
	/// </summary>
	internal static unsafe global::StructDetailProcessCategoryMarshal* ReturnDetailProcessCategoryMarshal(global::StructDetailProcessCategoryMarshal* marshal, global::StructDetailProcessCategoryMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Applies the same rule to DETAILPROCESSCATEGORY. Under DSN_PMOPM, cacheIdx -1 with a DSN
	/// index of 3 calls DropTableCache(DETAILPROCESSCATEGORY, 3).
	/// </summary>
	internal static unsafe void InvalidateDetailProcessCategoryCache(int cacheIdx) {
		int num = cacheIdx;
		if (cacheIdx < 0) {
			global::AstDSNDefinitions.DsnKind dsnKind = global::Module1.GetDsnKind(global::Module1.GetDsnManager());
			num = (int)global::Module1.GetDsnIndex(global::Module1.GetDsnManager());
			if ((dsnKind == global::AstDSNDefinitions.DsnKind.DSN_DOCPM || dsnKind == global::AstDSNDefinitions.DsnKind.DSN_PMOPM) && num < 2) {
				return;
			}
		}
		global::Module1.DropTableCache(global::ASRepositoryProxyMan.eTables.DETAILPROCESSCATEGORY, num);
	}

	/// <summary>
	/// The key is the first int of StructDetailProcessCategory.
	/// </summary>
	internal static unsafe int GetDetailProcessCategoryKey(global::StructDetailProcessCategory* structure) {
		return *(int*)structure;
	}

	/// <summary>
	/// Stores *key as that first int.
	/// </summary>
	internal static unsafe void SetDetailProcessCategoryKey(int* key, global::StructDetailProcessCategory* structure) {
		*(int*)structure = *key;
	}

	/// <summary>
	/// Int-key comparison through berl; null yields -1.
	/// </summary>
	internal static unsafe int CompareDetailProcessCategoryKeys(void* x1, void* x2) {
		if (x1 != null && x2 != null) {
			return global::Module1.berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Returns 0 without writing result.
	/// </summary>
	internal static unsafe int ReadDetailProcessCategoryRow(global::NativeManifold* native, global::RowBuffer* row, global::StructDetailProcessCategory* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for any idx.
	/// </summary>
	internal static unsafe int ReadDetailProcessCategoryRowAt(global::NativeManifold* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0 and fills no columns.
	/// </summary>
	internal static unsafe int GetDetailProcessCategoryColumns(global::NativeManifold* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Returns 1 for every block.
	/// </summary>
	internal static unsafe int IsDetailProcessCategoryOpen(global::SizedBlock0952* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanSeekDetailProcessCategory(global::SizedBlock0952* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanUpdateDetailProcessCategory(global::SizedBlock0952* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0 and appends nothing.
	/// </summary>
	internal static unsafe int AppendDetailProcessCategoryRow(global::SizedBlock0952* block, global::StructDetailProcessCategory* el) {
		return 0;
	}
	/// <summary>
	/// Returns marshal; other is not read.
	/// </summary>
	internal static unsafe global::StructDetailProcessDefinitionMarshal* PassDetailProcessDefinitionMarshal(global::StructDetailProcessDefinitionMarshal* marshal, global::StructDetailProcessDefinitionMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Returns marshal; other is not read.
	/// </summary>
	internal static unsafe global::StructDetailProcessDefinitionMarshal* ReturnDetailProcessDefinitionMarshal(global::StructDetailProcessDefinitionMarshal* marshal, global::StructDetailProcessDefinitionMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Applies the same rule to DETAILPROCESSDEFINITION. A non-negative cacheIdx never triggers a
	/// DSN lookup.
	/// </summary>
	internal static unsafe void InvalidateDetailProcessDefinitionCache(int cacheIdx) {
		int num = cacheIdx;
		if (cacheIdx < 0) {
			global::AstDSNDefinitions.DsnKind dsnKind = global::Module1.GetDsnKind(global::Module1.GetDsnManager());
			num = (int)global::Module1.GetDsnIndex(global::Module1.GetDsnManager());
			if ((dsnKind == global::AstDSNDefinitions.DsnKind.DSN_DOCPM || dsnKind == global::AstDSNDefinitions.DsnKind.DSN_PMOPM) && num < 2) {
				return;
			}
		}
		global::Module1.DropTableCache(global::ASRepositoryProxyMan.eTables.DETAILPROCESSDEFINITION, num);
	}

	/// <summary>
	/// Reads the int key at offset 0.
	/// </summary>
	internal static unsafe int GetDetailProcessDefinitionKey(global::StructDetailProcessDefinition* structure) {
		return *(int*)structure;
	}

	/// <summary>
	/// Writes *key at offset 0.
	/// </summary>
	internal static unsafe void SetDetailProcessDefinitionKey(int* key, global::StructDetailProcessDefinition* structure) {
		*(int*)structure = *key;
	}

	/// <summary>
	/// Compares int keys with berl; a null operand gives -1.
	/// </summary>
	internal static unsafe int CompareDetailProcessDefinitionKeys(void* x1, void* x2) {
		if (x1 != null && x2 != null) {
			return global::Module1.berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Returns 0 and leaves result unchanged.
	/// </summary>
	internal static unsafe int ReadDetailProcessDefinitionRow(global::NativeNacelle* native, global::RowBuffer* row, global::StructDetailProcessDefinition* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for any idx.
	/// </summary>
	internal static unsafe int ReadDetailProcessDefinitionRowAt(global::NativeNacelle* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0 and fills no columns.
	/// </summary>
	internal static unsafe int GetDetailProcessDefinitionColumns(global::NativeNacelle* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Returns 1 for every block.
	/// </summary>
	internal static unsafe int IsDetailProcessDefinitionOpen(global::SizedBlock0962* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanSeekDetailProcessDefinition(global::SizedBlock0962* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanUpdateDetailProcessDefinition(global::SizedBlock0962* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0 and stores nothing.
	/// </summary>
	internal static unsafe int AppendDetailProcessDefinitionRow(global::SizedBlock0962* block, global::StructDetailProcessDefinition* el) {
		return 0;
	}
	/// <summary>
	/// Returns marshal for the cut-scale item type; other is ignored.
	/// </summary>
	internal static unsafe global::StructDetailProcessMain2CutScaleItemMarshal* PassDetailProcessMain2CutScaleItemMarshal(global::StructDetailProcessMain2CutScaleItemMarshal* marshal, global::StructDetailProcessMain2CutScaleItemMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Returns marshal unchanged; other is ignored.
	/// </summary>
	internal static unsafe global::StructDetailProcessMain2CutScaleItemMarshal* ReturnDetailProcessMain2CutScaleItemMarshal(global::StructDetailProcessMain2CutScaleItemMarshal* marshal, global::StructDetailProcessMain2CutScaleItemMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Returns marshal for the cut-scale type; other is ignored.
	/// </summary>
	internal static unsafe global::StructDetailProcessMain2CutScaleMarshal* PassDetailProcessMain2CutScaleMarshal(global::StructDetailProcessMain2CutScaleMarshal* marshal, global::StructDetailProcessMain2CutScaleMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Returns marshal unchanged; other is ignored.
	/// </summary>
	internal static unsafe global::StructDetailProcessMain2CutScaleMarshal* ReturnDetailProcessMain2CutScaleMarshal(global::StructDetailProcessMain2CutScaleMarshal* marshal, global::StructDetailProcessMain2CutScaleMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Applies the same rule to DETAILPROCESSMAIN2CUTSCALE. cacheIdx -1 under DSN_DOCPM with a DSN
	/// index of 1 drops nothing, while an index of 2 drops entry 2.
	/// </summary>
	internal static unsafe void InvalidateDetailProcessMain2CutScaleCache(int cacheIdx) {
		int num = cacheIdx;
		if (cacheIdx < 0) {
			global::AstDSNDefinitions.DsnKind dsnKind = global::Module1.GetDsnKind(global::Module1.GetDsnManager());
			num = (int)global::Module1.GetDsnIndex(global::Module1.GetDsnManager());
			if ((dsnKind == global::AstDSNDefinitions.DsnKind.DSN_DOCPM || dsnKind == global::AstDSNDefinitions.DsnKind.DSN_PMOPM) && num < 2) {
				return;
			}
		}
		global::Module1.DropTableCache(global::ASRepositoryProxyMan.eTables.DETAILPROCESSMAIN2CUTSCALE, num);
	}

	/// <summary>
	/// Returns 0; result is not written.
	/// </summary>
	internal static unsafe int ReadDetailProcessMain2CutScaleRow(global::NativeOutcrop* native, global::RowBuffer* row, global::StructDetailProcessMain2CutScale* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for any idx.
	/// </summary>
	internal static unsafe int ReadDetailProcessMain2CutScaleRowAt(global::NativeOutcrop* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0 and fills no columns.
	/// </summary>
	internal static unsafe int GetDetailProcessMain2CutScaleColumns(global::NativeOutcrop* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Returns 1 for every block.
	/// </summary>
	internal static unsafe int IsDetailProcessMain2CutScaleOpen(global::SizedBlock0972* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanSeekDetailProcessMain2CutScale(global::SizedBlock0972* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanUpdateDetailProcessMain2CutScale(global::SizedBlock0972* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0 and appends nothing.
	/// </summary>
	internal static unsafe int AppendDetailProcessMain2CutScaleRow(global::SizedBlock0972* block, global::StructDetailProcessMain2CutScale* el) {
		return 0;
	}
	/// <summary>
	/// curArray is the address of an array pointer. Its first eight bytes are read as a long, and
	/// only a nonzero value leads to bakz, which receives curArray itself rather than the array.
	/// buffer and numElements are not used, so the element count plays no part, and curArray must
	/// not be null because it is dereferenced before any test.
	/// </summary>
	internal static unsafe void FreeCutScaleItemArray(global::CutScaleItemBuffer* buffer, global::StructDetailProcessMain2CutScaleItem** curArray, int numElements) {
		if (*(long*)curArray != 0L) {
			global::Module1.bakz((byte**)curArray);
		}
	}
	internal static unsafe global::StructDetailProcessScaleOverrideMarshal* PassDetailProcessScaleOverrideMarshal(global::StructDetailProcessScaleOverrideMarshal* marshal, global::StructDetailProcessScaleOverrideMarshal* other) {
		return marshal;
	}
	internal static unsafe global::StructDetailProcessScaleOverrideMarshal* ReturnDetailProcessScaleOverrideMarshal(global::StructDetailProcessScaleOverrideMarshal* marshal, global::StructDetailProcessScaleOverrideMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Applies the same rule, dropping the DETAILPROCESSSCALEOVERRIDES table. cacheIdx 6 drops
	/// entry 6 directly.
	/// </summary>
	internal static unsafe void InvalidateDetailProcessScaleOverrideCache(int cacheIdx) {
		int num = cacheIdx;
		if (cacheIdx < 0) {
			global::AstDSNDefinitions.DsnKind dsnKind = global::Module1.GetDsnKind(global::Module1.GetDsnManager());
			num = (int)global::Module1.GetDsnIndex(global::Module1.GetDsnManager());
			if ((dsnKind == global::AstDSNDefinitions.DsnKind.DSN_DOCPM || dsnKind == global::AstDSNDefinitions.DsnKind.DSN_PMOPM) && num < 2) {
				return;
			}
		}
		global::Module1.DropTableCache(global::ASRepositoryProxyMan.eTables.DETAILPROCESSSCALEOVERRIDES, num);
	}

	/// <summary>
	/// Reads the int key at offset 0 of StructDetailProcessScaleOverride.
	/// </summary>
	internal static unsafe int GetDetailProcessScaleOverrideKey(global::StructDetailProcessScaleOverride* structure) {
		return *(int*)structure;
	}

	/// <summary>
	/// Writes *key into the first int of the structure.
	/// </summary>
	internal static unsafe void SetDetailProcessScaleOverrideKey(int* key, global::StructDetailProcessScaleOverride* structure) {
		*(int*)structure = *key;
	}

	/// <summary>
	/// Int-key comparison through berl; either pointer null gives -1.
	/// </summary>
	internal static unsafe int CompareDetailProcessScaleOverrideKeys(void* x1, void* x2) {
		if (x1 != null && x2 != null) {
			return global::Module1.berl((int*)x1, (int*)x2);
		}
		return -1;
	}

	/// <summary>
	/// Returns 0 and leaves result unchanged.
	/// </summary>
	internal static unsafe int ReadDetailProcessScaleOverrideRow(global::NativePlinth* native, global::RowBuffer* row, global::StructDetailProcessScaleOverride* result) {
		return 0;
	}
	/// <summary>
	/// Returns 0 for any idx.
	/// </summary>
	internal static unsafe int ReadDetailProcessScaleOverrideRowAt(global::NativePlinth* native, int idx, global::RowBuffer* row) {
		return 0;
	}
	/// <summary>
	/// Returns 0 and fills no columns.
	/// </summary>
	internal static unsafe int GetDetailProcessScaleOverrideColumns(global::NativePlinth* native, global::ColumnSet* columns) {
		return 0;
	}
	/// <summary>
	/// Returns 1 for every block.
	/// </summary>
	internal static unsafe int IsDetailProcessScaleOverrideOpen(global::SizedBlock0982* block) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanSeekDetailProcessScaleOverride(global::SizedBlock0982* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 1 for every index.
	/// </summary>
	internal static unsafe int CanUpdateDetailProcessScaleOverride(global::SizedBlock0982* block, int idx) {
		return 1;
	}
	/// <summary>
	/// Returns 0 and stores nothing.
	/// </summary>
	internal static unsafe int AppendDetailProcessScaleOverrideRow(global::SizedBlock0982* block, global::StructDetailProcessScaleOverride* el) {
		return 0;
	}
	/// <summary>
	/// Returns marshal; other is not read.
	/// </summary>
	internal static unsafe global::StructDetailProcessSelectionMarshal* PassDetailProcessSelectionMarshal(global::StructDetailProcessSelectionMarshal* marshal, global::StructDetailProcessSelectionMarshal* other) {
		return marshal;
	}
	/// <summary>
	/// Returns marshal unchanged; other is not read.
	/// </summary>
	internal static unsafe global::StructDetailProcessSelectionMarshal* ReturnDetailProcessSelectionMarshal(global::StructDetailProcessSelectionMarshal* marshal, global::StructDetailProcessSelectionMarshal* other) {
		return marshal;
	}
}
