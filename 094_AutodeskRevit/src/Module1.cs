/*
 * Converts between managed proxy objects and the native pointers they wrap, for element, geometry,
 * view and settings types. The ToNative converters write a proxy's native pointer into a slot the
 * caller supplies, or settle a null proxy by a rule taken from the conversion parameter. The
 * Creator methods go the other way and wrap a native pointer in a new proxy. The Destroy methods
 * run a native destructor and then use flag bits to decide whether and how to release the memory,
 * and the Reset methods zero an 8-byte slot. None of these methods touches a field; each works
 * only through its arguments and the calls it makes, so they can be called in any order.
 */
using System.Runtime.InteropServices;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.Analysis;
using Autodesk.Revit.Proxy.DB.ExtensibleStorage;
using Autodesk.Revit.Proxy.DB.Lighting;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.UI;

internal partial class Module1 {
    /// <summary>
    /// Stores the proxy's native pointer in *nativeObj as a 64-bit value. A null proxy takes one of
    /// three outcomes: with no convParam the slot is left as it was, with Option SetToNull it is
    /// zeroed, and with any other option an ArgumentNullExceptionProxy is thrown. Every converter
    /// below that takes a ManagedProxyToNativeParameter repeats this same decision, differing only
    /// in the proxy type, the native type and the accessor used.
    /// </summary>
    internal static unsafe void ViewScheduleExportOptionsToNative(ViewScheduleExportOptionsProxy managedObj, ViewScheduleExportOptions** nativeObj, ManagedProxyToNativeParameter convParam) {
        if (managedObj == null) {
            // With no conversion parameter there is no rule for nulls, so the method returns
            // without writing and the target slot keeps its earlier contents.
            if (convParam == null)
                return;
            // SetToNull is the only option that accepts a null proxy, and it is written as a
            // 64-bit zero through a long cast of the slot.
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            // Every other option treats a null proxy as a caller error. The exception gets a
            // function identifier (source, line and converter name) together with
            // convParam.ArgName and the parameter's text, so the message can name the argument
            // that was null.
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIViewScheduleExportOptionsProxyTypeConverter.h", 70, "APIViewScheduleExportOptionsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsViewScheduleExportOptions();
    }

    /// <summary>
    /// The destructor always runs. The 40-byte block is released only when bit 1 of flags is set, so
    /// flags = 0 tears the object down in place. No other bit is consulted here.
    /// </summary>
    internal static unsafe void* DestroyScheduleHeightsOnSheet(ScheduleHeightsOnSheet* h, uint flags) {
        // The destructor runs before any release, so the object's members are torn down while the
        // block is still valid. Reversing the order would run the destructor on freed memory.
        ScheduleHeightsOnSheetDestructor(h);
        if ((flags & 1U) != 0U)
            delete((void*)h, 40UL);
        // The same address is returned even after the delete. When bit 1 was set, the caller may
        // use the result only as an address and must not read through it.
        return h;
    }

    /// <summary>
    /// Wraps the native pointer in a new proxy. The owned flag is marshaled as a one-byte bool and
    /// passed through unchanged, so the proxy takes on whatever ownership the caller states. The
    /// other Creator methods follow this same form for their own type pairs.
    /// </summary>
    internal static unsafe object ViewScheduleProxy_DBViewSchedule_Creator(DBViewSchedule* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new ViewScheduleProxy(pNativeObj, owned);

    internal static unsafe object ViewSectionProxy_DBViewSection_Creator(DBViewSection* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new ViewSectionProxy(pNativeObj, owned);

    internal static unsafe void LeaderToNative(LeaderProxy managedObj, Leader** nativeObj, ManagedProxyToNativeParameter convParam) {
        // The cast to object makes this a plain reference comparison, which bypasses any ==
        // operator the proxy type might define.
        if ((object)managedObj == null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APILeaderProxyTypeConverter.h", 79, "APILeaderProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsLeader();
    }

    /// <summary>
    /// A datum plane proxy is built straight from the native pointer. No validation or lookup
    /// happens between the pointer and the constructor.
    /// </summary>
    internal static unsafe object DatumPlaneProxy_DatumPlane_Creator(DatumPlane* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new DatumPlaneProxy(pNativeObj, owned);

    internal static unsafe void FormatOptionsToNative(FormatOptionsProxy managedObj, FormatOptions** nativeObj, ManagedProxyToNativeParameter convParam) {
        // This converter uses the same reference-only null test as LeaderToNative, and the same
        // three outcomes for a null proxy.
        if ((object)managedObj == null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\UtilityAPI\\inc\\APIFormatOptionsProxyTypeConverter.h", 70, "APIFormatOptionsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsFormatOptions();
    }

    /// <summary>
    /// The destructor always runs first. Memory is released only when bit 1 of flags is set. Bit 4
    /// then chooses between a sized delete of 80 bytes and FreeDimensionEqualityLabelFormatting.
    /// For example, flags = 1 frees through FreeDimensionEqualityLabelFormatting, flags = 5 uses
    /// delete, and flags = 0 or 4 destroys in place and keeps the memory.
    /// </summary>
    internal static unsafe void* DestroyDimensionEqualityLabelFormatting(DimensionEqualityLabelFormatting* h, uint flags) {
        // The destructor comes first, so both release routes below receive an object that has
        // already been torn down.
        DimensionEqualityLabelFormattingDestructor(h);
        if ((flags & 1U) != 0U) {
            if ((flags & 4U) == 0U)
                FreeDimensionEqualityLabelFormatting((void*)h);
            else
                delete((void*)h, 80UL);
        }
        // The input pointer is returned unchanged whichever branch ran. After a release it is only
        // an address.
        return h;
    }

    /// <summary>
    /// Forwards straight to the core routine. Because the proxy is passed by ref, the core may
    /// assign a different proxy back into the caller's variable.
    /// </summary>
    internal static unsafe void SyncDimensionEqualityLabelFormatting(DimensionEqualityLabelFormatting* nativeObj, ref DimensionEqualityLabelFormattingProxy managedObj) => SyncDimensionEqualityLabelFormattingCore(nativeObj, ref managedObj);

    /// <summary>
    /// Here the null test uses the proxy type's own == comparison, unlike the object-cast tests in
    /// other converters. The outcomes for null stay the same.
    /// </summary>
    internal static unsafe void DimensionEqualityLabelFormattingToNative(DimensionEqualityLabelFormattingProxy managedObj, DimensionEqualityLabelFormatting** nativeObj, ManagedProxyToNativeParameter convParam) {
        if (managedObj == null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIDimensionEqualityLabelFormattingProxyTypeConverter.h", 83, "APIDimensionEqualityLabelFormattingProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsDimensionEqualityLabelFormatting();
    }

    /// <summary>
    /// A dimension proxy is created for the native dimension, with ownership passed through as
    /// given.
    /// </summary>
    internal static unsafe object DimensionProxy_Dimension_Creator(Dimension* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new DimensionProxy(pNativeObj, owned);

    /// <summary>
    /// The managed name and the native type differ in form here: the proxy is
    /// OrdinateDimensionSettingProxy, while the native side is OrdinateDimSetting.
    /// </summary>
    internal static unsafe void OrdinateDimensionSettingToNative(OrdinateDimensionSettingProxy managedObj, OrdinateDimSetting** nativeObj, ManagedProxyToNativeParameter convParam) {
        if (managedObj == null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIOrdinateDimSettingProxyTypeConverter.h", 83, "APIOrdinateDimSettingProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsOrdinateDimSetting();
    }

    /// <summary>
    /// Writes a 64-bit zero over the first 8 bytes of the slot and returns the same pointer, so a
    /// fresh or reused slot starts out empty. Any bytes past the first 8 are left as they were.
    /// </summary>
    internal static unsafe NativeHandleSlot* ResetNativeHandleSlot(NativeHandleSlot* h) {
        *(long*)h = 0L;
        return h;
    }

    /// <summary>
    /// The proxy is named DimensionTypeProxy, but the native type it wraps is DimensionStyle.
    /// </summary>
    internal static unsafe object DimensionTypeProxy_DimensionStyle_Creator(DimensionStyle* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new DimensionTypeProxy(pNativeObj, owned);

    /// <summary>
    /// Builds the element-against-element intersection filter proxy.
    /// </summary>
    internal static unsafe object ElementIntersectsElementFilterProxy_ElementIntersectsElementFilter_Creator(ElementIntersectsElementFilter* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new ElementIntersectsElementFilterProxy(pNativeObj, owned);

    /// <summary>
    /// Elements use the reference-only null test, then hand over the pointer from
    /// getNativeObjectAsElement.
    /// </summary>
    internal static unsafe void ElementToNative(ElementProxy managedObj, Element** nativeObj, ManagedProxyToNativeParameter convParam) {
        if ((object)managedObj == null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Revit\\RevitDBAPI\\inc\\APIElementProxyTypeConverter.h", 79, "APIElementProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsElement();
    }

    /// <summary>
    /// Null is tested against a GeometryObjectProxy-typed null, so an == operator on that type,
    /// where one exists, decides what counts as null for a solid.
    /// </summary>
    internal static unsafe void SolidToNative(SolidProxy managedObj, GBRep** nativeObj, ManagedProxyToNativeParameter convParam) {
        if (managedObj == (GeometryObjectProxy)null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIGBRepProxyTypeConverter.h", 99, "APIGBRepProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsConstGBRep();
    }

    /// <summary>
    /// Builds the general intersection filter proxy.
    /// </summary>
    internal static unsafe object ElementIntersectsFilterProxy_ElementIntersectsFilter_Creator(ElementIntersectsFilter* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new ElementIntersectsFilterProxy(pNativeObj, owned);

    /// <summary>
    /// Builds the solid-based intersection filter proxy.
    /// </summary>
    internal static unsafe object ElementIntersectsSolidFilterProxy_ElementIntersectsSolidFilter_Creator(ElementIntersectsSolidFilter* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new ElementIntersectsSolidFilterProxy(pNativeObj, owned);

    /// <summary>
    /// Copy-paste options are converted with the standard null handling.
    /// </summary>
    internal static unsafe void CopyPasteOptionsToNative(CopyPasteOptionsProxy managedObj, CopyPasteOptions** nativeObj, ManagedProxyToNativeParameter convParam) {
        if ((object)managedObj == null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Revit\\RevitDBAPI\\inc\\APICopyPasteOptionsProxyTypeConverter.h", 75, "APICopyPasteOptionsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsCopyPasteOptions();
    }

    /// <summary>
    /// Lines use the same GeometryObjectProxy-typed null test as solids and map to the native
    /// GLine.
    /// </summary>
    internal static unsafe void LineToNative(LineProxy managedObj, GLine** nativeObj, ManagedProxyToNativeParameter convParam) {
        if (managedObj == (GeometryObjectProxy)null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIGLineProxyTypeConverter.h", 99, "APIGLineProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsConstGLine();
    }

    /// <summary>
    /// This uses the same flag scheme as DestroyDimensionEqualityLabelFormatting. Bit 1 releases
    /// the memory, and bit 4 picks a sized delete of 128 bytes over FreePlane. For example, flags = 5
    /// calls delete with 128, and flags = 1 calls FreePlane.
    /// </summary>
    internal static unsafe void* DestroyPlane(Plane* h, uint flags) {
        // The plane is torn down before either of the release routes below runs.
        PlaneDestructor(h);
        if ((flags & 1U) != 0U) {
            if ((flags & 4U) == 0U)
                FreePlane((void*)h);
            else
                delete((void*)h, 128UL);
        }
        // Returns the incoming pointer whether or not the memory was released.
        return h;
    }

    /// <summary>
    /// Only hands out the pointer the proxy holds. Nothing here destroys or frees the plane, which
    /// is left to DestroyPlane.
    /// </summary>
    internal static unsafe void PlaneToNative(PlaneProxy managedObj, Plane** nativeObj, ManagedProxyToNativeParameter convParam) {
        if ((object)managedObj == null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIPlaneProxyTypeConverter.h", 73, "APIPlaneProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsPlane();
    }

    /// <summary>
    /// Transforms map to the native Trf type through getNativeObjectAsTrf.
    /// </summary>
    internal static unsafe void TransformToNative(TransformProxy managedObj, Trf** nativeObj, ManagedProxyToNativeParameter convParam) {
        if ((object)managedObj == null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\UtilityAPI\\inc\\APITrfProxyTypeConverter.h", 70, "APITrfProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsTrf();
    }

    /// <summary>
    /// Forwards to the core release routine. The proxy is passed by ref, so the core may reset or
    /// replace the caller's reference.
    /// </summary>
    internal static unsafe void ReleaseExternalDataManagerCommand(ExternalDataManagerCommand* nativeObj, ref ExternalDataManagerCommandProxy managedObj) => ReleaseExternalDataManagerCommandCore(nativeObj, ref managedObj);

    /// <summary>
    /// This converter is the counterpart of DestroyExternalDataManagerCommand. It only supplies the
    /// pointer and never releases it.
    /// </summary>
    internal static unsafe void ExternalDataManagerCommandToNative(ExternalDataManagerCommandProxy managedObj, ExternalDataManagerCommand** nativeObj, ManagedProxyToNativeParameter convParam) {
        if (managedObj == null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIExternalDataManagerCommandProxyTypeConverter.h", 70, "APIExternalDataManagerCommandProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsExternalDataManagerCommand();
    }

    /// <summary>
    /// The destructor always runs, and the 48-byte block is deleted only when bit 1 of flags is set.
    /// Bit 4 plays no part in this method.
    /// </summary>
    internal static unsafe void* DestroyExternalDataManagerCommand(ExternalDataManagerCommand* h, uint flags) {
        // The destructor runs unconditionally, even when flags asks for no release.
        ExternalDataManagerCommandDestructor(h);
        if ((flags & 1U) != 0U)
            delete((void*)h, 48UL);
        return h;
    }

    /// <summary>
    /// The destructor always runs, and the 16-byte block is deleted only when bit 1 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyExternalDataManagerUtils(ExternalDataManagerUtils* h, uint flags) {
        // With flags = 0 the object is destroyed in place and its 16-byte block stays allocated
        // for the caller to manage.
        ExternalDataManagerUtilsDestructor(h);
        if ((flags & 1U) != 0U)
            delete((void*)h, 16UL);
        return h;
    }

    /// <summary>
    /// Wraps a native extrusion element. The Creator methods from here to the generic-form proxy
    /// all follow the same pattern.
    /// </summary>
    internal static unsafe object ExtrusionProxy_ExtrusionElem_Creator(ExtrusionElem* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new ExtrusionProxy(pNativeObj, owned);

    internal static unsafe object FaceSplitterProxy_FaceSplitter_Creator(FaceSplitter* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new FaceSplitterProxy(pNativeObj, owned);

    internal static unsafe object GeomCombinationProxy_FamilyGeomCombination_Creator(FamilyGeomCombination* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new GeomCombinationProxy(pNativeObj, owned);

    /// <summary>
    /// The proxy is named FilledRegionTypeProxy, and the native type it wraps is
    /// FilledRegionAttributes.
    /// </summary>
    internal static unsafe object FilledRegionTypeProxy_FilledRegionAttributes_Creator(FilledRegionAttributes* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new FilledRegionTypeProxy(pNativeObj, owned);

    internal static unsafe object FilledRegionProxy_FilledRegion_Creator(FilledRegion* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new FilledRegionProxy(pNativeObj, owned);

    /// <summary>
    /// The proxy is named GenericFormProxy, but the native type it receives is GenSweep.
    /// </summary>
    internal static unsafe object GenericFormProxy_GenSweep_Creator(GenSweep* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new GenericFormProxy(pNativeObj, owned);

    /// <summary>
    /// Site locations map to the native GeoSite. SiteLocationProxy_GeoSite_Creator performs the
    /// reverse wrapping.
    /// </summary>
    internal static unsafe void SiteLocationToNative(SiteLocationProxy managedObj, GeoSite** nativeObj, ManagedProxyToNativeParameter convParam) {
        if ((object)managedObj == null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIGeoSiteProxyTypeConverter.h", 79, "APIGeoSiteProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsGeoSite();
    }

    /// <summary>
    /// Project positions use the proxy type's == for the null test, and otherwise follow the
    /// standard null handling.
    /// </summary>
    internal static unsafe void ProjectPositionToNative(ProjectPositionProxy managedObj, ProjectPosition** nativeObj, ManagedProxyToNativeParameter convParam) {
        if (managedObj == null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIProjectPositionProxyTypeConverter.h", 70, "APIProjectPositionProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsProjectPosition();
    }

    /// <summary>
    /// The proxy is named ProjectLocationProxy, but it wraps a native GeoLocation.
    /// </summary>
    internal static unsafe object ProjectLocationProxy_GeoLocation_Creator(GeoLocation* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new ProjectLocationProxy(pNativeObj, owned);

    /// <summary>
    /// This is the reverse of SiteLocationToNative: a native GeoSite is wrapped in a new
    /// SiteLocationProxy.
    /// </summary>
    internal static unsafe object SiteLocationProxy_GeoSite_Creator(GeoSite* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new SiteLocationProxy(pNativeObj, owned);

    internal static unsafe object GridTypeProxy_GridAttributes_Creator(GridAttributes* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new GridTypeProxy(pNativeObj, owned);

    /// <summary>
    /// Grids use the reference-only null test. GridProxy_Grid_Creator wraps the native Grid back
    /// into a proxy.
    /// </summary>
    internal static unsafe void GridToNative(GridProxy managedObj, Grid** nativeObj, ManagedProxyToNativeParameter convParam) {
        if ((object)managedObj == null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIGridProxyTypeConverter.h", 79, "APIGridProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsGrid();
    }

    /// <summary>
    /// The proxy is named MultiSegmentGridProxy, and the native type it wraps is GridChain.
    /// </summary>
    internal static unsafe object MultiSegmentGridProxy_GridChain_Creator(GridChain* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new MultiSegmentGridProxy(pNativeObj, owned);

    internal static unsafe object GridProxy_Grid_Creator(Grid* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new GridProxy(pNativeObj, owned);

    /// <summary>
    /// The HVAC load type Creator methods each pair a proxy with its own native element type.
    /// </summary>
    internal static unsafe object HVACLoadBuildingTypeProxy_HVACLoadBuildingTypeElem_Creator(HVACLoadBuildingTypeElem* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new HVACLoadBuildingTypeProxy(pNativeObj, owned);

    internal static unsafe object HVACLoadSpaceTypeProxy_HVACLoadSpaceTypeElem_Creator(HVACLoadSpaceTypeElem* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new HVACLoadSpaceTypeProxy(pNativeObj, owned);

    internal static unsafe object HVACLoadTypeProxy_HVACLoadTypeElem_Creator(HVACLoadTypeElem* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new HVACLoadTypeProxy(pNativeObj, owned);

    /// <summary>
    /// Wraps a native hemispherical light distribution in its proxy.
    /// </summary>
    internal static unsafe object HemisphericalLightDistributionProxy_HemisphericalLightDistribution_Creator(HemisphericalLightDistribution* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new HemisphericalLightDistributionProxy(pNativeObj, owned);

    /// <summary>
    /// Entities map to the native ESEntity through getNativeObjectAsESEntity.
    /// </summary>
    internal static unsafe void EntityToNative(EntityProxy managedObj, ESEntity** nativeObj, ManagedProxyToNativeParameter convParam) {
        if ((object)managedObj == null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\UtilityAPI\\inc\\APIESEntityProxyTypeConverter.h", 70, "APIESEntityProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsESEntity();
    }

    /// <summary>
    /// The base pointer is reinterpreted as a core pointer without any offset. This relies on both
    /// types starting at the same address.
    /// </summary>
    internal static unsafe void ReleaseNativeBridgeBase(std.NativeBridgeBase* h) => ReleaseNativeBridgeCore((std.NativeBridgeCore*)h);

    /// <summary>
    /// Zeroes the first 8 bytes of the slot and returns it, the same as the other Reset methods.
    /// </summary>
    internal static unsafe NativeRefSlot* ResetNativeRefSlot(NativeRefSlot* h) {
        *(long*)h = 0L;
        return h;
    }

    /// <summary>
    /// Clears the value slot to a 64-bit zero.
    /// </summary>
    internal static unsafe NativeValueSlot* ResetNativeValueSlot(NativeValueSlot* h) {
        *(long*)h = 0L;
        return h;
    }

    /// <summary>
    /// Clears the pointer slot to a 64-bit zero.
    /// </summary>
    internal static unsafe NativePointerSlot* ResetNativePointerSlot(NativePointerSlot* h) {
        *(long*)h = 0L;
        return h;
    }

    /// <summary>
    /// Only invokes the creator, and nothing is stored here.
    /// </summary>
    internal static void CreateExternalDataManagerServerBridge() => IExternalDataManagerServerBridgeCreator.create();

    /// <summary>
    /// Runs the same creator call as above, then returns h. The pointer itself is neither read nor
    /// written.
    /// </summary>
    internal static unsafe BridgeInterop.IExternalDataManagerServerBridgeCreatorConstructor* CreateServerBridgeConstructor(BridgeInterop.IExternalDataManagerServerBridgeCreatorConstructor* h) {
        IExternalDataManagerServerBridgeCreator.create();
        return h;
    }

    /// <summary>
    /// Image placement options use the proxy type's == for the null test, then take the standard
    /// path.
    /// </summary>
    internal static unsafe void ImagePlacementOptionsToNative(ImagePlacementOptionsProxy managedObj, ImagePlacementOptions** nativeObj, ManagedProxyToNativeParameter convParam) {
        if (managedObj == null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIImagePlacementOptionsProxyTypeConverter.h", 83, "APIImagePlacementOptionsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsImagePlacementOptions();
    }

    /// <summary>
    /// Wraps a native image instance in a new proxy.
    /// </summary>
    internal static unsafe object ImageInstanceProxy_ImageInstance_Creator(ImageInstance* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new ImageInstanceProxy(pNativeObj, owned);

    /// <summary>
    /// The proxy is named ImageTypeProxy, but the native type it wraps is ImageSymbol.
    /// </summary>
    internal static unsafe object ImageTypeProxy_ImageSymbol_Creator(ImageSymbol* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new ImageTypeProxy(pNativeObj, owned);

    /// <summary>
    /// External resource references use the reference-only null test before reading the native
    /// pointer.
    /// </summary>
    internal static unsafe void ExternalResourceReferenceToNative(ExternalResourceReferenceProxy managedObj, ExternalResourceReference** nativeObj, ManagedProxyToNativeParameter convParam) {
        if ((object)managedObj == null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Revit\\RevitDBAPI\\inc\\APIExternalResourceReferenceProxyTypeConverter.h", 83, "APIExternalResourceReferenceProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsExternalResourceReference();
    }

    /// <summary>
    /// The destructor always runs, and the 136-byte block is deleted only when bit 1 of flags is set.
    /// The returned pointer is the one passed in.
    /// </summary>
    internal static unsafe void* DestroyImageTypeOptions(ImageTypeOptions* h, uint flags) {
        // The destructor runs first. The 136-byte release below happens only when flags requests
        // it.
        ImageTypeOptionsDestructor(h);
        if ((flags & 1U) != 0U)
            delete((void*)h, 136UL);
        return h;
    }

    /// <summary>
    /// Accepts any geometry proxy and yields its GNode pointer. It is the general form of the solid
    /// and line converters.
    /// </summary>
    internal static unsafe void GeometryObjectToGNode(GeometryObjectProxy managedObj, GNode** nativeObj, ManagedProxyToNativeParameter convParam) {
        if ((GeometryObjectProxy)managedObj == (GeometryObjectProxy)null) {
            if (convParam == null)
                return;
            if (convParam.Option == ManagedProxyToNativeOption.SetToNull) {
                *(long*)nativeObj = 0L;
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIGNodeProxyTypeConverter.h", 118, "APIGNodeProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
        *(long*)nativeObj = (long)managedObj.getNativeObjectAsGNode();
    }

    /// <summary>
    /// Clears the size slot to a 64-bit zero.
    /// </summary>
    internal static unsafe NativeSizeSlot* ResetNativeSizeSlot(NativeSizeSlot* h) {
        *(long*)h = 0L;
        return h;
    }

    /// <summary>
    /// Clears the id slot to a 64-bit zero and returns it for chaining.
    /// </summary>
    internal static unsafe NativeIdSlot* ResetNativeIdSlot(NativeIdSlot* h) {
        *(long*)h = 0L;
        return h;
    }
}
