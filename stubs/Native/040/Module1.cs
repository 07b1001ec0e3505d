// Stands in for the native helpers of part 040's Module1 that the decompiled half calls but does
// not define: native memory (new/delete/memmove, over the process heap), the proxy links to
// referenceable native objects, object validation, the destructors and the discarded-objects
// hospice (no-ops: no native object is ever built), the native object factories (zeroed blocks of
// the size the proxies free), and the converters between native values and managed proxies.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.Services;

internal unsafe partial class Module1
{
  static char* s_emptyChars;

  internal static void* @new(ulong size)
  {
    void* block = (void*)Marshal.AllocHGlobal((IntPtr)(long)size);
    // Clears each byte of the new block, unlike C++ operator new, which leaves a new block's
    // contents unset; GetAStringChars gets its empty, NUL-ended text and the Create factories get
    // their zeroed objects from this loop.
    for (ulong i = 0; i < size; i++) ((byte*)block)[i] = 0;
    return block;
  }

  internal static void delete(void* block, ulong size)
  {
    FreeMemory(block);
  }

  internal static void DeleteObject(void* block)
  {
    FreeMemory(block);
  }

  internal static void FreeMemory(void* block)
  {
    if (block != null)
    {
      Marshal.FreeHGlobal((IntPtr)block);
    }
  }

  internal static void memmove(void* toObj, void* fromObj, ulong count)
  {
    Buffer.MemoryCopy(fromObj, toObj, count, count);
  }

  internal static void validateManagedInstance(void* link)
  {
    if (link == null)
    {
      throw new InvalidOperationException("The managed object is not valid.");
    }
  }

  internal static void validateNativeInstance(void* target)
  {
    if (target == null)
    {
      throw new InvalidOperationException("The native object is not valid.");
    }
  }

  internal static ReferenceableClass* AsReferenceable(ReferenceableClass* p)
  {
    return p;
  }

  internal static ReferenceableClass* GetReferenceable(ReferenceableClass* p)
  {
    return p;
  }

  internal static void ConstructProxyLink(ProxyLink* link, ReferenceableClass* target)
  {
    *(ReferenceableClass**)link = target;
  }

  internal static void DestructProxyLink(ProxyLink* link)
  {
    *(ReferenceableClass**)link = null;
  }

  internal static void* GetProxyLinkTarget(ProxyLink* link)
  {
    return link == null ? null : *(ReferenceableClass**)link;
  }

  internal static void SetProxyLinkTarget(ProxyLink* link, ReferenceableClass* target)
  {
    *(ReferenceableClass**)link = target;
  }

  internal static DiscardedObjectsHospice* DiscardedObjectsHospiceInstance()
  {
    return null;
  }

  internal static DiscardedObjectsHospice* GetHospice(DiscardedObjectsHospice* hospice)
  {
    return hospice;
  }

  internal static bool ManagedObjectKeeperExists()
  {
    return true;
  }

  static void CopyHandle(void* h, void* other)
  {
    *(long*)h = *(long*)other;
  }

  internal static void CopyHandleValue(NativeHandleValue* h, NativeHandleValue* other) { CopyHandle(h, other); }
  internal static void CopyNativeHandleValue(NativeHandleValue* h, NativeHandleValue* other) { CopyHandle(h, other); }
  internal static void CopyAchHandle(ach* h, ach* other) { CopyHandle(h, other); }
  internal static void CopyAceHandle(ace* h, ace* other) { CopyHandle(h, other); }
  internal static void CopyAcdHandle(acd* h, acd* other) { CopyHandle(h, other); }
  internal static void CopyAckHandle(ack* h, ack* other) { CopyHandle(h, other); }
  internal static void CopyAbwHandle(abw* h, abw* other) { CopyHandle(h, other); }
  internal static void CopyRhHandle(rh* h, rh* other) { CopyHandle(h, other); }

  internal static void DestroyFilteredWorksetCollector(FilteredWorksetCollector* p) { }
  internal static void DestroyForgeDataConnection(ForgeDataConnection* p) { }
  internal static void DestroyForgeSchemaClosure(ForgeSchemaClosure* p) { }
  internal static void DestroyParameterSelectionResult(ParameterSelectionResult* p) { }
  internal static void DestroyProjectParameterAccess(ProjectParameterAccess* p) { }
  internal static void DestroyTritonMeshGeometry(TritonMeshGeometry* p) { }
  internal static void DestructProjectParameterAccess(ProjectParameterAccess* p) { }
  internal static void DestructTritonMeshGeometry(TritonMeshGeometry* p) { }
  internal static void DestructParameterSelectionResult(ParameterSelectionResult* p) { }
  internal static void DestructConnectionSettings(ConnectionSettings* p) { }
  internal static void DestructForgeTypeId(ForgeTypeId* p) { }
  internal static void DestructCloudProject(CloudProject* p) { }
  internal static void DestructCloudHub(CloudHub* p) { }
  internal static void DestructFilteredWorksetIterator(FilteredWorksetIterator* p) { }
  internal static void DestructFilteredWorksetIdIterator(FilteredWorksetIdIterator* p) { }
  internal static void DestructAString(AString* p) { }
  internal static void DestroyAdaHandle(std.ada* p) { }
  internal static void DestroyAfvRange(std.afv* first, std.afv* last) { }
  internal static void DestroyAgyRange(std.agy* first, std.agy* last) { }

  internal static void EntrustFilteredWorksetCollector(DiscardedObjectsHospice* hospice, FilteredWorksetCollector* p) { }
  internal static void EntrustForgeDataConnection(DiscardedObjectsHospice* hospice, ForgeDataConnection* p) { }
  internal static void EntrustForgeSchemaClosure(DiscardedObjectsHospice* hospice, ForgeSchemaClosure* p) { }
  internal static void EntrustParameterSelectionResult(DiscardedObjectsHospice* hospice, ParameterSelectionResult* p) { }
  internal static void EntrustProjectParameterAccess(DiscardedObjectsHospice* hospice, ProjectParameterAccess* p) { }
  internal static void EntrustTritonMeshGeometry(DiscardedObjectsHospice* hospice, TritonMeshGeometry* p) { }

  internal static ForgeSchemaClosure* CreateForgeSchemaClosure(string schema, IDictionary<string, string> dependencies, IList<string> bindings, string groupTypeId, bool isInstance, bool isHidden)
  {
    return (ForgeSchemaClosure*)@new(40);
  }

  internal static ParameterSelectionResult* CreateParameterSelectionResult(IList<ForgeSchemaClosureProxy> closureArr)
  {
    return (ParameterSelectionResult*)@new(16);
  }

  internal static ParameterSelectionResult* CreateParameterSelectionResult()
  {
    return (ParameterSelectionResult*)@new(16);
  }

  internal static WorksetKindFilter* CreateWorksetKindFilter(WorksetKindProxy worksetKind, bool inverted)
  {
    return (WorksetKindFilter*)@new(16);
  }

  internal static WorksetKindFilter* CreateWorksetKindFilter(WorksetKindProxy worksetKind)
  {
    return CreateWorksetKindFilter(worksetKind, false);
  }

  internal static char* GetAStringChars(AString* s)
  {
    if (s_emptyChars == null)
    {
      s_emptyChars = (char*)@new(2);
    }
    return s_emptyChars;
  }

  internal static int GetPartitionIdValue(PartitionId* id)
  {
    return *(int*)id;
  }

  internal static void ConvertStringToNative(string managedObj, AString* nativeObj, ManagedProxyToNativeParameter convParam) { }

  internal static void ConvertNativeToGuid(GUIDvalue* nativeObj, ref Guid managedObj)
  {
    managedObj = *(Guid*)nativeObj;
  }

  internal static void ConvertGuidToNative(ref Guid managedObj, GUIDvalue* nativeObj, ManagedProxyToNativeParameter convParam)
  {
    *(Guid*)nativeObj = managedObj;
  }

  internal static void ConvertDocumentToNative(DocumentProxy managedObj, ADocument** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    *nativeObj = null;
  }

  internal static void ConvertWorksetFilterToNative(WorksetFilterProxy managedObj, WorksetFilter** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    *nativeObj = managedObj == null ? null : managedObj.getNativeObjectAsWorksetFilter();
  }

  internal static void ConvertElementFilterToNative(ElementFilterProxy managedObj, ElementFilter** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    *nativeObj = null;
  }

  internal static void ConvertConnectionSettingsToNative(ConnectionSettingsProxy managedObj, ConnectionSettings** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    *nativeObj = null;
  }

  internal static void ConvertElementIdToNative(ElementIdProxy managedObj, ElementId* nativeObj, ManagedProxyToNativeParameter convParam) { }

  internal static void ConvertEntitlementExternalServerToNative(ref IEntitlementExternalServerBase managedObj, abp* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_owner tag) { }

  internal static void ConvertCloudModelUIServerToNative(ref ICloudModelUIServerBase managedObj, abq* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_owner tag) { }

  internal static void ConvertTritonMeshGeometryListToNative(ref IList<TritonMeshGeometryProxy> managedObj, abv* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_arr tag) { }

  internal static void ConvertStringListToNative(ref IList<string> managedObj, abw* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_arr tag) { }

  internal static void ConvertStringDictionaryToNative(ref IDictionary<string, string> managedObj, crs.aby* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_map tag) { }

  internal static void ConvertNativeToStringDictionary(crs.aby* nativeObj, ref IDictionary<string, string> managedObj, _api_proxytype_tag_map tag)
  {
    managedObj = new Dictionary<string, string>();
  }

  internal static void ConvertNativeToWorksetIdSet(crs_impl.abt* nativeObj, ref ICollection<WorksetIdProxy> managedObj, _api_proxytype_tag_set tag)
  {
    managedObj = new List<WorksetIdProxy>();
  }

  internal static void ConvertNativeToWorksetArray(abu* nativeObj, ref IList<WorksetProxy> managedObj, _api_proxytype_tag_arr tag)
  {
    managedObj = new List<WorksetProxy>();
  }

  internal static void ConvertNativeToEntitlementExternalServer(IEntitlementExternalServer* nativeObj, ref IEntitlementExternalServerBase managedObj) { managedObj = null; }
  internal static void ConvertNativeToCloudModelUIServer(ICloudModelUIServer* nativeObj, ref ICloudModelUIServerBase managedObj) { managedObj = null; }
  internal static void ConvertNativeToWorkset(PartitionInterface* nativeObj, ref WorksetProxy managedObj) { managedObj = null; }
  internal static void ConvertNativeToFilteredWorksetIdIterator(FilteredWorksetIdIterator* nativeObj, ref FilteredWorksetIdIteratorProxy managedObj) { managedObj = null; }
  internal static void ConvertNativeToFilteredWorksetIterator(FilteredWorksetIterator* nativeObj, ref FilteredWorksetIteratorProxy managedObj) { managedObj = null; }
  internal static void ConvertNativeToElementFilter(ElementFilter* nativeObj, ref ElementFilterProxy managedObj) { managedObj = null; }
  internal static void ConvertNativeToConnectionSettings(ConnectionSettings* nativeObj, ref ConnectionSettingsProxy managedObj) { managedObj = null; }
}
