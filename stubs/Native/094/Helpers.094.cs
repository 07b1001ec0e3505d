// Stands in for the native helpers of part 094 that its Module1, NativeModule and weak references
// call and that the native module holds: construction of native objects (a block this stand-in
// allocates), their destruction and discarding (freed at once: the stand-in has no discard service),
// the weak links of proxies to native objects (the stand-in's weak links point at nothing), the
// wrappers that turn a native pointer into its proxy, and a few computations.
using System;
using System.Runtime.InteropServices;

internal static unsafe partial class Module1
{
  const ulong NativeBlockSize = 16UL;

  static void* newNative() => allocate(NativeBlockSize);

  // Constructors of native objects: a new block (the arguments are the values the native object would keep).
  internal static ImagePlacementOptions* lfr(params object[] args) => (ImagePlacementOptions*) newNative();
  internal static ProjectPosition* llo(params object[] args) => (ProjectPosition*) newNative();
  internal static SchedulableField* lmj(params object[] args) => (SchedulableField*) newNative();
  internal static ScheduleFilter* lna(params object[] args) => (ScheduleFilter*) newNative();
  internal static ScheduleSortGroupField* lnw(params object[] args) => (ScheduleSortGroupField*) newNative();
  internal static void* lee(params object[] args) => newNative();
  internal static void* lhe(params object[] args) => newNative();
  internal static void* lkl(params object[] args) => newNative();
  internal static void* llb(params object[] args) => newNative();
  internal static void* llq(params object[] args) => newNative();
  internal static void* lol(params object[] args) => newNative();
  internal static void* low(params object[] args) => newNative();

  // Destructors of native objects: the stand-in's blocks hold nothing to destroy.
  internal static void ojq(void* obj) { }
  internal static void oqe(void* obj) => delete(obj, 0UL);
  internal static void oqg(void* obj) => delete(obj, 0UL);
  internal static void orl(void* obj) => delete(obj, 0UL);
  internal static void orz(void* obj) => delete(obj, 0UL);
  internal static void opk(void* obj) => delete(obj, 0UL);
  internal static void opm(void* obj) => delete(obj, 0UL);
  internal static void opq(void* obj) => delete(obj, 0UL);
  internal static void orm(void* obj) { }
  internal static void orn(void* obj) { }
  internal static void oro(void* obj) { }
  internal static void oru(void* obj) { }
  internal static void own(void* obj) { }
  internal static void ozx(void* obj) { }
  internal static void pbx(void* obj) { }
  internal static void peh(void* obj) { }
  internal static void pin(void* obj) { }
  internal static void pjp(void* obj) { }
  internal static void png(void* obj) { }
  internal static void pvz(void* obj) { }
  internal static void qbn(void* obj) { }
  internal static void qhh(void* obj) { }
  internal static void qhi(void* obj) { }
  internal static void ooo(void* obj) { }
  internal static void oor(void* obj) { }
  internal static void oov(void* obj) { }
  internal static void DimensionEqualityLabelFormattingDestructor(void* obj) { }
  internal static void ExternalDataManagerCommandDestructor(ExternalDataManagerCommand* obj) => NativeModule.destroyExternalDataManagerCommand(obj);
  internal static void ExternalDataManagerUtilsDestructor(void* obj) { }
  internal static void ImageTypeOptionsDestructor(void* obj) { }
  internal static void PlaneDestructor(void* obj) { }
  internal static void ScheduleHeightsOnSheetDestructor(void* obj) { }
  internal static void FreeDimensionEqualityLabelFormatting(void* obj) => delete(obj, 0UL);
  internal static void FreePlane(void* obj) => delete(obj, 0UL);

  // Discarding into the hospice: the stand-in has no discard service (qie is null, qid is true).
  internal static AutoDiscardBase* qie() => AutoDiscardBase.getInstance();
  internal static DiscardedObjectsHospice* oon(AutoDiscardBase* discard) => DiscardedObjectsHospice.getHospice(discard);
  internal static bool qid() => true;
  internal static void mpg(DiscardedObjectsHospice* hospice, void* obj) => delete(obj, 0UL);
  internal static void mpx(DiscardedObjectsHospice* hospice, void* obj) => delete(obj, 0UL);
  internal static void mqa(DiscardedObjectsHospice* hospice, void* obj) => delete(obj, 0UL);
  internal static void mqq(DiscardedObjectsHospice* hospice, void* obj) => delete(obj, 0UL);
  internal static void mrl(DiscardedObjectsHospice* hospice, void* obj) => delete(obj, 0UL);

  // Weak links.
  internal static void kib(void* weakPtr, uint flags) { }
  internal static void* lza(void* weakPtr, uint flags) => weakPtr;
  internal static void lzg(void* weakPtr, uint flags) { }
  internal static void lzh(void* weakPtr, uint flags) { }
  internal static void* ofn(ProxyLink* link) => NativeModule.getLinkedObject(link);
  internal static void validateManagedInstance(void* weakPtr) => NativeModule.validateManagedInstance(weakPtr);
  internal static void validateNativeInstance(void* obj) => NativeModule.validateNativeInstance(obj);

  // Computations.
  /// <summary>The time zone of a place, in hours from UTC: the nearest whole hour east of Greenwich.</summary>
  internal static double oly(double latitude, double longitude) => Math.Round(longitude * 12.0 / Math.PI);
  /// <summary>Whether a dimension's text can be moved: the stand-in's native dimension is a bare block, so no.</summary>
  internal static bool oiq(Dimension* dimension) => false;
  internal static bool olw(SchedulableField* first, SchedulableField* second) => first == second;
  internal static int olx(SchedulableField* field) => ((IntPtr) field).GetHashCode();
  /// <summary>The value of a native element id: the stand-in keeps it in the id's first eight bytes.</summary>
  internal static long qiz(ElementId* id) => id == null ? -1L : *(long*) id;
  /// <summary>The characters of a native string: the stand-in's native strings are empty.</summary>
  internal static char* ojt(AString* str) => (char*) s_empty;
  static readonly IntPtr s_empty = Marshal.AllocHGlobal(2);
  internal static void odh(void* to, ulong toSize, void* from, ulong count) => Buffer.MemoryCopy(from, to, (long) toSize, (long) count);
  internal static void EnterCriticalSection(_RTL_CRITICAL_SECTION* cs) { }
  internal static void LeaveCriticalSection(_RTL_CRITICAL_SECTION* cs) { }
  internal static void ProcessNativeViewsAB(std.NativeViewA* a, NativeViewB* b) { }
  internal static void ProcessNativeViewsCD(std.NativeViewC* c, NativeViewD* d) { }
  internal static void ProcessNativeViewsEF(std.NativeViewE* e, NativeViewF* f) { }
  internal static void ReleaseNativeBridgeCore(std.NativeBridgeCore* h) { }

  internal static void ReleaseExternalDataManagerCommandCore(ExternalDataManagerCommand* nativeObj, ref Autodesk.Revit.Proxy.UI.ExternalDataManagerCommandProxy managedObj)
  {
    managedObj = null;
  }

  internal static void SyncDimensionEqualityLabelFormattingCore(DimensionEqualityLabelFormatting* nativeObj, ref Autodesk.Revit.Proxy.DB.DimensionEqualityLabelFormattingProxy managedObj)
  {
  }

  internal static void kws(FolderItemInfo* nativeObj, ref Autodesk.Revit.Proxy.DB.FolderItemInfoProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.FolderItemInfoProxy(nativeObj, false);
  }
}

internal static unsafe partial class NativeModule
{
  static void* newNative() => Module1.allocate(16UL);

  internal static DimensionEqualityLabelFormatting* createDimensionEqualityLabelFormatting(params object[] args) => (DimensionEqualityLabelFormatting*) newNative();
  internal static OrdinateDimSetting* createOrdinateDimSetting() => (OrdinateDimSetting*) newNative();
  internal static ViewScheduleExportOptions* createViewScheduleExportOptions(params object[] args) => (ViewScheduleExportOptions*) newNative();
  internal static void* createElementIntersectsElementFilter(params object[] args) => newNative();
  internal static void* createElementIntersectsSolidFilter(params object[] args) => newNative();

  internal static void destroyDimensionEqualityLabelFormatting(void* obj) { }
  internal static void destroyLeader(void* obj) { }
  internal static void destroyOrdinateDimSetting(void* obj) { }
  internal static void destroyScheduleHeightsOnSheet(void* obj) { }
  internal static void destroyScheduleSchema(void* obj) { }
  internal static void destroyViewScheduleExportOptions(void* obj) { }
  internal static void freeDimensionEqualityLabelFormatting(void* obj) => Module1.delete(obj, 0UL);
  internal static void freeLeader(void* obj) => Module1.delete(obj, 0UL);
  internal static void freeOrdinateDimSetting(void* obj) => Module1.delete(obj, 0UL);
  internal static void freeScheduleSchema(void* obj) => Module1.delete(obj, 0UL);
  internal static void discardDimensionEqualityLabelFormatting(DiscardedObjectsHospice* hospice, void* obj) => Module1.delete(obj, 0UL);
  internal static void discardLeader(DiscardedObjectsHospice* hospice, void* obj) => Module1.delete(obj, 0UL);
  internal static void discardOrdinateDimSetting(DiscardedObjectsHospice* hospice, void* obj) => Module1.delete(obj, 0UL);
  internal static void discardScheduleHeightsOnSheet(DiscardedObjectsHospice* hospice, void* obj) => Module1.delete(obj, 0UL);
  internal static void discardScheduleSchema(DiscardedObjectsHospice* hospice, void* obj) => Module1.delete(obj, 0UL);
  internal static void discardViewScheduleExportOptions(DiscardedObjectsHospice* hospice, void* obj) => Module1.delete(obj, 0UL);
  internal static void deleteLeaderWeakPtr(void* weakPtr, uint flags) { }
  internal static void deleteScheduleSchemaWeakPtr(void* weakPtr, uint flags) { }
}

namespace Autodesk.Revit
{
  // The weak links of the proxies: the stand-in's point at nothing, so a proxy is valid only while it owns its object.
  internal unsafe partial class WeakScheduleSchemaReference
  {
    internal bool isValid() => m_weakPtr != null && getValidPtr() != null;
  }

  internal unsafe partial class WeakLeaderReference
  {
    internal global::Leader* getValidPtr() => (global::Leader*) NativeModule.getLinkedObject((ProxyLink*) m_weakPtr);
    internal bool isValid() => m_weakPtr != null && getValidPtr() != null;
  }

  internal partial class WeakPointerHandle
  {
    internal unsafe bool isValid() => m_weakPtr != null && getValidPtr() != null;
  }

  internal unsafe partial class NativeWeakReference
  {
    internal global::PointLocationOnCurve* getValidPtr() => (global::PointLocationOnCurve*) NativeModule.getLinkedObject((ProxyLink*) m_weakPtr);
    internal bool isValid() => m_weakPtr != null && getValidPtr() != null;
  }

  internal partial class LightDistributionWeakRef
  {
    internal unsafe global::LightDistribution* getValidPtr() => (global::LightDistribution*) NativeModule.getLinkedObject((ProxyLink*) m_weakPtr);
    internal unsafe bool isValid() => m_weakPtr != null && getValidPtr() != null;
  }

  internal partial class InitialIntensityWeakRef
  {
    internal unsafe global::InitialIntensity* getValidPtr() => (global::InitialIntensity*) NativeModule.getLinkedObject((ProxyLink*) m_weakPtr);
    internal unsafe bool isValid() => m_weakPtr != null && getValidPtr() != null;
  }

  /// <summary>The weak link of a ScheduleHeightsOnSheet proxy to its native object.</summary>
  internal unsafe class WeakScheduleHeightsOnSheetReference : IDisposable
  {
    private NativeWeakPointer* m_weakPtr;
    internal global::ScheduleHeightsOnSheet* getValidPtr() => (global::ScheduleHeightsOnSheet*) NativeModule.getLinkedObject((ProxyLink*) m_weakPtr);
    internal bool isValid() => m_weakPtr != null && getValidPtr() != null;

    public void Dispose()
    {
      m_weakPtr = null;
    }
  }
}
