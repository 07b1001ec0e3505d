/*
 * Converts values between managed proxy types and native Revit structures, in both directions, as
 * static helpers of one partial class. Enumerations cross as a raw 32-bit integer, copied through
 * the pointer with a cast and no range check. Owner-tagged references read a 64-bit handle from
 * the start of a native block and map zero to null; otherwise they build a proxy, either inline or
 * through a TakeOwnership helper. Reference classes are routed to Wrap or ToNative helpers of the
 * same class. A few small helpers at the end forward pointers unchanged, view one buffer through
 * two pointer types, or pick the pointer to the smaller of two unsigned values.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Visual;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.Lighting;
using Autodesk.Revit.Proxy.DB.PointClouds;

internal partial class Module1
{
    /// <summary>
    /// Writes the proxy's underlying integer into the first 4 bytes at nativeObj, so nativeObj must
    /// point to writable storage of at least that size. Casting between an enum and int never
    /// checks for a named member, so any integer the proxy holds reaches the native side unchanged.
    /// </summary>
    internal unsafe static void ToNativeLightShapeStyle(ref Autodesk.Revit.Proxy.DB.Lighting.LightShapeStyleProxy managedObj, LightShapeStyle.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Reads the first 4 bytes at nativeObj as an int and casts it to the proxy enum. For example,
    /// a native value of 2 becomes the proxy member whose value is 2, whether or not such a member
    /// is named. Paired with ToNativeLightDistributionStyle, the integer survives a round trip
    /// exactly.
    /// </summary>
    internal unsafe static void FromNativeLightDistributionStyle(LightDistributionStyle.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.Lighting.LightDistributionStyleProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.Lighting.LightDistributionStyleProxy)(*(int*)nativeObj);
    }
    /// <summary>
    /// Mirror of FromNativeLightDistributionStyle: the proxy's integer value is stored as-is into
    /// the native enum slot.
    /// </summary>
    internal unsafe static void ToNativeLightDistributionStyle(ref Autodesk.Revit.Proxy.DB.Lighting.LightDistributionStyleProxy managedObj, LightDistributionStyle.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Treats the first 8 bytes of the block as a native LightType pointer. A zero handle yields a
    /// null proxy and leaves the block untouched. A nonzero handle is moved out of the block into a
    /// new proxy built with true as its second argument, and the slot is zeroed.
    /// </summary>
    internal unsafe static void FromNativeLightType(NativeBlock049* nativeObj, ref Autodesk.Revit.Proxy.DB.Lighting.LightTypeProxy managedObj, _api_proxytype_tag_owner __unnamed002)
    {
        // The handle is copied into a local before the slot is zeroed. Reversing that order would
        // hand the proxy a zero pointer and lose the native object.
        long h = *(long*)nativeObj;
        // Zero is the only value taken as "no object"; any other bit pattern is cast to a pointer
        // without further checks.
        if (h == 0L)
        {
            managedObj = null;
        }
        else
        {
            LightType* n = (LightType*)h;
            *(long*)nativeObj = 0L;
            // The true argument is what the owner-tagged converters pass; FromNativeScheduleField,
            // which only wraps a borrowed pointer, passes false.
            managedObj = new Autodesk.Revit.Proxy.DB.Lighting.LightTypeProxy(n, true);
        }
    }
    /// <summary>
    /// Same handle-moving pattern as FromNativeLightType, for LightGroupManager. It reads the
    /// 8-byte slot, returns null for zero, and otherwise zeroes the slot and builds a proxy with
    /// true.
    /// </summary>
    internal unsafe static void FromNativeLightGroupManager(NativeBlock045* nativeObj, ref Autodesk.Revit.Proxy.DB.Lighting.LightGroupManagerProxy managedObj, _api_proxytype_tag_owner __unnamed002)
    {
        // Read before the clear below, so the proxy receives the original pointer.
        long h = *(long*)nativeObj;
        if (h == 0L)
        {
            managedObj = null;
        }
        else
        {
            LightGroupManager* n = (LightGroupManager*)h;
            *(long*)nativeObj = 0L;
            managedObj = new Autodesk.Revit.Proxy.DB.Lighting.LightGroupManagerProxy(n, true);
        }
    }
    /// <summary>
    /// Same handle-moving pattern as FromNativeLightType, for LightGroup. The block's first 8 bytes
    /// are moved into a new proxy, and the slot is zeroed afterwards.
    /// </summary>
    internal unsafe static void FromNativeLightGroup(NativeBlock046* nativeObj, ref Autodesk.Revit.Proxy.DB.Lighting.LightGroupProxy managedObj, _api_proxytype_tag_owner __unnamed002)
    {
        // Copied out first; the zeroing two lines later would otherwise destroy the only reference
        // to the native object.
        long h = *(long*)nativeObj;
        if (h == 0L)
        {
            managedObj = null;
        }
        else
        {
            LightGroup* n = (LightGroup*)h;
            *(long*)nativeObj = 0L;
            managedObj = new Autodesk.Revit.Proxy.DB.Lighting.LightGroupProxy(n, true);
        }
    }
    /// <summary>
    /// Only the zero test happens here. For a nonzero handle the block pointer itself, not the
    /// extracted handle, goes to TakeOwnershipLightShape, and this method does not clear the slot.
    /// A zero slot never reaches that helper and simply produces null.
    /// </summary>
    internal unsafe static void FromNativeLightShape(NativeBlock048* nativeObj, ref Autodesk.Revit.Proxy.DB.Lighting.LightShapeProxy managedObj, _api_proxytype_tag_owner __unnamed002)
    {
        // Reads the same first 8 bytes that the inline converters read into h.
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            // The block pointer is handed over unchanged, so the slot still holds the nonzero
            // handle when TakeOwnershipLightShape starts.
            TakeOwnershipLightShape(nativeObj, ref managedObj);
        }
    }
    /// <summary>
    /// Reinterprets the native enum's 4 bytes as an int and casts to the proxy enum, with no
    /// validation of the value.
    /// </summary>
    internal unsafe static void FromNativeLightDimmingColor(LightDimmingColor.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.Lighting.LightDimmingColorProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.Lighting.LightDimmingColorProxy)(*(int*)nativeObj);
    }
    /// <summary>
    /// Stores the proxy's integer into the native slot; a value with no named member is written
    /// just the same.
    /// </summary>
    internal unsafe static void ToNativeLightDimmingColor(ref Autodesk.Revit.Proxy.DB.Lighting.LightDimmingColorProxy managedObj, LightDimmingColor.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Forwards to ToNativeLightShape. The ref parameter is passed on by value, so that call cannot
    /// replace the caller's proxy reference. nativeObj is a pointer to a pointer slot and is passed
    /// on untouched.
    /// </summary>
    internal unsafe static void ToNativeLightShapePointer(ref Autodesk.Revit.Proxy.DB.Lighting.LightShapeProxy managedObj, LightShape** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativeLightShape(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Forwards to ToNativeLightDistribution; the caller's proxy variable cannot be reassigned
    /// through this call because it is passed on by value.
    /// </summary>
    internal unsafe static void ToNativeLightDistributionPointer(ref Autodesk.Revit.Proxy.DB.Lighting.LightDistributionProxy managedObj, LightDistribution** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativeLightDistribution(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Forwards to ToNativeInitialColor with the same arguments, minus the tag.
    /// </summary>
    internal unsafe static void ToNativeInitialColorPointer(ref Autodesk.Revit.Proxy.DB.Lighting.InitialColorProxy managedObj, InitialColor** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativeInitialColor(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Forwards to ToNativeInitialIntensity with the same arguments, minus the tag.
    /// </summary>
    internal unsafe static void ToNativeInitialIntensityPointer(ref Autodesk.Revit.Proxy.DB.Lighting.InitialIntensityProxy managedObj, InitialIntensity** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativeInitialIntensity(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Same shape as FromNativeLightShape: a zero handle in the block's first 8 bytes gives null.
    /// Otherwise the whole block pointer goes to TakeOwnershipLossFactor without the slot being
    /// cleared here.
    /// </summary>
    internal unsafe static void FromNativeLossFactor(NativeBlock054* nativeObj, ref Autodesk.Revit.Proxy.DB.Lighting.LossFactorProxy managedObj, _api_proxytype_tag_owner __unnamed002)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            // Reached only when the slot is nonzero, so TakeOwnershipLossFactor never sees an
            // empty block from this path.
            TakeOwnershipLossFactor(nativeObj, ref managedObj);
        }
    }
    /// <summary>
    /// Forwards to ToNativeLossFactor, passing the proxy by value.
    /// </summary>
    internal unsafe static void ToNativeLossFactorPointer(ref Autodesk.Revit.Proxy.DB.Lighting.LossFactorProxy managedObj, LossFactor** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativeLossFactor(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Forwards to ToNativeLineLightShape, passing the proxy by value.
    /// </summary>
    internal unsafe static void ToNativeLineLightShapePointer(ref Autodesk.Revit.Proxy.DB.Lighting.LineLightShapeProxy managedObj, LineLightShape** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativeLineLightShape(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Forwards to ToNativeMultiReferenceAnnotationType, passing the proxy by value.
    /// </summary>
    internal unsafe static void ToNativeMultiReferenceAnnotationTypePointer(ref Autodesk.Revit.Proxy.DB.MultiReferenceAnnotationTypeProxy managedObj, MultiReferenceAnnotationType** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativeMultiReferenceAnnotationType(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Does no null test of its own, unlike the owner-tagged converters. A null nativeObj is passed
    /// straight to WrapMultiReferenceAnnotationType.
    /// </summary>
    internal unsafe static void FromNativeMultiReferenceAnnotationType(MultiReferenceAnnotationType* nativeObj, ref Autodesk.Revit.Proxy.DB.MultiReferenceAnnotationTypeProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
    {
        WrapMultiReferenceAnnotationType(nativeObj, ref managedObj);
    }
    /// <summary>
    /// Writes the proxy's integer value into the first 4 bytes of the native enum.
    /// </summary>
    internal unsafe static void ToNativeDimensionStyleType(ref Autodesk.Revit.Proxy.DB.DimensionStyleTypeProxy managedObj, DimensionStyleType.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Forwards to ToNativeMultiReferenceAnnotationOptions, passing the proxy by value.
    /// </summary>
    internal unsafe static void ToNativeMultiReferenceAnnotationOptionsPointer(ref Autodesk.Revit.Proxy.DB.MultiReferenceAnnotationOptionsProxy managedObj, MultiReferenceAnnotationOptions** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativeMultiReferenceAnnotationOptions(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Delegates wrapping of the native pointer to WrapMultiReferenceAnnotation, with no null test
    /// here.
    /// </summary>
    internal unsafe static void FromNativeMultiReferenceAnnotation(MultiReferenceAnnotation* nativeObj, ref Autodesk.Revit.Proxy.DB.MultiReferenceAnnotationProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
    {
        WrapMultiReferenceAnnotation(nativeObj, ref managedObj);
    }
    /// <summary>
    /// Raw 32-bit copy from the native enum to the proxy enum; the numeric value is kept exactly.
    /// </summary>
    internal unsafe static void FromNativeOrdinateDimLineStyle(OrdinateDimLineStyle.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.OrdinateDimensionLineStyleProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.OrdinateDimensionLineStyleProxy)(*(int*)nativeObj);
    }
    /// <summary>
    /// Raw 32-bit copy back, the inverse of FromNativeOrdinateDimLineStyle.
    /// </summary>
    internal unsafe static void ToNativeOrdinateDimLineStyle(ref Autodesk.Revit.Proxy.DB.OrdinateDimensionLineStyleProxy managedObj, OrdinateDimLineStyle.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Same int reinterpretation as the other enum readers, for text orientation.
    /// </summary>
    internal unsafe static void FromNativeOrdinateTextOrientation(OrdinateTextOrientation.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.OrdinateTextOrientationProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.OrdinateTextOrientationProxy)(*(int*)nativeObj);
    }
    /// <summary>
    /// Inverse of FromNativeOrdinateTextOrientation.
    /// </summary>
    internal unsafe static void ToNativeOrdinateTextOrientation(ref Autodesk.Revit.Proxy.DB.OrdinateTextOrientationProxy managedObj, OrdinateTextOrientation.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Same int reinterpretation as the other enum readers, for text position.
    /// </summary>
    internal unsafe static void FromNativeOrdinateTextPosition(OrdinateTextPosition.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.OrdinateTextPositionProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.OrdinateTextPositionProxy)(*(int*)nativeObj);
    }
    internal unsafe static void ToNativeOrdinateTextPosition(ref Autodesk.Revit.Proxy.DB.OrdinateTextPositionProxy managedObj, OrdinateTextPosition.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Same int reinterpretation as the other enum readers, for origin visibility.
    /// </summary>
    internal unsafe static void FromNativeOrdinateOriginVisibility(OrdinateOriginVisibility.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.OrdinateOriginVisibilityProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.OrdinateOriginVisibilityProxy)(*(int*)nativeObj);
    }
    internal unsafe static void ToNativeOrdinateOriginVisibility(ref Autodesk.Revit.Proxy.DB.OrdinateOriginVisibilityProxy managedObj, OrdinateOriginVisibility.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Forwards to ToNativePhotometricWebLightDistribution, passing the proxy by value.
    /// </summary>
    internal unsafe static void ToNativePhotometricWebLightDistributionPointer(ref Autodesk.Revit.Proxy.DB.Lighting.PhotometricWebLightDistributionProxy managedObj, PhotometricWebLightDistribution** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativePhotometricWebLightDistribution(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Writes the proxy's integer value into the native enum slot, unchecked.
    /// </summary>
    internal unsafe static void ToNativePlanViewPlane(ref Autodesk.Revit.Proxy.DB.PlanViewPlaneProxy managedObj, PlanViewPlane.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Reads the native action value as an int and casts it.
    /// </summary>
    internal unsafe static void FromNativeSelectionFilterAction(SelectionFilterAction.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.SelectionFilterActionProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.SelectionFilterActionProxy)(*(int*)nativeObj);
    }
    internal unsafe static void ToNativeSelectionFilterAction(ref Autodesk.Revit.Proxy.DB.SelectionFilterActionProxy managedObj, SelectionFilterAction.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Delegates to WrapPointCloudFilter. Unlike FromNativeScheduleField, nativeObj is not tested
    /// for null here.
    /// </summary>
    internal unsafe static void FromNativePointCloudFilter(PointCloudFilter* nativeObj, ref Autodesk.Revit.Proxy.DB.PointClouds.PointCloudFilterProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
    {
        WrapPointCloudFilter(nativeObj, ref managedObj);
    }
    /// <summary>
    /// Forwards to ToNativePointCloudFilter, passing the proxy by value.
    /// </summary>
    internal unsafe static void ToNativePointCloudFilterPointer(ref Autodesk.Revit.Proxy.DB.PointClouds.PointCloudFilterProxy managedObj, PointCloudFilter** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativePointCloudFilter(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Delegates to WrapPointCloudInstance with the native pointer unchanged.
    /// </summary>
    internal unsafe static void FromNativePointCloudInstance(PointCloudInstance* nativeObj, ref Autodesk.Revit.Proxy.DB.PointCloudInstanceProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
    {
        WrapPointCloudInstance(nativeObj, ref managedObj);
    }
    /// <summary>
    /// Reads the color encoding's 4 bytes as an int and casts to the proxy enum.
    /// </summary>
    internal unsafe static void FromNativePointCloudColorEncoding(PointCloudColorEncoding.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.PointClouds.PointCloudColorEncodingProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.PointClouds.PointCloudColorEncodingProxy)(*(int*)nativeObj);
    }
    /// <summary>
    /// Reads the found-status value's 4 bytes as an int and casts to the proxy enum.
    /// </summary>
    internal unsafe static void FromNativePointCloudFoundStatus(PointCloudFoundStatus.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.PointCloudFoundStatusProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.PointCloudFoundStatusProxy)(*(int*)nativeObj);
    }
    /// <summary>
    /// Delegates to WrapPointCloudType with the native pointer unchanged.
    /// </summary>
    internal unsafe static void FromNativePointCloudType(PointCloudType* nativeObj, ref Autodesk.Revit.Proxy.DB.PointCloudTypeProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
    {
        WrapPointCloudType(nativeObj, ref managedObj);
    }
    /// <summary>
    /// Same shape as FromNativeLightShape: a zero handle gives null. A nonzero handle sends the
    /// unchanged block pointer to TakeOwnershipModelPath, and the slot is not cleared here.
    /// </summary>
    internal unsafe static void FromNativeModelPath(NativeBlock056* nativeObj, ref Autodesk.Revit.Proxy.DB.ModelPathProxy managedObj, _api_proxytype_tag_owner __unnamed002)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            TakeOwnershipModelPath(nativeObj, ref managedObj);
        }
    }
    /// <summary>
    /// Forwards to ToNativePointLightShape, passing the proxy by value.
    /// </summary>
    internal unsafe static void ToNativePointLightShapePointer(ref Autodesk.Revit.Proxy.DB.Lighting.PointLightShapeProxy managedObj, PointLightShape** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativePointLightShape(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Writes the proxy's integer into the native enum's first 4 bytes.
    /// </summary>
    internal unsafe static void ToNativePointOnCurveMeasurementType(ref Autodesk.Revit.Proxy.DB.PointOnCurveMeasurementTypeProxy managedObj, PointOnCurveMeasurementType.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    internal unsafe static void ToNativePointOnCurveMeasureFrom(ref Autodesk.Revit.Proxy.DB.PointOnCurveMeasureFromProxy managedObj, PointOnCurveMeasureFrom.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Reads back the value written by ToNativePointOnCurveMeasurementType; the integer is
    /// unchanged by a round trip.
    /// </summary>
    internal unsafe static void FromNativePointOnCurveMeasurementType(PointOnCurveMeasurementType.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.PointOnCurveMeasurementTypeProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.PointOnCurveMeasurementTypeProxy)(*(int*)nativeObj);
    }
    /// <summary>
    /// Reads back the value written by ToNativePointOnCurveMeasureFrom; the integer is unchanged by
    /// a round trip.
    /// </summary>
    internal unsafe static void FromNativePointOnCurveMeasureFrom(PointOnCurveMeasureFrom.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.PointOnCurveMeasureFromProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.PointOnCurveMeasureFromProxy)(*(int*)nativeObj);
    }
    /// <summary>
    /// Writes the proxy's integer into the native preset slot, without validation.
    /// </summary>
    internal unsafe static void ToNativeColorPreset(ref Autodesk.Revit.Proxy.DB.Lighting.ColorPresetProxy managedObj, ColorPreset.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Forwards to ToNativePresetInitialColor, passing the proxy by value.
    /// </summary>
    internal unsafe static void ToNativePresetInitialColorPointer(ref Autodesk.Revit.Proxy.DB.Lighting.PresetInitialColorProxy managedObj, PresetInitialColor** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativePresetInitialColor(managedObj, nativeObj, convParam);
    }
    internal unsafe static void FromNativeColorPreset(ColorPreset.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.Lighting.ColorPresetProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.Lighting.ColorPresetProxy)(*(int*)nativeObj);
    }
    /// <summary>
    /// Forwards to ToNativeRectangleLightShape, passing the proxy by value.
    /// </summary>
    internal unsafe static void ToNativeRectangleLightShapePointer(ref Autodesk.Revit.Proxy.DB.Lighting.RectangleLightShapeProxy managedObj, RectangleLightShape** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativeRectangleLightShape(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Same shape as FromNativeLightShape: a zero first slot yields null. Otherwise the untouched
    /// block pointer goes to TakeOwnershipPlane.
    /// </summary>
    internal unsafe static void FromNativePlane(NativeBlock087* nativeObj, ref Autodesk.Revit.Proxy.DB.PlaneProxy managedObj, _api_proxytype_tag_owner __unnamed002)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            TakeOwnershipPlane(nativeObj, ref managedObj);
        }
    }
    /// <summary>
    /// Delegates to WrapRevisionCloud with the native pointer unchanged.
    /// </summary>
    internal unsafe static void FromNativeRevisionCloud(RevisionCloud* nativeObj, ref Autodesk.Revit.Proxy.DB.RevisionCloudProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
    {
        WrapRevisionCloud(nativeObj, ref managedObj);
    }
    /// <summary>
    /// Delegates to WrapRevitLinkInstance with the native pointer unchanged.
    /// </summary>
    internal unsafe static void FromNativeRevitLinkInstance(RvtLinkInstance* nativeObj, ref Autodesk.Revit.Proxy.DB.RevitLinkInstanceProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
    {
        WrapRevitLinkInstance(nativeObj, ref managedObj);
    }
    /// <summary>
    /// Writes the proxy's integer into the native enum slot, unchecked.
    /// </summary>
    internal unsafe static void ToNativeImportPlacement(ref Autodesk.Revit.Proxy.DB.ImportPlacementProxy managedObj, ImportPlacement.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    internal unsafe static void ToNativeScheduleFieldType(ref Autodesk.Revit.Proxy.DB.ScheduleFieldTypeProxy managedObj, ScheduleFieldType.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Inverse of ToNativeScheduleFieldType; it reads 4 bytes as an int.
    /// </summary>
    internal unsafe static void FromNativeScheduleFieldType(ScheduleFieldType.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.ScheduleFieldTypeProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.ScheduleFieldTypeProxy)(*(int*)nativeObj);
    }
    /// <summary>
    /// Reads the first 4 bytes of the native id as an int and builds a new proxy from it on each
    /// call. Two calls on the same native id therefore give distinct proxy objects holding equal
    /// integers. There is no null test, so nativeObj must be valid.
    /// </summary>
    internal unsafe static void FromNativeScheduleFieldId(ScheduleFieldId* nativeObj, ref Autodesk.Revit.Proxy.DB.ScheduleFieldIdProxy managedObj, _api_proxytype_tag_schedulefieldid __unnamed002)
    {
        // For example, a native id whose first 4 bytes hold 7 yields a proxy constructed with 7.
        int h = *(int*)nativeObj;
        managedObj = new Autodesk.Revit.Proxy.DB.ScheduleFieldIdProxy(h);
    }
    /// <summary>
    /// Unlike the other ToNative converters, the proxy arrives by value rather than by ref. The
    /// work is done by ToNativeScheduleFieldIdValue.
    /// </summary>
    internal unsafe static void ToNativeScheduleFieldId(Autodesk.Revit.Proxy.DB.ScheduleFieldIdProxy managedObj, ScheduleFieldId* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_schedulefieldid __unnamed003)
    {
        ToNativeScheduleFieldIdValue(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Reads the display type's 4 bytes as an int and casts to the proxy enum.
    /// </summary>
    internal unsafe static void FromNativeScheduleFieldDisplayType(ScheduleFieldDisplayType.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.ScheduleFieldDisplayTypeProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.ScheduleFieldDisplayTypeProxy)(*(int*)nativeObj);
    }
    internal unsafe static void ToNativeScheduleFieldDisplayType(ref Autodesk.Revit.Proxy.DB.ScheduleFieldDisplayTypeProxy managedObj, ScheduleFieldDisplayType.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Reads the horizontal alignment's 4 bytes as an int and casts to the proxy enum.
    /// </summary>
    internal unsafe static void FromNativeScheduleHorizontalAlignment(ScheduleHorizontalAlignment.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.ScheduleHorizontalAlignmentProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.ScheduleHorizontalAlignmentProxy)(*(int*)nativeObj);
    }
    internal unsafe static void ToNativeScheduleHorizontalAlignment(ref Autodesk.Revit.Proxy.DB.ScheduleHorizontalAlignmentProxy managedObj, ScheduleHorizontalAlignment.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Reads the heading orientation's 4 bytes as an int and casts to the proxy enum.
    /// </summary>
    internal unsafe static void FromNativeScheduleHeadingOrientation(ScheduleHeadingOrientation.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.ScheduleHeadingOrientationProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.ScheduleHeadingOrientationProxy)(*(int*)nativeObj);
    }
    internal unsafe static void ToNativeScheduleHeadingOrientation(ref Autodesk.Revit.Proxy.DB.ScheduleHeadingOrientationProxy managedObj, ScheduleHeadingOrientation.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Reads the multiple-values display type's 4 bytes as an int and casts to the proxy enum.
    /// </summary>
    internal unsafe static void FromNativeScheduleFieldMultipleValuesDisplayType(ScheduleFieldMultipleValuesDisplayType.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.ScheduleFieldMultipleValuesDisplayTypeProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.ScheduleFieldMultipleValuesDisplayTypeProxy)(*(int*)nativeObj);
    }
    internal unsafe static void ToNativeScheduleFieldMultipleValuesDisplayType(ref Autodesk.Revit.Proxy.DB.ScheduleFieldMultipleValuesDisplayTypeProxy managedObj, ScheduleFieldMultipleValuesDisplayType.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Delegates to WrapTableCellStyle with the native pointer unchanged.
    /// </summary>
    internal unsafe static void FromNativeTableCellStyle(TableCellStyle* nativeObj, ref Autodesk.Revit.Proxy.DB.TableCellStyleProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
    {
        WrapTableCellStyle(nativeObj, ref managedObj);
    }
    /// <summary>
    /// Forwards to ToNativeTableCellStyle, passing the proxy by value.
    /// </summary>
    internal unsafe static void ToNativeTableCellStylePointer(ref Autodesk.Revit.Proxy.DB.TableCellStyleProxy managedObj, TableCellStyle** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativeTableCellStyle(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Delegates to WrapSchedulableField with the native pointer unchanged.
    /// </summary>
    internal unsafe static void FromNativeSchedulableField(SchedulableField* nativeObj, ref Autodesk.Revit.Proxy.DB.SchedulableFieldProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
    {
        WrapSchedulableField(nativeObj, ref managedObj);
    }
    internal unsafe static void ToNativeScheduleFilterType(ref Autodesk.Revit.Proxy.DB.ScheduleFilterTypeProxy managedObj, ScheduleFilterType.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Inverse of ToNativeScheduleFilterType; it is a raw int cast.
    /// </summary>
    internal unsafe static void FromNativeScheduleFilterType(ScheduleFilterType.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.ScheduleFilterTypeProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.ScheduleFilterTypeProxy)(*(int*)nativeObj);
    }
    /// <summary>
    /// Reads the rotation value's 4 bytes as an int and casts to the proxy enum.
    /// </summary>
    internal unsafe static void FromNativeViewportRotation(ViewportRotation.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.ViewportRotationProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.ViewportRotationProxy)(*(int*)nativeObj);
    }
    internal unsafe static void ToNativeViewportRotation(ref Autodesk.Revit.Proxy.DB.ViewportRotationProxy managedObj, ViewportRotation.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Delegates to WrapScheduleSheetInstance; the native ScheduleInstance pointer becomes a
    /// ScheduleSheetInstanceProxy through that helper.
    /// </summary>
    internal unsafe static void FromNativeScheduleSheetInstance(ScheduleInstance* nativeObj, ref Autodesk.Revit.Proxy.DB.ScheduleSheetInstanceProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
    {
        WrapScheduleSheetInstance(nativeObj, ref managedObj);
    }
    internal unsafe static void ToNativeSchedulableFieldPointer(ref Autodesk.Revit.Proxy.DB.SchedulableFieldProxy managedObj, SchedulableField** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativeSchedulableField(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Tests the pointer itself for null, not a handle stored inside a block. A non-null pointer is
    /// wrapped directly with false as the second constructor argument, where the owner-tagged
    /// converters pass true.
    /// </summary>
    internal unsafe static void FromNativeScheduleField(ScheduleField* nativeObj, ref Autodesk.Revit.Proxy.DB.ScheduleFieldProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
    {
        if (nativeObj == null)
        {
            managedObj = null;
        }
        else
        {
            // A new proxy is created on every call, so the same native field converted twice
            // yields two proxy objects.
            managedObj = new Autodesk.Revit.Proxy.DB.ScheduleFieldProxy(nativeObj, false);
        }
    }
    /// <summary>
    /// Forwards to ToNativeScheduleSortGroupField, passing the proxy by value.
    /// </summary>
    internal unsafe static void ToNativeScheduleSortGroupFieldPointer(ref Autodesk.Revit.Proxy.DB.ScheduleSortGroupFieldProxy managedObj, ScheduleSortGroupField** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativeScheduleSortGroupField(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Delegates to WrapScheduleSortGroupField with the native pointer unchanged.
    /// </summary>
    internal unsafe static void FromNativeScheduleSortGroupField(ScheduleSortGroupField* nativeObj, ref Autodesk.Revit.Proxy.DB.ScheduleSortGroupFieldProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
    {
        WrapScheduleSortGroupField(nativeObj, ref managedObj);
    }
    /// <summary>
    /// Forwards to ToNativeScheduleFilter, passing the proxy by value.
    /// </summary>
    internal unsafe static void ToNativeScheduleFilterPointer(ref Autodesk.Revit.Proxy.DB.ScheduleFilterProxy managedObj, ScheduleFilter** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativeScheduleFilter(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Delegates to WrapScheduleFilter with the native pointer unchanged.
    /// </summary>
    internal unsafe static void FromNativeScheduleFilter(ScheduleFilter* nativeObj, ref Autodesk.Revit.Proxy.DB.ScheduleFilterProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
    {
        WrapScheduleFilter(nativeObj, ref managedObj);
    }
    internal unsafe static void ToNativeScheduleSortOrder(ref Autodesk.Revit.Proxy.DB.ScheduleSortOrderProxy managedObj, ScheduleSortOrder.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Inverse of ToNativeScheduleSortOrder; it is a raw int cast.
    /// </summary>
    internal unsafe static void FromNativeScheduleSortOrder(ScheduleSortOrder.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.ScheduleSortOrderProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.ScheduleSortOrderProxy)(*(int*)nativeObj);
    }
    /// <summary>
    /// Delegates to WrapSketchPlane with the native pointer unchanged.
    /// </summary>
    internal unsafe static void FromNativeSketchPlane(SketchPlane* nativeObj, ref Autodesk.Revit.Proxy.DB.SketchPlaneProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
    {
        WrapSketchPlane(nativeObj, ref managedObj);
    }
    /// <summary>
    /// Forwards to ToNativeSphericalLightDistribution, passing the proxy by value.
    /// </summary>
    internal unsafe static void ToNativeSphericalLightDistributionPointer(ref Autodesk.Revit.Proxy.DB.Lighting.SphericalLightDistributionProxy managedObj, SphericalLightDistribution** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativeSphericalLightDistribution(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Native SpotElevationStyle maps to SpotDimensionTypeProxy, so the native and proxy type names
    /// differ; the conversion itself is done by WrapSpotElevationStyle.
    /// </summary>
    internal unsafe static void FromNativeSpotElevationStyle(SpotElevationStyle* nativeObj, ref Autodesk.Revit.Proxy.DB.SpotDimensionTypeProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
    {
        WrapSpotElevationStyle(nativeObj, ref managedObj);
    }
    /// <summary>
    /// Inverse direction of FromNativeSpotElevationStyle, forwarded to ToNativeSpotElevationStyle
    /// with the proxy by value.
    /// </summary>
    internal unsafe static void ToNativeSpotElevationStylePointer(ref Autodesk.Revit.Proxy.DB.SpotDimensionTypeProxy managedObj, SpotElevationStyle** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativeSpotElevationStyle(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Native SpotElevation maps to SpotDimensionProxy through WrapSpotElevation.
    /// </summary>
    internal unsafe static void FromNativeSpotElevation(SpotElevation* nativeObj, ref Autodesk.Revit.Proxy.DB.SpotDimensionProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
    {
        WrapSpotElevation(nativeObj, ref managedObj);
    }
    /// <summary>
    /// Forwards to ToNativeSpotLightDistribution, passing the proxy by value.
    /// </summary>
    internal unsafe static void ToNativeSpotLightDistributionPointer(ref Autodesk.Revit.Proxy.DB.Lighting.SpotLightDistributionProxy managedObj, SpotLightDistribution** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
    {
        ToNativeSpotLightDistribution(managedObj, nativeObj, convParam);
    }
    /// <summary>
    /// Reads the text qualifier's 4 bytes as an int and casts to the proxy enum.
    /// </summary>
    internal unsafe static void FromNativeExportTextQualifier(ExportTextQualifier.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.ExportTextQualifierProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.ExportTextQualifierProxy)(*(int*)nativeObj);
    }
    internal unsafe static void ToNativeExportTextQualifier(ref Autodesk.Revit.Proxy.DB.ExportTextQualifierProxy managedObj, ExportTextQualifier.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Reads the column headers value's 4 bytes as an int and casts to the proxy enum.
    /// </summary>
    internal unsafe static void FromNativeExportColumnHeaders(ExportColumnHeaders.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.ExportColumnHeadersProxy managedObj, _api_proxytype_tag_enum __unnamed002)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.ExportColumnHeadersProxy)(*(int*)nativeObj);
    }
    internal unsafe static void ToNativeExportColumnHeaders(ref Autodesk.Revit.Proxy.DB.ExportColumnHeadersProxy managedObj, ExportColumnHeaders.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum __unnamed003)
    {
        *(int*)nativeObj = (int)managedObj;
    }
    /// <summary>
    /// Returns its argument unchanged, with no dereference, so null in gives null out.
    /// </summary>
    internal unsafe static bool* ForwardBoolPointer(bool* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Identity forwarder like ForwardBoolPointer, for the std value pointer.
    /// </summary>
    internal unsafe static std.NativeRsValue* ForwardStdRsPointer(std.NativeRsValue* h)
    {
        return h;
    }
    /// <summary>
    /// Identity forwarder for an ElementId pointer; the pointed-to id is neither read nor copied.
    /// </summary>
    internal unsafe static ElementId* ForwardElementIdPointer(ElementId* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Passes the same address p to ProcessNativeViewsAB as two differently typed pointers. Both
    /// arguments alias one buffer, so anything written through one view is visible through the
    /// other.
    /// </summary>
    internal unsafe static void ProcessBufferAAsViewsAB(Native.NativeContextA* h, std.NativeBufferA* p)
    {
        ProcessNativeViewsAB((std.NativeViewA*)p, (NativeViewB*)p);
    }
    /// <summary>
    /// Same aliasing as ProcessBufferAAsViewsAB: buffer p reaches ProcessNativeViewsCD as two
    /// pointer types over one address.
    /// </summary>
    internal unsafe static void ProcessBufferBAsViewsCD(Native.NativeContextB* h, std.NativeBufferB* p)
    {
        ProcessNativeViewsCD((std.NativeViewC*)p, (NativeViewD*)p);
    }
    /// <summary>
    /// Same aliasing as ProcessBufferAAsViewsAB: buffer p reaches ProcessNativeViewsEF as two
    /// pointer types over one address.
    /// </summary>
    internal unsafe static void ProcessBufferCAsViewsEF(Native.NativeContextC* h, std.NativeBufferC* p)
    {
        ProcessNativeViewsEF((std.NativeViewE*)p, (NativeViewF*)p);
    }
    /// <summary>
    /// Returns whichever pointer addresses the smaller value, without copying it. Both pointers are
    /// dereferenced, so both must be valid.
    /// </summary>
    internal unsafe static uint* SelectSmallerUIntPointer(uint* _Left, uint* _Right)
    {
        // Both branches below overwrite this, so the default value is never returned.
        uint* result = default;
        // Ties choose _Left. For example, values 4 and 4 return _Left, and values 7 (_Left) and 3
        // (_Right) return _Right.
        if (*_Right >= *_Left)
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }
        return result;
    }
    internal unsafe static void ReleaseReleasableHandle(std.NativeReleasableHandle* h)
    {
    }
}
