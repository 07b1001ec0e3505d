// Stands in for the native members of part 038's Module1 that the decompiled file names but does not
// hold: the CRT start/exit state and callbacks, the module lock handle, the standard-library helpers
// (range moves and destroys, large allocations, owned-pointer and path destructors, the path
// parsing pieces, the length error). Plainest bodies: no native engine is here.
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
  // CRT start/exit state.
  internal static __scrt_native_startup_state __scrt_current_native_startup_state;
  internal static uint __scrt_native_dllmain_reason = uint.MaxValue;
  internal static bool akc, ake, akh, akk;
  internal static int moduleLoadCount;
  internal static delegate*<void>* __onexitbegin_m;
  internal static delegate*<void>* __onexitend_m;
  internal static ulong __exit_list_size_m;

  internal static bool bbe() { return false; }
  internal static bool bbf() { return false; }
  internal static void bbi() { }
  internal static void bbw(CrtImplementationDetails.LanguageSupport* s) { }
  internal static void bbz() { }
  internal static void _app_exit_callback() { }
  internal static void _exit_callback() { }

  // The module lock: a GCHandle to the lock object, kept in LockHandle.
  internal static void AllocLockHandle(object value)
  {
    LockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
  }

  internal static object GetLockObject()
  {
    return LockHandle == null ? null : GCHandle.FromIntPtr(new IntPtr(LockHandle)).Target;
  }

  internal static void FreeLockHandle()
  {
    if (LockHandle == null) return;
    GCHandle.FromIntPtr(new IntPtr(LockHandle)).Free();
    LockHandle = null;
  }

  internal static void __ehvec_dtor(void* ptr, ulong size, ulong count, delegate*<void*, void> destructor)
  {
    for (ulong i = count; i > 0; i--) destructor((byte*)ptr + (i - 1) * size);
  }

  // Standard-library helpers.
  internal static void ThrowLengthError() { throw new InvalidOperationException("vector too long"); }

  internal static void* AllocateLarge(ulong size) { return Marshal.AllocHGlobal(new IntPtr((long)size)).ToPointer(); }

  static T* MoveRange<T>(T* first, T* last, T* dest) where T : unmanaged
  {
    long bytes = (long)((byte*)last - (byte*)first);
    Buffer.MemoryCopy(first, dest, bytes, bytes);
    return (T*)((byte*)dest + bytes);
  }

  internal static WSM.ObjectHistoryID* MoveHistoryIDRange(WSM.ObjectHistoryID* f, WSM.ObjectHistoryID* l, WSM.ObjectHistoryID* d, std.hp* a) { return MoveRange(f, l, d); }
  internal static std.kj* MoveSurfaceIDRange(std.kj* f, std.kj* l, std.kj* d, std.jm* a) { return MoveRange(f, l, d); }
  internal static WSM.Color* MoveColorRange(WSM.Color* f, WSM.Color* l, WSM.Color* d, std.jo* a) { return MoveRange(f, l, d); }
  internal static std.ht* MovePathRange(std.ht* f, std.ht* l, std.ht* d, std.jr* a) { return MoveRange(f, l, d); }
  internal static WSM.Point3d* MovePointRange(WSM.Point3d* f, WSM.Point3d* l, WSM.Point3d* d, std.jt* a) { return MoveRange(f, l, d); }

  // Destroys of ranges, paths and owned pointers: the stand-in structs hold nothing to release.
  internal static void DestroyPathRange(std.ht* first, std.ht* last) { }
  internal static void DestroySurfaceIDRange(std.kj* first, std.kj* last) { }
  internal static void PathDestructor(std.ht* s) { }
  internal static void PathDestructor(ulong p) { }
  internal static void art(ulong p) { }
  internal static void arz(ulong p) { }
  internal static void asd(ulong p) { }
  internal static void asl(ulong p) { }
  internal static void asp(ulong p) { }
  internal static void AssignString(std.et* s, std.et* other) { }

  // Path parsing: the end of the root name (a drive letter and colon), then the first character
  // after it that the predicate rejects.
  internal static delegate*<char, bool> IsSlashPredicate = &IsSlash;

  static bool IsSlash(char c) { return c == '\\' || c == '/'; }

  internal static char* FindRootNameEnd(char* first, char* last)
  {
    return last - first >= 2 && char.IsLetter(first[0]) && first[1] == ':' ? first + 2 : first;
  }

  internal static char* FindIfNot(char* first, char* last, delegate*<char, bool> pred)
  {
    while (first != last && pred(*first)) first++;
    return first;
  }
}
