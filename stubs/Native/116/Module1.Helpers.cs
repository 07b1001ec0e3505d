// Stands in for the native helpers of part 116's Module1 that the decompiled half calls but does not
// define (the native repository proxy and C++ runtime): the data source manager (kind, index,
// database number), key and string comparers, the native string array and cell reads, the cache
// calls, the repository file calls (over the repository library's database object), and the module
// start/exit bookkeeping. Plainest bodies; where a caller reads a value back it is computed.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using ASRepository;

/// <summary>Native data source manager: the current index, then the source kind.</summary>
internal struct AstDSNManager
{
  internal AstDSNDefinitions.eIndex index;
  internal AstDSNDefinitions.DsnKind kind;
}

/// <summary>Native string array: element count, capacity, elements.</summary>
internal unsafe struct AstStringArray
{
  internal int count;
  internal int capacity;
  internal AstString* items;
}

/// <summary>Native cell: its base type and, for a string cell, the string. A row buffer holds the
/// cell count in its first int and the cells from byte 8 on.</summary>
internal struct AstCellData
{
  internal AstItemType.BaseTypes type;
  internal AstString str;
}

internal struct BooleanHolder
{
  internal bool value;
}

internal static class DecodeData
{
  internal static unsafe int cmp_SigKey(int* x1, int* x2) { return Module1.compareIntValues(x1, x2); }
}

internal static class AstSupport
{
  internal static unsafe void copy_AstString(AstString* target, AstString* source) { Module1.bala(target, source); }
}

internal static class LockClass
{
  static readonly object s_gate = new object();
  internal static void @lock() { Monitor.Enter(s_gate); }
  internal static void unlock() { Monitor.Exit(s_gate); }
}

internal unsafe partial class Module1
{
  // Module start/exit state.
  internal static int acng;
  internal static ulong acnf;
  internal static int crx = -1, cry, crz;
  internal static bool acnv, acns, acnp, acnt, acnn;
  internal static int acnr, acni, moduleLoadCount;
  internal static delegate*<void>* __onexitbegin_m, __onexitend_m;
  internal static delegate*<void>* __onexitbegin_app_domain, __onexitend_app_domain;
  internal static ulong __exit_list_size_app_domain, __exit_list_size_m;
  internal static Progress acnu, acnk, acnw, acnm;
  internal static __scrt_native_startup_state __scrt_current_native_startup_state;
  internal static uint __scrt_native_dllmain_reason = uint.MaxValue;
  static object s_handleScopeObject;
  static AstDSNManager* s_manager;
  static int s_systemCaches;

  // Data source manager.
  internal static AstDSNManager* GetDsnManager()
  {
    if (s_manager == null)
    {
      AstDSNManager* manager = (AstDSNManager*)Marshal.AllocHGlobal(sizeof(AstDSNManager));
      manager->index = AstDSNDefinitions.eIndex.AST_IDX_REPOS;
      manager->kind = AstDSNDefinitions.DsnKind.AST_REPOS;
      s_manager = manager;
    }
    return s_manager;
  }

  internal static AstDSNDefinitions.DsnKind GetDsnKind(AstDSNManager* a) { return a->kind; }

  /// <summary>The database number of a data source kind.</summary>
  internal static int adgs(AstDSNManager* a, AstDSNDefinitions.DsnKind kind) { return (int)kind; }

  internal static AstDSNDefinitions.eIndex adgv(AstDSNManager* a, int cacheIdx) { return (AstDSNDefinitions.eIndex)cacheIdx; }

  internal static int adgr(AstDSNManager* a) { return (int)a->index; }

  internal static int adgy(AstDSNManager* a) { return (int)AstDSNDefinitions.eIndex.AST_IDX_REPOS; }

  internal static AstDSNManager* GetASProjectConnection() { return GetDsnManager(); }

  internal static AstDSNDefinitions.DsnKind AS_ConnectionDSNType(AstDSNManager* connection) { return connection->kind; }

  internal static AstDSNDefinitions.eIndex AS_ConnectionDSNIndex(AstDSNManager* connection) { return connection->index; }

  internal static void bapw() { }

  internal static int* bapv()
  {
    fixed (int* count = &s_systemCaches) return count;
  }

  // Caches.
  internal static void bamw(ASRepositoryProxyMan.eTables table, int newLen) { ASRepositoryProxyMan.dropCache(table, newLen); }

  internal static void bamw(int newLen) { }

  internal static void bamx(int cacheIdx) { }

  internal static void openDTableD2(ASRepositoryProxyMan.eTables table, int cacheIdx) { ASRepositoryProxyMan.addCache(table, cacheIdx); }

  // Comparers.
  internal static int berl(int* x1, int* x2) { return compareIntValues(x1, x2); }

  internal static int CompareIntelligent(int* x1, int* x2) { return compareIntValues(x1, x2); }

  internal static int baqo(void* x1, void* x2)
  {
    if (x1 == null || x2 == null) return -1;
    return compareIntValues((int*)x1, (int*)x2);
  }

  internal static int bbod(StructHRLDefinition* x1, StructHRLDefinition* x2) { return baqo(x1, x2); }

  internal static int strCmp_StructRenderMaterial(StructRenderMaterial* x1, StructRenderMaterial* x2) { return CompareAstStrings((AstString*)x1, (AstString*)x2); }

  // Strings.
  static readonly char* s_emptyChars = (char*)Marshal.AllocHGlobal(sizeof(char));

  internal static char* AstStringChars(AstString* s)
  {
    if (s == null || s->chars == null) { *s_emptyChars = '\0'; return s_emptyChars; }
    return s->chars;
  }

  static string Text(AstString* s) { return new string(AstStringChars(s)); }

  internal static int CompareAstStrings(AstString* x1, AstString* x2) { return Math.Sign(string.CompareOrdinal(Text(x1), Text(x2))); }

  /// <summary>1 when both strings are equal.</summary>
  internal static int aphv(AstString* x1, AstString* x2) { return CompareAstStrings(x1, x2) == 0 ? 1 : 0; }

  internal static int _wcsicmp(char* x1, char* x2) { return Math.Sign(string.Compare(new string(x1), new string(x2), StringComparison.OrdinalIgnoreCase)); }

  internal static void assignAstString(AstString* target, AstString* source) { bala(target, source); }

  internal static void ReleaseAstString(AstString* s)
  {
    if (s != null && s->chars != null)
    {
      Marshal.FreeHGlobal((IntPtr)s->chars);
      s->chars = null;
    }
  }

  // String arrays and cells.
  internal static AstString* StringArrayItem(AstStringArray* array, int index) { return array->items + index; }

  internal static void TruncateStringArray(AstStringArray* array, int newCount)
  {
    for (int i = newCount; i < array->count; i++) ReleaseAstString(array->items + i);
    array->count = newCount;
  }

  internal static void ReserveStringArray(AstStringArray* array, int capacity)
  {
    if (capacity <= array->capacity) return;
    AstString* items = (AstString*)Marshal.AllocHGlobal(capacity * sizeof(AstString));
    for (int i = 0; i < capacity; i++) items[i].chars = i < array->count ? array->items[i].chars : null;
    if (array->items != null) Marshal.FreeHGlobal((IntPtr)array->items);
    array->items = items;
    array->capacity = capacity;
  }

  /// <summary>Puts a copy of the string at the index (an append when index is the count).</summary>
  internal static void SetStringArrayItem(AstStringArray* array, int index, AstString* value)
  {
    if (index >= array->capacity) ReserveStringArray(array, Math.Max(8, array->capacity * 2));
    if (index >= array->count)
    {
      for (int i = array->count; i <= index; i++) array->items[i].chars = null;
      array->count = index + 1;
    }
    bala(array->items + index, value);
  }

  internal static AstCellData* RowCell(RowBuffer* row, int index) { return (AstCellData*)((byte*)row + sizeof(long) + index * sizeof(AstCellData)); }

  internal static AstItemType.BaseTypes CellType(AstCellData* cell) { return cell->type; }

  internal static AstString* CellString(AstCellData* cell) { return &cell->str; }

  internal static double* betg(NativeBlob40* array, int index) { return (double*)((byte*)array + sizeof(long)) + index; }

  internal static int azxk(int basisUnitKey, AstStringArray* result) { return 0; }

  internal static int axsh(NativeBlob04* table) { return 0; }

  internal static int adao(AstString* sql, NativeBlock0542* table) { return 0; }
  internal static int adap(AstString* sql, NativeBlock0763* table) { return 0; }
  internal static int adaq(AstString* sql, NativeBlock0552* table) { return 0; }
  internal static int adar(AstString* sql, NativeBlock0562* table) { return 0; }
  internal static int adas(AstString* sql, NativeBlock0752* table) { return 0; }

  internal static Record80Slot15* loadSectionTypeSubList(StructProfileMasterTable* record, StructProfileMasterTable.eTypes type) { return null; }

  internal static void deleteArray(byte** array) { FreeArray(array); }

  internal static void DestroyObjReprMapKeyArray(byte** array) { FreeArray(array); }

  internal static void handleException(Exception ex) { Trace.WriteLine(ex.Message); }

  // Repository files and cells.
  internal static int LookupCellInDatabase(AstDSNDefinitions.DsnKind kind, AstString* table, AstString* column, AstCellData* key, int column2, AstCellData* cell) { return 0; }

  /// <summary>Attaches the repository database file.</summary>
  internal static int AttachDatabase(AstString* filePath)
  {
    return DatabaseFactory.CreateDatabase().AttachDatabase(new DbFile(ast2mgd(filePath)));
  }

  internal static int AttachDatabase(AstDSNDefinitions.DsnKind kind)
  {
    return DatabaseFactory.CreateDatabase().AttachDatabase((eDatabase)adgs(GetDsnManager(), kind));
  }

  /// <summary>1 when the file is a repository database file that exists.</summary>
  internal static int acor(AstString* filePath) { return System.IO.File.Exists(ast2mgd(filePath)) ? 1 : 0; }

  internal static int DetachDatabase(AstString* filePath)
  {
    return DatabaseFactory.CreateDatabase().DetachDatabase(new DbFile(ast2mgd(filePath)), false);
  }

  // Handle scope and start/exit.
  internal static object baiw() { return s_handleScopeObject; }

  internal static void baiv(object value) { s_handleScopeObject = value; }

  internal static void baix() { s_handleScopeObject = null; }

  /// <summary>
  /// Returns the pointer unchanged in this stub, unlike the Windows EncodePointer, which returns an
  /// encoded form that only DecodePointer turns back into the original pointer.
  /// </summary>
  internal static void* EncodePointer(void* pointer) { return pointer; }

  internal static void bakq(BooleanHolder* support, string message) { Trace.WriteLine(message); }

  internal static void baks(BooleanHolder* support) { support->value = true; }

  internal static void bakr(BooleanHolder* support) { support->value = false; }

  internal static void bajs() { }

  internal static void bakj() { }

  internal static bool bajo() { return false; }

  internal static bool bajp() { return false; }

  internal static void _exit_callback() { }

  internal static void _app_exit_callback() { }

  /// <summary>
  /// Does nothing in this stub, unlike the C runtime's _cexit, which runs the registered exit
  /// functions and flushes and closes open streams without ending the process.
  /// </summary>
  internal static void _cexit() { }

  internal static int _atexit_m(delegate*<void> function) { return 0; }

  internal static void adjp() { }
}
