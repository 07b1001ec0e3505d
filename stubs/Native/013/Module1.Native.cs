// Stands in for the native members of part 013's Module1 that the decompiled file names but does not
// hold: the CRT start/exit state and callbacks, the module's fiber-value handle, the standard-library
// helpers (large allocations, length errors, tree/list/vector heads, destroys, copies, finds), and
// the device-material constructor and channel setter of the engine's renderer. Plainest bodies: no
// native engine is here.
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
  // CRT start/exit state.
  internal static __scrt_native_startup_state __scrt_current_native_startup_state;
  internal static uint __scrt_native_dllmain_reason = uint.MaxValue;
  internal static bool nativeStartupComplete, axs, axv, axy;
  internal static int moduleLoadCount;
  internal static delegate*<void>* __onexitbegin_m;
  internal static delegate*<void>* __onexitend_m;
  internal static ulong __exit_list_size_m;

  internal static bool bzd() { return false; }
  internal static bool bze() { return false; }
  internal static void bzh() { }
  internal static void bzv(CrtImplementationDetails.LanguageSupport* r) { }
  internal static void bzy() { }
  internal static void _app_exit_callback() { }
  internal static void _exit_callback() { }

  internal static void __ehvec_dtor(void* ptr, ulong size, ulong count, delegate*<void*, void> destructor)
  {
    for (ulong i = count; i > 0; i--) destructor((byte*)ptr + (i - 1) * size);
  }

  // The fiber value: a GCHandle to the lock object, kept in fiberCookieValue.
  internal static void StoreFiberValue(object value)
  {
    fiberCookieValue = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
  }

  internal static object ReadFiberValue()
  {
    return fiberCookieValue == null ? null : GCHandle.FromIntPtr(new IntPtr(fiberCookieValue)).Target;
  }

  internal static void ReleaseFiberValue()
  {
    if (fiberCookieValue == null) return;
    GCHandle.FromIntPtr(new IntPtr(fiberCookieValue)).Free();
    fiberCookieValue = null;
  }

  // Standard-library helpers.
  internal static void ThrowLengthError() { throw new InvalidOperationException("string too long"); }

  internal static void* AllocateLarge(ulong size) { return Marshal.AllocHGlobal(new IntPtr((long)size)).ToPointer(); }

  // Heads of an empty tree, list and vector: no node yet.
  internal static lj* CreateTreeHead(ky* r) { return null; }
  internal static void* CreateListHead(la* r) { return null; }
  internal static lh* bnc(lc* r) { return null; }

  // Destroys: the stand-in structs hold nothing to release.
  internal static void bjo(kx* r, ky* a) { }
  internal static void bjp(kw* r, la* a) { }
  internal static void bkw(LayoutBlock40A* p, uint flags) { }
  internal static void bmw(lb* r, lc* a) { }
  internal static void bnm(StdBlockA* r) { }
  internal static void bpd(StdBlockC* r) { }
  internal static void bvn(StdBlockB* r) { }
  internal static void byd(jz* r) { }

  // A vector copy keeps the target as it is; a value copied in lands at the given place.
  internal static void byi(jz* r, jz* right, jz._Copy_tag tag) { }
  internal static lh* byt(lc* r, long where, ln* value) { return (lh*)where; }

  // A tree iterator stays where it is; a find answers the head (not found).
  internal static void AdvanceTreeNode(ns* r) { }
  internal static void* FindTreeNodeByKey(kh* r, int* key) { return (void*)*(long*)r; }

  // The renderer's device material: constructed in place, a channel set on it does nothing here.
  internal static NavisworksDeviceMaterial* ConstructDeviceMaterial(NavisworksDeviceMaterial* p, bool owned) { return p; }
  internal static void SetMaterialChannelValue(NavisworksDeviceMaterial* material, double value) { }
}
