/*
 * Connects a run of detail lookup tables to the repository's cache and marshalling layer, with one
 * group of static helpers per table. Each Invalidate…Table method works out which cache slot to
 * clear and passes the matching eTables entry and that slot to DropTableCache. The slot comes from
 * the caller, or, when the argument is negative, from the data source manager returned by
 * GetDsnManager. The key helpers treat a record's leading field as its key: Read and Write reach
 * it through a pointer cast of the record, and Compare passes two key pointers to berl, or to
 * compareValues for the double-keyed table. The record, collection and Return…Native helpers hand
 * back fixed codes or the pointer they were given, and the two Release…Buffer helpers pass a
 * non-null element array to bakz.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using ASRepository;
using static ASRepositoryProxyMan;

internal partial class Module1
{
  /// <summary>
  /// Clears the cached ordinate reference rows for one slot. A non-negative cacheIdx is used as
  /// given: for cacheIdx = 3 the data source is never consulted and slot 3 is dropped. A negative
  /// cacheIdx lets the current data source choose the slot, which may end the call with nothing
  /// dropped.
  /// </summary>
  internal static unsafe void InvalidateOrdinateReferenceTable(int cacheIdx)
  {
    // num starts as the caller's slot, so the non-negative path needs no further work; it is
    // overwritten only inside the negative branch below.
    int num = cacheIdx;
    // Zero counts as a real slot here. Only values below zero trigger the data source lookup, so
    // cacheIdx = 0 drops slot 0 directly.
    if (cacheIdx < 0)
    {
      // Both the data source kind and the slot are read from the same GetDsnManager() result, so the kind
      // test and the slot test always refer to one data source.
      AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
      // The slot replaces the negative argument, so DropTableCache never receives the caller's negative
      // value on this path.
      num = (int) GetDsnIndex(GetDsnManager());
      // The early return happens only for the two server kinds. Every other kind reaches DropTableCache even
      // when the slot is 0 or 1.
      if ((dsnKind == AstDSNDefinitions.DsnKind.DbServerExpress || dsnKind == AstDSNDefinitions.DsnKind.DbServer) && num < 2)
        return;
    }
    // Worked cases: cacheIdx -1 on a DbServer source at slot 1 returns above without dropping
    // anything; the same source at slot 2 drops slot 2; a source of any other kind at slot 0 drops
    // slot 0.
    DropTableCache(eTables.DetOrdinateReference, num);
  }
  /// <summary>
  /// The key is the first four bytes of the record, read by casting the record pointer to int*, so
  /// a record whose leading int is 42 yields 42. The pointer is dereferenced with no null check and
  /// must point at a full record.
  /// </summary>
  internal static unsafe int ReadOrdinateReferenceKey(StructDetOrdinateReference* structure)
    => *((int*) structure);
  /// <summary>
  /// Copies the int that key points at into the record's leading four bytes, the same place
  /// ReadOrdinateReferenceKey reads, so a write followed by a read returns the written value.
  /// Neither pointer is checked before use.
  /// </summary>
  internal static unsafe void WriteOrdinateReferenceKey(int* key, StructDetOrdinateReference* structure)
    => *((int*) structure) = *key;
  /// <summary>
  /// Comparison callback over key pointers. If either pointer is null the answer is -1 whichever
  /// side it is on, so berl is reached only with two non-null int pointers.
  /// </summary>
  internal static unsafe int CompareOrdinateReferenceKeys(void* x1, void* x2)
    => x1 != ((void*) 0) && x2 != ((void*) 0) ? berl((int*) x1, (int*) x2) : -1;
  /// <summary>
  /// Returns 0 without reading table or row and without writing to result, so result keeps whatever
  /// the caller stored in it.
  /// </summary>
  internal static unsafe int TryReadOrdinateReferenceRecord(NativeFathom* table, RowBuffer* row, StructDetOrdinateReference* result)
  {
    return 0;
  }
  /// <summary>
  /// Returns 0 for any idx; the table, index and row buffer are not touched.
  /// </summary>
  internal static unsafe int FillOrdinateReferenceRecordAt(NativeFathom* table, int idx, RowBuffer* row)
  {
    return 0;
  }
  /// <summary>
  /// Returns 0 and leaves columns as the caller passed it.
  /// </summary>
  internal static unsafe int BindOrdinateReferenceColumns(NativeFathom* table, ColumnSet* columns)
  {
    return 0;
  }
  /// <summary>
  /// Reports 1 for any collection pointer, null included, because collection is never dereferenced.
  /// </summary>
  internal static unsafe int CountOrdinateReferenceRecords(SizedBlock062* collection)
  {
    return 1;
  }
  /// <summary>
  /// Answers 1 for every idx, negative or past the end alike, since neither argument is read.
  /// </summary>
  internal static unsafe int HasOrdinateReferenceRecordAt(SizedBlock062* collection, int idx)
  {
    return 1;
  }
  /// <summary>
  /// Like HasOrdinateReferenceRecordAt, this gives 1 whatever collection and idx are.
  /// </summary>
  internal static unsafe int CanSeekOrdinateReferenceRecord(SizedBlock062* collection, int idx)
  {
    return 1;
  }
  /// <summary>
  /// Returns 0; el is not read and the collection is not changed.
  /// </summary>
  internal static unsafe int AddOrdinateReferenceRecord(SizedBlock062* collection, StructDetOrdinateReference* el)
  {
    return 0;
  }

  /// <summary>
  /// Hands back instance itself. other is not read, so the caller gets the very pointer it passed,
  /// null included.
  /// </summary>
  internal static unsafe StructDetProcessesSuiteDefinitionMarshal* ReturnProcessesSuiteDefinitionNative(StructDetProcessesSuiteDefinitionMarshal* instance, StructDetProcessesSuiteDefinitionMarshal* other)
  {
    return instance;
  }
  /// <summary>
  /// Gives the same result as ReturnProcessesSuiteDefinitionNative: the instance pointer comes back
  /// and nothing is read from other or written to instance.
  /// </summary>
  internal static unsafe StructDetProcessesSuiteDefinitionMarshal* ReturnProcessesSuiteDefinitionNativeCopy(StructDetProcessesSuiteDefinitionMarshal* instance, StructDetProcessesSuiteDefinitionMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetProcessesSuiteKeyMarshal* ReturnProcessesSuiteKeyNative(StructDetProcessesSuiteKeyMarshal* instance, StructDetProcessesSuiteKeyMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetProcessesSuiteKeyMarshal* ReturnProcessesSuiteKeyNativeCopy(StructDetProcessesSuiteKeyMarshal* instance, StructDetProcessesSuiteKeyMarshal* other)
  {
    return instance;
  }
  /// <summary>
  /// Same slot rule as InvalidateOrdinateReferenceTable, applied to
  /// eTables.DetProcessesSuiteDefinition. Only a negative cacheIdx consults the data source, and
  /// only a server kind at slot 0 or 1 ends without a drop.
  /// </summary>
  internal static unsafe void InvalidateProcessesSuiteDefinitionTable(int cacheIdx)
  {
    int num = cacheIdx;
    if (cacheIdx < 0)
    {
      AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
      // The slot reported by the data source replaces the negative argument before the kind test,
      // so a DbServerExpress source at slot 4 falls through and DropTableCache receives 4.
      num = (int) GetDsnIndex(GetDsnManager());
      if ((dsnKind == AstDSNDefinitions.DsnKind.DbServerExpress || dsnKind == AstDSNDefinitions.DsnKind.DbServer) && num < 2)
        return;
    }
    DropTableCache(eTables.DetProcessesSuiteDefinition, num);
  }
  /// <summary>
  /// This table has no key accessors here, and this reader returns 0 with table, row and result
  /// left untouched.
  /// </summary>
  internal static unsafe int TryReadProcessesSuiteDefinitionRecord(NativeHarbor* table, RowBuffer* row, StructDetProcessesSuiteDefinition* result)
  {
    return 0;
  }
  internal static unsafe int FillProcessesSuiteDefinitionRecordAt(NativeHarbor* table, int idx, RowBuffer* row)
  {
    return 0;
  }
  internal static unsafe int BindProcessesSuiteDefinitionColumns(NativeHarbor* table, ColumnSet* columns)
  {
    return 0;
  }
  /// <summary>
  /// Returns 1 without looking at the collection.
  /// </summary>
  internal static unsafe int CountProcessesSuiteDefinitionRecords(SizedBlock064* collection)
  {
    return 1;
  }
  internal static unsafe int HasProcessesSuiteDefinitionRecordAt(SizedBlock064* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int CanSeekProcessesSuiteDefinitionRecord(SizedBlock064* collection, int idx)
  {
    return 1;
  }
  /// <summary>
  /// Returns 0; the record pointed to by el is not read.
  /// </summary>
  internal static unsafe int AddProcessesSuiteDefinitionRecord(SizedBlock064* collection, StructDetProcessesSuiteDefinition* el)
  {
    return 0;
  }
  /// <summary>
  /// The body is empty: the handle pointer is neither dereferenced nor changed, and a null handle
  /// is accepted.
  /// </summary>
  internal static unsafe void DisposeProcessesSuiteDefinitionHandle(ProcessesSuiteDefinitionHandle* handle)
  {
  }

  /// <summary>
  /// Drops eTables.DetProcessesSuiteKey for cacheIdx when it is zero or more. For a negative value
  /// the data source's own slot is used, unless the source is a server kind whose slot is below 2.
  /// </summary>
  internal static unsafe void InvalidateProcessesSuiteKeyTable(int cacheIdx)
  {
    int num = cacheIdx;
    if (cacheIdx < 0)
    {
      // Kind and slot are both read before the early-return test, so the slot lookup happens even
      // on the path that then returns.
      AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
      num = (int) GetDsnIndex(GetDsnManager());
      if ((dsnKind == AstDSNDefinitions.DsnKind.DbServerExpress || dsnKind == AstDSNDefinitions.DsnKind.DbServer) && num < 2)
        return;
    }
    DropTableCache(eTables.DetProcessesSuiteKey, num);
  }
  /// <summary>
  /// Returns 0 whatever it is given; result is not written.
  /// </summary>
  internal static unsafe int TryReadProcessesSuiteKeyRecord(NativeIsthmus* table, RowBuffer* row, StructDetProcessesSuiteKey* result)
  {
    return 0;
  }
  internal static unsafe int FillProcessesSuiteKeyRecordAt(NativeIsthmus* table, int idx, RowBuffer* row)
  {
    return 0;
  }
  internal static unsafe int BindProcessesSuiteKeyColumns(NativeIsthmus* table, ColumnSet* columns)
  {
    return 0;
  }
  /// <summary>
  /// Gives 1 for any collection, so a caller relying on it sees one record.
  /// </summary>
  internal static unsafe int CountProcessesSuiteKeyRecords(SizedBlock065* collection)
  {
    return 1;
  }
  internal static unsafe int HasProcessesSuiteKeyRecordAt(SizedBlock065* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int CanSeekProcessesSuiteKeyRecord(SizedBlock065* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int AddProcessesSuiteKeyRecord(SizedBlock065* collection, StructDetProcessesSuiteKey* el)
  {
    return 0;
  }

  /// <summary>
  /// Returns instance unchanged; the other pointer plays no part in the result.
  /// </summary>
  internal static unsafe StructDetProcessScalesItemMarshal* ReturnProcessScalesItemNative(StructDetProcessScalesItemMarshal* instance, StructDetProcessScalesItemMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetProcessScalesItemMarshal* ReturnProcessScalesItemNativeCopy(StructDetProcessScalesItemMarshal* instance, StructDetProcessScalesItemMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetProcessScalesMarshal* ReturnProcessScalesNative(StructDetProcessScalesMarshal* instance, StructDetProcessScalesMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetProcessScalesMarshal* ReturnProcessScalesNativeCopy(StructDetProcessScalesMarshal* instance, StructDetProcessScalesMarshal* other)
  {
    return instance;
  }
  /// <summary>
  /// Clears the ProcessScales cache for one slot. A worked case: cacheIdx -2 with a DbServer source
  /// at slot 0 returns before DropTableCache, while cacheIdx 0 drops slot 0 without asking the data
  /// source anything.
  /// </summary>
  internal static unsafe void InvalidateProcessScalesTable(int cacheIdx)
  {
    int num = cacheIdx;
    if (cacheIdx < 0)
    {
      AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
      num = (int) GetDsnIndex(GetDsnManager());
      if ((dsnKind == AstDSNDefinitions.DsnKind.DbServerExpress || dsnKind == AstDSNDefinitions.DsnKind.DbServer) && num < 2)
        return;
    }
    DropTableCache(eTables.DetProcessScales, num);
  }
  /// <summary>
  /// Returns 0 and leaves result as it was.
  /// </summary>
  internal static unsafe int TryReadProcessScalesRecord(NativeGrommet* table, RowBuffer* row, StructDetProcessScales* result)
  {
    return 0;
  }
  internal static unsafe int FillProcessScalesRecordAt(NativeGrommet* table, int idx, RowBuffer* row)
  {
    return 0;
  }
  internal static unsafe int BindProcessScalesColumns(NativeGrommet* table, ColumnSet* columns)
  {
    return 0;
  }
  /// <summary>
  /// Returns 1 regardless of the collection contents.
  /// </summary>
  internal static unsafe int CountProcessScalesRecords(SizedBlock063* collection)
  {
    return 1;
  }
  internal static unsafe int HasProcessScalesRecordAt(SizedBlock063* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int CanSeekProcessScalesRecord(SizedBlock063* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int AddProcessScalesRecord(SizedBlock063* collection, StructDetProcessScales* el)
  {
    return 0;
  }
  /// <summary>
  /// Frees nothing when the array pointer is already null. Otherwise bakz receives the address of
  /// the caller's array pointer, cast to byte**, rather than the array itself. holder and
  /// numElements are not read, so the element count has no effect on what happens.
  /// </summary>
  internal static unsafe void ReleaseProcessScalesItemBuffer(ProcessScalesItemHolder* holder, StructDetProcessScalesItem** curArray, int numElements)
  {
    // The test is on *curArray, so curArray itself must be a valid, non-null address.
    if (*curArray != null)
      bakz((byte**) curArray);
  }

  internal static unsafe StructDetRequestLinearDirectionMarshal* ReturnRequestLinearDirectionNative(StructDetRequestLinearDirectionMarshal* instance, StructDetRequestLinearDirectionMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetRequestLinearDirectionMarshal* ReturnRequestLinearDirectionNativeCopy(StructDetRequestLinearDirectionMarshal* instance, StructDetRequestLinearDirectionMarshal* other)
  {
    return instance;
  }
  /// <summary>
  /// Invalidates eTables.DetRequestLinearDirection using the same negative-index rule as the other
  /// tables in this group: a server source at slot 0 or 1 suppresses the drop, and any other slot
  /// or kind is dropped.
  /// </summary>
  internal static unsafe void InvalidateRequestLinearDirectionTable(int cacheIdx)
  {
    int num = cacheIdx;
    if (cacheIdx < 0)
    {
      AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
      num = (int) GetDsnIndex(GetDsnManager());
      if ((dsnKind == AstDSNDefinitions.DsnKind.DbServerExpress || dsnKind == AstDSNDefinitions.DsnKind.DbServer) && num < 2)
        return;
    }
    DropTableCache(eTables.DetRequestLinearDirection, num);
  }
  /// <summary>
  /// Reads the key as the record's leading int; the pointer cast fixes the key at offset zero and
  /// four bytes wide.
  /// </summary>
  internal static unsafe int ReadRequestLinearDirectionKey(StructDetRequestLinearDirection* structure)
    => *((int*) structure);
  /// <summary>
  /// Overwrites only the leading four bytes of the record; the rest of the structure is left as it
  /// was.
  /// </summary>
  internal static unsafe void WriteRequestLinearDirectionKey(int* key, StructDetRequestLinearDirection* structure)
    => *((int*) structure) = *key;
  /// <summary>
  /// Null on either side yields -1; two non-null pointers are compared by berl as int pointers.
  /// </summary>
  internal static unsafe int CompareRequestLinearDirectionKeys(void* x1, void* x2)
    => x1 != ((void*) 0) && x2 != ((void*) 0) ? berl((int*) x1, (int*) x2) : -1;
  /// <summary>
  /// Returns 0; no column data is moved into result.
  /// </summary>
  internal static unsafe int TryReadRequestLinearDirectionRecord(NativeJetty* table, RowBuffer* row, StructDetRequestLinearDirection* result)
  {
    return 0;
  }
  internal static unsafe int FillRequestLinearDirectionRecordAt(NativeJetty* table, int idx, RowBuffer* row)
  {
    return 0;
  }
  internal static unsafe int BindRequestLinearDirectionColumns(NativeJetty* table, ColumnSet* columns)
  {
    return 0;
  }
  /// <summary>
  /// Returns 1 for any collection, null included.
  /// </summary>
  internal static unsafe int CountRequestLinearDirectionRecords(SizedBlock066* collection)
  {
    return 1;
  }
  internal static unsafe int HasRequestLinearDirectionRecordAt(SizedBlock066* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int CanSeekRequestLinearDirectionRecord(SizedBlock066* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int AddRequestLinearDirectionRecord(SizedBlock066* collection, StructDetRequestLinearDirection* el)
  {
    return 0;
  }

  internal static unsafe StructDetRequestTypeMarshal* ReturnRequestTypeNative(StructDetRequestTypeMarshal* instance, StructDetRequestTypeMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetRequestTypeMarshal* ReturnRequestTypeNativeCopy(StructDetRequestTypeMarshal* instance, StructDetRequestTypeMarshal* other)
  {
    return instance;
  }
  /// <summary>
  /// Drops the RequestType cache slot. cacheIdx = 7 goes straight to DropTableCache with 7;
  /// cacheIdx = -1 defers to the current data source's slot and kind.
  /// </summary>
  internal static unsafe void InvalidateRequestTypeTable(int cacheIdx)
  {
    int num = cacheIdx;
    if (cacheIdx < 0)
    {
      AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
      num = (int) GetDsnIndex(GetDsnManager());
      if ((dsnKind == AstDSNDefinitions.DsnKind.DbServerExpress || dsnKind == AstDSNDefinitions.DsnKind.DbServer) && num < 2)
        return;
    }
    DropTableCache(eTables.DetRequestType, num);
  }
  /// <summary>
  /// The key is the int at the very start of the record, so a record beginning with 5 reads back as
  /// 5.
  /// </summary>
  internal static unsafe int ReadRequestTypeKey(StructDetRequestType* structure)
    => *((int*) structure);
  /// <summary>
  /// Writes *key to the same leading int that ReadRequestTypeKey reads; the key pointer must be
  /// non-null because it is dereferenced directly.
  /// </summary>
  internal static unsafe void WriteRequestTypeKey(int* key, StructDetRequestType* structure)
    => *((int*) structure) = *key;
  /// <summary>
  /// Because a null pointer on either side gives -1, swapping a null and a non-null argument does
  /// not change the sign of the result.
  /// </summary>
  internal static unsafe int CompareRequestTypeKeys(void* x1, void* x2)
    => x1 != ((void*) 0) && x2 != ((void*) 0) ? berl((int*) x1, (int*) x2) : -1;
  /// <summary>
  /// Returns 0 without reading the row buffer.
  /// </summary>
  internal static unsafe int TryReadRequestTypeRecord(NativeKnoll* table, RowBuffer* row, StructDetRequestType* result)
  {
    return 0;
  }
  internal static unsafe int FillRequestTypeRecordAt(NativeKnoll* table, int idx, RowBuffer* row)
  {
    return 0;
  }
  internal static unsafe int BindRequestTypeColumns(NativeKnoll* table, ColumnSet* columns)
  {
    return 0;
  }
  /// <summary>
  /// Returns 1 without reading the collection.
  /// </summary>
  internal static unsafe int CountRequestTypeRecords(SizedBlock067* collection)
  {
    return 1;
  }
  internal static unsafe int HasRequestTypeRecordAt(SizedBlock067* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int CanSeekRequestTypeRecord(SizedBlock067* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int AddRequestTypeRecord(SizedBlock067* collection, StructDetRequestType* el)
  {
    return 0;
  }

  internal static unsafe StructDetRoleMarshal* ReturnRoleNative(StructDetRoleMarshal* instance, StructDetRoleMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetRoleMarshal* ReturnRoleNativeCopy(StructDetRoleMarshal* instance, StructDetRoleMarshal* other)
  {
    return instance;
  }
  /// <summary>
  /// Same scheme for eTables.DetRole: a non-negative cacheIdx is dropped directly; a negative one
  /// is replaced by the data source's slot, with the server-kind check deciding whether anything is
  /// dropped.
  /// </summary>
  internal static unsafe void InvalidateRoleTable(int cacheIdx)
  {
    int num = cacheIdx;
    if (cacheIdx < 0)
    {
      AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
      num = (int) GetDsnIndex(GetDsnManager());
      if ((dsnKind == AstDSNDefinitions.DsnKind.DbServerExpress || dsnKind == AstDSNDefinitions.DsnKind.DbServer) && num < 2)
        return;
    }
    DropTableCache(eTables.DetRole, num);
  }
  /// <summary>
  /// Role records expose their key as the leading int, reached through a cast of the record
  /// pointer.
  /// </summary>
  internal static unsafe int ReadRoleKey(StructDetRole* structure)
    => *((int*) structure);
  /// <summary>
  /// Stores the caller's int into the role record's leading field.
  /// </summary>
  internal static unsafe void WriteRoleKey(int* key, StructDetRole* structure)
    => *((int*) structure) = *key;
  /// <summary>
  /// berl receives the two pointers only after both are found non-null; otherwise the result is -1.
  /// </summary>
  internal static unsafe int CompareRoleKeys(void* x1, void* x2)
    => x1 != ((void*) 0) && x2 != ((void*) 0) ? berl((int*) x1, (int*) x2) : -1;
  /// <summary>
  /// Returns 0; the role record is not filled.
  /// </summary>
  internal static unsafe int TryReadRoleRecord(NativeLintel* table, RowBuffer* row, StructDetRole* result)
  {
    return 0;
  }
  internal static unsafe int FillRoleRecordAt(NativeLintel* table, int idx, RowBuffer* row)
  {
    return 0;
  }
  internal static unsafe int BindRoleColumns(NativeLintel* table, ColumnSet* columns)
  {
    return 0;
  }
  /// <summary>
  /// Returns 1 for any collection pointer.
  /// </summary>
  internal static unsafe int CountRoleRecords(SizedBlock068* collection)
  {
    return 1;
  }
  internal static unsafe int HasRoleRecordAt(SizedBlock068* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int CanSeekRoleRecord(SizedBlock068* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int AddRoleRecord(SizedBlock068* collection, StructDetRole* el)
  {
    return 0;
  }

  internal static unsafe StructDetRunningDimensionTextAlignmentMarshal* ReturnRunningDimensionTextAlignmentNative(StructDetRunningDimensionTextAlignmentMarshal* instance, StructDetRunningDimensionTextAlignmentMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetRunningDimensionTextAlignmentMarshal* ReturnRunningDimensionTextAlignmentNativeCopy(StructDetRunningDimensionTextAlignmentMarshal* instance, StructDetRunningDimensionTextAlignmentMarshal* other)
  {
    return instance;
  }
  /// <summary>
  /// Invalidates the RunningDimensionTextAlignment cache. With cacheIdx -1 and a DbServerExpress
  /// source at slot 1 the call returns early; the same source at slot 3 drops slot 3.
  /// </summary>
  internal static unsafe void InvalidateRunningDimensionTextAlignmentTable(int cacheIdx)
  {
    int num = cacheIdx;
    if (cacheIdx < 0)
    {
      AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
      num = (int) GetDsnIndex(GetDsnManager());
      if ((dsnKind == AstDSNDefinitions.DsnKind.DbServerExpress || dsnKind == AstDSNDefinitions.DsnKind.DbServer) && num < 2)
        return;
    }
    DropTableCache(eTables.DetRunningDimensionTextAlignment, num);
  }
  /// <summary>
  /// The first four bytes of the record are treated as the int key.
  /// </summary>
  internal static unsafe int ReadRunningDimensionTextAlignmentKey(StructDetRunningDimensionTextAlignment* structure)
    => *((int*) structure);
  /// <summary>
  /// Copies *key into the leading int, so the stored key always matches what
  /// ReadRunningDimensionTextAlignmentKey returns next.
  /// </summary>
  internal static unsafe void WriteRunningDimensionTextAlignmentKey(int* key, StructDetRunningDimensionTextAlignment* structure)
    => *((int*) structure) = *key;
  /// <summary>
  /// Returns -1 for a null on either side, otherwise berl's result for the two int pointers.
  /// </summary>
  internal static unsafe int CompareRunningDimensionTextAlignmentKeys(void* x1, void* x2)
    => x1 != ((void*) 0) && x2 != ((void*) 0) ? berl((int*) x1, (int*) x2) : -1;
  internal static unsafe int TryReadRunningDimensionTextAlignmentRecord(NativeMarquee* table, RowBuffer* row, StructDetRunningDimensionTextAlignment* result)
  {
    return 0;
  }
  internal static unsafe int FillRunningDimensionTextAlignmentRecordAt(NativeMarquee* table, int idx, RowBuffer* row)
  {
    return 0;
  }
  internal static unsafe int BindRunningDimensionTextAlignmentColumns(NativeMarquee* table, ColumnSet* columns)
  {
    return 0;
  }
  /// <summary>
  /// Returns 1 without reading the collection.
  /// </summary>
  internal static unsafe int CountRunningDimensionTextAlignmentRecords(SizedBlock069* collection)
  {
    return 1;
  }
  internal static unsafe int HasRunningDimensionTextAlignmentRecordAt(SizedBlock069* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int CanSeekRunningDimensionTextAlignmentRecord(SizedBlock069* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int AddRunningDimensionTextAlignmentRecord(SizedBlock069* collection, StructDetRunningDimensionTextAlignment* el)
  {
    return 0;
  }

  internal static unsafe StructDetViewArrangeDirectionMarshal* ReturnViewArrangeDirectionNative(StructDetViewArrangeDirectionMarshal* instance, StructDetViewArrangeDirectionMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetViewArrangeDirectionMarshal* ReturnViewArrangeDirectionNativeCopy(StructDetViewArrangeDirectionMarshal* instance, StructDetViewArrangeDirectionMarshal* other)
  {
    return instance;
  }
  /// <summary>
  /// Resolves the ViewArrangeDirection cache slot just as the ordinate reference method does before
  /// calling DropTableCache.
  /// </summary>
  internal static unsafe void InvalidateViewArrangeDirectionTable(int cacheIdx)
  {
    int num = cacheIdx;
    if (cacheIdx < 0)
    {
      AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
      num = (int) GetDsnIndex(GetDsnManager());
      if ((dsnKind == AstDSNDefinitions.DsnKind.DbServerExpress || dsnKind == AstDSNDefinitions.DsnKind.DbServer) && num < 2)
        return;
    }
    DropTableCache(eTables.DetViewArrangeDirection, num);
  }
  /// <summary>
  /// Reads the int key from offset zero of the record.
  /// </summary>
  internal static unsafe int ReadViewArrangeDirectionKey(StructDetViewArrangeDirection* structure)
    => *((int*) structure);
  /// <summary>
  /// Writes the int key at offset zero; the rest of the record is untouched.
  /// </summary>
  internal static unsafe void WriteViewArrangeDirectionKey(int* key, StructDetViewArrangeDirection* structure)
    => *((int*) structure) = *key;
  /// <summary>
  /// Null guard first, then berl on two int pointers.
  /// </summary>
  internal static unsafe int CompareViewArrangeDirectionKeys(void* x1, void* x2)
    => x1 != ((void*) 0) && x2 != ((void*) 0) ? berl((int*) x1, (int*) x2) : -1;
  internal static unsafe int TryReadViewArrangeDirectionRecord(NativeNimbus* table, RowBuffer* row, StructDetViewArrangeDirection* result)
  {
    return 0;
  }
  internal static unsafe int FillViewArrangeDirectionRecordAt(NativeNimbus* table, int idx, RowBuffer* row)
  {
    return 0;
  }
  internal static unsafe int BindViewArrangeDirectionColumns(NativeNimbus* table, ColumnSet* columns)
  {
    return 0;
  }
  /// <summary>
  /// Returns 1 regardless of input.
  /// </summary>
  internal static unsafe int CountViewArrangeDirectionRecords(SizedBlock070* collection)
  {
    return 1;
  }
  internal static unsafe int HasViewArrangeDirectionRecordAt(SizedBlock070* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int CanSeekViewArrangeDirectionRecord(SizedBlock070* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int AddViewArrangeDirectionRecord(SizedBlock070* collection, StructDetViewArrangeDirection* el)
  {
    return 0;
  }

  internal static unsafe StructDetViewArrangeStrategyMarshal* ReturnViewArrangeStrategyNative(StructDetViewArrangeStrategyMarshal* instance, StructDetViewArrangeStrategyMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetViewArrangeStrategyMarshal* ReturnViewArrangeStrategyNativeCopy(StructDetViewArrangeStrategyMarshal* instance, StructDetViewArrangeStrategyMarshal* other)
  {
    return instance;
  }
  /// <summary>
  /// Drops eTables.DetViewArrangeStrategy for the chosen slot. Negative input means the data source
  /// decides, and a server-kind source at slot 0 or 1 stops the call before the drop.
  /// </summary>
  internal static unsafe void InvalidateViewArrangeStrategyTable(int cacheIdx)
  {
    int num = cacheIdx;
    if (cacheIdx < 0)
    {
      AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
      num = (int) GetDsnIndex(GetDsnManager());
      if ((dsnKind == AstDSNDefinitions.DsnKind.DbServerExpress || dsnKind == AstDSNDefinitions.DsnKind.DbServer) && num < 2)
        return;
    }
    DropTableCache(eTables.DetViewArrangeStrategy, num);
  }
  /// <summary>
  /// The key sits at the start of the record as a four-byte int.
  /// </summary>
  internal static unsafe int ReadViewArrangeStrategyKey(StructDetViewArrangeStrategy* structure)
    => *((int*) structure);
  /// <summary>
  /// Overwrites that leading int with *key.
  /// </summary>
  internal static unsafe void WriteViewArrangeStrategyKey(int* key, StructDetViewArrangeStrategy* structure)
    => *((int*) structure) = *key;
  /// <summary>
  /// A null pointer on either side yields -1; otherwise berl compares the keys.
  /// </summary>
  internal static unsafe int CompareViewArrangeStrategyKeys(void* x1, void* x2)
    => x1 != ((void*) 0) && x2 != ((void*) 0) ? berl((int*) x1, (int*) x2) : -1;
  internal static unsafe int TryReadViewArrangeStrategyRecord(NativeObelisk* table, RowBuffer* row, StructDetViewArrangeStrategy* result)
  {
    return 0;
  }
  internal static unsafe int FillViewArrangeStrategyRecordAt(NativeObelisk* table, int idx, RowBuffer* row)
  {
    return 0;
  }
  internal static unsafe int BindViewArrangeStrategyColumns(NativeObelisk* table, ColumnSet* columns)
  {
    return 0;
  }
  /// <summary>
  /// Returns 1; the collection is not consulted.
  /// </summary>
  internal static unsafe int CountViewArrangeStrategyRecords(SizedBlock071* collection)
  {
    return 1;
  }
  internal static unsafe int HasViewArrangeStrategyRecordAt(SizedBlock071* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int CanSeekViewArrangeStrategyRecord(SizedBlock071* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int AddViewArrangeStrategyRecord(SizedBlock071* collection, StructDetViewArrangeStrategy* el)
  {
    return 0;
  }

  internal static unsafe StructDetViewCompassLocationMarshal* ReturnViewCompassLocationNative(StructDetViewCompassLocationMarshal* instance, StructDetViewCompassLocationMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetViewCompassLocationMarshal* ReturnViewCompassLocationNativeCopy(StructDetViewCompassLocationMarshal* instance, StructDetViewCompassLocationMarshal* other)
  {
    return instance;
  }
  /// <summary>
  /// Clears ViewCompassLocation rows for one slot. For cacheIdx 0 the data source is never queried
  /// and slot 0 is dropped; for a negative cacheIdx the data source's own slot is used.
  /// </summary>
  internal static unsafe void InvalidateViewCompassLocationTable(int cacheIdx)
  {
    int num = cacheIdx;
    if (cacheIdx < 0)
    {
      AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
      num = (int) GetDsnIndex(GetDsnManager());
      if ((dsnKind == AstDSNDefinitions.DsnKind.DbServerExpress || dsnKind == AstDSNDefinitions.DsnKind.DbServer) && num < 2)
        return;
    }
    DropTableCache(eTables.DetViewCompassLocation, num);
  }
  /// <summary>
  /// Reads the record's leading int as its key.
  /// </summary>
  internal static unsafe int ReadViewCompassLocationKey(StructDetViewCompassLocation* structure)
    => *((int*) structure);
  /// <summary>
  /// Sets the record's leading int from *key.
  /// </summary>
  internal static unsafe void WriteViewCompassLocationKey(int* key, StructDetViewCompassLocation* structure)
    => *((int*) structure) = *key;
  /// <summary>
  /// Two non-null int pointers go to berl; any null pointer gives -1.
  /// </summary>
  internal static unsafe int CompareViewCompassLocationKeys(void* x1, void* x2)
    => x1 != ((void*) 0) && x2 != ((void*) 0) ? berl((int*) x1, (int*) x2) : -1;
  internal static unsafe int TryReadViewCompassLocationRecord(NativePrism* table, RowBuffer* row, StructDetViewCompassLocation* result)
  {
    return 0;
  }
  internal static unsafe int FillViewCompassLocationRecordAt(NativePrism* table, int idx, RowBuffer* row)
  {
    return 0;
  }
  internal static unsafe int BindViewCompassLocationColumns(NativePrism* table, ColumnSet* columns)
  {
    return 0;
  }
  /// <summary>
  /// Returns 1 for any collection.
  /// </summary>
  internal static unsafe int CountViewCompassLocationRecords(SizedBlock072* collection)
  {
    return 1;
  }
  internal static unsafe int HasViewCompassLocationRecordAt(SizedBlock072* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int CanSeekViewCompassLocationRecord(SizedBlock072* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int AddViewCompassLocationRecord(SizedBlock072* collection, StructDetViewCompassLocation* el)
  {
    return 0;
  }

  internal static unsafe StructDetViewDimGeomRestrictionBitmapsMarshal* ReturnDimGeomBitmapsNative(StructDetViewDimGeomRestrictionBitmapsMarshal* instance, StructDetViewDimGeomRestrictionBitmapsMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetViewDimGeomRestrictionBitmapsMarshal* ReturnDimGeomBitmapsNativeCopy(StructDetViewDimGeomRestrictionBitmapsMarshal* instance, StructDetViewDimGeomRestrictionBitmapsMarshal* other)
  {
    return instance;
  }
  /// <summary>
  /// Invalidates eTables.DetViewDimGeomRestrictionBitmaps using the same slot rule, although this
  /// table's records are keyed by a double rather than an int.
  /// </summary>
  internal static unsafe void InvalidateDimGeomBitmapsTable(int cacheIdx)
  {
    int num = cacheIdx;
    if (cacheIdx < 0)
    {
      AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
      num = (int) GetDsnIndex(GetDsnManager());
      if ((dsnKind == AstDSNDefinitions.DsnKind.DbServerExpress || dsnKind == AstDSNDefinitions.DsnKind.DbServer) && num < 2)
        return;
    }
    DropTableCache(eTables.DetViewDimGeomRestrictionBitmaps, num);
  }
  /// <summary>
  /// Unlike the int-keyed tables in this group, this record's key is a double in its first eight
  /// bytes, so a record starting with 2.5 reads back as 2.5.
  /// </summary>
  internal static unsafe double ReadDimGeomBitmapsKey(StructDetViewDimGeomRestrictionBitmaps* structure)
    => *((double*) structure);
  /// <summary>
  /// Writes all eight bytes of the double key at the start of the record.
  /// </summary>
  internal static unsafe void WriteDimGeomBitmapsKey(double* key, StructDetViewDimGeomRestrictionBitmaps* structure)
    => *((double*) structure) = *key;
  /// <summary>
  /// The keys are passed to compareValues as double pointers, not to berl; a null pointer on either
  /// side still gives -1.
  /// </summary>
  internal static unsafe int CompareDimGeomBitmapsKeys(void* x1, void* x2)
    => x1 != ((void*) 0) && x2 != ((void*) 0) ? compareValues((double*) x1, (double*) x2) : -1;
  internal static unsafe int TryReadDimGeomBitmapsRecord(NativeQuoin* table, RowBuffer* row, StructDetViewDimGeomRestrictionBitmaps* result)
  {
    return 0;
  }
  internal static unsafe int FillDimGeomBitmapsRecordAt(NativeQuoin* table, int idx, RowBuffer* row)
  {
    return 0;
  }
  internal static unsafe int BindDimGeomBitmapsColumns(NativeQuoin* table, ColumnSet* columns)
  {
    return 0;
  }
  /// <summary>
  /// Returns 1 regardless of the collection.
  /// </summary>
  internal static unsafe int CountDimGeomBitmapsRecords(SizedBlock073* collection)
  {
    return 1;
  }
  internal static unsafe int HasDimGeomBitmapsRecordAt(SizedBlock073* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int CanSeekDimGeomBitmapsRecord(SizedBlock073* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int AddDimGeomBitmapsRecord(SizedBlock073* collection, StructDetViewDimGeomRestrictionBitmaps* el)
  {
    return 0;
  }
  /// <summary>
  /// Mirrors ReleaseProcessScalesItemBuffer: a null array is skipped, and otherwise the address of
  /// the caller's pointer goes to bakz. holder and numElements are not read.
  /// </summary>
  internal static unsafe void ReleaseDimGeomBitmapsBuffer(DimGeomBitmapsHolder* holder, StructDetViewDimGeomRestrictionBitmaps** curArray, int numElements)
  {
    if (*curArray != null)
      bakz((byte**) curArray);
  }

  internal static unsafe StructDetViewDimPointSelectionMarshal* ReturnDimPointSelectionNative(StructDetViewDimPointSelectionMarshal* instance, StructDetViewDimPointSelectionMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetViewDimPointSelectionMarshal* ReturnDimPointSelectionNativeCopy(StructDetViewDimPointSelectionMarshal* instance, StructDetViewDimPointSelectionMarshal* other)
  {
    return instance;
  }
  /// <summary>
  /// Drops the DimPointSelection cache for cacheIdx, or, for a negative cacheIdx, for the data
  /// source's slot, unless the source is a server kind at slot 0 or 1.
  /// </summary>
  internal static unsafe void InvalidateDimPointSelectionTable(int cacheIdx)
  {
    int num = cacheIdx;
    if (cacheIdx < 0)
    {
      AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
      num = (int) GetDsnIndex(GetDsnManager());
      if ((dsnKind == AstDSNDefinitions.DsnKind.DbServerExpress || dsnKind == AstDSNDefinitions.DsnKind.DbServer) && num < 2)
        return;
    }
    DropTableCache(eTables.DetViewDimPointSelection, num);
  }
  /// <summary>
  /// The int at the front of the record is its key.
  /// </summary>
  internal static unsafe int ReadDimPointSelectionKey(StructDetViewDimPointSelection* structure)
    => *((int*) structure);
  /// <summary>
  /// Replaces the leading int with the value that key points at.
  /// </summary>
  internal static unsafe void WriteDimPointSelectionKey(int* key, StructDetViewDimPointSelection* structure)
    => *((int*) structure) = *key;
  /// <summary>
  /// Null on either side gives -1; otherwise berl decides.
  /// </summary>
  internal static unsafe int CompareDimPointSelectionKeys(void* x1, void* x2)
    => x1 != ((void*) 0) && x2 != ((void*) 0) ? berl((int*) x1, (int*) x2) : -1;
  internal static unsafe int TryReadDimPointSelectionRecord(NativeRelay* table, RowBuffer* row, StructDetViewDimPointSelection* result)
  {
    return 0;
  }
  internal static unsafe int FillDimPointSelectionRecordAt(NativeRelay* table, int idx, RowBuffer* row)
  {
    return 0;
  }
  internal static unsafe int BindDimPointSelectionColumns(NativeRelay* table, ColumnSet* columns)
  {
    return 0;
  }
  /// <summary>
  /// Returns 1 without reading its arguments.
  /// </summary>
  internal static unsafe int CountDimPointSelectionRecords(SizedBlock074* collection)
  {
    return 1;
  }
  internal static unsafe int HasDimPointSelectionRecordAt(SizedBlock074* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int CanSeekDimPointSelectionRecord(SizedBlock074* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int AddDimPointSelectionRecord(SizedBlock074* collection, StructDetViewDimPointSelection* el)
  {
    return 0;
  }

  internal static unsafe StructDetViewDimPointtypeMarshal* ReturnDimPointtypeNative(StructDetViewDimPointtypeMarshal* instance, StructDetViewDimPointtypeMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetViewDimPointtypeMarshal* ReturnDimPointtypeNativeCopy(StructDetViewDimPointtypeMarshal* instance, StructDetViewDimPointtypeMarshal* other)
  {
    return instance;
  }
  /// <summary>
  /// Same cache-slot scheme, applied to eTables.DetViewDimPointtype.
  /// </summary>
  internal static unsafe void InvalidateDimPointtypeTable(int cacheIdx)
  {
    int num = cacheIdx;
    if (cacheIdx < 0)
    {
      AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
      num = (int) GetDsnIndex(GetDsnManager());
      if ((dsnKind == AstDSNDefinitions.DsnKind.DbServerExpress || dsnKind == AstDSNDefinitions.DsnKind.DbServer) && num < 2)
        return;
    }
    DropTableCache(eTables.DetViewDimPointtype, num);
  }
  /// <summary>
  /// Reads the four-byte key at the start of the record.
  /// </summary>
  internal static unsafe int ReadDimPointtypeKey(StructDetViewDimPointtype* structure)
    => *((int*) structure);
  /// <summary>
  /// Writes the four-byte key at the start of the record.
  /// </summary>
  internal static unsafe void WriteDimPointtypeKey(int* key, StructDetViewDimPointtype* structure)
    => *((int*) structure) = *key;
  /// <summary>
  /// Passes two non-null int pointers to berl, or returns -1 if either is null.
  /// </summary>
  internal static unsafe int CompareDimPointtypeKeys(void* x1, void* x2)
    => x1 != ((void*) 0) && x2 != ((void*) 0) ? berl((int*) x1, (int*) x2) : -1;
  internal static unsafe int TryReadDimPointtypeRecord(NativeSconce* table, RowBuffer* row, StructDetViewDimPointtype* result)
  {
    return 0;
  }
  internal static unsafe int FillDimPointtypeRecordAt(NativeSconce* table, int idx, RowBuffer* row)
  {
    return 0;
  }
  internal static unsafe int BindDimPointtypeColumns(NativeSconce* table, ColumnSet* columns)
  {
    return 0;
  }
  /// <summary>
  /// Returns 1 for any collection pointer.
  /// </summary>
  internal static unsafe int CountDimPointtypeRecords(SizedBlock075* collection)
  {
    return 1;
  }
  internal static unsafe int HasDimPointtypeRecordAt(SizedBlock075* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int CanSeekDimPointtypeRecord(SizedBlock075* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int AddDimPointtypeRecord(SizedBlock075* collection, StructDetViewDimPointtype* el)
  {
    return 0;
  }

  internal static unsafe StructDetViewDimRequestLinearGroupMarshal* ReturnDimRequestLinearGroupNative(StructDetViewDimRequestLinearGroupMarshal* instance, StructDetViewDimRequestLinearGroupMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetViewDimRequestLinearGroupMarshal* ReturnDimRequestLinearGroupNativeCopy(StructDetViewDimRequestLinearGroupMarshal* instance, StructDetViewDimRequestLinearGroupMarshal* other)
  {
    return instance;
  }
  /// <summary>
  /// Clears DimRequestLinearGroup rows for the resolved slot. cacheIdx -5 on a DbServer source at
  /// slot 6 drops slot 6, because the slot test needs a value below 2 to return early.
  /// </summary>
  internal static unsafe void InvalidateDimRequestLinearGroupTable(int cacheIdx)
  {
    int num = cacheIdx;
    if (cacheIdx < 0)
    {
      AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
      num = (int) GetDsnIndex(GetDsnManager());
      if ((dsnKind == AstDSNDefinitions.DsnKind.DbServerExpress || dsnKind == AstDSNDefinitions.DsnKind.DbServer) && num < 2)
        return;
    }
    DropTableCache(eTables.DetViewDimRequestLinearGroup, num);
  }
  /// <summary>
  /// The group record's key is its leading int.
  /// </summary>
  internal static unsafe int ReadDimRequestLinearGroupKey(StructDetViewDimRequestLinearGroup* structure)
    => *((int*) structure);
  /// <summary>
  /// Stores *key into the group record's leading int.
  /// </summary>
  internal static unsafe void WriteDimRequestLinearGroupKey(int* key, StructDetViewDimRequestLinearGroup* structure)
    => *((int*) structure) = *key;
  /// <summary>
  /// berl compares only non-null pointers; a null on either side short-circuits to -1.
  /// </summary>
  internal static unsafe int CompareDimRequestLinearGroupKeys(void* x1, void* x2)
    => x1 != ((void*) 0) && x2 != ((void*) 0) ? berl((int*) x1, (int*) x2) : -1;
  internal static unsafe int TryReadDimRequestLinearGroupRecord(NativeUrn* table, RowBuffer* row, StructDetViewDimRequestLinearGroup* result)
  {
    return 0;
  }
  internal static unsafe int FillDimRequestLinearGroupRecordAt(NativeUrn* table, int idx, RowBuffer* row)
  {
    return 0;
  }
  internal static unsafe int BindDimRequestLinearGroupColumns(NativeUrn* table, ColumnSet* columns)
  {
    return 0;
  }
  /// <summary>
  /// Returns 1 regardless of the collection.
  /// </summary>
  internal static unsafe int CountDimRequestLinearGroupRecords(SizedBlock077* collection)
  {
    return 1;
  }
  internal static unsafe int HasDimRequestLinearGroupRecordAt(SizedBlock077* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int CanSeekDimRequestLinearGroupRecord(SizedBlock077* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int AddDimRequestLinearGroupRecord(SizedBlock077* collection, StructDetViewDimRequestLinearGroup* el)
  {
    return 0;
  }

  internal static unsafe StructDetViewDimRequestLinearMarshal* ReturnDimRequestLinearNative(StructDetViewDimRequestLinearMarshal* instance, StructDetViewDimRequestLinearMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetViewDimRequestLinearMarshal* ReturnDimRequestLinearNativeCopy(StructDetViewDimRequestLinearMarshal* instance, StructDetViewDimRequestLinearMarshal* other)
  {
    return instance;
  }
  /// <summary>
  /// Invalidates eTables.DetViewDimRequestLinear. This table has no key helpers here, but the slot
  /// logic matches the other tables.
  /// </summary>
  internal static unsafe void InvalidateDimRequestLinearTable(int cacheIdx)
  {
    int num = cacheIdx;
    if (cacheIdx < 0)
    {
      AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
      num = (int) GetDsnIndex(GetDsnManager());
      if ((dsnKind == AstDSNDefinitions.DsnKind.DbServerExpress || dsnKind == AstDSNDefinitions.DsnKind.DbServer) && num < 2)
        return;
    }
    DropTableCache(eTables.DetViewDimRequestLinear, num);
  }
  internal static unsafe int TryReadDimRequestLinearRecord(NativeTambour* table, RowBuffer* row, StructDetViewDimRequestLinear* result)
  {
    return 0;
  }
  internal static unsafe int FillDimRequestLinearRecordAt(NativeTambour* table, int idx, RowBuffer* row)
  {
    return 0;
  }
  internal static unsafe int BindDimRequestLinearColumns(NativeTambour* table, ColumnSet* columns)
  {
    return 0;
  }
  /// <summary>
  /// Returns 1 without reading the collection.
  /// </summary>
  internal static unsafe int CountDimRequestLinearRecords(SizedBlock076* collection)
  {
    return 1;
  }
  internal static unsafe int HasDimRequestLinearRecordAt(SizedBlock076* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int CanSeekDimRequestLinearRecord(SizedBlock076* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int AddDimRequestLinearRecord(SizedBlock076* collection, StructDetViewDimRequestLinear* el)
  {
    return 0;
  }

  internal static unsafe StructDetViewDimStrategyItemMarshal* ReturnDimStrategyItemNative(StructDetViewDimStrategyItemMarshal* instance, StructDetViewDimStrategyItemMarshal* other)
  {
    return instance;
  }
  internal static unsafe StructDetViewDimStrategyItemMarshal* ReturnDimStrategyItemNativeCopy(StructDetViewDimStrategyItemMarshal* instance, StructDetViewDimStrategyItemMarshal* other)
  {
    return instance;
  }
  /// <summary>
  /// Drops the DimStrategyItem cache for the chosen slot, with the same server-kind exception for
  /// slots below 2 when the slot comes from the data source.
  /// </summary>
  internal static unsafe void InvalidateDimStrategyItemTable(int cacheIdx)
  {
    int num = cacheIdx;
    if (cacheIdx < 0)
    {
      AstDSNDefinitions.DsnKind dsnKind = GetDsnKind(GetDsnManager());
      num = (int) GetDsnIndex(GetDsnManager());
      if ((dsnKind == AstDSNDefinitions.DsnKind.DbServerExpress || dsnKind == AstDSNDefinitions.DsnKind.DbServer) && num < 2)
        return;
    }
    DropTableCache(eTables.DetViewDimStrategyItem, num);
  }
  internal static unsafe int TryReadDimStrategyItemRecord(NativeWharf* table, RowBuffer* row, StructDetViewDimStrategyItem* result)
  {
    return 0;
  }
  internal static unsafe int FillDimStrategyItemRecordAt(NativeWharf* table, int idx, RowBuffer* row)
  {
    return 0;
  }
  internal static unsafe int BindDimStrategyItemColumns(NativeWharf* table, ColumnSet* columns)
  {
    return 0;
  }
  /// <summary>
  /// Returns 1 whatever collection is passed.
  /// </summary>
  internal static unsafe int CountDimStrategyItemRecords(SizedBlock079* collection)
  {
    return 1;
  }
  internal static unsafe int HasDimStrategyItemRecordAt(SizedBlock079* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int CanSeekDimStrategyItemRecord(SizedBlock079* collection, int idx)
  {
    return 1;
  }
  internal static unsafe int AddDimStrategyItemRecord(SizedBlock079* collection, StructDetViewDimStrategyItem* el)
  {
    return 0;
  }

  /// <summary>
  /// Returns instance as given; other is ignored.
  /// </summary>
  internal static unsafe StructDetViewDimStrategyMarshal* ReturnDimStrategyNative(StructDetViewDimStrategyMarshal* instance, StructDetViewDimStrategyMarshal* other)
  {
    return instance;
  }
  /// <summary>
  /// Like ReturnDimStrategyNative, this returns the instance pointer unchanged, and nothing is
  /// copied from other.
  /// </summary>
  internal static unsafe StructDetViewDimStrategyMarshal* ReturnDimStrategyNativeCopy(StructDetViewDimStrategyMarshal* instance, StructDetViewDimStrategyMarshal* other)
  {
    return instance;
  }
}
