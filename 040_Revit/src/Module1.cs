/*
 * Moves Revit database objects between managed proxy classes and native memory. Its routines fall
 * into a few groups. Converters map null and non-null proxies to native pointers and back. Take,
 * Release and Wrap routines manage native pointers stored in eight-byte slots. GCHandle routines
 * store managed objects in those slots. Link routines point a ProxyLink at a referenceable object.
 * Release, Take and Free routines clear their slot to zero, and the Has routines test that same
 * zero value to tell an empty slot from a filled one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Autodesk.Revit.DB.DatabaseLite.i;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.Services;

internal partial class Module1
{
  /// <summary>
  /// Writes the native pointer for a ParameterSelectionResultProxy into *nativeObj. When the proxy
  /// is null, convParam decides the outcome. If convParam is null, the method returns without
  /// writing, so *nativeObj keeps its old value. Option AsNONE writes null. Any other option throws
  /// ArgumentNullExceptionProxy, naming convParam.ArgName. A non-null proxy hands over its native
  /// object.
  /// </summary>
  internal static unsafe void ConvertParameterSelectionResultToNative(Autodesk.Revit.Proxy.DB.ParameterSelectionResultProxy managedObj, ParameterSelectionResult** nativeObj, Autodesk.Revit.Proxy.Services.ManagedProxyToNativeParameter convParam)
  {
    if (managedObj == null)
    {
      if (convParam != null)
      {
        if (convParam.Option == Autodesk.Revit.Proxy.Services.ManagedProxyToNativeOption.AsNONE)
        {
          *nativeObj = null;
        }
        else
        {
          throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Revit\\PersistenceDBAPI\\inc\\APIParameterSelectionResultProxyTypeConverter.h", 70, "APIParameterSelectionResultProxyTypeConverter::ManagedToNative") ,convParam.ArgName, convParam.ToString());
        }
      }

      return;
    }
    *nativeObj = managedObj.getNativeObjectAsParameterSelectionResult();
  }

  /// <summary>
  /// Wraps a native ProjectParameterAccess in a new proxy, passing false as the second constructor
  /// argument. A null pointer yields a null proxy rather than an empty wrapper.
  /// </summary>
  internal static unsafe void ConvertNativeToProjectParameterAccessProxy(ProjectParameterAccess* nativeObj, ref Autodesk.Revit.Proxy.DB.ProjectParameterAccessProxy managedObj)
  {
    if (nativeObj == null)
    {
      managedObj = null;
    }
    else
    {
      managedObj = new Autodesk.Revit.Proxy.DB.ProjectParameterAccessProxy(nativeObj,false);
    }
  }

  /// <summary>
  /// Follows the same null rules as ConvertParameterSelectionResultToNative: a null convParam
  /// leaves *nativeObj untouched, AsNONE writes null, and any other option throws with the argument
  /// name.
  /// </summary>
  internal static unsafe void ConvertProjectParameterAccessProxyToNative(Autodesk.Revit.Proxy.DB.ProjectParameterAccessProxy managedObj, ProjectParameterAccess** nativeObj, Autodesk.Revit.Proxy.Services.ManagedProxyToNativeParameter convParam)
  {
    if (managedObj == null)
    {
      if (convParam != null)
      {
        if (convParam.Option == Autodesk.Revit.Proxy.Services.ManagedProxyToNativeOption.AsNONE)
        {
          *nativeObj = null;
        }
        else
        {
          throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Revit\\PersistenceDBAPI\\inc\\APIProjectParameterAccessProxyTypeConverter.h", 75, "APIProjectParameterAccessProxyTypeConverter::ManagedToNative") ,convParam.ArgName, convParam.ToString());
        }
      }

      return;
    }
    *nativeObj = managedObj.getNativeObjectAsProjectParameterAccess();
  }

  /// <summary>
  /// Always runs the destructor, but frees the memory only when bit 1 of flags is set. With flags 0
  /// the object is destroyed in place and its storage is kept; with flags 1 it is also released.
  /// The same pointer is returned either way.
  /// </summary>
  internal static unsafe void* DeleteParameterSelectionResult(ParameterSelectionResult* h, uint flags)
  {
    DestructParameterSelectionResult(h);
    if ((flags & 1u) != 0u)
    {
      delete(h, 16ul);
    }
    return h;
  }

  /// <summary>
  /// Clears the first eight bytes at h and returns h unchanged, so the slot reads as empty
  /// afterwards.
  /// </summary>
  internal static unsafe acg* ResetNativeHandleAcg(acg* h)
  {
    *(long*)h = 0L;
    return h;
  }

  internal static void CreateExternalParameterServerBridge()
  {
    Autodesk.Revit.Proxy.DB.IExternalParameterServerBridgeCreator.create();
  }

  /// <summary>
  /// Runs the bridge creator and returns h untouched. Nothing is written through h.
  /// </summary>
  internal static unsafe IExternalParameterServerBridgeCreatorConstructor* CreateExternalParameterServerBridgeWithConstructor(IExternalParameterServerBridgeCreatorConstructor* h)
  {
    Autodesk.Revit.Proxy.DB.IExternalParameterServerBridgeCreator.create();
    return h;
  }

  internal static unsafe ach* ResetNativeHandleAch(ach* h)
  {
    *(long*)h = 0L;
    return h;
  }

  internal static void CreateModelAccessValidationServerBridge()
  {
    Autodesk.Revit.Proxy.DB.IModelAccessValidationServerBridgeCreator.create();
  }

  /// <summary>
  /// Runs the validation bridge creator and returns h as passed, without writing to it.
  /// </summary>
  internal static unsafe IModelAccessValidationServerBridgeCreatorConstructor* CreateModelAccessValidationServerBridgeWithConstructor(IModelAccessValidationServerBridgeCreatorConstructor* h)
  {
    Autodesk.Revit.Proxy.DB.IModelAccessValidationServerBridgeCreator.create();
    return h;
  }

  /// <summary>
  /// Checks for null by reference, through the (object) cast, so no overloaded equality on the
  /// proxy type is involved. The rules after that match the other ToNative converters: a null
  /// convParam returns silently, AsNONE writes null, and any other option throws.
  /// </summary>
  internal static unsafe void ConvertInternalDefinitionProxyToNative(Autodesk.Revit.Proxy.DB.InternalDefinitionProxy managedObj, ParamDef** nativeObj, Autodesk.Revit.Proxy.Services.ManagedProxyToNativeParameter convParam)
  {
    if ((object)managedObj == null)
    {
      if (convParam != null)
      {
        if (convParam.Option == Autodesk.Revit.Proxy.Services.ManagedProxyToNativeOption.AsNONE)
        {
          *nativeObj = null;
        }
        else
        {
          throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Revit\\RevitDBAPI\\inc\\APIParamDefProxyTypeConverter.h", 79, "APIParamDefProxyTypeConverter::ManagedToNative") ,convParam.ArgName, convParam.ToString());
        }
      }

      return;
    }
    *nativeObj = managedObj.getNativeObjectAsParamDef();
  }

  /// <summary>
  /// Destroys the object and frees it only when flags bit 1 is set, using the same sized delete as
  /// ReleaseCloudProject uses.
  /// </summary>
  internal static unsafe void* DeleteProjectParameterAccess(ProjectParameterAccess* h, uint flags)
  {
    DestructProjectParameterAccess(h);
    if ((flags & 1u) != 0u)
    {
      delete(h, 56ul);
    }
    return h;
  }

  /// <summary>
  /// Follows the same flag rule as the other Delete routines: destruction always happens, and
  /// freeing happens only for odd flag values.
  /// </summary>
  internal static unsafe void* DeleteTritonMeshGeometry(TritonMeshGeometry* h, uint flags)
  {
    DestructTritonMeshGeometry(h);
    if ((flags & 1u) != 0u)
    {
      delete(h, 56ul);
    }
    return h;
  }

  internal static unsafe rh* ResetNativeHandleRh(rh* h)
  {
    *(long*)h = 0L;
    return h;
  }

  internal static unsafe ack* ResetNativeHandleAck(ack* h)
  {
    *(long*)h = 0L;
    return h;
  }

  /// <summary>
  /// Factory that wraps a native WorksetFilter in a proxy. It passes the caller's owned flag
  /// through unchanged.
  /// </summary>
  internal static unsafe object WorksetFilterProxy_WorksetFilter_Creator(WorksetFilter* pNativeObj, bool owned)
  {
    return new Autodesk.Revit.Proxy.DB.WorksetFilterProxy(pNativeObj, owned);
  }

  /// <summary>
  /// Treats the slot as a GCHandle slot and frees it. The slot is zero afterwards.
  /// </summary>
  internal static unsafe void ReleaseGcHandleAcl(APIUnmanagedBoxes.acl* h)
  {
    FreeGcHandle((acn*)h);
  }

  /// <summary>
  /// Gives h its own new handle to the object behind other. The two slots then hold separate
  /// handles, and each must be released on its own.
  /// </summary>
  internal static unsafe APIUnmanagedBoxes.acl* CopyGcHandleAcl(APIUnmanagedBoxes.acl* h, APIUnmanagedBoxes.acl* other)
  {
    AssignGcHandle((acn*)h, (acn*)other);
    return h;
  }

  /// <summary>
  /// Factory for WorksetKindFilter proxies. Like the WorksetFilter factory, it forwards the owned
  /// flag as given.
  /// </summary>
  internal static unsafe object WorksetKindFilterProxy_WorksetKindFilter_Creator(WorksetKindFilter* pNativeObj, bool owned)
  {
    return new Autodesk.Revit.Proxy.DB.WorksetKindFilterProxy(pNativeObj, owned);
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeGcHandle(acn* h)
  {
    // Rebuilds the GCHandle from the 64-bit value stored in the slot. A slot that is already zero
    // makes FromIntPtr throw, so a handle cannot be freed twice through the same slot.
    GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)h));
    // Frees the handle first and then zeroes the slot, so the stale handle value is not left
    // behind for later reads.
    handle.Free();
    *(long*)h = 0L;
  }

  internal static unsafe acn* AssignGcHandle(acn* h, acn* other)
  {
    // Reads the handle in other only to reach its Target. The handle in other stays allocated and
    // owned by that slot.
    GCHandle source = GCHandle.FromIntPtr(new IntPtr(*(long*)other));
    // Allocates a new normal handle. If other's target is null, the new handle holds null too.
    IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(source.Target));
    *(long*)h = handle.ToInt64();
    return h;
  }

  internal static unsafe APIUnmanagedBoxes.acl* AllocateGcHandleForType(APIUnmanagedBoxes.acl* h, Type type)
  {
    // Keeps the Type object reachable through a normal GCHandle and stores the handle's value in
    // the slot.
    IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(type));
    *(long*)h = handle.ToInt64();
    return h;
  }

  /// <summary>
  /// Clears the destination slot to zero before CopyAchHandle runs, so the copy starts from an
  /// empty value.
  /// </summary>
  internal static unsafe ach* AssignAchHandle(ach* h, ach* other)
  {
    *(long*)h = 0L;
    CopyAchHandle(h, other);
    return h;
  }

  /// <summary>
  /// Hands over the stored pointer and zeroes the slot. The caller becomes responsible for
  /// releasing the object, and a later Release on this slot does nothing.
  /// </summary>
  internal static unsafe ParameterSelectionResult* TakeParameterSelectionResult(acf* h)
  {
    ParameterSelectionResult* result = *(ParameterSelectionResult**)h;
    *(long*)h = 0L;
    return result;
  }

  internal static unsafe void ReleaseParameterSelectionResult(acf* h)
  {
    // Reads the owned pointer. An empty slot skips destruction, but the slot is still written to
    // zero.
    ParameterSelectionResult* result = *(ParameterSelectionResult**)h;
    if (result != null)
    {
      // Destructs before freeing: the same order used by DeleteParameterSelectionResult when flag
      // bit 1 is set.
      DestructParameterSelectionResult(result);
      delete(result, 16ul);
    }
    *(long*)h = 0L;
  }

  /// <summary>
  /// Starts the destination at zero and then copies from other through CopyAceHandle.
  /// </summary>
  internal static unsafe ace* AssignAceHandle(ace* h, ace* other)
  {
    *(long*)h = 0L;
    CopyAceHandle(h, other);
    return h;
  }

  /// <summary>
  /// Same zero-then-copy order as the other Assign routines, here for acd slots.
  /// </summary>
  internal static unsafe acd* AssignAcdHandle(acd* h, acd* other)
  {
    *(long*)h = 0L;
    CopyAcdHandle(h, other);
    return h;
  }

  /// <summary>
  /// Forwards destruction of the slot to DestroyAdaHandle and does nothing else.
  /// </summary>
  internal static unsafe void DisposeAdaHandle(std.ada* h)
  {
    DestroyAdaHandle(h);
  }

  /// <summary>
  /// Moves ownership of the CloudProject out of the slot. The slot reads as empty afterwards.
  /// </summary>
  internal static unsafe CloudProject* TakeCloudProject(aca* h)
  {
    CloudProject* project = *(CloudProject**)h;
    *(long*)h = 0L;
    return project;
  }

  /// <summary>
  /// Destroys and frees a non-null CloudProject with the same sized delete as DeleteCloudProject,
  /// then clears the slot on every path.
  /// </summary>
  internal static unsafe void ReleaseCloudProject(aca* h)
  {
    CloudProject* project = *(CloudProject**)h;
    if (project != null)
    {
      DestructCloudProject(project);
      delete(project, 56ul);
    }
    *(long*)h = 0L;
  }

  /// <summary>
  /// Stores the pointer directly. Whatever the slot held before is not released here, so a caller
  /// holding an owned pointer must call Release before Wrap.
  /// </summary>
  internal static unsafe aca* WrapCloudProjectHandle(aca* h, CloudProject* project)
  {
    *(CloudProject**)h = project;
    return h;
  }

  /// <summary>
  /// Returns the CloudHub pointer and empties the slot, moving ownership to the caller.
  /// </summary>
  internal static unsafe CloudHub* TakeCloudHub(abz* h)
  {
    CloudHub* hub = *(CloudHub**)h;
    *(long*)h = 0L;
    return hub;
  }

  /// <summary>
  /// Destroys and frees a non-null CloudHub, then zeroes the slot on every path.
  /// </summary>
  internal static unsafe void ReleaseCloudHub(abz* h)
  {
    CloudHub* hub = *(CloudHub**)h;
    if (hub != null)
    {
      DestructCloudHub(hub);
      delete(hub, 24ul);
    }
    *(long*)h = 0L;
  }

  /// <summary>
  /// Overwrites the slot with hub without releasing any earlier value.
  /// </summary>
  internal static unsafe abz* WrapCloudHubHandle(abz* h, CloudHub* hub)
  {
    *(CloudHub**)h = hub;
    return h;
  }

  /// <summary>
  /// Writes zero to the slot first, then lets CopyAckHandle fill it from other.
  /// </summary>
  internal static unsafe ack* AssignAckHandle(ack* h, ack* other)
  {
    *(long*)h = 0L;
    CopyAckHandle(h, other);
    return h;
  }

  /// <summary>
  /// Takes the iterator pointer out of the slot and resets the slot to zero.
  /// </summary>
  internal static unsafe FilteredWorksetIterator* TakeFilteredWorksetIterator(abs* h)
  {
    FilteredWorksetIterator* iterator = *(FilteredWorksetIterator**)h;
    *(long*)h = 0L;
    return iterator;
  }

  /// <summary>
  /// Destructs and frees the iterator only if one is stored. The slot is zeroed in both cases.
  /// </summary>
  internal static unsafe void ReleaseFilteredWorksetIterator(abs* h)
  {
    FilteredWorksetIterator* iterator = *(FilteredWorksetIterator**)h;
    if (iterator != null)
    {
      DestructFilteredWorksetIterator(iterator);
      delete(iterator, 16ul);
    }
    *(long*)h = 0L;
  }

  /// <summary>
  /// Places the iterator pointer into the slot as is.
  /// </summary>
  internal static unsafe abs* WrapFilteredWorksetIterator(abs* h, FilteredWorksetIterator* iterator)
  {
    *(FilteredWorksetIterator**)h = iterator;
    return h;
  }

  /// <summary>
  /// Transfers ownership of the id iterator to the caller and clears the slot.
  /// </summary>
  internal static unsafe FilteredWorksetIdIterator* TakeFilteredWorksetIdIterator(abr* h)
  {
    FilteredWorksetIdIterator* iterator = *(FilteredWorksetIdIterator**)h;
    *(long*)h = 0L;
    return iterator;
  }

  /// <summary>
  /// Same release sequence as ReleaseFilteredWorksetIterator, applied to the id iterator type.
  /// </summary>
  internal static unsafe void ReleaseFilteredWorksetIdIterator(abr* h)
  {
    FilteredWorksetIdIterator* iterator = *(FilteredWorksetIdIterator**)h;
    if (iterator != null)
    {
      DestructFilteredWorksetIdIterator(iterator);
      delete(iterator, 16ul);
    }
    *(long*)h = 0L;
  }

  /// <summary>
  /// Writes the id iterator pointer into the slot without touching any earlier value.
  /// </summary>
  internal static unsafe abr* WrapFilteredWorksetIdIterator(abr* h, FilteredWorksetIdIterator* iterator)
  {
    *(FilteredWorksetIdIterator**)h = iterator;
    return h;
  }

  /// <summary>
  /// Returns the object behind the stored handle without freeing it, so the slot stays valid for
  /// later reads. A zero slot makes FromIntPtr throw.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe object GetGcHandleTarget(acc* h)
  {
    GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)h));
    return handle.Target;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void ReleaseGcHandle(acc* h)
  {
    // Same free-then-zero sequence as FreeGcHandle, applied to acc slots.
    GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)h));
    handle.Free();
    *(long*)h = 0L;
  }

  internal static unsafe acc* AssignGcHandleFromHandle(acc* h, acc* other)
  {
    // Duplicates the reference held in other into a fresh handle for h. Both handles stay alive
    // until each is released on its own.
    GCHandle source = GCHandle.FromIntPtr(new IntPtr(*(long*)other));
    IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(source.Target));
    *(long*)h = handle.ToInt64();
    return h;
  }

  internal static unsafe acc* AllocateGcHandleForObject(acc* h, object target)
  {
    // Pins nothing; GCHandle.Alloc without a type argument creates a normal handle, which keeps
    // target reachable until the handle is freed.
    IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(target));
    *(long*)h = handle.ToInt64();
    return h;
  }

  /// <summary>
  /// Hands out the ConnectionSettings pointer and zeroes the slot.
  /// </summary>
  internal static unsafe ConnectionSettings* TakeConnectionSettings(abn* h)
  {
    ConnectionSettings* settings = *(ConnectionSettings**)h;
    *(long*)h = 0L;
    return settings;
  }

  internal static unsafe void ReleaseConnectionSettings(abn* h)
  {
    // Destroys and frees non-null settings, then zeroes the slot unconditionally.
    ConnectionSettings* settings = *(ConnectionSettings**)h;
    if (settings != null)
    {
      DestructConnectionSettings(settings);
      delete(settings, 24ul);
    }
    *(long*)h = 0L;
  }

  /// <summary>
  /// Zeros the value at h and then copies other into it through CopyNativeHandleValue.
  /// </summary>
  internal static unsafe NativeHandleValue* AssignAblHandle(NativeHandleValue* h, NativeHandleValue* other)
  {
    *(long*)h = 0L;
    CopyNativeHandleValue(h, other);
    return h;
  }

  /// <summary>
  /// Hands the ForgeTypeId pointer to the caller and resets the slot to zero.
  /// </summary>
  internal static unsafe ForgeTypeId* TakeForgeTypeId(abk* h)
  {
    ForgeTypeId* typeId = *(ForgeTypeId**)h;
    *(long*)h = 0L;
    return typeId;
  }

  internal static unsafe void ReleaseForgeTypeId(abk* h)
  {
    // Unlike the other Release routines, frees through DeleteObject rather than a sized delete.
    // This matches the branch DeleteForgeTypeId takes when flag bit 4 is clear.
    ForgeTypeId* typeId = *(ForgeTypeId**)h;
    if (typeId != null)
    {
      DestructForgeTypeId(typeId);
      DeleteObject(typeId);
    }
    *(long*)h = 0L;
  }

  /// <summary>
  /// Resets the abw slot to zero and then copies it from other.
  /// </summary>
  internal static unsafe abw* AssignAbwHandle(abw* h, abw* other)
  {
    *(long*)h = 0L;
    CopyAbwHandle(h, other);
    return h;
  }

  /// <summary>
  /// Resets the rh slot to zero and then copies it from other.
  /// </summary>
  internal static unsafe rh* AssignRhHandle(rh* h, rh* other)
  {
    *(long*)h = 0L;
    CopyRhHandle(h, other);
    return h;
  }

  /// <summary>
  /// Destruction always happens, and memory is freed only for odd flags. Flags 1 and 3 free; flags
  /// 0 and 2 do not.
  /// </summary>
  internal static unsafe void* DeleteCloudProject(CloudProject* h, uint flags)
  {
    DestructCloudProject(h);
    if ((flags & 1u) != 0u)
    {
      delete(h, 56ul);
    }
    return h;
  }

  /// <summary>
  /// Same flag rule as DeleteCloudProject, with the sized delete that ReleaseCloudHub uses.
  /// </summary>
  internal static unsafe void* DeleteCloudHub(CloudHub* h, uint flags)
  {
    DestructCloudHub(h);
    if ((flags & 1u) != 0u)
    {
      delete(h, 24ul);
    }
    return h;
  }

  /// <summary>
  /// Bit 1 decides whether to free at all, and bit 4 chooses how. For example, flags 1 frees
  /// through DeleteObject, flags 5 frees through the sized delete, and flags 4 destroys without
  /// freeing.
  /// </summary>
  internal static unsafe void* DeleteForgeTypeId(ForgeTypeId* h, uint flags)
  {
    DestructForgeTypeId(h);
    if ((flags & 1u) != 0u)
    {
      if ((flags & 4u) == 0u)
      {
        DeleteObject(h);
      }
      else
      {
        delete(h, 8ul);
      }
    }
    return h;
  }

  /// <summary>
  /// Moves count elements of 24 bytes each; for example, count 3 moves 72 bytes. Because memmove is
  /// used, overlapping source and destination ranges are allowed. The bool parameter is not read.
  /// </summary>
  internal static unsafe void CopyBlocks24(void* toObj, void* fromObj, ulong count, bool unused)
  {
    memmove(toObj, fromObj, count * 24ul);
  }

  internal static unsafe CloudProjectInfo* GetCloudProjectInfoLink(zh* h)
  {
    // Reads the ProxyLink's current target and reinterprets it as a CloudProjectInfo pointer.
    return (CloudProjectInfo*)GetProxyLinkTarget((ProxyLink*)h);
  }

  /// <summary>
  /// Points the link at ptr. A null ptr clears the link target; a non-null ptr first passes through
  /// GetReferenceable, and the result is what gets stored.
  /// </summary>
  internal static unsafe zh* SetCloudProjectInfoLink(zh* h, CloudProjectInfo* ptr)
  {
    ReferenceableClass* target;
    if (ptr != null)
    {
      target = GetReferenceable((ReferenceableClass*)ptr);
    }
    else
    {
      target = null;
    }
    // Sets the link after the null check so that GetReferenceable is never called with null.
    SetProxyLinkTarget((ProxyLink*)h, target);
    return h;
  }

  /// <summary>
  /// Copies count eight-byte elements with memmove. For example, count 4 moves 32 bytes. The bool
  /// parameter is ignored.
  /// </summary>
  internal static unsafe void CopyBlocks8(void* toObj, void* fromObj, ulong count, bool unused)
  {
    memmove(toObj, fromObj, count * 8ul);
  }

  /// <summary>
  /// Moves count eight-byte link entries as raw bytes. No link routines run on the moved entries.
  /// </summary>
  internal static unsafe void CopyLinkArray(void* toObj, void* fromObj, ulong count, bool unused)
  {
    memmove(toObj, fromObj, count * 8ul);
  }

  /// <summary>
  /// Returns the link target cast to TranslationUtility.
  /// </summary>
  internal static unsafe TranslationUtility* GetTranslationUtilityLink(zi* h)
  {
    return (TranslationUtility*)GetProxyLinkTarget((ProxyLink*)h);
  }

  /// <summary>
  /// Null clears the link; any other pointer is mapped through GetReferenceable before being
  /// stored, as in SetCloudProjectInfoLink.
  /// </summary>
  internal static unsafe zi* SetTranslationUtilityLink(zi* h, TranslationUtility* ptr)
  {
    ReferenceableClass* target;
    if (ptr != null)
    {
      target = GetReferenceable((ReferenceableClass*)ptr);
    }
    else
    {
      target = null;
    }
    SetProxyLinkTarget((ProxyLink*)h, target);
    return h;
  }

  /// <summary>
  /// Returns the link target cast to EntitlementExternalServiceUtils.
  /// </summary>
  internal static unsafe EntitlementExternalServiceUtils* GetEntitlementUtilsLink(zk* h)
  {
    return (EntitlementExternalServiceUtils*)GetProxyLinkTarget((ProxyLink*)h);
  }

  /// <summary>
  /// Same null handling as the other Set…Link routines: null clears the link and anything else is
  /// mapped through GetReferenceable.
  /// </summary>
  internal static unsafe zk* SetEntitlementUtilsLink(zk* h, EntitlementExternalServiceUtils* ptr)
  {
    ReferenceableClass* target;
    if (ptr != null)
    {
      target = GetReferenceable((ReferenceableClass*)ptr);
    }
    else
    {
      target = null;
    }
    SetProxyLinkTarget((ProxyLink*)h, target);
    return h;
  }

  /// <summary>
  /// Release callback that does nothing: both the size and the data pointer are ignored, so the
  /// memory is not freed here.
  /// </summary>
  internal static unsafe void IgnoreReleaseCallback(ulong size, void* data)
  {
  }

  /// <summary>
  /// Returns the link target as a ForgeDataConnection pointer.
  /// </summary>
  internal static unsafe ForgeDataConnection* GetForgeDataConnectionLink(zn* h)
  {
    return (ForgeDataConnection*)GetProxyLinkTarget((ProxyLink*)h);
  }

  /// <summary>
  /// Stores a ForgeDataConnection as the link target, or clears the link when ptr is null.
  /// </summary>
  internal static unsafe zn* SetForgeDataConnectionLink(zn* h, ForgeDataConnection* ptr)
  {
    ReferenceableClass* target;
    if (ptr != null)
    {
      target = GetReferenceable((ReferenceableClass*)ptr);
    }
    else
    {
      target = null;
    }
    SetProxyLinkTarget((ProxyLink*)h, target);
    return h;
  }

  /// <summary>
  /// Returns the link target as a TritonMeshGeometry pointer.
  /// </summary>
  internal static unsafe TritonMeshGeometry* GetTritonMeshGeometryLink(zo* h)
  {
    return (TritonMeshGeometry*)GetProxyLinkTarget((ProxyLink*)h);
  }

  /// <summary>
  /// Stores a TritonMeshGeometry as the link target, or clears it for null.
  /// </summary>
  internal static unsafe zo* SetTritonMeshGeometryLink(zo* h, TritonMeshGeometry* ptr)
  {
    ReferenceableClass* target;
    if (ptr != null)
    {
      target = GetReferenceable((ReferenceableClass*)ptr);
    }
    else
    {
      target = null;
    }
    SetProxyLinkTarget((ProxyLink*)h, target);
    return h;
  }

  /// <summary>
  /// Moves count four-byte elements; for example, count 10 moves 40 bytes.
  /// </summary>
  internal static unsafe void CopyBlocks4(void* toObj, void* fromObj, ulong count, bool unused)
  {
    memmove(toObj, fromObj, count * 4ul);
  }

  /// <summary>
  /// Returns the link target as a ProjectParameterAccess pointer.
  /// </summary>
  internal static unsafe ProjectParameterAccess* GetProjectParameterAccessLink(aan* h)
  {
    return (ProjectParameterAccess*)GetProxyLinkTarget((ProxyLink*)h);
  }

  /// <summary>
  /// Stores a ProjectParameterAccess as the link target, using the same null check as the other
  /// Set…Link routines.
  /// </summary>
  internal static unsafe aan* SetProjectParameterAccessLink(aan* h, ProjectParameterAccess* ptr)
  {
    ReferenceableClass* target;
    if (ptr != null)
    {
      target = GetReferenceable((ReferenceableClass*)ptr);
    }
    else
    {
      target = null;
    }
    SetProxyLinkTarget((ProxyLink*)h, target);
    return h;
  }

  /// <summary>
  /// Raw memmove of count eight-byte handle slots. No handles are duplicated or released during the
  /// move.
  /// </summary>
  internal static unsafe void CopyHandleBlocks(void* toObj, void* fromObj, ulong count, bool unused)
  {
    memmove(toObj, fromObj, count * 8ul);
  }

  /// <summary>
  /// Same as AllocateGcHandleForType, but writes into an acn slot.
  /// </summary>
  internal static unsafe acn* AllocateGcHandleForTypeAcn(acn* h, Type type)
  {
    IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(type));
    *(long*)h = handle.ToInt64();
    return h;
  }

  /// <summary>
  /// Reinterprets the slot address itself as a pointer to the first std.afv pointer. Nothing is
  /// read or written.
  /// </summary>
  internal static unsafe std.afv** ViewAsStdAfvPointerPointer(crs.afu* h)
  {
    return (std.afv**)h;
  }

  internal static unsafe std.afv* GetStdAfvPointer(crs.afu* h)
  {
    // Reads the first pointer stored in the slot, which may be null.
    return *(std.afv**)h;
  }

  internal static unsafe bool HasStdAfvData(crs.afu* h)
  {
    // Reports whether the slot's first eight bytes are non-zero, the state FreeStdAfvBuffer leaves
    // cleared.
    return *(long*)h != 0L;
  }

  /// <summary>
  /// Returns the link target as a FilteredWorksetCollector pointer.
  /// </summary>
  internal static unsafe FilteredWorksetCollector* GetFilteredWorksetCollectorLink(zl* h)
  {
    return (FilteredWorksetCollector*)GetProxyLinkTarget((ProxyLink*)h);
  }

  /// <summary>
  /// Stores or clears the FilteredWorksetCollector link, mapping non-null pointers through
  /// GetReferenceable.
  /// </summary>
  internal static unsafe zl* SetFilteredWorksetCollectorLink(zl* h, FilteredWorksetCollector* ptr)
  {
    ReferenceableClass* target;
    if (ptr != null)
    {
      target = GetReferenceable((ReferenceableClass*)ptr);
    }
    else
    {
      target = null;
    }
    SetProxyLinkTarget((ProxyLink*)h, target);
    return h;
  }

  /// <summary>
  /// Destroys the string and frees its storage only when flags bit 1 is set.
  /// </summary>
  internal static unsafe void* DeleteAString(AString* h, uint flags)
  {
    DestructAString(h);
    if ((flags & 1u) != 0u)
    {
      delete(h, 8ul);
    }
    return h;
  }

  /// <summary>
  /// Destroys the ProxyLink and frees it when flags bit 1 is set. The link's target is not
  /// destroyed by this call.
  /// </summary>
  internal static unsafe void* DeleteProjectParameterAccessLink(aan* h, uint flags)
  {
    DestructProxyLink((ProxyLink*)h);
    if ((flags & 1u) != 0u)
    {
      delete(h, 8ul);
    }
    return h;
  }

  internal static unsafe void* DeleteTritonMeshGeometryLink(zo* h, uint flags)
  {
    DestructProxyLink((ProxyLink*)h);
    if ((flags & 1u) != 0u)
    {
      delete(h, 8ul);
    }
    return h;
  }

  internal static unsafe void* DeleteForgeDataConnectionLink(zn* h, uint flags)
  {
    DestructProxyLink((ProxyLink*)h);
    if ((flags & 1u) != 0u)
    {
      delete(h, 8ul);
    }
    return h;
  }

  internal static unsafe void* DeleteZmLink(zm* h, uint flags)
  {
    DestructProxyLink((ProxyLink*)h);
    if ((flags & 1u) != 0u)
    {
      delete(h, 8ul);
    }
    return h;
  }

  internal static unsafe void* DeleteFilteredWorksetCollectorLink(zl* h, uint flags)
  {
    DestructProxyLink((ProxyLink*)h);
    if ((flags & 1u) != 0u)
    {
      delete(h, 8ul);
    }
    return h;
  }

  internal static unsafe void* DeleteEntitlementUtilsLink(zk* h, uint flags)
  {
    DestructProxyLink((ProxyLink*)h);
    if ((flags & 1u) != 0u)
    {
      delete(h, 8ul);
    }
    return h;
  }

  internal static unsafe void* DeleteTranslationUtilityLink(zi* h, uint flags)
  {
    DestructProxyLink((ProxyLink*)h);
    if ((flags & 1u) != 0u)
    {
      delete(h, 8ul);
    }
    return h;
  }

  internal static unsafe void* DeleteCloudProjectInfoLink(zh* h, uint flags)
  {
    DestructProxyLink((ProxyLink*)h);
    if ((flags & 1u) != 0u)
    {
      delete(h, 8ul);
    }
    return h;
  }

  /// <summary>
  /// Destroys only the link, leaving both the link's storage and its target in place. The
  /// Delete…Link variants are the ones that can also free the link's storage.
  /// </summary>
  internal static unsafe void ReleaseProjectParameterAccessLink(aan* h)
  {
    DestructProxyLink((ProxyLink*)h);
  }

  internal static unsafe void ReleaseTritonMeshGeometryLink(zo* h)
  {
    DestructProxyLink((ProxyLink*)h);
  }

  internal static unsafe void ReleaseForgeDataConnectionLink(zn* h)
  {
    DestructProxyLink((ProxyLink*)h);
  }

  internal static unsafe void ReleaseZmLink(zm* h)
  {
    DestructProxyLink((ProxyLink*)h);
  }

  internal static unsafe void ReleaseEntitlementUtilsLink(zk* h)
  {
    DestructProxyLink((ProxyLink*)h);
  }

  internal static unsafe void ReleaseTranslationUtilityLink(zi* h)
  {
    DestructProxyLink((ProxyLink*)h);
  }

  internal static unsafe void ReleaseCloudProjectInfoLink(zh* h)
  {
    DestructProxyLink((ProxyLink*)h);
  }

  /// <summary>
  /// Disposal routine with an empty body.
  /// </summary>
  internal static unsafe void NoOpDisposeAgn(crs.agn* h)
  {
  }

  /// <summary>
  /// Same reinterpretation as ViewAsStdAfvPointerPointer: the slot address becomes a pointer to
  /// pointers.
  /// </summary>
  internal static unsafe std.afv** ViewStdAfvArrayAsPointers(crs.afu* h)
  {
    return (std.afv**)h;
  }

  internal static unsafe void FreeStdAfvBuffer(crs.afu* h)
  {
    // The first pointer in the slot marks whether a buffer exists. When it is null, nothing is
    // freed and the slot is left as it was.
    std.afv* first = *(std.afv**)h;
    if (first != null)
    {
      DestroyAfvRange(first, first);
      // Frees the buffer through the pointer still held in the slot, then zeroes the slot so
      // HasStdAfvData reports it as empty.
      FreeMemory(*(void**)h);
      *(long*)h = 0L;
    }
  }

  internal static unsafe void NoOpDisposeAgp(crs.agp* h)
  {
  }

  /// <summary>
  /// Same steps as FreeStdAfvBuffer for std.agy elements: destroy the range, free the buffer, and
  /// clear the slot, but only when a buffer is present.
  /// </summary>
  internal static unsafe void FreeStdAfxBuffer(crs.afx* h)
  {
    std.agy* first = *(std.agy**)h;
    if (first != null)
    {
      DestroyAgyRange(first, first);
      FreeMemory(*(void**)h);
      *(long*)h = 0L;
    }
  }

  /// <summary>
  /// Frees ptr regardless of count; the allocator argument is not used.
  /// </summary>
  internal static unsafe void DeallocateStdAgyBuffer(crs.agx* allocator, std.agy* ptr, uint count)
  {
    FreeMemory(ptr);
  }

  /// <summary>
  /// Frees ptr; count and allocator are ignored.
  /// </summary>
  internal static unsafe void DeallocateStdAfvBuffer(crs.ahd* allocator, std.afv* ptr, uint count)
  {
    FreeMemory(ptr);
  }

  /// <summary>
  /// Reinterprets the same address as a crs.ahd handle without reading from it.
  /// </summary>
  internal static unsafe crs.ahd* CastToStdAhdHandle(crs.afu* h)
  {
    return (crs.ahd*)h;
  }

  internal static unsafe void NoOpDisposeAhd(crs.ahd* h)
  {
  }

  internal static unsafe crs.ahd* PassThroughAhd(crs.ahd* h)
  {
    return h;
  }

  internal static unsafe crs.agx* CastToStdAgxHandle(crs.afx* h)
  {
    return (crs.agx*)h;
  }

  internal static unsafe std.agy** CastToStdAgyPointers(crs.afx* h)
  {
    return (std.agy**)h;
  }

  /// <summary>
  /// Non-zero first eight bytes mean an agy buffer is attached.
  /// </summary>
  internal static unsafe bool HasStdAfxData(crs.afx* h)
  {
    return *(long*)h != 0L;
  }

  internal static unsafe void NoOpDisposeAgx(crs.agx* h)
  {
  }

  /// <summary>
  /// Returns the link target cast to aem.
  /// </summary>
  internal static unsafe aem* GetAemLink(abj* h)
  {
    return (aem*)GetProxyLinkTarget((ProxyLink*)h);
  }

  /// <summary>
  /// Returns the link target cast to aen.
  /// </summary>
  internal static unsafe aen* GetAenLink(abi* h)
  {
    return (aen*)GetProxyLinkTarget((ProxyLink*)h);
  }

  /// <summary>
  /// Frees ptr directly. The handle and count parameters are not consulted.
  /// </summary>
  internal static unsafe void ReleaseStdAhdBuffer(crs.ahd* h, void* ptr, uint count)
  {
    FreeMemory(ptr);
  }

  internal static unsafe std.agy** CastStdAfxToAgyPointers(crs.afx* h)
  {
    return (std.agy**)h;
  }

  /// <summary>
  /// Frees ptr directly, ignoring the handle and the count.
  /// </summary>
  internal static unsafe void ReleaseStdAgxBuffer(crs.agx* h, void* ptr, uint count)
  {
    FreeMemory(ptr);
  }

  internal static unsafe void ReadStringFromNative(AString* nativeObj, ref string managedObj)
  {
    // Builds a new managed string from the native characters, so later changes to the AString do
    // not show through.
    managedObj = new string(GetAStringChars(nativeObj));
  }

  internal static unsafe void WriteStringToNative(ref string managedObj, AString* nativeObj, ManagedProxyToNativeParameter convParam)
  {
    ConvertStringToNative(managedObj, nativeObj, convParam);
  }

  internal static unsafe void ReadGuidFromNative(GUIDvalue* nativeObj, ref Guid managedObj)
  {
    ConvertNativeToGuid(nativeObj, ref managedObj);
  }

  internal static unsafe void WriteGuidToNative(ref Guid managedObj, GUIDvalue* nativeObj, ManagedProxyToNativeParameter convParam)
  {
    ConvertGuidToNative(ref managedObj, nativeObj, convParam);
  }

  internal static unsafe void ReadIntFromNative(int* nativeObj, ref int managedObj)
  {
    managedObj = *nativeObj;
  }

  /// <summary>
  /// Copies the value directly. convParam is not consulted, so there is no null-handling option
  /// here.
  /// </summary>
  internal static unsafe void WriteIntToNative(ref int managedObj, int* nativeObj, ManagedProxyToNativeParameter convParam)
  {
    *nativeObj = managedObj;
  }

  internal static unsafe void ConvertDocumentProxyToNative(ref Autodesk.Revit.Proxy.DB.DocumentProxy managedObj, ADocument** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    ConvertDocumentToNative(managedObj, nativeObj, convParam);
  }

  internal static unsafe void WriteBoolToNative(ref bool managedObj, bool* nativeObj, ManagedProxyToNativeParameter convParam)
  {
    *nativeObj = managedObj;
  }

  /// <summary>
  /// Reads the raw byte, so any non-zero byte, not just 1, becomes true.
  /// </summary>
  internal static unsafe void ReadBoolFromNative(bool* nativeObj, ref bool managedObj)
  {
    managedObj = *(byte*)nativeObj != 0;
  }

  internal static unsafe void ReadEntitlementExternalServer(IEntitlementExternalServer* nativeObj, ref Autodesk.Revit.Proxy.DB.IEntitlementExternalServerBase managedObj)
  {
    ConvertNativeToEntitlementExternalServer(nativeObj, ref managedObj);
  }

  internal static unsafe void ReadCloudModelUIServer(ICloudModelUIServer* nativeObj, ref Autodesk.Revit.Proxy.DB.ICloudModelUIServerBase managedObj)
  {
    ConvertNativeToCloudModelUIServer(nativeObj, ref managedObj);
  }

  internal static unsafe void WriteEntitlementExternalServer(ref Autodesk.Revit.Proxy.DB.IEntitlementExternalServerBase managedObj, abp* nativeObj, ManagedProxyToNativeParameter convParam)
  {
    // Creates a fresh tag object and passes it along with the conversion call.
    _api_proxytype_tag_owner tag = new _api_proxytype_tag_owner();
    ConvertEntitlementExternalServerToNative(ref managedObj, nativeObj, convParam, tag);
  }

  internal static unsafe void WriteCloudModelUIServer(ref Autodesk.Revit.Proxy.DB.ICloudModelUIServerBase managedObj, abq* nativeObj, ManagedProxyToNativeParameter convParam)
  {
    _api_proxytype_tag_owner tag = new _api_proxytype_tag_owner();
    ConvertCloudModelUIServerToNative(ref managedObj, nativeObj, convParam, tag);
  }

  internal static unsafe void ReadWorksetIdFromNative(PartitionId* nativeObj, ref Autodesk.Revit.Proxy.DB.WorksetIdProxy managedObj)
  {
    managedObj = new Autodesk.Revit.Proxy.DB.WorksetIdProxy(GetPartitionIdValue(nativeObj));
  }

  internal static unsafe void ReadWorksetFromNative(PartitionInterface* nativeObj, ref Autodesk.Revit.Proxy.DB.WorksetProxy managedObj)
  {
    ConvertNativeToWorkset(nativeObj, ref managedObj);
  }

  internal static unsafe void ConvertWorksetFilterProxyToNative(ref Autodesk.Revit.Proxy.DB.WorksetFilterProxy managedObj, WorksetFilter** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    ConvertWorksetFilterToNative(managedObj, nativeObj, convParam);
  }

  internal static unsafe void ReadFilteredWorksetCollector(FilteredWorksetCollector* nativeObj, ref Autodesk.Revit.Proxy.DB.FilteredWorksetCollectorProxy managedObj)
  {
    if (nativeObj == null)
    {
      managedObj = null;
    }
    else
    {
      managedObj = new Autodesk.Revit.Proxy.DB.FilteredWorksetCollectorProxy(nativeObj, false);
    }
  }

  internal static unsafe void WriteWorksetKindToNative(ref Autodesk.Revit.Proxy.DB.WorksetKindProxy managedObj, WorksetKind.Enum* nativeObj, ManagedProxyToNativeParameter convParam)
  {
    *(int*)nativeObj = (int)managedObj;
  }

  internal static unsafe void ReadWorksetIdCollection(crs_impl.abt* nativeObj, ref ICollection<Autodesk.Revit.Proxy.DB.WorksetIdProxy> managedObj)
  {
    _api_proxytype_tag_set tag = new _api_proxytype_tag_set();
    ConvertNativeToWorksetIdSet(nativeObj, ref managedObj, tag);
  }

  internal static unsafe void ReadWorksetList(abu* nativeObj, ref IList<Autodesk.Revit.Proxy.DB.WorksetProxy> managedObj)
  {
    _api_proxytype_tag_arr tag = new _api_proxytype_tag_arr();
    ConvertNativeToWorksetArray(nativeObj, ref managedObj, tag);
  }

  internal static unsafe void ReadFilteredWorksetIdIterator(FilteredWorksetIdIterator* nativeObj, ref Autodesk.Revit.Proxy.DB.FilteredWorksetIdIteratorProxy managedObj)
  {
    ConvertNativeToFilteredWorksetIdIterator(nativeObj, ref managedObj);
  }

  internal static unsafe void ReadFilteredWorksetIterator(FilteredWorksetIterator* nativeObj, ref Autodesk.Revit.Proxy.DB.FilteredWorksetIteratorProxy managedObj)
  {
    ConvertNativeToFilteredWorksetIterator(nativeObj, ref managedObj);
  }

  internal static unsafe void ReadWorksetKindFromNative(WorksetKind.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.WorksetKindProxy managedObj)
  {
    // Casts the stored integer straight to the proxy enum. A value with no named member still
    // passes through unchanged.
    managedObj = (Autodesk.Revit.Proxy.DB.WorksetKindProxy)(*(int*)nativeObj);
  }

  internal static unsafe void ReadElementFilter(ElementFilter* nativeObj, ref Autodesk.Revit.Proxy.DB.ElementFilterProxy managedObj)
  {
    ConvertNativeToElementFilter(nativeObj, ref managedObj);
  }

  internal static unsafe void ReadConnectionSettings(ConnectionSettings* nativeObj, ref Autodesk.Revit.Proxy.DB.ConnectionSettingsProxy managedObj)
  {
    ConvertNativeToConnectionSettings(nativeObj, ref managedObj);
  }

  internal static unsafe void WriteConnectionSettings(ref Autodesk.Revit.Proxy.DB.ConnectionSettingsProxy managedObj, ConnectionSettings** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    ConvertConnectionSettingsToNative(managedObj, nativeObj, convParam);
  }

  internal static unsafe void ReadForgeDataConnection(ForgeDataConnection* nativeObj, ref Autodesk.Revit.Proxy.DB.ForgeDataConnectionProxy managedObj)
  {
    // A null native pointer gives a null proxy; otherwise a new proxy is created with false as its
    // second argument, as in ReadFilteredWorksetCollector.
    if (nativeObj == null)
    {
      managedObj = null;
    }
    else
    {
      managedObj = new Autodesk.Revit.Proxy.DB.ForgeDataConnectionProxy(nativeObj, false);
    }
  }

  internal static unsafe void WriteElementFilter(ref Autodesk.Revit.Proxy.DB.ElementFilterProxy managedObj, ElementFilter** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    ConvertElementFilterToNative(managedObj, nativeObj, convParam);
  }

  internal static unsafe void WriteElementId(ref Autodesk.Revit.Proxy.DB.ElementIdProxy managedObj, ElementId* nativeObj, ManagedProxyToNativeParameter convParam)
  {
    ConvertElementIdToNative(managedObj, nativeObj, convParam);
  }

  internal static unsafe void WriteTritonMeshGeometryList(ref IList<Autodesk.Revit.Proxy.DB.TritonMeshGeometryProxy> managedObj, abv* nativeObj, ManagedProxyToNativeParameter convParam)
  {
    // Creates a fresh array tag object and passes it with the list conversion.
    _api_proxytype_tag_arr tag = new _api_proxytype_tag_arr();
    ConvertTritonMeshGeometryListToNative(ref managedObj, nativeObj, convParam, tag);
  }

  internal static unsafe void WriteStringList(ref IList<string> managedObj, abw* nativeObj, ManagedProxyToNativeParameter convParam)
  {
    _api_proxytype_tag_arr tag = new _api_proxytype_tag_arr();
    ConvertStringListToNative(ref managedObj, nativeObj, convParam, tag);
  }

  internal static unsafe void WriteStringDictionary(ref IDictionary<string, string> managedObj, crs.aby* nativeObj, ManagedProxyToNativeParameter convParam)
  {
    // Passes a new map tag object along with the dictionary conversion. The read direction below
    // does the same.
    _api_proxytype_tag_map tag = new _api_proxytype_tag_map();
    ConvertStringDictionaryToNative(ref managedObj, nativeObj, convParam, tag);
  }

  internal static unsafe void ReadStringDictionary(crs.aby* nativeObj, ref IDictionary<string, string> managedObj)
  {
    _api_proxytype_tag_map tag = new _api_proxytype_tag_map();
    ConvertNativeToStringDictionary(nativeObj, ref managedObj, tag);
  }
}
