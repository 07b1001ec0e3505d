/*
 * Supplies the low-level helpers behind a Revit export producer: routines that run cleanup on
 * native producer, option and object-manager blocks and then may free them, holders that keep
 * Revit managed objects reachable through GCHandles packed into native memory, and owning-pointer
 * holders with empty checks, destroy, exchange and pair-construction steps. Each holder here keeps
 * its pointer or handle value in its first 8 bytes, and a zero there means empty, which is what
 * the Destroy and Has helpers test. Creation results are written through tka and read back as an
 * int for the enum and name lookups. Node processors, component finishers and link context setters
 * also hold an object-manager pointer in their first 8 bytes, which the visibility and finish
 * steps read, so that pointer must be stored before those steps run.
 */
using System;

internal partial class Module1 {
  /// <summary>
  /// Sized release of native memory; the second argument is the byte count that the Release helpers
  /// below pass for each kind of block.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
  internal static extern unsafe void delete(void* p0, ulong p1);

  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
  internal static extern unsafe void delete(void* p0);

  /// <summary>
  /// Runs tey on the producer first, so its contents are cleaned up while the memory is still
  /// valid, then frees the 16-byte block only when bit 0 of flags is set. With flags 0 the memory
  /// stays allocated; with flags 1 it is freed. The pointer is returned in both cases, but after a
  /// free it must not be dereferenced.
  /// </summary>
  internal static unsafe void* ReleaseRevitProducer(ATF.RevitProducer* producer, uint flags) {
    tey(producer);
    if ((flags & 1) != 0) {
      delete(producer, 16);
    }
    return producer;
  }

  /// <summary>
  /// Same order as ReleaseRevitProducer: tfa cleans up first, then the 104-byte block is freed only
  /// if flags has bit 0 set, so flags 3 frees it and flags 2 does not.
  /// </summary>
  internal static unsafe void* ReleaseRevitProducerImpl(ATFRevitProducer.ATFPRevitProducerImpl* producerImpl, uint flags) {
    tfa(producerImpl);
    if ((flags & 1) != 0) {
      delete(producerImpl, 104);
    }
    return producerImpl;
  }

  /// <summary>
  /// A zero in the holder's first 8 bytes means it owns nothing, so nothing is deleted; otherwise
  /// the stored processor pointer goes with the holder's deleter to DeleteNodeProcessor.
  /// </summary>
  internal static unsafe void DestroyNodeProcessorPtr(NativeStd.FormLink* holder) {
    if (*(long*)holder != 0) {
      // The deleter is taken at the holder's own address, so no separate storage is read for it.
      NativeStd.acp* deleter = GetNodeProcessorDeleter((NativeStd.aco*)(holder));
      DeleteNodeProcessor(deleter, *(ATFRevitProducer.ATFPExporterContextNodeProcessor**)holder);
    }
  }

  /// <summary>
  /// Mirrors DestroyNodeProcessorPtr for the object manager; DeleteObjectManager then also runs
  /// ReleaseObjectManager's cleanup before the memory is freed.
  /// </summary>
  internal static unsafe void DestroyObjectManagerPtr(NativeStd.CrestMark* holder) {
    if (*(long*)holder != 0) {
      NativeStd.acr* deleter = GetObjectManagerDeleter((NativeStd.acq*)(holder));
      DeleteObjectManager(deleter, *(ATFRevitProducer.ATFPObjectManager**)holder);
    }
  }

  /// <summary>
  /// Frees the GCHandle whose value sits in the first 8 bytes and writes zero back, so the holder
  /// reads as empty afterwards; calling it again on a zeroed holder converts IntPtr.Zero, which
  /// GCHandle rejects with InvalidOperationException.
  /// </summary>
  [System.Diagnostics.DebuggerStepThroughAttribute, System.Security.SecurityCritical]
  internal static unsafe void FreeHandleA(msclr.ach* handle) {
    System.IntPtr handlePtr = new System.IntPtr(*(long*)handle);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handlePtr;
    gcHandle.Free();
    *(long*)handle = (long) 0;
  }

  /// <summary>
  /// Gives handle a new handle of its own to r's target instead of copying r's handle value, so
  /// each holder can later be freed without freeing the other's. Any handle value already in handle
  /// is overwritten without being freed.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe msclr.ach* CopyHandleA(msclr.ach* handle, msclr.ach* r) {
    System.IntPtr handlePtr = new System.IntPtr(*(long*)r);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handlePtr;
    *(long*)handle = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(gcHandle.Target)).ToInt64();
    return handle;
  }

  /// <summary>
  /// Same free-and-zero steps as FreeHandleA, for the holder type that StoreElementFilterHandle
  /// fills.
  /// </summary>
  [System.Diagnostics.DebuggerStepThroughAttribute, System.Security.SecurityCritical]
  internal static unsafe void FreeHandleB(msclr.acm* handle) {
    System.IntPtr handlePtr = new System.IntPtr(*(long*)handle);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handlePtr;
    gcHandle.Free();
    *(long*)handle = (long) 0;
  }

  /// <summary>
  /// Same free-and-zero steps, for the ElementId holder type that StoreElementIdHandle fills.
  /// </summary>
  [System.Diagnostics.DebuggerStepThroughAttribute, System.Security.SecurityCritical]
  internal static unsafe void FreeHandleC(msclr.acn* handle) {
    System.IntPtr handlePtr = new System.IntPtr(*(long*)handle);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handlePtr;
    gcHandle.Free();
    *(long*)handle = (long) 0;
  }

  /// <summary>
  /// Same free-and-zero steps for the aci holder type, whose copy counterpart is CopyHandleD.
  /// </summary>
  [System.Diagnostics.DebuggerStepThroughAttribute, System.Security.SecurityCritical]
  internal static unsafe void FreeHandleD(msclr.aci* handle) {
    System.IntPtr handlePtr = new System.IntPtr(*(long*)handle);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handlePtr;
    gcHandle.Free();
    *(long*)handle = (long) 0;
  }

  /// <summary>
  /// Allocates a second, independent handle to r's target, as CopyHandleA does.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe msclr.aci* CopyHandleD(msclr.aci* handle, msclr.aci* r) {
    System.IntPtr handlePtr = new System.IntPtr(*(long*)r);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handlePtr;
    *(long*)handle = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(gcHandle.Target)).ToInt64();
    return handle;
  }

  /// <summary>
  /// The deleter shares the pair's address, so the cast is the whole lookup; the same holds for the
  /// other Get...Deleter helpers below.
  /// </summary>
  internal static unsafe NativeStd.acp* GetNodeProcessorDeleter(NativeStd.aco* pair) {
    return (NativeStd.acp*)(pair);
  }

  /// <summary>
  /// Frees the processor block directly with a size of 8 and makes no cleanup call before it;
  /// DestroyNodeProcessorPtr only calls it with a nonzero pointer.
  /// </summary>
  internal static unsafe void DeleteNodeProcessor(NativeStd.acp* deleter, ATFRevitProducer.ATFPExporterContextNodeProcessor* _Ptr) {
    ATFRevitProducer.ATFPExporterContextNodeProcessor* processor = _Ptr;
    delete(processor, 8);
  }

  internal static unsafe NativeStd.acr* GetObjectManagerDeleter(NativeStd.acq* pair) {
    return (NativeStd.acr*)(pair);
  }

  /// <summary>
  /// Null is skipped here, so an empty holder is harmless; otherwise flag 1 makes
  /// ReleaseObjectManager both clean up and free.
  /// </summary>
  internal static unsafe void DeleteObjectManager(NativeStd.acr* deleter, ATFRevitProducer.ATFPObjectManager* _Ptr) {
    ATFRevitProducer.ATFPObjectManager* objectManager = _Ptr;
    if (objectManager != null) {
      ReleaseObjectManager(objectManager, 1);
    }
  }

  /// <summary>
  /// uqr runs before any free; with bit 0 of flags set the 312-byte block is then released,
  /// otherwise only the cleanup happens.
  /// </summary>
  internal static unsafe void* ReleaseObjectManager(ATFRevitProducer.ATFPObjectManager* objectManager, uint flags) {
    uqr(objectManager);
    if ((flags & 1) != 0) {
      delete(objectManager, 312);
    }
    return objectManager;
  }

  /// <summary>
  /// Matching delete for placement construction: the storage at place belongs to the caller, so
  /// nothing is freed.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* place, bg.__clr_placement_new_t tag) {
  }

  /// <summary>
  /// Constructs into caller-provided storage: size plays no part and _Where comes back unchanged,
  /// so the caller must supply memory large enough for the object.
  /// </summary>
  internal static unsafe void* PlacementNew(ulong size, void* _Where, bg.__clr_placement_new_t tag) {
    return _Where;
  }

  /// <summary>
  /// Cleanup via tgc, then a 16-byte free when bit 0 of flags is set; the pointer is returned
  /// either way.
  /// </summary>
  internal static unsafe void* ReleaseRevitProducerOptions(ATF.RevitProducerOptions* options, uint flags) {
    tgc(options);
    if ((flags & 1) != 0) {
      delete(options, 16);
    }
    return options;
  }

  /// <summary>
  /// tfb cleans up the 32-byte options implementation, which is freed only when flags has bit 0
  /// set.
  /// </summary>
  internal static unsafe void* ReleaseRevitProducerOptionsImpl(ATFRevitProducer.ATFPRevitProducerOptionsImpl* optionsImpl, uint flags) {
    tfb(optionsImpl);
    if ((flags & 1) != 0) {
      delete(optionsImpl, 32);
    }
    return optionsImpl;
  }

  /// <summary>
  /// The bool crosses to yqx as a single byte (UnmanagedType.U1).
  /// </summary>
  internal static void SetUseVersionGuidForChangeKeys([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool useVersionGUIDForChangeKeys) {
    yqx(useVersionGUIDForChangeKeys);
  }

  /// <summary>
  /// Allocates a fresh handle to r's element-filter target for this holder, as CopyHandleA does, so
  /// both holders are freed separately.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe msclr.acm* CopyHandleB(msclr.acm* handle, msclr.acm* r) {
    System.IntPtr handlePtr = new System.IntPtr(*(long*)r);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handlePtr;
    *(long*)handle = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(gcHandle.Target)).ToInt64();
    return handle;
  }

  /// <summary>
  /// Allocates a Normal GCHandle so the filter stays reachable while only native memory refers to
  /// it, until FreeHandleB releases the handle. Whatever value the holder had before is
  /// overwritten.
  /// </summary>
  internal static unsafe msclr.acm* StoreElementFilterHandle(msclr.acm* handle, Autodesk.Revit.DB.ElementFilter t) {
    *(long*)handle = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t)).ToInt64();
    return handle;
  }

  /// <summary>
  /// Reads the stored handle's target and casts it; the cast throws InvalidCastException if the
  /// target is not an ElementId, and a null target gives null.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static unsafe Autodesk.Revit.DB.ElementId GetElementIdFromHandle(msclr.acn* handle) {
    System.IntPtr handlePtr = new System.IntPtr(*(long*)handle);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handlePtr;
    return (Autodesk.Revit.DB.ElementId)gcHandle.Target;
  }

  [System.Runtime.CompilerServices.SpecialName]
  internal static unsafe msclr.acn* CopyHandleC(msclr.acn* handle, msclr.acn* r) {
    System.IntPtr handlePtr = new System.IntPtr(*(long*)r);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handlePtr;
    *(long*)handle = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(gcHandle.Target)).ToInt64();
    return handle;
  }

  /// <summary>
  /// Same as StoreElementFilterHandle but for an ElementId; release it later with FreeHandleC.
  /// </summary>
  internal static unsafe msclr.acn* StoreElementIdHandle(msclr.acn* handle, Autodesk.Revit.DB.ElementId t) {
    *(long*)handle = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t)).ToInt64();
    return handle;
  }

  internal static unsafe ATFRevitProducer.ATFPRevitProducerOptionsImpl** GetRevitProducerOptionsImplPointer(ATFRevitProducer.ATFPRevitProducerOptionsImpl** _Arg) {
    return _Arg;
  }

  /// <summary>
  /// Placement counterpart that does no work, since the storage is not owned here.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* place, de.__clr_placement_new_t tag) {
  }

  /// <summary>
  /// As with the other PlacementNew overload, _Where is returned unchanged.
  /// </summary>
  internal static unsafe void* PlacementNew(ulong size, void* _Where, de.__clr_placement_new_t tag) {
    return _Where;
  }

  /// <summary>
  /// Nonzero first 8 bytes means a ValueWString is owned; the holder's deleter and pointer are then
  /// passed to tho, and an empty holder is left alone.
  /// </summary>
  internal static unsafe void DestroyValueStringPtr(NativeStd.ArenaSlot* holder) {
    if (*(long*)holder != 0) {
      NativeStd.acx* deleter = GetValueStringDeleter((NativeStd.acw*)(holder));
      tho(deleter, *(ATF.ValueWString**)holder);
    }
  }

  /// <summary>
  /// Same empty check as DestroyValueStringPtr, handing an owned IValue to thq.
  /// </summary>
  internal static unsafe void DestroyValuePtr(NativeStd.acu* holder) {
    if (*(long*)holder != 0) {
      NativeStd.acz* deleter = GetValueDeleter((NativeStd.acy*)(holder));
      thq(deleter, *(ATF.IValue**)holder);
    }
  }

  /// <summary>
  /// Returns the raw stored pointer without giving up ownership; it is null when HasSchemaStrategy
  /// is false.
  /// </summary>
  internal static unsafe ATFRevitProducer.ATFPDelayedProperty.SchemaStrategy* GetSchemaStrategy(NativeStd.DeskLink* holder) {
    return *(ATFRevitProducer.ATFPDelayedProperty.SchemaStrategy**)holder;
  }

  /// <summary>
  /// Destroys an owned schema strategy through ths; a zero holder is skipped.
  /// </summary>
  internal static unsafe void DestroySchemaStrategyPtr(NativeStd.DeskLink* holder) {
    if (*(long*)holder != 0) {
      NativeStd.adb* deleter = GetSchemaStrategyDeleter((NativeStd.ada*)(holder));
      ths(deleter, *(ATFRevitProducer.ATFPDelayedProperty.SchemaStrategy**)holder);
    }
  }

  internal static unsafe ATFRevitProducer.ATFPDelayedProperty.NameStrategy* GetNameStrategy(NativeStd.TileLink* holder) {
    return *(ATFRevitProducer.ATFPDelayedProperty.NameStrategy**)holder;
  }

  /// <summary>
  /// Destroys an owned name strategy through thu; a zero holder is skipped.
  /// </summary>
  internal static unsafe void DestroyNameStrategyPtr(NativeStd.TileLink* holder) {
    if (*(long*)holder != 0) {
      NativeStd.ade* deleter = GetNameStrategyDeleter((NativeStd.adc*)(holder));
      thu(deleter, *(ATFRevitProducer.ATFPDelayedProperty.NameStrategy**)holder);
    }
  }

  /// <summary>
  /// Casts the stored handle's target to Element; a subclass such as View or RevitLinkInstance also
  /// passes the cast, while any other type throws InvalidCastException.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static unsafe Autodesk.Revit.DB.Element GetElementFromHandle(msclr.xp* handle) {
    System.IntPtr handlePtr = new System.IntPtr(*(long*)handle);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handlePtr;
    return (Autodesk.Revit.DB.Element)gcHandle.Target;
  }

  internal static unsafe NativeStd.acx* GetValueStringDeleter(NativeStd.acw* pair) {
    return (NativeStd.acx*)(pair);
  }

  internal static unsafe NativeStd.acz* GetValueDeleter(NativeStd.acy* pair) {
    return (NativeStd.acz*)(pair);
  }

  internal static unsafe NativeStd.adb* GetSchemaStrategyDeleter(NativeStd.ada* pair) {
    return (NativeStd.adb*)(pair);
  }

  internal static unsafe NativeStd.ade* GetNameStrategyDeleter(NativeStd.adc* pair) {
    return (NativeStd.ade*)(pair);
  }

  /// <summary>
  /// Returns the same holder address; nothing is copied or cleared here.
  /// </summary>
  internal static unsafe NativeStd.TileLink* MoveNameStrategyPtr(NativeStd.TileLink* _Arg) {
    return _Arg;
  }

  internal static unsafe NativeStd.DeskLink* MoveSchemaStrategyPtr(NativeStd.DeskLink* _Arg) {
    return _Arg;
  }

  /// <summary>
  /// Returns true exactly when the holder is empty, because HasNameStrategy's result is negated; a
  /// stored pointer of 0 gives true. tag is not read.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsNotEmptyNameStrategy(void* tag, NativeStd.TileLink* _Right) {
    return !HasNameStrategy(_Right);
  }

  /// <summary>
  /// Likewise true only for an empty schema-strategy holder.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsNotEmptySchemaStrategy(void* tag, NativeStd.DeskLink* _Right) {
    return !HasSchemaStrategy(_Right);
  }

  internal static unsafe NativeStd.acu* MoveValuePtr(NativeStd.acu* _Arg) {
    return _Arg;
  }

  /// <summary>
  /// Shortcut from a value-string holder to its deleter, which sits at the same address.
  /// </summary>
  internal static unsafe NativeStd.acx* GetValueStringPtrDeleter(NativeStd.ArenaSlot* holder) {
    return GetValueStringDeleter((NativeStd.acw*)(holder));
  }

  internal static unsafe NativeStd.acz* GetValuePtrDeleter(NativeStd.acu* holder) {
    return GetValueDeleter((NativeStd.acy*)(holder));
  }

  /// <summary>
  /// Any nonzero 8-byte value counts as owning a strategy.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool HasSchemaStrategy(NativeStd.DeskLink* holder) {
    return *(long*)holder != 0;
  }

  internal static unsafe NativeStd.adb* GetSchemaStrategyPtrDeleter(NativeStd.DeskLink* holder) {
    return GetSchemaStrategyDeleter((NativeStd.ada*)(holder));
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool HasNameStrategy(NativeStd.TileLink* holder) {
    return *(long*)holder != 0;
  }

  internal static unsafe NativeStd.ade* GetNameStrategyPtrDeleter(NativeStd.TileLink* holder) {
    return GetNameStrategyDeleter((NativeStd.adc*)(holder));
  }

  internal static unsafe NativeStd.ade* ForwardNameStrategyDeleter(NativeStd.ade* _Arg) {
    return _Arg;
  }

  /// <summary>
  /// Copies the 8-byte pointer read through value into the pair's first 8 bytes; the forwarded
  /// deleter is not written anywhere. value keeps its pointer, so the caller decides who owns it
  /// afterwards.
  /// </summary>
  internal static unsafe NativeStd.adc* ConstructNameStrategyPair(NativeStd.adc* pair, NativeStd._One_then_variadic_args_t tag, NativeStd.ade* _Val1, ATFRevitProducer.ATFPDelayedProperty.NameStrategy** value) {
    ForwardNameStrategyDeleter(_Val1);
    *(long*)pair = *(long*)ForwardNameStrategyPointer(value);
    return pair;
  }

  internal static unsafe NativeStd.adb* ForwardSchemaStrategyDeleter(NativeStd.adb* _Arg) {
    return _Arg;
  }

  /// <summary>
  /// Same construction for a schema strategy: only the pointer read through value lands in the
  /// pair.
  /// </summary>
  internal static unsafe NativeStd.ada* ConstructSchemaStrategyPair(NativeStd.ada* pair, NativeStd._One_then_variadic_args_t tag, NativeStd.adb* _Val1, ATFRevitProducer.ATFPDelayedProperty.SchemaStrategy** value) {
    ForwardSchemaStrategyDeleter(_Val1);
    *(long*)pair = *(long*)ForwardSchemaStrategyPointer(value);
    return pair;
  }

  internal static unsafe ATF.UTF16String* ForwardUtf16String(ATF.UTF16String* _Arg) {
    return _Arg;
  }

  internal static unsafe NativeStd.acx* ForwardValueStringDeleter(NativeStd.acx* _Arg) {
    return _Arg;
  }

  /// <summary>
  /// The deleter goes through ConvertValueStringDeleter, which returns its first argument, then the
  /// ValueWString pointer is stored in the pair's first 8 bytes.
  /// </summary>
  internal static unsafe NativeStd.acy* ConstructValueStringPair(NativeStd.acy* pair, NativeStd._One_then_variadic_args_t tag, NativeStd.acx* _Val1, ATF.ValueWString** value) {
    ConvertValueStringDeleter((NativeStd.acz*)(pair), ForwardValueStringDeleter(_Val1));
    *(long*)pair = *(long*)ForwardValueStringPointer(value);
    return pair;
  }

  internal static unsafe NativeStd.acz* ForwardValueDeleter(NativeStd.acz* _Arg) {
    return _Arg;
  }

  /// <summary>
  /// Stores the IValue pointer read through value into the pair; the deleter is only forwarded.
  /// </summary>
  internal static unsafe NativeStd.acy* ConstructValuePair(NativeStd.acy* pair, NativeStd._One_then_variadic_args_t tag, NativeStd.acz* _Val1, ATF.IValue** value) {
    ForwardValueDeleter(_Val1);
    *(long*)pair = *(long*)ForwardValuePointer(value);
    return pair;
  }

  /// <summary>
  /// Swap step: writes the pointer at _New_val into *_Val and returns what was there before. With
  /// *_Val holding A and *_New_val holding B, *_Val becomes B and A is returned, so the caller now
  /// holds A and must free or keep it.
  /// </summary>
  internal static unsafe ATF.ValueWString* ExchangeValueString(ATF.ValueWString** _Val, void** _New_val) {
    ATF.ValueWString* previous = *_Val;
    *(long*)_Val = *(long*)_New_val;
    return previous;
  }

  /// <summary>
  /// Same swap for IValue pointers; the old pointer is returned for the caller to deal with.
  /// </summary>
  internal static unsafe ATF.IValue* ExchangeValue(ATF.IValue** _Val, void** _New_val) {
    ATF.IValue* previous = *_Val;
    *(long*)_Val = *(long*)_New_val;
    return previous;
  }

  /// <summary>
  /// Same swap for schema-strategy pointers.
  /// </summary>
  internal static unsafe ATFRevitProducer.ATFPDelayedProperty.SchemaStrategy* ExchangeSchemaStrategy(ATFRevitProducer.ATFPDelayedProperty.SchemaStrategy** _Val, void** _New_val) {
    ATFRevitProducer.ATFPDelayedProperty.SchemaStrategy* previous = *_Val;
    *(long*)_Val = *(long*)_New_val;
    return previous;
  }

  /// <summary>
  /// Same swap for name-strategy pointers.
  /// </summary>
  internal static unsafe ATFRevitProducer.ATFPDelayedProperty.NameStrategy* ExchangeNameStrategy(ATFRevitProducer.ATFPDelayedProperty.NameStrategy** _Val, void** _New_val) {
    ATFRevitProducer.ATFPDelayedProperty.NameStrategy* previous = *_Val;
    *(long*)_Val = *(long*)_New_val;
    return previous;
  }

  /// <summary>
  /// Returns deleter unchanged; source is not read, so the conversion carries no state.
  /// </summary>
  internal static unsafe NativeStd.acz* ConvertValueStringDeleter(NativeStd.acz* deleter, NativeStd.acx* source) {
    return deleter;
  }

  internal static unsafe ATFRevitProducer.ATFPDelayedProperty.NameStrategy** ForwardNameStrategyPointer(ATFRevitProducer.ATFPDelayedProperty.NameStrategy** _Arg) {
    return _Arg;
  }

  internal static unsafe ATFRevitProducer.ATFPDelayedProperty.SchemaStrategy** ForwardSchemaStrategyPointer(ATFRevitProducer.ATFPDelayedProperty.SchemaStrategy** _Arg) {
    return _Arg;
  }

  /// <summary>
  /// Fills a pair with no deleter argument: only the ValueWString pointer read through value is
  /// stored.
  /// </summary>
  internal static unsafe NativeStd.acw* ConstructValueStringDefaultPair(NativeStd.acw* pair, NativeStd._Zero_then_variadic_args_t tag, ATF.ValueWString** value) {
    *(long*)pair = *(long*)ForwardValueStringPointerForPair(value);
    return pair;
  }

  internal static unsafe ATF.ValueWString** ForwardValueStringPointer(ATF.ValueWString** _Arg) {
    return _Arg;
  }

  internal static unsafe ATF.IValue** ForwardValuePointer(ATF.IValue** _Arg) {
    return _Arg;
  }

  internal static unsafe ATF.ValueWString** ForwardValueStringPointerForPair(ATF.ValueWString** _Arg) {
    return _Arg;
  }

  /// <summary>
  /// Placement construction at _Where; the size argument plays no part.
  /// </summary>
  internal static unsafe void* PlacementNew(ulong size, void* _Where, bs.__clr_placement_new_t tag) {
    return _Where;
  }

  /// <summary>
  /// tka records Failed with no instance; the Created and LookedUp helpers fall back to this path.
  /// </summary>
  internal static unsafe ATFRevitProducer.ATFPInstanceCreationResult* SetInstanceCreationFailed(ATFRevitProducer.ATFPInstanceCreationResult* result) {
    tka(result, ATFRevitProducer.ATFPInstanceCreationResult.Enum.Failed, null);
    return result;
  }

  /// <summary>
  /// A null instance is recorded as Failed rather than Created, so this helper never records
  /// Created with a null instance.
  /// </summary>
  internal static unsafe ATFRevitProducer.ATFPInstanceCreationResult* SetInstanceCreationCreated(ATFRevitProducer.ATFPInstanceCreationResult* result, ATF.IInstance* pInstance) {
    if (pInstance == null) {
      SetInstanceCreationFailed(result);
      return result;
    }
    tka(result, ATFRevitProducer.ATFPInstanceCreationResult.Enum.Created, pInstance);
    return result;
  }

  /// <summary>
  /// Same null guard as SetInstanceCreationCreated: LookedUp with a null instance becomes Failed.
  /// </summary>
  internal static unsafe ATFRevitProducer.ATFPInstanceCreationResult* SetInstanceCreationLookedUp(ATFRevitProducer.ATFPInstanceCreationResult* result, ATF.IInstance* pInstance) {
    if (pInstance == null) {
      SetInstanceCreationFailed(result);
      return result;
    }
    tka(result, ATFRevitProducer.ATFPInstanceCreationResult.Enum.LookedUp, pInstance);
    return result;
  }

  /// <summary>
  /// Rejected and Deferred carry no instance, so null is passed to tka.
  /// </summary>
  internal static unsafe ATFRevitProducer.ATFPInstanceCreationResult* SetInstanceCreationRejected(ATFRevitProducer.ATFPInstanceCreationResult* result) {
    tka(result, ATFRevitProducer.ATFPInstanceCreationResult.Enum.Rejected, null);
    return result;
  }

  internal static unsafe ATFRevitProducer.ATFPInstanceCreationResult* SetInstanceCreationDeferred(ATFRevitProducer.ATFPInstanceCreationResult* result) {
    tka(result, ATFRevitProducer.ATFPInstanceCreationResult.Enum.Deferred, null);
    return result;
  }

  /// <summary>
  /// Reads the first 4 bytes of the result as the enum value.
  /// </summary>
  internal static unsafe ATFRevitProducer.ATFPInstanceCreationResult.Enum GetInstanceCreationResultEnum(ATFRevitProducer.ATFPInstanceCreationResult* result) {
    return (ATFRevitProducer.ATFPInstanceCreationResult.Enum) *(int*)result;
  }

  /// <summary>
  /// Names are picked by raw integer, not by Enum member, so a change to the Enum's numbering needs
  /// the same change here. Values outside 0 to 4, for example 7, give an empty string rather than
  /// throwing.
  /// </summary>
  internal static unsafe string GetInstanceCreationResultName(ATFRevitProducer.ATFPInstanceCreationResult* result) {
    int value = *(int*)result;
    {
      if (value == 0)
        return "Failed";
      if (value == 1)
        return "Created";
      if (value == 2)
        return "LookedUp";
      if (value == 3)
        return "Rejected";
      if (value == 4)
        return "Deferred";
    }
    return string.Empty;
  }

  internal static void ProcessElement(Autodesk.Revit.DB.Element hElement) {
  }

  /// <summary>
  /// as returns null for a null view or any view that is not a View3D (a subclass of View3D still
  /// counts), so null gives false.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool IsView3D(Autodesk.Revit.DB.View hObject) {
    return null != (hObject as Autodesk.Revit.DB.View3D);
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool IsElementFlagB(Autodesk.Revit.DB.Element @object) {
    return abje(@object);
  }

  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool IsElementFlagC(Autodesk.Revit.DB.Element @object) {
    return abjf(@object);
  }

  /// <summary>
  /// Same check as IsRevitLinkInstance.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool IsElementFlagD(Autodesk.Revit.DB.Element @object) {
    return IsRevitLinkInstance(@object);
  }

  /// <summary>
  /// True only when the element is a RevitLinkInstance or a subclass of it; null gives false.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool IsRevitLinkInstance(Autodesk.Revit.DB.Element hObject) {
    return null != (hObject as Autodesk.Revit.DB.RevitLinkInstance);
  }

  /// <summary>
  /// Reads the first 4 bytes of the result as the component enum, like
  /// GetInstanceCreationResultEnum.
  /// </summary>
  internal static unsafe ATFRevitProducer.ATFPComponentCreationResult.Enum GetComponentCreationResultEnum(ATFRevitProducer.ATFPComponentCreationResult* result) {
    return (ATFRevitProducer.ATFPComponentCreationResult.Enum) *(int*)result;
  }

  /// <summary>
  /// Picked by raw integer as in GetInstanceCreationResultName; 0 to 3 have names and anything
  /// else, for example 4, gives an empty string.
  /// </summary>
  internal static unsafe string GetComponentCreationResultName(ATFRevitProducer.ATFPComponentCreationResult* result) {
    int value = *(int*)result;
    {
      if (value == 0)
        return "Failed";
      if (value == 1)
        return "FoundViaLookup";
      if (value == 2)
        return "Created";
      if (value == 3)
        return "CreatedViaSubstitution";
    }
    return string.Empty;
  }

  /// <summary>
  /// Casts the handle's target to Transform; a zero handle value fails at the GCHandle conversion
  /// with InvalidOperationException.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal static unsafe Autodesk.Revit.DB.Transform GetTransformFromHandle(msclr.adj* handle) {
    System.IntPtr handlePtr = new System.IntPtr(*(long*)handle);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handlePtr;
    return (Autodesk.Revit.DB.Transform)gcHandle.Target;
  }

  /// <summary>
  /// Frees the transform handle and zeroes the holder so it reads as empty.
  /// </summary>
  [System.Diagnostics.DebuggerStepThroughAttribute, System.Security.SecurityCritical]
  internal static unsafe void FreeTransformHandle(msclr.adj* handle) {
    System.IntPtr handlePtr = new System.IntPtr(*(long*)handle);
    System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handlePtr;
    gcHandle.Free();
    *(long*)handle = (long) 0;
  }

  /// <summary>
  /// Allocates a Normal GCHandle for the transform; release it with FreeTransformHandle.
  /// </summary>
  internal static unsafe msclr.adj* StoreTransformHandle(msclr.adj* handle, Autodesk.Revit.DB.Transform t) {
    *(long*)handle = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t)).ToInt64();
    return handle;
  }

  /// <summary>
  /// Puts the function name first: FormatMessage("bad input", "Load") gives "Load: bad input"; a
  /// null argument formats as an empty string.
  /// </summary>
  internal static string FormatMessage(string hMsg, string hFuncName) {
    string message = string.Format("{0}: {1}", hFuncName, hMsg);
    return message;
  }

  /// <summary>
  /// Fixed type-name strings; each getter below returns its literal unchanged on every call.
  /// </summary>
  internal static string GetAssemblyTypeName() {
    string name = "ATFPAssembly";
    return name;
  }

  internal static string GetAssemblyWithGroupsTypeName() {
    string name = "ATFPAssemblyWithIGroups";
    return name;
  }

  internal static string GetBRepTypeName() {
    string name = "ATFPBRep";
    return name;
  }

  internal static string GetCategoryGroupTypeName() {
    string name = "ATFPCategoryGroup";
    return name;
  }

  internal static string GetCurveScoTypeName() {
    string name = "ATFPCurveSCO";
    return name;
  }

  internal static string GetFamilyGroupTypeName() {
    string name = "ATFPFamilyGroup";
    return name;
  }

  internal static string GetFileTypeName() {
    string name = "ATFPFile";
    return name;
  }

  internal static string GetInstanceTypeName() {
    string name = "ATFPInstance";
    return name;
  }

  internal static string GetPartTypeName() {
    string name = "ATFPPart";
    return name;
  }

  internal static string GetPolygonMeshTypeName() {
    string name = "ATFPPolygonMesh";
    return name;
  }

  internal static string GetRenderStyleTypeName() {
    string name = "ATFPRenderStyle";
    return name;
  }

  internal static string GetTypeGroupTypeName() {
    string name = "ATFPTypeGroup";
    return name;
  }

  /// <summary>
  /// The test is against ATFPExporterContextNodeType.Instance: true as soon as any non-null child
  /// geometry node has that type. A null node, a node that is not an element-with-geometry node, or
  /// one with no matching child gives false.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool HasGeometryNodeOfTypeFour(ATFRevitProducer.ATFPExporterContextIElementNode hIElementNode) {
    if (null == hIElementNode)
      return false;
    ATFRevitProducer.ATFPExporterContextIElementWithGeometryNode hIElementWithGeometryNode = null;
    hIElementWithGeometryNode = hIElementNode as ATFRevitProducer.ATFPExporterContextIElementWithGeometryNode;
    if (null == hIElementWithGeometryNode)
      return false;
    System.Collections.IEnumerator geometryONIter = null;
    geometryONIter = hIElementWithGeometryNode.GetEnumerator();
    ATFRevitProducer.ATFPIExporterContextGeometryNode geometryONPtr = null;
    try {
      for (; geometryONIter.MoveNext(); ) {
        geometryONPtr = (ATFRevitProducer.ATFPIExporterContextGeometryNode) geometryONIter.Current;
        if ((null != geometryONPtr) && (ATFRevitProducer.ATFPExporterContextNodeType.Instance == geometryONPtr.getNodeType())) {
          return true;
        }
      }
    } finally {
      // The finally block disposes the enumerator when it implements IDisposable, including on the
      // early return of true.
      System.IDisposable disposable = geometryONIter as System.IDisposable;
      if (null != disposable)
        disposable.Dispose();
    }
    return false;
  }

  /// <summary>
  /// Returns the instance node only when the element has exactly one geometry child and that child
  /// reports Instance. Traces: children [Instance] returns it; [Instance, Instance] stops at the
  /// second, count 2, with null; a single child of any other type returns null; no children leaves
  /// instanceONPtr null.
  /// </summary>
  internal static ATFRevitProducer.ATFPExporterContextInstanceNode GetSingleInstanceNode(ATFRevitProducer.ATFPExporterContextIElementNode hIElementNode) {
    if (null == hIElementNode)
      return null;
    ATFRevitProducer.ATFPExporterContextIElementWithGeometryNode hIElementWithGeometryNode = null;
    hIElementWithGeometryNode = hIElementNode as ATFRevitProducer.ATFPExporterContextIElementWithGeometryNode;
    if (null == hIElementWithGeometryNode)
      return null;
    int numberOfGeometryONs = default;
    numberOfGeometryONs = 0;
    ATFRevitProducer.ATFPExporterContextInstanceNode instanceONPtr = null;
    System.Collections.IEnumerator geometryONIter = null;
    geometryONIter = hIElementWithGeometryNode.GetEnumerator();
    ATFRevitProducer.ATFPIExporterContextGeometryNode geometryONPtr = null;
    try {
      for (; geometryONIter.MoveNext(); ) {
        geometryONPtr = (ATFRevitProducer.ATFPIExporterContextGeometryNode) geometryONIter.Current;
        // The count is checked before the type, so a second child ends the search with null
        // whatever its type.
        ++numberOfGeometryONs;
        if (numberOfGeometryONs > 1)
          return null;
        if (ATFRevitProducer.ATFPExporterContextNodeType.Instance != geometryONPtr.getNodeType())
          return null;
        // as yields null if the node reports Instance but is not an
        // ATFPExporterContextInstanceNode, and that null is then returned.
        instanceONPtr = geometryONPtr as ATFRevitProducer.ATFPExporterContextInstanceNode;
      }
    } finally {
      System.IDisposable disposable = geometryONIter as System.IDisposable;
      if (null != disposable)
        disposable.Dispose();
    }
    return instanceONPtr;
  }

  /// <summary>
  /// Stores the counter's address, not its value, so the counter must outlive every use of capture.
  /// </summary>
  internal static unsafe Detail.dr.__l10.adk* StoreCounterPointer(Detail.dr.__l10.adk* capture, int* counter) {
    *(long*)capture = (long)counter;
    return capture;
  }

  internal static unsafe void ReleaseStateA(NativeStd.FooterBlock* state) {
    tqt((NativeStd.NativeBlock16_34*)state);
  }

  /// <summary>
  /// Records the object manager in the finisher's first 8 bytes; FinishComponent reads it back, so
  /// this must run first.
  /// </summary>
  internal static unsafe Detail.ComponentFinisher* SetFinisherObjectManager(Detail.ComponentFinisher* finisher, ATFRevitProducer.ATFPObjectManager* objectManager) {
    *(long*)finisher = (long)objectManager;
    return finisher;
  }

  /// <summary>
  /// Passes the object manager stored by SetFinisherObjectManager to urb.
  /// </summary>
  internal static unsafe void FinishComponent(Detail.ComponentFinisher* finisher) {
    urb(*(ATFRevitProducer.ATFPObjectManager**)finisher);
  }

  /// <summary>
  /// Calls toe on the setter stored by StoreContextSetterA; the guard must have been filled first.
  /// </summary>
  internal static unsafe void ReleaseContextSetterA(Detail.dl.__l2.adn* guard) {
    toe(*(Detail.LinkContextSetter**)guard);
  }

  internal static unsafe Detail.dl.__l2.adn* StoreContextSetterA(Detail.dl.__l2.adn* guard, Detail.LinkContextSetter* _This) {
    *(long*)guard = (long)_This;
    return guard;
  }

  /// <summary>
  /// Reads the setter's object manager, passes it to urd and the result to vjx, in that order.
  /// </summary>
  internal static unsafe void ReleaseContextSetterB(Detail.dl.__l2.ado* guard) {
    vjx(urd(GetLinkObjectManager(*(Detail.LinkContextSetter**)guard)));
  }

  internal static unsafe Detail.dl.__l2.ado* StoreContextSetterB(Detail.dl.__l2.ado* guard, Detail.LinkContextSetter* _This) {
    *(long*)guard = (long)_This;
    return guard;
  }

  /// <summary>
  /// The object manager pointer is loaded from the start of the setter.
  /// </summary>
  internal static unsafe ATFRevitProducer.ATFPObjectManager* GetLinkObjectManager(Detail.LinkContextSetter* setter) {
    return LoadObjectManagerPtr((NativeStd.ByteTag*)(setter));
  }

  /// <summary>
  /// The processor's first 8 bytes hold the object manager; IsVisibleExportNode reads it from
  /// there, so set it before any node checks.
  /// </summary>
  internal static unsafe ATFRevitProducer.ATFPExporterContextNodeProcessor* SetObjectManager(ATFRevitProducer.ATFPExporterContextNodeProcessor* processor, ATFRevitProducer.ATFPObjectManager* pObjectManager) {
    *(long*)processor = (long)pObjectManager;
    return processor;
  }

  /// <summary>
  /// IsVisibleExportNode rejects a null node before getRevitElement is called. The element must be
  /// non-null and have a non-null Name other than "ExtentElem"; an element named "ExtentElem" is
  /// skipped even when visible.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsProcessableElementNode(ATFRevitProducer.ATFPExporterContextNodeProcessor* processor, ATFRevitProducer.ATFPExporterContextIElementNode hElementNode) {
    if (!IsVisibleExportNode(processor, hElementNode))
      return false;
    if (null == hElementNode.getRevitElement())
      return false;
    Autodesk.Revit.DB.Element hRevitElement = null;
    hRevitElement = hElementNode.getRevitElement();
    if ((null == hRevitElement.Name) || ("ExtentElem" == hRevitElement.Name))
      return false;
    return true;
  }

  /// <summary>
  /// Invisible nodes are rejected only when yeb(trf(objectManager)) is true; when it is false each
  /// non-null node passes. A null node is rejected, and isVisible is not called unless the yeb
  /// check is true.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static unsafe bool IsVisibleExportNode(ATFRevitProducer.ATFPExporterContextNodeProcessor* processor, ATFRevitProducer.ATFPIExporterContextNode hExportNode) {
    if (null == hExportNode)
      return false;
    if (yeb(trf(*(ATFRevitProducer.ATFPObjectManager**)processor)) && !hExportNode.isVisible())
      return false;
    return true;
  }

  /// <summary>
  /// Assigns through tqa on the shared base view and returns record for chaining.
  /// </summary>
  internal static unsafe NativeStd.ExtendedRecord* AssignExtendedRecord(NativeStd.ExtendedRecord* record, NativeStd.ExtendedRecord* source) {
    tqa((NativeStd.OptionalBaseA*)(record), (NativeStd.OptionalBaseA*)(source));
    return record;
  }

  /// <summary>
  /// Each level below only reinterprets the same address; the B chain ends in tpy after five steps
  /// and the C chain in tpr after four.
  /// </summary>
  internal static unsafe void ReleaseStateB(NativeStd.CursorState* state) {
    ReleaseStateBLevel1((NativeStd.aeb*)(state));
  }

  internal static unsafe void ReleaseStateC(NativeStd.WideRecord* state) {
    ReleaseStateCLevel1((NativeStd.gardenia*)(state));
  }

  internal static unsafe void ReleaseStateBLevel1(NativeStd.aeb* state) {
    ReleaseStateBLevel2((NativeStd.aed*)(state));
  }

  internal static unsafe void ReleaseStateCLevel1(NativeStd.gardenia* state) {
    ReleaseStateCLevel2((NativeStd.aee*)(state));
  }

  internal static unsafe void ReleaseStateBLevel2(NativeStd.aed* state) {
    ReleaseStateBLevel3((NativeStd.aef*)(state));
  }

  internal static unsafe void ReleaseStateCLevel2(NativeStd.aee* state) {
    ReleaseStateCLevel3((NativeStd.aeg*)(state));
  }

  internal static unsafe void ReleaseStateBLevel3(NativeStd.aef* state) {
    ReleaseStateBLevel4((NativeStd.aeh*)(state));
  }

  internal static unsafe void ReleaseStateCLevel3(NativeStd.aeg* state) {
    ReleaseStateCLevel4((NativeStd.aei*)(state));
  }

  internal static unsafe void ReleaseStateBLevel4(NativeStd.aeh* state) {
    ReleaseStateBLevel5((NativeStd.aej*)(state));
  }

  internal static unsafe void ReleaseStateCLevel4(NativeStd.aei* state) {
    tpr((NativeStd.ael*)(state));
  }

  internal static unsafe void ReleaseStateBLevel5(NativeStd.aej* state) {
    tpy((NativeStd.aen*)(state));
  }
}
