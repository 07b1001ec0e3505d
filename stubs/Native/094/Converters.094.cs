// Stands in for the converters of part 094's Module1 that its Module1.EnumAndPointerConverters calls and no file defines:
// Wrap* and TakeOwnership* make the proxy of a native object (not owned, owned), ToNative* give a
// proxy's native object to native code under the converter's null rules.
internal static unsafe partial class Module1
{
  internal static void TakeOwnershipLightShape(NativeBlock048* nativeObj, ref Autodesk.Revit.Proxy.DB.Lighting.LightShapeProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.Lighting.LightShapeProxy(nativeObj, true);
  }

  internal static void TakeOwnershipLossFactor(NativeBlock054* nativeObj, ref Autodesk.Revit.Proxy.DB.Lighting.LossFactorProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.Lighting.LossFactorProxy(nativeObj, true);
  }

  internal static void ToNativeLineLightShape(Autodesk.Revit.Proxy.DB.Lighting.LineLightShapeProxy managedObj, LineLightShape** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    if (managedObj == null)
    {
      if (convParam == null) return;
      if (convParam.Option != ManagedProxyToNativeOption.NULLABLE) throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("Module1", 0, "ToNativeLineLightShape"), convParam.ArgName, convParam.ToString());
      *nativeObj = null;
      return;
    }
    *nativeObj = (LineLightShape*) managedObj.NativeObject;
  }

  internal static void WrapMultiReferenceAnnotationType(MultiReferenceAnnotationType* nativeObj, ref Autodesk.Revit.Proxy.DB.MultiReferenceAnnotationTypeProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.MultiReferenceAnnotationTypeProxy(nativeObj, false);
  }

  internal static void WrapMultiReferenceAnnotation(MultiReferenceAnnotation* nativeObj, ref Autodesk.Revit.Proxy.DB.MultiReferenceAnnotationProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.MultiReferenceAnnotationProxy(nativeObj, false);
  }

  internal static void ToNativePhotometricWebLightDistribution(Autodesk.Revit.Proxy.DB.Lighting.PhotometricWebLightDistributionProxy managedObj, PhotometricWebLightDistribution** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    if (managedObj == null)
    {
      if (convParam == null) return;
      if (convParam.Option != ManagedProxyToNativeOption.NULLABLE) throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("Module1", 0, "ToNativePhotometricWebLightDistribution"), convParam.ArgName, convParam.ToString());
      *nativeObj = null;
      return;
    }
    *nativeObj = (PhotometricWebLightDistribution*) managedObj.getNativeObjectAsLightDistribution();
  }

  internal static void WrapPointCloudFilter(PointCloudFilter* nativeObj, ref Autodesk.Revit.Proxy.DB.PointClouds.PointCloudFilterProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.PointClouds.PointCloudFilterProxy(nativeObj, false);
  }

  internal static void WrapPointCloudInstance(PointCloudInstance* nativeObj, ref Autodesk.Revit.Proxy.DB.PointCloudInstanceProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.PointCloudInstanceProxy(nativeObj, false);
  }

  internal static void WrapPointCloudType(PointCloudType* nativeObj, ref Autodesk.Revit.Proxy.DB.PointCloudTypeProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.PointCloudTypeProxy(nativeObj, false);
  }

  internal static void TakeOwnershipModelPath(NativeBlock056* nativeObj, ref Autodesk.Revit.Proxy.DB.ModelPathProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.ModelPathProxy(nativeObj, true);
  }

  internal static void ToNativePointLightShape(Autodesk.Revit.Proxy.DB.Lighting.PointLightShapeProxy managedObj, PointLightShape** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    if (managedObj == null)
    {
      if (convParam == null) return;
      if (convParam.Option != ManagedProxyToNativeOption.NULLABLE) throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("Module1", 0, "ToNativePointLightShape"), convParam.ArgName, convParam.ToString());
      *nativeObj = null;
      return;
    }
    *nativeObj = (PointLightShape*) managedObj.NativeObject;
  }

  internal static void ToNativePresetInitialColor(Autodesk.Revit.Proxy.DB.Lighting.PresetInitialColorProxy managedObj, PresetInitialColor** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    if (managedObj == null)
    {
      if (convParam == null) return;
      if (convParam.Option != ManagedProxyToNativeOption.NULLABLE) throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("Module1", 0, "ToNativePresetInitialColor"), convParam.ArgName, convParam.ToString());
      *nativeObj = null;
      return;
    }
    *nativeObj = (PresetInitialColor*) managedObj.NativeObject;
  }

  internal static void ToNativeRectangleLightShape(Autodesk.Revit.Proxy.DB.Lighting.RectangleLightShapeProxy managedObj, RectangleLightShape** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    if (managedObj == null)
    {
      if (convParam == null) return;
      if (convParam.Option != ManagedProxyToNativeOption.NULLABLE) throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("Module1", 0, "ToNativeRectangleLightShape"), convParam.ArgName, convParam.ToString());
      *nativeObj = null;
      return;
    }
    *nativeObj = (RectangleLightShape*) managedObj.NativeObject;
  }

  internal static void TakeOwnershipPlane(NativeBlock087* nativeObj, ref Autodesk.Revit.Proxy.DB.PlaneProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.PlaneProxy(nativeObj, true);
  }

  internal static void WrapRevisionCloud(RevisionCloud* nativeObj, ref Autodesk.Revit.Proxy.DB.RevisionCloudProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.RevisionCloudProxy(nativeObj, false);
  }

  internal static void WrapRevitLinkInstance(RvtLinkInstance* nativeObj, ref Autodesk.Revit.Proxy.DB.RevitLinkInstanceProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.RevitLinkInstanceProxy(nativeObj, false);
  }

  internal static void WrapTableCellStyle(TableCellStyle* nativeObj, ref Autodesk.Revit.Proxy.DB.TableCellStyleProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.TableCellStyleProxy(nativeObj, false);
  }

  internal static void ToNativeTableCellStyle(Autodesk.Revit.Proxy.DB.TableCellStyleProxy managedObj, TableCellStyle** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    if (managedObj == null)
    {
      if (convParam == null) return;
      if (convParam.Option != ManagedProxyToNativeOption.NULLABLE) throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("Module1", 0, "ToNativeTableCellStyle"), convParam.ArgName, convParam.ToString());
      *nativeObj = null;
      return;
    }
    *nativeObj = (TableCellStyle*) managedObj.NativeObject;
  }

  internal static void WrapSchedulableField(SchedulableField* nativeObj, ref Autodesk.Revit.Proxy.DB.SchedulableFieldProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.SchedulableFieldProxy(nativeObj, false);
  }

  internal static void WrapScheduleSheetInstance(ScheduleInstance* nativeObj, ref Autodesk.Revit.Proxy.DB.ScheduleSheetInstanceProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.ScheduleSheetInstanceProxy(nativeObj, false);
  }

  internal static void ToNativeSchedulableField(Autodesk.Revit.Proxy.DB.SchedulableFieldProxy managedObj, SchedulableField** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    if (managedObj == null)
    {
      if (convParam == null) return;
      if (convParam.Option != ManagedProxyToNativeOption.NULLABLE) throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("Module1", 0, "ToNativeSchedulableField"), convParam.ArgName, convParam.ToString());
      *nativeObj = null;
      return;
    }
    *nativeObj = managedObj.getNativeObjectAsSchedulableField();
  }

  internal static void ToNativeScheduleSortGroupField(Autodesk.Revit.Proxy.DB.ScheduleSortGroupFieldProxy managedObj, ScheduleSortGroupField** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    if (managedObj == null)
    {
      if (convParam == null) return;
      if (convParam.Option != ManagedProxyToNativeOption.NULLABLE) throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("Module1", 0, "ToNativeScheduleSortGroupField"), convParam.ArgName, convParam.ToString());
      *nativeObj = null;
      return;
    }
    *nativeObj = managedObj.getNativeObjectAsScheduleSortGroupField();
  }

  internal static void WrapScheduleSortGroupField(ScheduleSortGroupField* nativeObj, ref Autodesk.Revit.Proxy.DB.ScheduleSortGroupFieldProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.ScheduleSortGroupFieldProxy(nativeObj, false);
  }

  internal static void ToNativeScheduleFilter(Autodesk.Revit.Proxy.DB.ScheduleFilterProxy managedObj, ScheduleFilter** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    if (managedObj == null)
    {
      if (convParam == null) return;
      if (convParam.Option != ManagedProxyToNativeOption.NULLABLE) throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("Module1", 0, "ToNativeScheduleFilter"), convParam.ArgName, convParam.ToString());
      *nativeObj = null;
      return;
    }
    *nativeObj = managedObj.getNativeObjectAsScheduleFilter();
  }

  internal static void WrapScheduleFilter(ScheduleFilter* nativeObj, ref Autodesk.Revit.Proxy.DB.ScheduleFilterProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.ScheduleFilterProxy(nativeObj, false);
  }

  internal static void WrapSketchPlane(SketchPlane* nativeObj, ref Autodesk.Revit.Proxy.DB.SketchPlaneProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.SketchPlaneProxy(nativeObj, false);
  }

  internal static void ToNativeSphericalLightDistribution(Autodesk.Revit.Proxy.DB.Lighting.SphericalLightDistributionProxy managedObj, SphericalLightDistribution** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    if (managedObj == null)
    {
      if (convParam == null) return;
      if (convParam.Option != ManagedProxyToNativeOption.NULLABLE) throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("Module1", 0, "ToNativeSphericalLightDistribution"), convParam.ArgName, convParam.ToString());
      *nativeObj = null;
      return;
    }
    *nativeObj = (SphericalLightDistribution*) managedObj.getNativeObjectAsLightDistribution();
  }

  internal static void WrapSpotElevationStyle(SpotElevationStyle* nativeObj, ref Autodesk.Revit.Proxy.DB.SpotDimensionTypeProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.SpotDimensionTypeProxy(nativeObj, false);
  }

  internal static void ToNativeSpotElevationStyle(Autodesk.Revit.Proxy.DB.SpotDimensionTypeProxy managedObj, SpotElevationStyle** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    if (managedObj == null)
    {
      if (convParam == null) return;
      if (convParam.Option != ManagedProxyToNativeOption.NULLABLE) throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("Module1", 0, "ToNativeSpotElevationStyle"), convParam.ArgName, convParam.ToString());
      *nativeObj = null;
      return;
    }
    *nativeObj = (SpotElevationStyle*) managedObj.NativeObject;
  }

  internal static void WrapSpotElevation(SpotElevation* nativeObj, ref Autodesk.Revit.Proxy.DB.SpotDimensionProxy managedObj)
  {
    managedObj = nativeObj == null ? null : new Autodesk.Revit.Proxy.DB.SpotDimensionProxy(nativeObj, false);
  }

  internal static void ToNativeSpotLightDistribution(Autodesk.Revit.Proxy.DB.Lighting.SpotLightDistributionProxy managedObj, SpotLightDistribution** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    if (managedObj == null)
    {
      if (convParam == null) return;
      if (convParam.Option != ManagedProxyToNativeOption.NULLABLE) throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("Module1", 0, "ToNativeSpotLightDistribution"), convParam.ArgName, convParam.ToString());
      *nativeObj = null;
      return;
    }
    *nativeObj = (SpotLightDistribution*) managedObj.getNativeObjectAsLightDistribution();
  }
  /// <summary>A schedule field id is a value: the stand-in's native id keeps its integer in the first four bytes.</summary>
  internal static void ToNativeScheduleFieldIdValue(Autodesk.Revit.Proxy.DB.ScheduleFieldIdProxy managedObj, ScheduleFieldId* nativeObj, ManagedProxyToNativeParameter convParam)
  {
    *(int*) nativeObj = managedObj == null ? -1 : managedObj.IntegerValue;
  }
}
