// Stands in for the native helpers of part 100 that its Module1 halves, proxies and weak links call
// but do not define: native memory (over the process heap), the proxy links to referenceable
// native objects, object validation, destructors and the discarded-objects hospice (no-ops: no
// native object is ever built here), the native object factories (zeroed blocks of the size the
// proxies free), and MiscFunctions with its per-type delete helpers.
using System;
using System.Runtime.InteropServices;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.Structure;

internal unsafe partial struct DiscardedObjectsHospice
{
  /// <summary>
  /// Always null here, and DiscardNativeObject and the discard helpers do nothing. No discarded
  /// native object is kept for later release, as the hospice it imitates would do.
  /// </summary>
  internal static DiscardedObjectsHospice* get()
  {
    return null;
  }

  internal static DiscardedObjectsHospice* GetDiscardedObjectsHospice(DiscardedObjectsHospice* holder)
  {
    return holder;
  }

  internal void DiscardNativeObject(void* nativeObject)
  {
  }
}

internal static unsafe class NativeHeap
{
  internal static void* Allocate(ulong size)
  {
    void* block = (void*)Marshal.AllocHGlobal((IntPtr)(long)size);
    for (ulong i = 0; i < size; i++)
    {
      ((byte*)block)[i] = 0;
    }
    return block;
  }

  internal static void Free(void* block)
  {
    if (block != null)
    {
      Marshal.FreeHGlobal((IntPtr)block);
    }
  }

  internal static void Validate(void* pointer, string what)
  {
    if (pointer == null)
    {
      throw new InvalidOperationException("The " + what + " object is not valid.");
    }
  }

  internal static void* GetLink(void* link)
  {
    return link == null ? null : *(void**)link;
  }
}

internal unsafe partial class Module1
{
  static char* s_emptyChars;

  internal static void* @new(ulong size) { return NativeHeap.Allocate(size); }
  internal static void delete(void* block, ulong size) { NativeHeap.Free(block); }
  internal static void freeMemory(void* block) { NativeHeap.Free(block); }
  internal static void validateManagedInstance(void* link) { NativeHeap.Validate(link, "managed"); }
  internal static void validateNativeInstance(void* target) { NativeHeap.Validate(target, "native"); }
  internal static void* getProxyLinkTarget(ProxyLink* link) { return NativeHeap.GetLink(link); }
  internal static void setProxyLinkTarget(ProxyLink* link, ReferenceableClass* target) { *(ReferenceableClass**)link = target; }
  internal static ReferenceableClass* feedWeakPtr(ReferenceableClass* target) { return target; }

  static void deleteLink(void* link, uint flags)
  {
    if ((flags & 1u) != 0u)
    {
      NativeHeap.Free(link);
    }
  }

  internal static void deleteCodeCheckingWeakPointer(NativeCodeCheckingWeakPointer* p, uint flags) { deleteLink(p, flags); }
  internal static void deleteConnectionTypeChangedWeakPointer(NativeConnectionTypeChangedWeakPointer* p, uint flags) { deleteLink(p, flags); }
  internal static void deleteExtElemRegistryWeakPointer(NativeExtElemRegistryWeakPointer* p, uint flags) { deleteLink(p, flags); }
  internal static void deleteFramingProfileWeakPointer(NativeFramingProfileWeakPointer* p, uint flags) { deleteLink(p, flags); }
  internal static void deleteExtElemSectionWeakPointer(NativeExtElemSectionWeakPointer* p, uint flags) { deleteLink(p, flags); }
  internal static void deleteStructuralConnectionTypeInfoWeakPointer(NativeStructuralConnectionTypeInfoWeakPointer* p, uint flags) { deleteLink(p, flags); }

  internal static void* getHospiceHolder() { return DiscardedObjectsHospice.get(); }
  internal static DiscardedObjectsHospice* getDiscardedObjectsHospice(void* holder) { return (DiscardedObjectsHospice*)holder; }
  internal static bool canReleaseOnFinalizerThread() { return true; }

  internal static void destructCodeCheckingParameterServiceData(CodeCheckingParameterServiceData* p) { }
  internal static void destructConnectionInputPointInfo(ConnectionInputPointInfo* p) { }
  internal static void destructConnectionTypeChangedServiceData(ConnectionTypeChangedServiceData* p) { }
  internal static void destructExtElemChangeBeamSectionRegistry(ExtElemChangeBeamSectionRegistry* p) { }
  internal static void destructStructuralConnectionTypeInfoData(StructuralConnectionTypeInfoData* p) { }
  internal static void deleteConnectionInputPoint(ConnectionInputPoint* p) { NativeHeap.Free(p); }

  internal static void discardCodeCheckingParameterServiceData(DiscardedObjectsHospice* hospice, CodeCheckingParameterServiceData* p) { }
  internal static void discardConnectionInputPointInfo(DiscardedObjectsHospice* hospice, ConnectionInputPointInfo* p) { }
  internal static void discardConnectionInputPoint(DiscardedObjectsHospice* hospice, ConnectionInputPoint* p) { }
  internal static void discardConnectionTypeChangedServiceData(DiscardedObjectsHospice* hospice, ConnectionTypeChangedServiceData* p) { }
  internal static void discardExtElemChangeBeamSectionRegistry(DiscardedObjectsHospice* hospice, ExtElemChangeBeamSectionRegistry* p) { }
  internal static void discardStructuralConnectionTypeInfoData(DiscardedObjectsHospice* hospice, StructuralConnectionTypeInfoData* p) { }

  internal static ConnectionInputPointInfo* createConnectionInputPointInfo() { return (ConnectionInputPointInfo*)NativeHeap.Allocate(24); }
  /// <summary>
  /// Ignores all three arguments and returns the same zeroed 24-byte block as the overload above.
  /// The two XYZ overloads below likewise ignore their point and Guid.
  /// </summary>
  internal static ConnectionInputPointInfo* createConnectionInputPointInfo(string ptSelectionText, int inputMemberIndex, string restrictionType) { return createConnectionInputPointInfo(); }
  internal static ConnectionInputPoint* createConnectionInputPoint() { return (ConnectionInputPoint*)NativeHeap.Allocate(48); }
  internal static ConnectionInputPoint* createConnectionInputPoint(XYZProxy pt) { return createConnectionInputPoint(); }
  internal static ConnectionInputPoint* createConnectionInputPoint(XYZProxy pt, Guid uid) { return createConnectionInputPoint(); }

  /// <summary>
  /// Ignores s and returns one shared, zeroed two-byte buffer, allocated on the first call. Every
  /// AString therefore reads as an empty string, rather than its own characters.
  /// </summary>
  internal static char* GetAStringBuffer(AString* s)
  {
    if (s_emptyChars == null)
    {
      s_emptyChars = (char*)NativeHeap.Allocate(2);
    }
    return s_emptyChars;
  }

  internal static void DestroyAueContents(std.AueBase* p, AxcHandle* h) { }
  internal static void DestroyHbContents(std.HbBase* p, IuHandle* h) { }
  internal static void* AllocateNativeBlock(uint count, uint size, uint flags) { return NativeHeap.Allocate((ulong)count * size); }
  internal static void FreeNativeBlock(void* block) { NativeHeap.Free(block); }
  /// <summary>
  /// Compares only the two addresses. Two distinct sequences with equal contents compare unequal,
  /// unlike an element-by-element comparison.
  /// </summary>
  internal static bool SequenceEquals(void* left, void* right) { return left == right; }

  internal static void* AllocateHeap(uint kind, ulong size, void* fill) { return NativeHeap.Allocate(size); }
  internal static void* AllocateHeapDebug(uint kind, ulong size, void* fill, sbyte* fileName, int line) { return NativeHeap.Allocate(size); }
  internal static void FreeHeap(void* block) { NativeHeap.Free(block); }
  internal static void ReleaseLink(ProxyLink* link) { *(void**)link = null; }
  internal static void AssignLink(ProxyLinkHandle* h, ProxyLinkHandle* source) { *(void**)h = *(void**)source; }
  internal static void DestroyLoadComponent(LoadComponent* p) { }
  internal static void DestroyModifyConnectionParametersServiceData(ModifyConnectionParametersServiceData* p) { }
  internal static void DestroyModifyConnectionRangesServiceData(ModifyConnectionRangesServiceData* p) { }
  internal static void DestroySteelElementCell(SteelElementCell* p) { }
  internal static void FreeSteelElementCell(void* block) { NativeHeap.Free(block); }
  internal static void DestroyStructuralConnectionTypeInfoData(StructuralConnectionTypeInfoData* p) { }
  internal static void DestroyStructuralConnectionMatchType(StructuralConnectionMatchType* p) { }
  internal static void DestroyStructuralConnectionsProviderData(StructuralConnectionsProviderData* p) { }
  internal static void DestroyStructuralConnectionsProviderRegistry(StructuralConnectionsProviderRegistry* p) { }
  internal static void DestroyConnectionInputPointInfo(ConnectionInputPointInfo* p) { }
  internal static void FreeConnectionInputPointInfo(void* block) { NativeHeap.Free(block); }

  internal static void CreateStructuralConnectionMatchTypeProxy(StructuralConnectionMatchType* nativeObj, ref StructuralConnectionMatchTypeProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new StructuralConnectionMatchTypeProxy(nativeObj, false);
  }
}

internal static unsafe class MiscFunctions
{
  internal static void* @new(ulong size) { return NativeHeap.Allocate(size); }
  internal static void delete(void* block, ulong size) { NativeHeap.Free(block); }
  internal static void delete_ForSteelElementCell(SteelElementCell* p) { NativeHeap.Free(p); }
  internal static bool CheckIsRevitClientOrIsNotRevitAppExitingInProcess() { return true; }
  internal static ReferenceableClass* asReferenceable(ReferenceableClass* p) { return p; }
  internal static void SetLinkedObject(ProxyLink* link, ReferenceableClass* target) { *(ReferenceableClass**)link = target; }
  internal static void* getLinkedObject(ProxyLink* link) { return NativeHeap.GetLink(link); }
  internal static void validateManagedInstance(void* link) { NativeHeap.Validate(link, "managed"); }
  internal static void validateNativeInstance(void* target) { NativeHeap.Validate(target, "native"); }
  internal static void* deleteWeakPointer(void* link, uint flags) { if ((flags & 1u) != 0u) NativeHeap.Free(link); return link; }
  internal static LoadComponent* new_LoadComponent(ElementIdProxy loadCaseOrCombinationId, double factor) { return (LoadComponent*)NativeHeap.Allocate(16); }
}

internal static unsafe class MiscFunctions_SteelElementCell
{
  internal static void delete_SteelElementCell(SteelElementCell* p) { }
}

internal static unsafe class MiscFunctions_LoadComponent
{
  internal static void delete_LoadComponent(LoadComponent* p) { }
}

internal static unsafe class MiscFunctions_StructuralConnectionsProviderData
{
  internal static void delete_StructuralConnectionsProviderData(StructuralConnectionsProviderData* p) { }
}

internal static unsafe class MiscFunctions_StructuralConnectionsProviderRegistry
{
  internal static void delete_StructuralConnectionsProviderRegistry(StructuralConnectionsProviderRegistry* p) { }
}

internal static unsafe class MiscFunctions_StructuralSectionsServiceData
{
  internal static void delete_StructuralSectionsServiceData(StructuralSectionsServiceData* p) { }
}

namespace Autodesk.Revit.Proxy.DB.Structure
{
  internal partial class IExtElemChangeBeamSectionNativeWrapper
  {
    private unsafe void ReleaseUnmanagedResources(bool disposing)
    {
      // Only drops the pointer. The owned object is neither destroyed nor freed here.
      m_pOwnedObject = null;
    }
  }
}
