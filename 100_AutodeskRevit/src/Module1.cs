using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.Structure;
using Autodesk.Revit.Proxy.DB.Steel;
using Autodesk.Revit.Proxy.Exceptions;
using m;

internal partial class Module1
{
    /// <summary>
    /// Runs the beam-section bridge creator's create() and returns the same pointer it was given; h
    /// is neither read nor written.
    /// </summary>
    internal static unsafe IExtElemChangeBeamSectionBridgeCreatorConstructor* CreateExtElemChangeBeamSectionBridge(IExtElemChangeBeamSectionBridgeCreatorConstructor* h)
    {
        Autodesk.Revit.Proxy.DB.Structure.IExtElemChangeBeamSectionBridgeCreator.create();
        return h;
    }

    /// <summary>
    /// Same create() call as the Init form, but there is no handle to return; calling both forms
    /// runs create() twice.
    /// </summary>
    internal static void CreateFramingProfileServerBridge()
    {
        Autodesk.Revit.Proxy.DB.Steel.IFramingProfileServerBridgeCreator.create();
    }

    /// <summary>
    /// Pointer-returning form of CreateFramingProfileServerBridge: h passes through untouched after
    /// create() runs.
    /// </summary>
    internal static unsafe IFramingProfileServerBridgeCreatorConstructor* InitFramingProfileServerBridge(IFramingProfileServerBridgeCreatorConstructor* h)
    {
        Autodesk.Revit.Proxy.DB.Steel.IFramingProfileServerBridgeCreator.create();
        return h;
    }

    /// <summary>
    /// Runs the hole-definition bridge creator's create() once per call; nothing is returned or
    /// checked.
    /// </summary>
    internal static void CreateHoleDefinitionServerBridge()
    {
        Autodesk.Revit.Proxy.DB.Structure.IHoleDefinitionServerBridgeCreator.create();
    }

    /// <summary>
    /// Passes h straight back after create(), so the caller gets its own pointer as the result.
    /// </summary>
    internal static unsafe IHoleDefinitionServerBridgeCreatorConstructor* InitHoleDefinitionServerBridge(IHoleDefinitionServerBridgeCreatorConstructor* h)
    {
        Autodesk.Revit.Proxy.DB.Structure.IHoleDefinitionServerBridgeCreator.create();
        return h;
    }

    /// <summary>
    /// A null native pointer gives a null proxy, not an empty wrapper, so callers can test the ref
    /// result for null. Any other pointer gets a new proxy on every call, so two calls on the same
    /// pointer give two distinct managed objects.
    /// </summary>
    internal static unsafe void WrapModifyConnectionParametersServiceData(ModifyConnectionParametersServiceData* nativeObj, ref ModifyConnectionParametersServiceDataProxy managedObj)
    {
        if (nativeObj == null)
        {
            managedObj = null;
        }
        else
        {
            // false goes into the constructor slot that the *_Creator methods below fill from
            // their owned flag.
            managedObj = new ModifyConnectionParametersServiceDataProxy(nativeObj, false);
        }
    }

    /// <summary>
    /// Writes the native pointer behind managedObj into *nativeObj. For a null proxy: with no
    /// convParam nothing is written and *nativeObj keeps the caller's value; with Option
    /// Default_ReturnZeroValue it becomes zero; any other option throws. Example: null proxy plus
    /// Default_ReturnZeroValue returns with *nativeObj equal to zero and no exception.
    /// </summary>
    internal static unsafe void ConvertModifyConnectionParametersToNative(ModifyConnectionParametersServiceDataProxy managedObj, ModifyConnectionParametersServiceData** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj != null)
        {
            *nativeObj = (ModifyConnectionParametersServiceData*)managedObj.getNativeObjectAsModifyConnectionParametersServiceData();
            // The early return keeps a non-null proxy out of the null-handling branch below.
            return;
        }
        if (convParam != null)
        {
            if (convParam.Option == ManagedProxyToNativeOption.Default_ReturnZeroValue)
            {
                *(IntPtr*)nativeObj = default(IntPtr);
                return;
            }
            // The exception records the converter that failed and the argument name from
            // convParam, so the error points at the null argument.
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Structural\\StructuralDBAPI\\inc\\APIModifyConnectionParametersServiceDataProxyTypeConverter.h", 75, "APIModifyConnectionParametersServiceDataProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
    }

    /// <summary>
    /// Runs the modify-parameters bridge creator's create(); there is no handle to hand back.
    /// </summary>
    internal static void CreateModifyConnectionParametersServerBridge()
    {
        Autodesk.Revit.Proxy.DB.Structure.IModifyConnectionParametersServerBridgeCreator.create();
    }

    /// <summary>
    /// Handle-returning form: create() runs, then h comes back unchanged.
    /// </summary>
    internal static unsafe IModifyConnectionParametersServerBridgeCreatorConstructor* InitModifyConnectionParametersServerBridge(IModifyConnectionParametersServerBridgeCreatorConstructor* h)
    {
        Autodesk.Revit.Proxy.DB.Structure.IModifyConnectionParametersServerBridgeCreator.create();
        return h;
    }

    /// <summary>
    /// Same null rule as the other Wrap helpers: a null pointer gives a null proxy, anything else a
    /// new proxy built with false.
    /// </summary>
    internal static unsafe void WrapModifyConnectionRangesServiceData(ModifyConnectionRangesServiceData* nativeObj, ref ModifyConnectionRangesServiceDataProxy managedObj)
    {
        if (nativeObj == null)
        {
            managedObj = null;
        }
        else
        {
            managedObj = new ModifyConnectionRangesServiceDataProxy(nativeObj, false);
        }
    }

    /// <summary>
    /// Same three-way null handling as the parameters converter: write the pointer, write zero, or
    /// throw. Only the getter used and the function id in the error differ.
    /// </summary>
    internal static unsafe void ConvertModifyConnectionRangesToNative(ModifyConnectionRangesServiceDataProxy managedObj, ModifyConnectionRangesServiceData** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj != null)
        {
            *nativeObj = (ModifyConnectionRangesServiceData*)managedObj.getNativeObjectAsModifyConnectionRangesServiceData();
            return;
        }
        if (convParam != null)
        {
            if (convParam.Option == ManagedProxyToNativeOption.Default_ReturnZeroValue)
            {
                *(IntPtr*)nativeObj = default(IntPtr);
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Structural\\StructuralDBAPI\\inc\\APIModifyConnectionRangesServiceDataProxyTypeConverter.h", 75, "APIModifyConnectionRangesServiceDataProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
    }

    /// <summary>
    /// Runs the modify-ranges bridge creator's create().
    /// </summary>
    internal static void CreateModifyConnectionRangesServerBridge()
    {
        Autodesk.Revit.Proxy.DB.Structure.IModifyConnectionRangesServerBridgeCreator.create();
    }

    /// <summary>
    /// create() runs, then h is returned as passed in.
    /// </summary>
    internal static unsafe IModifyConnectionRangesServerBridgeCreatorConstructor* InitModifyConnectionRangesServerBridge(IModifyConnectionRangesServerBridgeCreatorConstructor* h)
    {
        Autodesk.Revit.Proxy.DB.Structure.IModifyConnectionRangesServerBridgeCreator.create();
        return h;
    }

    /// <summary>
    /// Null pointer yields a null proxy; otherwise a new provider-data proxy is built with false on
    /// each call.
    /// </summary>
    internal static unsafe void WrapStructuralConnectionsProviderData(StructuralConnectionsProviderData* nativeObj, ref StructuralConnectionsProviderDataProxy managedObj)
    {
        if (nativeObj == null)
        {
            managedObj = null;
        }
        else
        {
            managedObj = new StructuralConnectionsProviderDataProxy(nativeObj, false);
        }
    }

    /// <summary>
    /// Non-null proxy: its provider-data pointer is written. Null proxy: zero is written under
    /// Default_ReturnZeroValue, an exception is thrown for any other option, and nothing is written
    /// if convParam is null.
    /// </summary>
    internal static unsafe void ConvertStructuralConnectionsProviderToNative(StructuralConnectionsProviderDataProxy managedObj, StructuralConnectionsProviderData** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj != null)
        {
            *nativeObj = (StructuralConnectionsProviderData*)managedObj.getNativeObjectAsStructuralConnectionsProviderData();
            return;
        }
        if (convParam != null)
        {
            if (convParam.Option == ManagedProxyToNativeOption.Default_ReturnZeroValue)
            {
                *(IntPtr*)nativeObj = default(IntPtr);
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Structural\\StructuralDBAPI\\inc\\APIStructuralConnectionsProviderDataProxyTypeConverter.h", 75, "APIStructuralConnectionsProviderDataProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
    }

    /// <summary>
    /// Null in, null out; otherwise a fresh type-info proxy built with false.
    /// </summary>
    internal static unsafe void WrapStructuralConnectionTypeInfoData(StructuralConnectionTypeInfoData* nativeObj, ref StructuralConnectionTypeInfoDataProxy managedObj)
    {
        if (nativeObj == null)
        {
            managedObj = null;
        }
        else
        {
            managedObj = new StructuralConnectionTypeInfoDataProxy(nativeObj, false);
        }
    }

    /// <summary>
    /// Type-info converter with the shared rule: the pointer for a live proxy; zero, a throw, or no
    /// write for a null one, depending on convParam.
    /// </summary>
    internal static unsafe void ConvertStructuralConnectionTypeInfoToNative(StructuralConnectionTypeInfoDataProxy managedObj, StructuralConnectionTypeInfoData** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj != null)
        {
            *nativeObj = (StructuralConnectionTypeInfoData*)managedObj.getNativeObjectAsStructuralConnectionTypeInfoData();
            return;
        }
        if (convParam != null)
        {
            if (convParam.Option == ManagedProxyToNativeOption.Default_ReturnZeroValue)
            {
                *(IntPtr*)nativeObj = default(IntPtr);
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Structural\\StructuralDBAPI\\inc\\APIStructuralConnectionTypeInfoDataProxyTypeConverter.h", 75, "APIStructuralConnectionTypeInfoDataProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
    }

    /// <summary>
    /// Runs the connections-provider bridge creator's create().
    /// </summary>
    internal static void CreateStructuralConnectionsProviderBridge()
    {
        Autodesk.Revit.Proxy.DB.Structure.IStructuralConnectionsProviderBridgeCreator.create();
    }

    /// <summary>
    /// create() runs once, then h is handed back untouched.
    /// </summary>
    internal static unsafe IStructuralConnectionsProviderBridgeCreatorConstructor* InitStructuralConnectionsProviderBridge(IStructuralConnectionsProviderBridgeCreatorConstructor* h)
    {
        Autodesk.Revit.Proxy.DB.Structure.IStructuralConnectionsProviderBridgeCreator.create();
        return h;
    }

    /// <summary>
    /// Null pointer gives a null proxy; otherwise a new sections-service proxy built with false.
    /// </summary>
    internal static unsafe void WrapStructuralSectionsServiceData(StructuralSectionsServiceData* nativeObj, ref StructuralSectionsServiceDataProxy managedObj)
    {
        if (nativeObj == null)
        {
            managedObj = null;
        }
        else
        {
            managedObj = new StructuralSectionsServiceDataProxy(nativeObj, false);
        }
    }

    /// <summary>
    /// Sections-service converter; null handling matches the other converters, keyed on convParam
    /// and its Option.
    /// </summary>
    internal static unsafe void ConvertStructuralSectionsServiceToNative(StructuralSectionsServiceDataProxy managedObj, StructuralSectionsServiceData** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj != null)
        {
            *nativeObj = (StructuralSectionsServiceData*)managedObj.getNativeObjectAsStructuralSectionsServiceData();
            return;
        }
        if (convParam != null)
        {
            if (convParam.Option == ManagedProxyToNativeOption.Default_ReturnZeroValue)
            {
                *(IntPtr*)nativeObj = default(IntPtr);
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Structural\\StructuralDBAPI\\inc\\APIStructuralSectionsServiceDataProxyTypeConverter.h", 75, "APIStructuralSectionsServiceDataProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
    }

    /// <summary>
    /// Runs the sections bridge creator's create().
    /// </summary>
    internal static void CreateStructuralSectionsServerBridge()
    {
        Autodesk.Revit.Proxy.DB.Structure.IStructuralSectionsServerBridgeCreator.create();
    }

    /// <summary>
    /// h passes through unchanged after create().
    /// </summary>
    internal static unsafe IStructuralSectionsServerBridgeCreatorConstructor* InitStructuralSectionsServerBridge(IStructuralSectionsServerBridgeCreatorConstructor* h)
    {
        Autodesk.Revit.Proxy.DB.Structure.IStructuralSectionsServerBridgeCreator.create();
        return h;
    }

    /// <summary>
    /// Factory with a uniform (pointer, owned) signature that returns object, so a caller can build
    /// a proxy without naming the concrete type. Here a JoistSystemAttr pointer is wrapped in a
    /// BeamSystemTypeProxy, and owned is forwarded as given.
    /// </summary>
    internal static unsafe object BeamSystemTypeProxy_JoistSystemAttr_Creator(JoistSystemAttr* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new BeamSystemTypeProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Reads the pointer through the const getter and casts it to a plain GCurve*, so the caller's
    /// slot holds a non-const pointer taken from the const view.
    /// </summary>
    internal static unsafe void ConvertCurveToNative(CurveProxy managedObj, GCurve** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj != null)
        {
            *nativeObj = (GCurve*)managedObj.getNativeObjectAsConstGCurve();
            return;
        }
        if (convParam != null)
        {
            if (convParam.Option == ManagedProxyToNativeOption.Default_ReturnZeroValue)
            {
                *(IntPtr*)nativeObj = default(IntPtr);
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIGCurveProxyTypeConverter.h", 99, "APIGCurveProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
    }

    /// <summary>
    /// Has no body and no effects.
    /// </summary>
    internal static void DoNothing()
    {
    }

    /// <summary>
    /// Ignores its argument and always returns a null sbyte*.
    /// </summary>
    internal static unsafe sbyte* GetNullString(void* pointer)
    {
        return (sbyte*)0L;
    }

    /// <summary>
    /// Forwards nSize to AllocateHeap with a fixed first argument of 1U and a null third argument;
    /// the result is whatever AllocateHeap returns. FreeMemory is the matching release.
    /// </summary>
    internal static unsafe void* AllocateMemory(ulong nSize)
    {
        return AllocateHeap(1U, nSize, null);
    }

    /// <summary>
    /// Releases p through FreeHeap, the same routine every free helper here uses.
    /// </summary>
    internal static unsafe void FreeMemory(void* p)
    {
        FreeHeap(p);
    }

    /// <summary>
    /// Debug form of AllocateMemory: the same fixed arguments, plus the caller's file name and line
    /// passed on to AllocateHeapDebug.
    /// </summary>
    internal static unsafe void* AllocateDebugMemory(ulong nSize, sbyte* lpszFileName, int nLine)
    {
        return AllocateHeapDebug(1U, nSize, null, lpszFileName, nLine);
    }

    /// <summary>
    /// fileName and line are not used; the block is released through FreeHeap exactly as FreeMemory
    /// does.
    /// </summary>
    internal static unsafe void FreeDebugMemory(void* p, sbyte* fileName, int line)
    {
        FreeHeap(p);
    }

    /// <summary>
    /// Returns p unchanged. size is neither used nor checked, so p must already point to enough
    /// room.
    /// </summary>
    internal static unsafe void* PassThroughPointer(ulong size, void* p)
    {
        return p;
    }

    /// <summary>
    /// Empty body, so p and place are left as they were.
    /// </summary>
    internal static unsafe void ReleasePlacement(void* p, void* place)
    {
    }

    /// <summary>
    /// fill is never read; only p reaches FreeHeap.
    /// </summary>
    internal static unsafe void FreeWithFill(void* p, WithFill* fill)
    {
        FreeHeap(p);
    }

    /// <summary>
    /// Returns false for every input: 0 != 0 is a constant, and h is never read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanReleaseJoistSystemBase(JoistSystemBase* h)
    {
        return 0 != 0;
    }

    /// <summary>
    /// Copies exactly one int, the first four bytes at rhs, over the first four bytes at h, then
    /// returns h so assignments can chain. Any bytes beyond that first int keep their old values in
    /// h.
    /// </summary>
    [SpecialName]
    internal static unsafe ElementIterationOptions* CopyElementIterationOptions(ElementIterationOptions* h, ElementIterationOptions* rhs)
    {
        *(int*)h = *(int*)rhs;
        return h;
    }

    /// <summary>
    /// Reinterprets the handle as a ProxyLink and hands it to ReleaseLink.
    /// </summary>
    internal static unsafe void ReleaseProxyLink(ProxyLinkHandle* h)
    {
        ReleaseLink((ProxyLink*)h);
    }

    /// <summary>
    /// The ref-handle form makes the same cast and ReleaseLink call as ReleaseProxyLink, so both
    /// handle kinds are released by one routine.
    /// </summary>
    internal static unsafe void ReleaseProxyLinkRef(ProxyLinkRefHandle* h)
    {
        ReleaseLink((ProxyLink*)h);
    }

    /// <summary>
    /// Both handles are cast to ProxyLinkHandle so AssignLink sees one type; h is returned so
    /// assignments can chain.
    /// </summary>
    internal static unsafe ProxyLinkRefHandle* AssignProxyLink(ProxyLinkRefHandle* h, ProxyLinkRefHandle* source)
    {
        AssignLink((ProxyLinkHandle*)h, (ProxyLinkHandle*)source);
        return h;
    }

    /// <summary>
    /// Level converter: writes the level pointer for a live proxy; for a null proxy, zero, an
    /// exception or no write, by convParam.
    /// </summary>
    internal static unsafe void ConvertLevelToNative(LevelProxy managedObj, Level** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj != null)
        {
            *nativeObj = (Level*)managedObj.getNativeObjectAsLevel();
            return;
        }
        if (convParam != null)
        {
            if (convParam.Option == ManagedProxyToNativeOption.Default_ReturnZeroValue)
            {
                *(IntPtr*)nativeObj = default(IntPtr);
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APILevelProxyTypeConverter.h", 79, "APILevelProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
    }

    /// <summary>
    /// Sketch-plane converter with the same null rules as the other converters.
    /// </summary>
    internal static unsafe void ConvertSketchPlaneToNative(SketchPlaneProxy managedObj, SketchPlane** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj != null)
        {
            *nativeObj = (SketchPlane*)managedObj.getNativeObjectAsSketchPlane();
            return;
        }
        if (convParam != null)
        {
            if (convParam.Option == ManagedProxyToNativeOption.Default_ReturnZeroValue)
            {
                *(IntPtr*)nativeObj = default(IntPtr);
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APISketchPlaneProxyTypeConverter.h", 79, "APISketchPlaneProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
    }

    /// <summary>
    /// Zeroes the handle's first pointer-sized slot and returns it. Nothing is released first, so
    /// whatever the slot pointed to is not freed here.
    /// </summary>
    internal static unsafe ClearableHandle* ClearHandle(ClearableHandle* h)
    {
        *(IntPtr*)h = default(IntPtr);
        return h;
    }

    /// <summary>
    /// Wraps a JoistSystem pointer in a BeamSystemProxy, forwarding owned.
    /// </summary>
    internal static unsafe object BeamSystemProxy_JoistSystem_Creator(JoistSystem* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new BeamSystemProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Wraps a LineLoadType pointer in its proxy, forwarding owned unchanged.
    /// </summary>
    internal static unsafe object LineLoadTypeProxy_LineLoadType_Creator(LineLoadType* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new LineLoadTypeProxy(pNativeObj, owned);
    }

    /// <summary>
    /// LoadBase pointer into a LoadBaseProxy, owned forwarded.
    /// </summary>
    internal static unsafe object LoadBaseProxy_LoadBase_Creator(LoadBase* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new LoadBaseProxy(pNativeObj, owned);
    }

    /// <summary>
    /// LoadCase pointer into a LoadCaseProxy, owned forwarded.
    /// </summary>
    internal static unsafe object LoadCaseProxy_LoadCase_Creator(LoadCase* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new LoadCaseProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Reads the LoadComponent pointer held in the owner's first slot. A null slot gives a null
    /// proxy and leaves the owner alone. A non-null pointer P is cleared from the owner before the
    /// proxy is made, so afterwards the owner holds zero and only the new proxy refers to P.
    /// </summary>
    internal static unsafe void TakeLoadComponent(LoadComponentOwner* nativeObj, ref LoadComponentProxy managedObj)
    {
        LoadComponent* value = *(LoadComponent**)nativeObj;
        if (value == null)
        {
            managedObj = null;
        }
        else
        {
            *(IntPtr*)nativeObj = default(IntPtr);
            // Uses the one-argument constructor, unlike the Wrap helpers, which pass false.
            managedObj = new LoadComponentProxy(value);
        }
    }

    /// <summary>
    /// Load-component converter; a null proxy is handled by convParam as in the other converters.
    /// </summary>
    internal static unsafe void ConvertLoadComponentToNative(LoadComponentProxy managedObj, LoadComponent** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj != null)
        {
            *nativeObj = (LoadComponent*)managedObj.getNativeObjectAsLoadComponent();
            return;
        }
        if (convParam != null)
        {
            if (convParam.Option == ManagedProxyToNativeOption.Default_ReturnZeroValue)
            {
                *(IntPtr*)nativeObj = default(IntPtr);
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Structural\\StructuralDBAPI\\inc\\APILoadComponentProxyTypeConverter.h", 83, "APILoadComponentProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
    }

    /// <summary>
    /// Zeroes the load handle's first pointer and returns it; no release is performed.
    /// </summary>
    internal static unsafe LoadHandle* ResetLoadHandle(LoadHandle* h)
    {
        *(IntPtr*)h = default(IntPtr);
        return h;
    }

    /// <summary>
    /// Runs DestroyLoadComponent on h, then frees the storage only when bit value 1 of flags is
    /// set. Example: flags 1 destroys and frees; flags 0 only destroys and leaves the memory to the
    /// caller. h is returned in both cases and must not be read after a free.
    /// </summary>
    internal static unsafe void* DeleteLoadComponent(LoadComponent* h, uint flags)
    {
        DestroyLoadComponent(h);
        if ((flags & 1U) != 0U)
        {
            delete(h, 16UL);
        }
        return h;
    }

    /// <summary>
    /// LoadCombination pointer into its proxy, owned forwarded.
    /// </summary>
    internal static unsafe object LoadCombinationProxy_LoadCombination_Creator(LoadCombination* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new LoadCombinationProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Wraps a LoadNatureElem pointer in a LoadNatureProxy.
    /// </summary>
    internal static unsafe object LoadNatureProxy_LoadNatureElem_Creator(LoadNatureElem* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new LoadNatureProxy(pNativeObj, owned);
    }

    /// <summary>
    /// LoadTypeBase pointer into a LoadTypeBaseProxy, owned forwarded.
    /// </summary>
    internal static unsafe object LoadTypeBaseProxy_LoadTypeBase_Creator(LoadTypeBase* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new LoadTypeBaseProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Wraps a LoadUsageElem pointer in a LoadUsageProxy.
    /// </summary>
    internal static unsafe object LoadUsageProxy_LoadUsageElem_Creator(LoadUsageElem* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new LoadUsageProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Destroy-then-optionally-free, like DeleteLoadComponent: bit value 1 in flags decides whether
    /// delete runs after DestroyModifyConnectionParametersServiceData.
    /// </summary>
    internal static unsafe void* DeleteModifyConnectionParametersData(ModifyConnectionParametersServiceData* h, uint flags)
    {
        DestroyModifyConnectionParametersServiceData(h);
        if ((flags & 1U) != 0U)
        {
            delete(h, 64UL);
        }
        return h;
    }

    /// <summary>
    /// Same flag rule for ranges data: flags 1 destroys and deletes, flags 0 only destroys.
    /// </summary>
    internal static unsafe void* DeleteModifyConnectionRangesData(ModifyConnectionRangesServiceData* h, uint flags)
    {
        DestroyModifyConnectionRangesServiceData(h);
        if ((flags & 1U) != 0U)
        {
            delete(h, 56UL);
        }
        return h;
    }

    /// <summary>
    /// PointLoadType pointer into a PointLoadTypeProxy, owned forwarded.
    /// </summary>
    internal static unsafe object PointLoadTypeProxy_PointLoadType_Creator(PointLoadType* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new PointLoadTypeProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Takes the reference's native pick through the const getter; null handling follows convParam
    /// as elsewhere.
    /// </summary>
    internal static unsafe void ConvertReferenceToConstPick(ReferenceProxy managedObj, Pick** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj != null)
        {
            *nativeObj = (Pick*)managedObj.getNativeObjectAsConstPick();
            return;
        }
        if (convParam != null)
        {
            if (convParam.Option == ManagedProxyToNativeOption.Default_ReturnZeroValue)
            {
                *(IntPtr*)nativeObj = default(IntPtr);
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIPickProxyTypeConverter.h", 75, "APIPickProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
    }

    /// <summary>
    /// Non-const twin of ConvertReferenceToConstPick: it uses getNativeObjectAsPick, and its error
    /// carries a different function id.
    /// </summary>
    internal static unsafe void ConvertReferenceToPick(ReferenceProxy managedObj, Pick** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj != null)
        {
            *nativeObj = (Pick*)managedObj.getNativeObjectAsPick();
            return;
        }
        if (convParam != null)
        {
            if (convParam.Option == ManagedProxyToNativeOption.Default_ReturnZeroValue)
            {
                *(IntPtr*)nativeObj = default(IntPtr);
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIPickProxyTypeConverter.h", 94, "APIPickProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
    }

    /// <summary>
    /// Connection-handler converter with the shared null rules.
    /// </summary>
    internal static unsafe void ConvertStructuralConnectionHandlerToNative(StructuralConnectionHandlerProxy managedObj, StructuralConnectionHandler** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj != null)
        {
            *nativeObj = (StructuralConnectionHandler*)managedObj.getNativeObjectAsStructuralConnectionHandler();
            return;
        }
        if (convParam != null)
        {
            if (convParam.Option == ManagedProxyToNativeOption.Default_ReturnZeroValue)
            {
                *(IntPtr*)nativeObj = default(IntPtr);
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Structural\\StructuralDBAPI\\inc\\APIStructuralConnectionHandlerProxyTypeConverter.h", 79, "APIStructuralConnectionHandlerProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
    }

    /// <summary>
    /// Zeroes the handle's first pointer without releasing anything, then returns it.
    /// </summary>
    internal static unsafe PrimaryHandle* ResetPrimaryHandle(PrimaryHandle* h)
    {
        *(IntPtr*)h = default(IntPtr);
        return h;
    }

    /// <summary>
    /// Same zeroing as ResetPrimaryHandle, for the secondary handle type.
    /// </summary>
    internal static unsafe SecondaryHandle* ResetSecondaryHandle(SecondaryHandle* h)
    {
        *(IntPtr*)h = default(IntPtr);
        return h;
    }

    /// <summary>
    /// Element converter: the element pointer for a live proxy; zero, a throw, or no write for a
    /// null one.
    /// </summary>
    internal static unsafe void ConvertElementToNative(ElementProxy managedObj, Element** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj != null)
        {
            *nativeObj = (Element*)managedObj.getNativeObjectAsElement();
            return;
        }
        if (convParam != null)
        {
            if (convParam.Option == ManagedProxyToNativeOption.Default_ReturnZeroValue)
            {
                *(IntPtr*)nativeObj = default(IntPtr);
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Revit\\RevitDBAPI\\inc\\APIElementProxyTypeConverter.h", 79, "APIElementProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
    }

    /// <summary>
    /// Destroys h. If bit value 1 of flags is set, the storage is freed: with bit value 4 clear
    /// through FreeSteelElementCell, with it set through delete. Example: flags 1 uses
    /// FreeSteelElementCell, flags 5 (1 | 4) uses delete, and flags 4 has bit 1 clear, so the cell
    /// is only destroyed.
    /// </summary>
    internal static unsafe void* DeleteSteelElementCell(SteelElementCell* h, uint flags)
    {
        DestroySteelElementCell(h);
        if ((flags & 1U) != 0U)
        {
            if ((flags & 4U) == 0U)
            {
                FreeSteelElementCell(h);
            }
            else
            {
                delete(h, 56UL);
            }
        }
        return h;
    }

    /// <summary>
    /// Zeroes the steel handle's first pointer and returns it; nothing is freed.
    /// </summary>
    internal static unsafe SteelHandle* ResetSteelHandle(SteelHandle* h)
    {
        *(IntPtr*)h = default(IntPtr);
        return h;
    }

    /// <summary>
    /// Wraps a SteelElementCell in a SteelElementPropertiesProxy, forwarding owned.
    /// </summary>
    internal static unsafe object SteelElementPropertiesProxy_SteelElementCell_Creator(SteelElementCell* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new SteelElementPropertiesProxy(pNativeObj, owned);
    }

    /// <summary>
    /// SteelProxyElement pointer into its proxy, owned forwarded.
    /// </summary>
    internal static unsafe object SteelProxyElementProxy_SteelProxyElement_Creator(SteelProxyElement* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new SteelProxyElementProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Destroys the type-info data, then deletes it only when bit value 1 of flags is set.
    /// </summary>
    internal static unsafe void* DeleteStructuralConnectionTypeInfoData(StructuralConnectionTypeInfoData* h, uint flags)
    {
        DestroyStructuralConnectionTypeInfoData(h);
        if ((flags & 1U) != 0U)
        {
            delete(h, 104UL);
        }
        return h;
    }

    /// <summary>
    /// Clears the type-info handle's first pointer and returns the handle.
    /// </summary>
    internal static unsafe TypeInfoHandle* ResetTypeInfoHandle(TypeInfoHandle* h)
    {
        *(IntPtr*)h = default(IntPtr);
        return h;
    }

    /// <summary>
    /// Hands everything to CreateStructuralConnectionMatchTypeProxy. Null handling and construction
    /// follow that routine, not the explicit null check the other Wrap helpers make.
    /// </summary>
    internal static unsafe void WrapStructuralConnectionMatchType(StructuralConnectionMatchType* nativeObj, ref StructuralConnectionMatchTypeProxy managedObj)
    {
        CreateStructuralConnectionMatchTypeProxy(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Match-type converter; the same three outcomes for a null proxy, chosen by convParam.
    /// </summary>
    internal static unsafe void ConvertStructuralConnectionMatchTypeToNative(StructuralConnectionMatchTypeProxy managedObj, StructuralConnectionMatchType** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj != null)
        {
            *nativeObj = (StructuralConnectionMatchType*)managedObj.getNativeObjectAsStructuralConnectionMatchType();
            return;
        }
        if (convParam != null)
        {
            if (convParam.Option == ManagedProxyToNativeOption.Default_ReturnZeroValue)
            {
                *(IntPtr*)nativeObj = default(IntPtr);
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Structural\\StructuralDBAPI\\inc\\APIStructuralConnectionMatchTypeProxyTypeConverter.h", 70, "APIStructuralConnectionMatchTypeProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
    }

    /// <summary>
    /// Destroys the match type and deletes its storage only under bit value 1 of flags.
    /// </summary>
    internal static unsafe void* DeleteStructuralConnectionMatchType(StructuralConnectionMatchType* h, uint flags)
    {
        DestroyStructuralConnectionMatchType(h);
        if ((flags & 1U) != 0U)
        {
            delete(h, 24UL);
        }
        return h;
    }

    /// <summary>
    /// Zeroes the match-type handle's first pointer and returns it.
    /// </summary>
    internal static unsafe MatchTypeHandle* ResetMatchTypeHandle(MatchTypeHandle* h)
    {
        *(IntPtr*)h = default(IntPtr);
        return h;
    }

    /// <summary>
    /// Destroys provider data; flags with bit value 1 set also delete it, flags 0 leaves the memory
    /// in place.
    /// </summary>
    internal static unsafe void* DeleteStructuralConnectionsProviderData(StructuralConnectionsProviderData* h, uint flags)
    {
        DestroyStructuralConnectionsProviderData(h);
        if ((flags & 1U) != 0U)
        {
            delete(h, 40UL);
        }
        return h;
    }

    /// <summary>
    /// Same destroy/delete rule for the provider registry.
    /// </summary>
    internal static unsafe void* DeleteStructuralConnectionsProviderRegistry(StructuralConnectionsProviderRegistry* h, uint flags)
    {
        DestroyStructuralConnectionsProviderRegistry(h);
        if ((flags & 1U) != 0U)
        {
            delete(h, 32UL);
        }
        return h;
    }

    /// <summary>
    /// Clears the registry handle's first pointer; the registry it pointed to is not destroyed
    /// here.
    /// </summary>
    internal static unsafe RegistryHandle* ResetRegistryHandle(RegistryHandle* h)
    {
        *(IntPtr*)h = default(IntPtr);
        return h;
    }

    /// <summary>
    /// Writes the document proxy's controlled const-access pointer; a null document proxy is
    /// handled by convParam.
    /// </summary>
    internal static unsafe void ConvertDocumentToControlledAccess(DocumentProxy managedObj, ControlledConstDocAccess** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj != null)
        {
            *nativeObj = (ControlledConstDocAccess*)managedObj.getNativeObjectAsControlledConstDocAccess();
            return;
        }
        if (convParam != null)
        {
            if (convParam.Option == ManagedProxyToNativeOption.Default_ReturnZeroValue)
            {
                *(IntPtr*)nativeObj = default(IntPtr);
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Revit\\RevitDBAPI\\inc\\APIControlledConstDocAccessProxyTypeConverter.h", 40, "APIControlledConstDocAccessProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
    }

    /// <summary>
    /// Wraps an approval type pointer in its proxy, forwarding owned.
    /// </summary>
    internal static unsafe object StructuralConnectionApprovalTypeProxy_StructuralConnectionApprovalType_Creator(StructuralConnectionApprovalType* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new StructuralConnectionApprovalTypeProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Zeroes the approval handle's first pointer and returns it.
    /// </summary>
    internal static unsafe ApprovalHandle* ResetApprovalHandle(ApprovalHandle* h)
    {
        *(IntPtr*)h = default(IntPtr);
        return h;
    }

    /// <summary>
    /// StructuralConnectionHandler pointer into its proxy, owned forwarded.
    /// </summary>
    internal static unsafe object StructuralConnectionHandlerProxy_StructuralConnectionHandler_Creator(StructuralConnectionHandler* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new StructuralConnectionHandlerProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Subelement converter, with the same null rules as the other converters.
    /// </summary>
    internal static unsafe void ConvertSubelementToNative(SubelementProxy managedObj, Subelement** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj != null)
        {
            *nativeObj = (Subelement*)managedObj.getNativeObjectAsSubelement();
            return;
        }
        if (convParam != null)
        {
            if (convParam.Option == ManagedProxyToNativeOption.Default_ReturnZeroValue)
            {
                *(IntPtr*)nativeObj = default(IntPtr);
                return;
            }
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship\\2023_px64\\Source\\Revit\\RevitDBAPI\\inc\\APISubelementProxyTypeConverter.h", 83, "APISubelementProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
        }
    }

    /// <summary>
    /// Mirrors DeleteSteelElementCell. It always destroys; with bit value 1 set it frees through
    /// FreeConnectionInputPointInfo when bit value 4 is clear and through delete when it is set.
    /// Example: flags 5 uses delete, flags 1 the dedicated free.
    /// </summary>
    internal static unsafe void* DeleteConnectionInputPointInfo(ConnectionInputPointInfo* h, uint flags)
    {
        DestroyConnectionInputPointInfo(h);
        if ((flags & 1U) != 0U)
        {
            if ((flags & 4U) == 0U)
            {
                FreeConnectionInputPointInfo(h);
            }
            else
            {
                delete(h, 24UL);
            }
        }
        return h;
    }

    /// <summary>
    /// Zeroes the input-point handle's first pointer and returns it; no release happens.
    /// </summary>
    internal static unsafe InputPointHandle* ResetInputPointHandle(InputPointHandle* h)
    {
        *(IntPtr*)h = default(IntPtr);
        return h;
    }
}
