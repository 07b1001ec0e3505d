// Stands in for the native helpers of part 116's Module1 that the decompiled half declares or calls
// but does not define: the native string (a zero-terminated UTF-16 buffer on the process heap),
// native memory release, and the per-table cache calls of the native repository proxy (kept in
// ASRepositoryProxyMan's cache registry).
using System;
using System.Runtime.InteropServices;

/// <summary>The native string: one pointer to a zero-terminated UTF-16 buffer (null when empty).</summary>
internal unsafe struct AstString
{
  internal char* chars;
}

internal partial class Module1
{
  internal static partial void DropTableCache(ASRepositoryProxyMan.eTables table, int cacheIdx) { ASRepositoryProxyMan.dropCache(table, cacheIdx); }

  internal static partial void InvalidateTable(ASRepositoryProxyMan.eTables table, int cacheIdx) { ASRepositoryProxyMan.dropCache(table, cacheIdx); }

  internal static partial void InvalidateTableCache(ASRepositoryProxyMan.eTables table, int cacheIdx) { ASRepositoryProxyMan.dropCache(table, cacheIdx); }

  internal static partial void RefreshTableCache(ASRepositoryProxyMan.eTables table, int cacheIdx) { ASRepositoryProxyMan.dropCache(table, cacheIdx); }
}

internal partial class Module1
{
  static unsafe char* CopyChars(char* source)
  {
    if (source == null) return null;
    int n = 0;
    while (source[n] != '\0') n++;
    char* copy = (char*)Marshal.AllocHGlobal((n + 1) * sizeof(char));
    for (int i = 0; i <= n; i++) copy[i] = source[i];
    return copy;
  }

  static unsafe AstString* SetChars(AstString* target, char* source)
  {
    char* copy = CopyChars(source);
    if (target->chars != null) Marshal.FreeHGlobal((IntPtr)target->chars);
    target->chars = copy;
    return target;
  }

  internal static unsafe partial AstString* AssignString(AstString* target, AstString* source) { return SetChars(target, source == null ? null : source->chars); }

  internal static unsafe partial AstString* AssignString(AstString* target, char* source) { return SetChars(target, source); }

  internal static unsafe partial AstString* bala(AstString* target, AstString* source) { return AssignString(target, source); }

  internal static unsafe partial AstString* bala(AstString* target, char* source) { return AssignString(target, source); }

  internal static unsafe partial void bakz(byte** array) { FreeArray(array); }

  /// <summary>Frees the block that the slot points at and clears the slot.</summary>
  internal static unsafe partial void FreeArray(byte** array)
  {
    if (array != null && *array != null)
    {
      Marshal.FreeHGlobal((IntPtr)(*array));
      *array = null;
    }
  }

  internal static unsafe partial void delete(void* pointer, ulong size)
  {
    if (pointer != null) Marshal.FreeHGlobal((IntPtr)pointer);
  }

}
