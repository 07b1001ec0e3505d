/*
 * Converts between managed proxy objects and native pointers for many types, through static
 * helpers on one partial class. Most ToNative helpers share one shape: a non-null proxy writes its
 * native pointer into the caller's slot. A null proxy is skipped, written as a zero pointer, or
 * rejected with ArgumentNullExceptionProxy, depending on the ManagedProxyToNativeParameter
 * supplied. The _Creator and FromNative helpers go the other way: they wrap a native pointer in a
 * new proxy and pass a flag that says whether the proxy owns the object. Destroy helpers run a
 * per-type cleanup call and may then delete, and EnterCriticalBlock and LeaveCriticalBlock must be
 * called as a pair on the same block.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591

internal unsafe partial class Module1
{
  /// <summary>
  /// Writes the native pointer behind a DocumentProxy into *nativeObj. The null handling here is
  /// repeated in most of the ToNative helpers below, so a change to the rule must be made in each
  /// of them.
  /// </summary>
  internal static unsafe void DocumentToNative(
    global::Autodesk.Revit.Proxy.DB.DocumentProxy managedObj,
    ControlledConstDocAccess** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    // The (object) cast makes this a reference comparison, so any == operator the proxy type might
    // declare is bypassed.
    if ((object) managedObj == null)
    {
      // With no conversion parameter, a null proxy is ignored and *nativeObj keeps whatever the
      // caller stored there before the call.
      if ((object) convParam == null)
        return;
      // NULLABLE means null is an accepted argument. It is passed on as a zero pointer, written as
      // 8 bytes through a long* cast.
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      // Any option other than NULLABLE rejects null. The exception carries a FunctionIdProxy
      // naming this converter, plus the argument name and the parameter's text, so the message can
      // identify which argument was null.
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Revit\\RevitDBAPI\\inc\\APIControlledConstDocAccessProxyTypeConverter.h", 40, "APIControlledConstDocAccessProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsControlledConstDocAccess();
  }

  /// <summary>
  /// Always builds a new ElementIdProxy from qiz's result; nativeObj is not checked for null here
  /// before the call.
  /// </summary>
  internal static unsafe void ElementIdFromNative(ElementId* nativeObj, ref global::Autodesk.Revit.Proxy.DB.ElementIdProxy managedObj)
  {
    managedObj = new global::Autodesk.Revit.Proxy.DB.ElementIdProxy(qiz(nativeObj));
  }

  /// <summary>
  /// Wraps a native association manager in its proxy. The owned flag is forwarded unchanged and is
  /// marshalled as a single byte because of the U1 attribute; the result is returned as object.
  /// </summary>
  internal static unsafe object AnalyticalToPhysicalAssociationManagerProxy_AnalyticalToPhysicalAssociationManager_Creator(
    AnalyticalToPhysicalAssociationManager* pNativeObj,
    [MarshalAs(UnmanagedType.U1)] bool owned)
  {
    return new global::Autodesk.Revit.Proxy.DB.Structure.AnalyticalToPhysicalAssociationManagerProxy(pNativeObj, owned);
  }

  /// <summary>
  /// Same null rules as DocumentToNative, for a ViewProxy and a native DBView pointer.
  /// </summary>
  internal static unsafe void ViewToNative(
    global::Autodesk.Revit.Proxy.DB.ViewProxy managedObj,
    DBView** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if ((object) managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Revit\\RevitDBAPI\\inc\\APIDBViewProxyTypeConverter.h", 79, "APIDBViewProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsDBView();
  }

  /// <summary>
  /// Maps a DimensionTypeProxy onto a native DimensionStyle pointer; the managed and native type
  /// names differ, but the null handling is the shared one.
  /// </summary>
  internal static unsafe void DimensionTypeToNative(
    global::Autodesk.Revit.Proxy.DB.DimensionTypeProxy managedObj,
    DimensionStyle** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if ((object) managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIDimensionStyleProxyTypeConverter.h", 79, "APIDimensionStyleProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsDimensionStyle();
  }

  /// <summary>
  /// Returns the const GArc pointer behind an ArcProxy.
  /// </summary>
  internal static unsafe void ArcToNative(
    global::Autodesk.Revit.Proxy.DB.ArcProxy managedObj,
    GArc** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    // The null test is made after a cast to GeometryObjectProxy, so any == operator declared for
    // that type would decide the result instead of a plain reference check.
    if ((global::Autodesk.Revit.Proxy.DB.GeometryObjectProxy) managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIGArcProxyTypeConverter.h", 99, "APIGArcProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsConstGArc();
  }

  /// <summary>
  /// Uses the const getter on ReferenceProxy; ReferenceToPick below differs only in calling the
  /// non-const getter and in the FunctionIdProxy details it reports.
  /// </summary>
  internal static unsafe void ReferenceToConstPick(
    global::Autodesk.Revit.Proxy.DB.ReferenceProxy managedObj,
    Pick** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if ((object) managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIPickProxyTypeConverter.h", 75, "APIPickProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsConstPick();
  }

  /// <summary>
  /// Non-const counterpart of ReferenceToConstPick; both write into a Pick** slot.
  /// </summary>
  internal static unsafe void ReferenceToPick(
    global::Autodesk.Revit.Proxy.DB.ReferenceProxy managedObj,
    Pick** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if ((object) managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIPickProxyTypeConverter.h", 94, "APIPickProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsPick();
  }

  /// <summary>
  /// Zeroes the first 8 bytes of the handle and returns the same pointer, so the call can be
  /// chained into an initialiser.
  /// </summary>
  internal static unsafe NativeHandleA* ClearHandleA(NativeHandleA* h)
  {
    *(long*) h = 0L;
    return h;
  }

  /// <summary>
  /// Creates an AngularDimensionProxy around the native AngularDim; whether the proxy owns it is
  /// decided only by the caller's owned flag.
  /// </summary>
  internal static unsafe object AngularDimensionProxy_AngularDim_Creator(
    AngularDim* pNativeObj,
    [MarshalAs(UnmanagedType.U1)] bool owned)
  {
    return new global::Autodesk.Revit.Proxy.DB.AngularDimensionProxy(pNativeObj, owned);
  }

  /// <summary>
  /// Stores the section pointer in the block and then enters the section. The block is how
  /// LeaveCriticalBlock later finds which section to leave, so both calls must use the same block.
  /// </summary>
  internal static unsafe DiscardedObjectsHospice.CriticalBlock* EnterCriticalBlock(
    DiscardedObjectsHospice.CriticalBlock* h,
    _RTL_CRITICAL_SECTION* cs)
  {
    *(long*) h = (long) cs;
    // Win32 EnterCriticalSection waits until the calling thread owns the section; the pointer was
    // stored first, so the block is already filled in when this returns.
    EnterCriticalSection(cs);
    return h;
  }

  /// <summary>
  /// Reads the section pointer saved by EnterCriticalBlock from the block's first 8 bytes and
  /// leaves that section; calling it on a block that was never entered would pass an unset pointer.
  /// </summary>
  internal static unsafe void LeaveCriticalBlock(DiscardedObjectsHospice.CriticalBlock* h)
  {
    LeaveCriticalSection(*(_RTL_CRITICAL_SECTION**) h);
  }

  /// <summary>
  /// Accepts a pointer and does nothing, for places that need a disposal callback with no work to
  /// do.
  /// </summary>
  internal static unsafe void NoOpDispose(void* pointer) {}

  /// <summary>
  /// Runs ooo on the accessor and then, if the flags ask for it, passes the pointer with a size of
  /// 32 bytes to delete.
  /// </summary>
  internal static unsafe void* DestroyAreaBasedLoadBoundaryLineDataAccessor(AreaBasedLoadBoundaryLineDataAccessor* h, uint flags)
  {
    ooo(h);
    // Only bit 0 of flags is tested: flags 1 or 3 give a nonzero result and lead to delete, while
    // 0 or 2 give zero and leave the memory alone.
    if ((flags & 1U) != 0U)
      delete((void*) h, 32UL);
    // h is returned in both cases; once delete has run, the returned pointer must not be
    // dereferenced.
    return (void*) h;
  }

  /// <summary>
  /// Takes the accessor pointer out of the block and hands it to a new proxy created with owned
  /// true.
  /// </summary>
  internal static unsafe void AreaBasedLoadBoundaryLineDataFromNative(MapleBlock* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Electrical.AreaBasedLoadBoundaryLineDataProxy managedObj)
  {
    // The block's first 8 bytes are read as the accessor pointer.
    AreaBasedLoadBoundaryLineDataAccessor* boundaryLineDataAccessor = *(AreaBasedLoadBoundaryLineDataAccessor**) nativeObj;
    if (boundaryLineDataAccessor == null)
    {
      // An empty slot yields a null proxy, and the block is left untouched.
      managedObj = (global::Autodesk.Revit.Proxy.DB.Electrical.AreaBasedLoadBoundaryLineDataProxy) null;
    }
    else
    {
      *(long*) nativeObj = 0L;
      // The slot was zeroed first, so the block no longer refers to the accessor, which now
      // belongs to the proxy, created with owned true.
      managedObj = new global::Autodesk.Revit.Proxy.DB.Electrical.AreaBasedLoadBoundaryLineDataProxy(boundaryLineDataAccessor, true);
    }
  }

  /// <summary>
  /// Wraps a native BasePoint in a BasePointProxy, forwarding the owned flag unchanged.
  /// </summary>
  internal static unsafe object BasePointProxy_BasePoint_Creator(
    BasePoint* pNativeObj,
    [MarshalAs(UnmanagedType.U1)] bool owned)
  {
    return new global::Autodesk.Revit.Proxy.DB.BasePointProxy(pNativeObj, owned);
  }

  /// <summary>
  /// Lighting-namespace creator: a BasicLossFactor becomes a BasicLossFactorProxy.
  /// </summary>
  internal static unsafe object BasicLossFactorProxy_BasicLossFactor_Creator(
    BasicLossFactor* pNativeObj,
    [MarshalAs(UnmanagedType.U1)] bool owned)
  {
    return new global::Autodesk.Revit.Proxy.DB.Lighting.BasicLossFactorProxy(pNativeObj, owned);
  }

  /// <summary>
  /// The native type is BlendElem while the proxy is BlendProxy; the creator only pairs them and
  /// passes ownership through.
  /// </summary>
  internal static unsafe object BlendProxy_BlendElem_Creator(
    BlendElem* pNativeObj,
    [MarshalAs(UnmanagedType.U1)] bool owned)
  {
    return new global::Autodesk.Revit.Proxy.DB.BlendProxy(pNativeObj, owned);
  }

  /// <summary>
  /// Shared null rules for a CurveLoopProxy and a native CurveLoop pointer.
  /// </summary>
  internal static unsafe void CurveLoopToNative(
    global::Autodesk.Revit.Proxy.DB.CurveLoopProxy managedObj,
    CurveLoop** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if ((object) managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APICurveLoopProxyTypeConverter.h", 79, "APICurveLoopProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsCurveLoop();
  }

  /// <summary>
  /// Shared null rules for a SketchPlaneProxy and a native SketchPlane pointer.
  /// </summary>
  internal static unsafe void SketchPlaneToNative(
    global::Autodesk.Revit.Proxy.DB.SketchPlaneProxy managedObj,
    SketchPlane** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if ((object) managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APISketchPlaneProxyTypeConverter.h", 79, "APISketchPlaneProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsSketchPlane();
  }

  /// <summary>
  /// Runs qhi, then deletes with a 24-byte size when bit 0 of flags is set; h is returned either
  /// way.
  /// </summary>
  internal static unsafe void* DestroyValidateCurveLoopsOptions(ValidateCurveLoopsOptions* h, uint flags)
  {
    qhi(h);
    if ((flags & 1U) != 0U)
      delete((void*) h, 24UL);
    return (void*) h;
  }

  /// <summary>
  /// Same two-step shape with qhh and a 16-byte size.
  /// </summary>
  internal static unsafe void* DestroyBoundaryValidation(BoundaryValidation* h, uint flags)
  {
    qhh(h);
    if ((flags & 1U) != 0U)
      delete((void*) h, 16UL);
    return (void*) h;
  }

  /// <summary>
  /// Zeroes the handle's first 8 bytes and returns it, like ClearHandleA.
  /// </summary>
  internal static unsafe NativeHandleB* ClearHandleB(NativeHandleB* h)
  {
    *(long*) h = 0L;
    return h;
  }

  /// <summary>
  /// Replaces managedObj with a new managed string built from ojt's result; any earlier value in
  /// managedObj is discarded.
  /// </summary>
  internal static unsafe void AStringToManagedString(AString* nativeObj, ref string managedObj)
  {
    managedObj = new string(ojt(nativeObj));
  }

  /// <summary>
  /// Passes the whole conversion on to kws, which receives managedObj by ref and so sets the
  /// caller's variable directly.
  /// </summary>
  internal static unsafe void FolderItemInfoFromNative(FolderItemInfo* nativeObj, ref global::Autodesk.Revit.Proxy.DB.FolderItemInfoProxy managedObj)
  {
    kws(nativeObj, ref managedObj);
  }

  /// <summary>
  /// Runs oor on the FolderItemInfo, then deletes with a 16-byte size when flags has bit 0 set.
  /// </summary>
  internal static unsafe void* DestroyFolderItemInfo(FolderItemInfo* h, uint flags)
  {
    oor(h);
    if ((flags & 1U) != 0U)
      delete((void*) h, 16UL);
    return (void*) h;
  }

  /// <summary>
  /// Wraps a BrowserOrganization, forwarding the owned flag.
  /// </summary>
  internal static unsafe object BrowserOrganizationProxy_BrowserOrganization_Creator(
    BrowserOrganization* pNativeObj,
    [MarshalAs(UnmanagedType.U1)] bool owned)
  {
    return new global::Autodesk.Revit.Proxy.DB.BrowserOrganizationProxy(pNativeObj, owned);
  }

  /// <summary>
  /// Wraps a CircleLightShape in its Lighting proxy, forwarding the owned flag.
  /// </summary>
  internal static unsafe object CircleLightShapeProxy_CircleLightShape_Creator(
    CircleLightShape* pNativeObj,
    [MarshalAs(UnmanagedType.U1)] bool owned)
  {
    return new global::Autodesk.Revit.Proxy.DB.Lighting.CircleLightShapeProxy(pNativeObj, owned);
  }

  /// <summary>
  /// Writes a zero pointer-width value into the handle and returns the handle.
  /// </summary>
  internal static unsafe NativeHandleC* ClearHandleC(NativeHandleC* h)
  {
    *(long*) h = 0L;
    return h;
  }

  /// <summary>
  /// Wraps a ColorFillLegend, forwarding the owned flag.
  /// </summary>
  internal static unsafe object ColorFillLegendProxy_ColorFillLegend_Creator(
    ColorFillLegend* pNativeObj,
    [MarshalAs(UnmanagedType.U1)] bool owned)
  {
    return new global::Autodesk.Revit.Proxy.DB.ColorFillLegendProxy(pNativeObj, owned);
  }

  /// <summary>
  /// Handles the managed-to-native direction for ConnectorElem;
  /// ConnectorElementProxy_ConnectorElem_Creator below covers the reverse.
  /// </summary>
  internal static unsafe void ConnectorElementToNative(
    global::Autodesk.Revit.Proxy.DB.ConnectorElementProxy managedObj,
    ConnectorElem** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if ((object) managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIConnectorElemProxyTypeConverter.h", 79, "APIConnectorElemProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsConnectorElem();
  }

  /// <summary>
  /// Returns the const GEdge pointer, with the null test made through the GeometryObjectProxy cast
  /// as in ArcToNative.
  /// </summary>
  internal static unsafe void EdgeToNative(
    global::Autodesk.Revit.Proxy.DB.EdgeProxy managedObj,
    GEdge** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if ((global::Autodesk.Revit.Proxy.DB.GeometryObjectProxy) managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIGEdgeProxyTypeConverter.h", 99, "APIGEdgeProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsConstGEdge();
  }

  /// <summary>
  /// Builds the managed side of a ConnectorElem, forwarding the owned flag.
  /// </summary>
  internal static unsafe object ConnectorElementProxy_ConnectorElem_Creator(
    ConnectorElem* pNativeObj,
    [MarshalAs(UnmanagedType.U1)] bool owned)
  {
    return new global::Autodesk.Revit.Proxy.DB.ConnectorElementProxy(pNativeObj, owned);
  }

  /// <summary>
  /// Pairs the native CoordinateSystemDisplayElem with InternalOriginProxy.
  /// </summary>
  internal static unsafe object InternalOriginProxy_CoordinateSystemDisplayElem_Creator(
    CoordinateSystemDisplayElem* pNativeObj,
    [MarshalAs(UnmanagedType.U1)] bool owned)
  {
    return new global::Autodesk.Revit.Proxy.DB.InternalOriginProxy(pNativeObj, owned);
  }

  /// <summary>
  /// Shared null rules for a CurveElementProxy and a native CurveElem pointer.
  /// </summary>
  internal static unsafe void CurveElementToNative(
    global::Autodesk.Revit.Proxy.DB.CurveElementProxy managedObj,
    CurveElem** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if ((object) managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APICurveElemProxyTypeConverter.h", 79, "APICurveElemProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsCurveElem();
  }

  /// <summary>
  /// Shared null rules for a ReferencePointProxy and a native ReferencePoint pointer.
  /// </summary>
  internal static unsafe void ReferencePointToNative(
    global::Autodesk.Revit.Proxy.DB.ReferencePointProxy managedObj,
    ReferencePoint** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if ((object) managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIReferencePointProxyTypeConverter.h", 79, "APIReferencePointProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsReferencePoint();
  }

  /// <summary>
  /// Runs oov, then deletes with a 16-byte size when bit 0 of flags is set.
  /// </summary>
  internal static unsafe void* DestroyCurveByPointsUtils(CurveByPointsUtils* h, uint flags)
  {
    oov(h);
    if ((flags & 1U) != 0U)
      delete((void*) h, 16UL);
    return (void*) h;
  }

  /// <summary>
  /// Same zeroing helper as the other ClearHandle methods, for NativeHandleD.
  /// </summary>
  internal static unsafe NativeHandleD* ClearHandleD(NativeHandleD* h)
  {
    *(long*) h = 0L;
    return h;
  }

  /// <summary>
  /// Returns the const GCurve pointer; CurveToNative below takes the same input and returns the
  /// non-const pointer.
  /// </summary>
  internal static unsafe void CurveToConstNative(
    global::Autodesk.Revit.Proxy.DB.CurveProxy managedObj,
    GCurve** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if ((global::Autodesk.Revit.Proxy.DB.GeometryObjectProxy) managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIGCurveProxyTypeConverter.h", 99, "APIGCurveProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsConstGCurve();
  }

  /// <summary>
  /// Non-const form of CurveToConstNative; both test for null through the GeometryObjectProxy cast.
  /// </summary>
  internal static unsafe void CurveToNative(
    global::Autodesk.Revit.Proxy.DB.CurveProxy managedObj,
    GCurve** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if ((global::Autodesk.Revit.Proxy.DB.GeometryObjectProxy) managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIGCurveProxyTypeConverter.h", 118, "APIGCurveProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsGCurve();
  }

  /// <summary>
  /// Zeroes and returns a NativeHandleE in the same way.
  /// </summary>
  internal static unsafe NativeHandleE* ClearHandleE(NativeHandleE* h)
  {
    *(long*) h = 0L;
    return h;
  }

  /// <summary>
  /// Wraps a CurveElementFilter, forwarding the owned flag.
  /// </summary>
  internal static unsafe object CurveElementFilterProxy_CurveElementFilter_Creator(
    CurveElementFilter* pNativeObj,
    [MarshalAs(UnmanagedType.U1)] bool owned)
  {
    return new global::Autodesk.Revit.Proxy.DB.CurveElementFilterProxy(pNativeObj, owned);
  }

  /// <summary>
  /// Wraps a CustomInitialColor in its Lighting proxy.
  /// </summary>
  internal static unsafe object CustomInitialColorProxy_CustomInitialColor_Creator(
    CustomInitialColor* pNativeObj,
    [MarshalAs(UnmanagedType.U1)] bool owned)
  {
    return new global::Autodesk.Revit.Proxy.DB.Lighting.CustomInitialColorProxy(pNativeObj, owned);
  }

  /// <summary>
  /// The managed BoundingBoxXYZProxy corresponds to a native BoundedSpace pointer here.
  /// </summary>
  internal static unsafe void BoundingBoxToNative(
    global::Autodesk.Revit.Proxy.DB.BoundingBoxXYZProxy managedObj,
    BoundedSpace** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if ((object) managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\UtilityAPI\\inc\\APIBoundedSpaceProxyTypeConverter.h", 75, "APIBoundedSpaceProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsBoundedSpace();
  }

  /// <summary>
  /// Shared null rules for a RenderingSettingsProxy and a native GRenderSettings pointer.
  /// </summary>
  internal static unsafe void RenderingSettingsToNative(
    global::Autodesk.Revit.Proxy.DB.RenderingSettingsProxy managedObj,
    GRenderSettings** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if ((object) managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\GraphicsAPI\\inc\\APIGRenderSettingsProxyTypeConverter.h", 83, "APIGRenderSettingsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsGRenderSettings();
  }

  /// <summary>
  /// Unlike the (object) casts above, the null test uses whatever == resolves to for
  /// ViewOrientation3DProxy.
  /// </summary>
  internal static unsafe void ViewOrientation3DToNative(
    global::Autodesk.Revit.Proxy.DB.ViewOrientation3DProxy managedObj,
    ViewOrientation3D** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if (managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIViewOrientation3DProxyTypeConverter.h", 70, "APIViewOrientation3DProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsViewOrientation3D();
  }

  /// <summary>
  /// A DBView3d becomes a View3DProxy.
  /// </summary>
  internal static unsafe object View3DProxy_DBView3d_Creator(
    DBView3d* pNativeObj,
    [MarshalAs(UnmanagedType.U1)] bool owned)
  {
    return new global::Autodesk.Revit.Proxy.DB.View3DProxy(pNativeObj, owned);
  }

  /// <summary>
  /// A DBViewAnonDrafting becomes a ViewDraftingProxy.
  /// </summary>
  internal static unsafe object ViewDraftingProxy_DBViewAnonDrafting_Creator(
    DBViewAnonDrafting* pNativeObj,
    [MarshalAs(UnmanagedType.U1)] bool owned)
  {
    return new global::Autodesk.Revit.Proxy.DB.ViewDraftingProxy(pNativeObj, owned);
  }

  /// <summary>
  /// Shared null rules for a ViewportProxy and a native Viewport pointer.
  /// </summary>
  internal static unsafe void ViewportToNative(
    global::Autodesk.Revit.Proxy.DB.ViewportProxy managedObj,
    Viewport** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if ((object) managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Revit\\RevitDBAPI\\inc\\APIViewportProxyTypeConverter.h", 79, "APIViewportProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsViewport();
  }

  /// <summary>
  /// The native DBViewDrafting type is wrapped as a ViewSheetProxy.
  /// </summary>
  internal static unsafe object ViewSheetProxy_DBViewDrafting_Creator(
    DBViewDrafting* pNativeObj,
    [MarshalAs(UnmanagedType.U1)] bool owned)
  {
    return new global::Autodesk.Revit.Proxy.DB.ViewSheetProxy(pNativeObj, owned);
  }

  /// <summary>
  /// Compares with a plain ==, like ViewOrientation3DToNative, so any operator defined for
  /// PlanViewRangeProxy takes part.
  /// </summary>
  internal static unsafe void PlanViewRangeToNative(
    global::Autodesk.Revit.Proxy.DB.PlanViewRangeProxy managedObj,
    PlanViewRange** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if (managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIPlanViewRangeProxyTypeConverter.h", 70, "APIPlanViewRangeProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsPlanViewRange();
  }

  /// <summary>
  /// Wraps a DBViewPlan in a ViewPlanProxy, forwarding ownership.
  /// </summary>
  internal static unsafe object ViewPlanProxy_DBViewPlan_Creator(
    DBViewPlan* pNativeObj,
    [MarshalAs(UnmanagedType.U1)] bool owned)
  {
    return new global::Autodesk.Revit.Proxy.DB.ViewPlanProxy(pNativeObj, owned);
  }

  /// <summary>
  /// The null test again uses the type's own ==, for ImageTypeOptionsProxy.
  /// </summary>
  internal static unsafe void ImageTypeOptionsToNative(
    global::Autodesk.Revit.Proxy.DB.ImageTypeOptionsProxy managedObj,
    ImageTypeOptions** nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if (managedObj == null)
    {
      if ((object) convParam == null)
        return;
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
      {
        *(long*) nativeObj = 0L;
        return;
      }
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIImageTypeOptionsProxyTypeConverter.h", 75, "APIImageTypeOptionsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *nativeObj = managedObj.getNativeObjectAsImageTypeOptions();
  }

  /// <summary>
  /// The native DBViewRendering is wrapped as an ImageViewProxy.
  /// </summary>
  internal static unsafe object ImageViewProxy_DBViewRendering_Creator(
    DBViewRendering* pNativeObj,
    [MarshalAs(UnmanagedType.U1)] bool owned)
  {
    return new global::Autodesk.Revit.Proxy.DB.ImageViewProxy(pNativeObj, owned);
  }

  /// <summary>
  /// Colours cross as a 32-bit value: the uint is read and passed to a new ColorProxy, with no null
  /// check on nativeObj.
  /// </summary>
  internal static unsafe void ColorFromNative(uint* nativeObj, ref global::Autodesk.Revit.Proxy.DB.ColorProxy managedObj)
  {
    managedObj = new global::Autodesk.Revit.Proxy.DB.ColorProxy(*nativeObj);
  }

  /// <summary>
  /// Unlike the pointer converters, this one writes the colour value itself, not a pointer.
  /// </summary>
  internal static unsafe void ColorToNative(
    global::Autodesk.Revit.Proxy.DB.ColorProxy managedObj,
    uint* nativeObj,
    global::ManagedProxyToNativeParameter convParam)
  {
    if ((object) managedObj == null)
    {
      // convParam is read without a null check, so it must be non-null whenever managedObj is
      // null. A NULLABLE null returns without writing anything, leaving the 4-byte slot as it was.
      if (convParam.Option == global::ManagedProxyToNativeOption.NULLABLE)
        return;
      throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\UtilityAPI\\Source\\APIAColorProxyTypeConverter.h", 40, "APIAColorProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
    }
    *(int*) nativeObj = (int) managedObj.getAColor();
  }

  /// <summary>
  /// Moves ownership of the ScheduleHeightsOnSheet pointer out of the block in the same way as
  /// AreaBasedLoadBoundaryLineDataFromNative.
  /// </summary>
  internal static unsafe void ScheduleHeightsOnSheetFromNative(NativeBlock119* nativeObj, ref global::Autodesk.Revit.Proxy.DB.ScheduleHeightsOnSheetProxy managedObj)
  {
    ScheduleHeightsOnSheet* heightsOnSheet = *(ScheduleHeightsOnSheet**) nativeObj;
    if (heightsOnSheet == null)
    {
      managedObj = (global::Autodesk.Revit.Proxy.DB.ScheduleHeightsOnSheetProxy) null;
    }
    else
    {
      *(long*) nativeObj = 0L;
      // The slot was cleared before this point, so only the new proxy, created with owned true,
      // refers to the object.
      managedObj = new global::Autodesk.Revit.Proxy.DB.ScheduleHeightsOnSheetProxy(heightsOnSheet, true);
    }
  }

  /// <summary>
  /// Copies count four-byte items by passing the same byte total to odh as both the destination
  /// size and the source size.
  /// </summary>
  internal static unsafe void CopyFourByteElements(void* toObj, void* fromObj, ulong count)
  {
    // For example, count 5 gives 5 * 4 = 20 bytes for both size arguments.
    ulong byteCount = count * 4UL;
    odh(toObj, byteCount, fromObj, byteCount);
  }

  /// <summary>
  /// Ignores its count and pointer, for callers that need a callback of this signature with no work
  /// to do.
  /// </summary>
  internal static unsafe void NoOpWithCount(ulong count, void* pointer) {}

  /// <summary>
  /// Borrows rather than takes the schema: the proxy is created with owned false and nativeObj is
  /// not modified, while a null pointer yields a null proxy.
  /// </summary>
  internal static unsafe void ScheduleDefinitionFromNative(ScheduleSchema* nativeObj, ref global::Autodesk.Revit.Proxy.DB.ScheduleDefinitionProxy managedObj)
  {
    if (nativeObj == null)
      managedObj = (global::Autodesk.Revit.Proxy.DB.ScheduleDefinitionProxy) null;
    else
      managedObj = new global::Autodesk.Revit.Proxy.DB.ScheduleDefinitionProxy(nativeObj, false);
  }
}
