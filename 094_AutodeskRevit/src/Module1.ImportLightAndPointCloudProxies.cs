internal partial class Module1
{
    /// <summary>
    /// Converts a managed DGN import options proxy into the native pointer that the caller's slot
    /// expects. A live proxy gives the pointer its accessor returns. A null proxy is settled by
    /// convParam: no parameter returns at once, kAllowNull stores null, and any other option
    /// throws. Each ToNative method below follows this same three-way null rule.
    /// </summary>
    internal static unsafe void ToNativeDgnImportOptions(
        global::Autodesk.Revit.Proxy.DB.DGNImportOptionsProxy managedObj,
        global::DGNImportOptions** nativeObj,
        global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam)
    {
        // Casting to object makes this a plain reference check, so an == operator defined on the
        // proxy type cannot change how null is detected.
        if ((object)managedObj == null)
        {
            // A missing conversion parameter ends the call without writing *nativeObj. The slot
            // keeps whatever the caller stored beforehand, so a caller that reads it afterwards
            // should have set it first.
            if (convParam == null)
                return;
            // Only kAllowNull lets a null proxy through, and then it becomes a null native
            // pointer. For any other option, the exception is built from a function identifier (a
            // header path, a number and a converter name) together with convParam.ArgName and
            // convParam's own string form.
            if (convParam.Option != global::Autodesk.Revit.Proxy.ManagedProxyToNativeOption.kAllowNull)
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Revit\\RevitDBAPI\\inc\\APIDGNImportOptionsProxyTypeConverter.h", 79, "APIDGNImportOptionsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            *nativeObj = (global::DGNImportOptions*)null;
        }
        else
            *nativeObj = (global::DGNImportOptions*)(long)managedObj.getNativeObjectAsDGNImportOptions();
    }

    /// <summary>
    /// Does the same conversion for DWG import options. The accessor's result is cast to long and
    /// only then to DWGImportOptions*, so it reaches the pointer as a 64-bit value.
    /// </summary>
    internal static unsafe void ToNativeDwgImportOptions(
        global::Autodesk.Revit.Proxy.DB.DWGImportOptionsProxy managedObj,
        global::DWGImportOptions** nativeObj,
        global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam)
    {
        // Reference-only null test through object, as in the DGN converter.
        if ((object)managedObj == null)
        {
            // With no convParam, a null DWG proxy leaves *nativeObj exactly as the caller left it.
            if (convParam == null)
                return;
            // Any option except kAllowNull turns a null DWG proxy into ArgumentNullExceptionProxy.
            // kAllowNull writes a null pointer instead.
            if (convParam.Option != global::Autodesk.Revit.Proxy.ManagedProxyToNativeOption.kAllowNull)
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Revit\\RevitDBAPI\\inc\\APIDWGImportOptionsProxyTypeConverter.h", 79, "APIDWGImportOptionsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            *nativeObj = (global::DWGImportOptions*)null;
        }
        else
            *nativeObj = (global::DWGImportOptions*)(long)managedObj.getNativeObjectAsDWGImportOptions();
    }

    /// <summary>
    /// Writes the ImportOptions3DM pointer held by the proxy, with the same null handling as the
    /// other import option converters.
    /// </summary>
    internal static unsafe void ToNativeImportOptions3dm(
        global::Autodesk.Revit.Proxy.DB.ImportOptions3DMProxy managedObj,
        global::ImportOptions3DM** nativeObj,
        global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam)
    {
        if ((object)managedObj == null)
        {
            // Worked cases: a null managedObj with a null convParam leaves *nativeObj untouched,
            // while a null managedObj with kAllowNull sets it to null.
            if (convParam == null)
                return;
            if (convParam.Option != global::Autodesk.Revit.Proxy.ManagedProxyToNativeOption.kAllowNull)
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Revit\\RevitDBAPI\\inc\\APIImportOptions3DMProxyTypeConverter.h", 79, "APIImportOptions3DMProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            *nativeObj = (global::ImportOptions3DM*)null;
        }
        else
            *nativeObj = (global::ImportOptions3DM*)(long)managedObj.getNativeObjectAsImportOptions3DM();
    }

    /// <summary>
    /// Converts OBJ import options in the same way. A non-null proxy always yields the accessor's
    /// value, and convParam is not read at all on that path.
    /// </summary>
    internal static unsafe void ToNativeObjImportOptions(
        global::Autodesk.Revit.Proxy.DB.OBJImportOptionsProxy managedObj,
        global::OBJImportOptions** nativeObj,
        global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam)
    {
        if ((object)managedObj == null)
        {
            if (convParam == null)
                return;
            // The identifier names the OBJ converter, so the thrown exception points at this
            // conversion rather than at a shared helper.
            if (convParam.Option != global::Autodesk.Revit.Proxy.ManagedProxyToNativeOption.kAllowNull)
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Revit\\RevitDBAPI\\inc\\APIOBJImportOptionsProxyTypeConverter.h", 79, "APIOBJImportOptionsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            *nativeObj = (global::OBJImportOptions*)null;
        }
        else
            *nativeObj = (global::OBJImportOptions*)(long)managedObj.getNativeObjectAsOBJImportOptions();
    }

    /// <summary>
    /// Does the SAT import options conversion, with the same three outcomes for a null proxy.
    /// </summary>
    internal static unsafe void ToNativeSatImportOptions(
        global::Autodesk.Revit.Proxy.DB.SATImportOptionsProxy managedObj,
        global::SATImportOptions** nativeObj,
        global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam)
    {
        if ((object)managedObj == null)
        {
            if (convParam == null)
                return;
            if (convParam.Option != global::Autodesk.Revit.Proxy.ManagedProxyToNativeOption.kAllowNull)
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Revit\\RevitDBAPI\\inc\\APISATImportOptionsProxyTypeConverter.h", 79, "APISATImportOptionsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            *nativeObj = (global::SATImportOptions*)null;
        }
        else
            *nativeObj = (global::SATImportOptions*)(long)managedObj.getNativeObjectAsSATImportOptions();
    }

    /// <summary>
    /// Does the SKP import options conversion, with the same three outcomes for a null proxy.
    /// </summary>
    internal static unsafe void ToNativeSkpImportOptions(
        global::Autodesk.Revit.Proxy.DB.SKPImportOptionsProxy managedObj,
        global::SKPImportOptions** nativeObj,
        global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam)
    {
        if ((object)managedObj == null)
        {
            if (convParam == null)
                return;
            if (convParam.Option != global::Autodesk.Revit.Proxy.ManagedProxyToNativeOption.kAllowNull)
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Revit\\RevitDBAPI\\inc\\APISKPImportOptionsProxyTypeConverter.h", 79, "APISKPImportOptionsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            *nativeObj = (global::SKPImportOptions*)null;
        }
        else
            *nativeObj = (global::SKPImportOptions*)(long)managedObj.getNativeObjectAsSKPImportOptions();
    }

    /// <summary>
    /// Does the STL import options conversion. It is the last of the import option converters, and
    /// all of them test null through an object cast.
    /// </summary>
    internal static unsafe void ToNativeStlImportOptions(
        global::Autodesk.Revit.Proxy.DB.STLImportOptionsProxy managedObj,
        global::STLImportOptions** nativeObj,
        global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam)
    {
        if ((object)managedObj == null)
        {
            if (convParam == null)
                return;
            if (convParam.Option != global::Autodesk.Revit.Proxy.ManagedProxyToNativeOption.kAllowNull)
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Revit\\RevitDBAPI\\inc\\APISTLImportOptionsProxyTypeConverter.h", 79, "APISTLImportOptionsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            *nativeObj = (global::STLImportOptions*)null;
        }
        else
            *nativeObj = (global::STLImportOptions*)(long)managedObj.getNativeObjectAsSTLImportOptions();
    }

    /// <summary>
    /// The low bit of flags decides whether the memory is freed after the first call runs. When bit 4
    /// is also set, sized delete frees it with 256. Otherwise it goes to orl instead. The same
    /// pointer is returned either way, so callers must not use it once bit 1 was set.
    /// </summary>
    internal static unsafe void* ReleaseLinkLoadResult(global::LinkLoadResult* h, uint flags)
    {
        // png(h) is called on every path, whatever flags holds, and before any freeing call. This
        // keeps h pointing to live memory when png receives it.
        png(h);
        // flags == 0 only runs the first call and leaves the memory to the caller, e.g. for an
        // object held inside another one.
        if (((int)flags & 1) != 0)
        {
            // Worked values: flags 1 sends h to orl, and flags 5 (bits 1 and 4) uses delete with
            // 256. Flags 4 alone frees nothing, because the outer bit-1 test fails first.
            if (((int)flags & 4) == 0)
                orl((void*)h);
            else
                delete((void*)h, 256UL);
        }
        return (void*)h;
    }

    /// <summary>
    /// Wraps a native ImportInstance pointer in a new proxy and passes owned to the constructor
    /// unchanged. MarshalAs U1 makes the bool cross the interop boundary as a single byte.
    /// </summary>
    internal static unsafe object ImportInstanceProxy_ImportInstance_Creator(
      global::ImportInstance* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.ImportInstanceProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Has the same factory shape for IndependentTag. Every creator here returns object, so their
    /// signatures differ only in the native pointer type.
    /// </summary>
    internal static unsafe object IndependentTagProxy_IndependentTag_Creator(
      global::IndependentTag* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.IndependentTagProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Unlike the import option converters, this null test uses managedObj == null directly. If
    /// InitialColorProxy defines an == operator, that operator takes part in the check.
    /// </summary>
    internal static unsafe void ToNativeInitialColor(
        global::Autodesk.Revit.Proxy.DB.Lighting.InitialColorProxy managedObj,
        global::InitialColor** nativeObj,
        global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            // No convParam means no write, so a null InitialColor proxy leaves the caller's slot
            // unchanged.
            if (convParam == null)
                return;
            // The function identifier comes from a different header tree than the import option
            // converters, but the argument name and parameter string are passed the same way.
            if (convParam.Option != global::Autodesk.Revit.Proxy.ManagedProxyToNativeOption.kAllowNull)
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIInitialColorProxyTypeConverter.h", 79, "APIInitialColorProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            *nativeObj = (global::InitialColor*)null;
        }
        else
            *nativeObj = (global::InitialColor*)(long)managedObj.getNativeObjectAsInitialColor();
    }

    /// <summary>
    /// Goes the other way from ToNativeInitialColor: it wraps a native InitialColor pointer in a
    /// proxy instead of extracting one.
    /// </summary>
    internal static unsafe object InitialColorProxy_InitialColor_Creator(
      global::InitialColor* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.Lighting.InitialColorProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Does the flux intensity variant of the lighting intensity creators. The pointer and owned
    /// flag go straight to the constructor.
    /// </summary>
    internal static unsafe object InitialFluxIntensityProxy_InitialFluxIntensity_Creator(
      global::InitialFluxIntensity* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.Lighting.InitialFluxIntensityProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Does the illuminance intensity variant, with no checks on pNativeObj before it is wrapped.
    /// </summary>
    internal static unsafe object InitialIlluminanceIntensityProxy_InitialIlluminanceIntensity_Creator(
      global::InitialIlluminanceIntensity* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.Lighting.InitialIlluminanceIntensityProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Extracts the native InitialIntensity pointer from its proxy. A null proxy follows the shared
    /// convParam rules.
    /// </summary>
    internal static unsafe void ToNativeInitialIntensity(
        global::Autodesk.Revit.Proxy.DB.Lighting.InitialIntensityProxy managedObj,
        global::InitialIntensity** nativeObj,
        global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam)
    {
        // This is a plain == test, as in the other lighting converters, rather than an object
        // cast.
        if (managedObj == null)
        {
            if (convParam == null)
                return;
            if (convParam.Option != global::Autodesk.Revit.Proxy.ManagedProxyToNativeOption.kAllowNull)
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIInitialIntensityProxyTypeConverter.h", 79, "APIInitialIntensityProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            *nativeObj = (global::InitialIntensity*)null;
        }
        else
            *nativeObj = (global::InitialIntensity*)(long)managedObj.getNativeObjectAsInitialIntensity();
    }

    /// <summary>
    /// This is paired with ToNativeInitialIntensity above. That method pulls the native pointer out
    /// of a proxy, and this one builds a proxy around a native pointer.
    /// </summary>
    internal static unsafe object InitialIntensityProxy_InitialIntensity_Creator(
      global::InitialIntensity* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.Lighting.InitialIntensityProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Does the luminous intensity variant of the intensity creators.
    /// </summary>
    internal static unsafe object InitialLuminousIntensityProxy_InitialLuminousIntensity_Creator(
      global::InitialLuminousIntensity* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.Lighting.InitialLuminousIntensityProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Does the wattage intensity variant of the intensity creators.
    /// </summary>
    internal static unsafe object InitialWattageIntensityProxy_InitialWattageIntensity_Creator(
      global::InitialWattageIntensity* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.Lighting.InitialWattageIntensityProxy(pNativeObj, owned);
    }

    internal static unsafe object InsertableObjectProxy_InsertableObj_Creator(
      global::InsertableObj* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        // The InsertableObj pointer is reinterpreted as ElementType* by a plain pointer cast, so
        // the proxy constructor receives the same address typed as ElementType.
        return new global::Autodesk.Revit.Proxy.DB.InsertableObjectProxy((global::ElementType*)pNativeObj, owned);
    }

    /// <summary>
    /// Wraps a native Instance pointer; the owned flag is forwarded unchanged.
    /// </summary>
    internal static unsafe object InstanceProxy_Instance_Creator(
      global::Instance* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.InstanceProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Uses the same flags layout as ReleaseLinkLoadResult: orm always runs, bit 1 decides whether
    /// h is freed, and bit 4 picks delete with 144 over oqe. For example, flags 1 calls oqe, flags
    /// 5 calls delete(h, 144), and flags 0 or 4 free nothing.
    /// </summary>
    internal static unsafe void* ReleaseLeader(global::Leader* h, uint flags)
    {
        // orm runs before either freeing call, while h is still valid.
        orm(h);
        if (((int)flags & 1) != 0)
        {
            // This inner test is only reached when bit 1 is set, so bit 4 has no effect on its
            // own.
            if (((int)flags & 4) == 0)
                oqe((void*)h);
            else
                delete((void*)h, 144UL);
        }
        // The input pointer comes back unchanged whether or not it was freed, so a caller that
        // passed bit 1 must not dereference it.
        return (void*)h;
    }

    /// <summary>
    /// Wraps a native Leader in a LeaderProxy.
    /// </summary>
    internal static unsafe object LeaderProxy_Leader_Creator(
      global::Leader* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.LeaderProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Pairs the native LevelAssociationCell type with LevelAssociationDataProxy. The pointer is
    /// handed over as is, with no cast.
    /// </summary>
    internal static unsafe object LevelAssociationDataProxy_LevelAssociationCell_Creator(
      global::LevelAssociationCell* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.LevelAssociationDataProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Pairs the native LevelAttributes type with LevelTypeProxy.
    /// </summary>
    internal static unsafe object LevelTypeProxy_LevelAttributes_Creator(
      global::LevelAttributes* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.LevelTypeProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Wraps a native Level pointer, forwarding owned.
    /// </summary>
    internal static unsafe object LevelProxy_Level_Creator(
      global::Level* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.LevelProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Extracts the native LightDistribution pointer from its proxy. The accessor's value goes
    /// through long on its way to the pointer type.
    /// </summary>
    internal static unsafe void ToNativeLightDistribution(
        global::Autodesk.Revit.Proxy.DB.Lighting.LightDistributionProxy managedObj,
        global::LightDistribution** nativeObj,
        global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
                return;
            // Any option other than kAllowNull makes a null LightDistribution proxy an error.
            if (convParam.Option != global::Autodesk.Revit.Proxy.ManagedProxyToNativeOption.kAllowNull)
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APILightDistributionProxyTypeConverter.h", 79, "APILightDistributionProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            *nativeObj = (global::LightDistribution*)null;
        }
        else
            *nativeObj = (global::LightDistribution*)(long)managedObj.getNativeObjectAsLightDistribution();
    }

    /// <summary>
    /// Builds a LightDistributionProxy around a native pointer, the inverse of the converter just
    /// above.
    /// </summary>
    internal static unsafe object LightDistributionProxy_LightDistribution_Creator(
      global::LightDistribution* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.Lighting.LightDistributionProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Moves a native LightFamily pointer out of the first eight bytes of a NativeBlock044 into a
    /// new proxy that owns it. A null slot yields a null proxy and leaves the block as it is.
    /// </summary>
    internal static unsafe void FromNativeLightFamily(
        global::NativeBlock044* nativeObj,
        ref global::Autodesk.Revit.Proxy.DB.Lighting.LightFamilyProxy managedObj)
    {
      // The block's leading 64-bit value is read and reinterpreted as the pointer. Nothing else in
      // the block is read.
      global::LightFamily* h = (global::LightFamily*) *(long*) nativeObj;
      // On a null pointer, managedObj becomes null and the block is not written.
      if ((h == null))
      {
        managedObj = (global::Autodesk.Revit.Proxy.DB.Lighting.LightFamilyProxy) null;
      }
      else
      {
        *(long*) nativeObj = 0L;
        // The slot was zeroed just before, so the block no longer refers to the object, and the
        // new proxy created with owned true is its only holder here. Calling this twice on one
        // block therefore gives one proxy and then null.
        managedObj = (global::Autodesk.Revit.Proxy.DB.Lighting.LightFamilyProxy) new global::Autodesk.Revit.Proxy.DB.Lighting.LightFamilyProxy(h, true);
      }
    }

    /// <summary>
    /// Does the same move-out as FromNativeLightFamily, reading a LightType pointer from a
    /// NativeBlock049.
    /// </summary>
    internal static unsafe void FromNativeLightType(
        global::NativeBlock049* nativeObj,
        ref global::Autodesk.Revit.Proxy.DB.Lighting.LightTypeProxy managedObj)
    {
      global::LightType* h = (global::LightType*) *(long*) nativeObj;
      if ((h == null))
      {
        managedObj = (global::Autodesk.Revit.Proxy.DB.Lighting.LightTypeProxy) null;
      }
      else
      {
        *(long*) nativeObj = 0L;
        // As with LightFamily, the proxy is given ownership (owned true) only after the block's
        // slot was cleared.
        managedObj = (global::Autodesk.Revit.Proxy.DB.Lighting.LightTypeProxy) new global::Autodesk.Revit.Proxy.DB.Lighting.LightTypeProxy(h, true);
      }
    }

    /// <summary>
    /// Only bit 1 of flags is checked. There is no bit 4 branch, so freeing always goes through sized
    /// delete with 32.
    /// </summary>
    internal static unsafe void* ReleaseLightFamily(global::LightFamily* h, uint flags)
    {
        // This always runs, so with flags == 0 the object is torn down but its memory stays with the
        // caller.
        pjp(h);
        // For example, flags 1 and flags 5 both end in delete(h, 32), since bit 4 is not read
        // here. Flags 0 or 4 leave the memory with the caller.
        if (((int)flags & 1) != 0)
            delete((void*)h, 32UL);
        // h is returned on every path, freed or not.
        return (void*)h;
    }

    /// <summary>
    /// Moves a LightGroupManager pointer out of a NativeBlock045. A non-null pointer is cleared in
    /// the block and owned by the new proxy.
    /// </summary>
    internal static unsafe void FromNativeLightGroupManager(
        global::NativeBlock045* nativeObj,
        ref global::Autodesk.Revit.Proxy.DB.Lighting.LightGroupManagerProxy managedObj)
    {
      global::LightGroupManager* h = (global::LightGroupManager*) *(long*) nativeObj;
      if ((h == null))
      {
        managedObj = (global::Autodesk.Revit.Proxy.DB.Lighting.LightGroupManagerProxy) null;
      }
      else
      {
        *(long*) nativeObj = 0L;
        managedObj = (global::Autodesk.Revit.Proxy.DB.Lighting.LightGroupManagerProxy) new global::Autodesk.Revit.Proxy.DB.Lighting.LightGroupManagerProxy(h, true);
      }
    }

    /// <summary>
    /// Here the native type is global::LightGroupProxy, a different type from the managed
    /// Lighting.LightGroupProxy that receives it. Only the global:: prefix and the namespace tell
    /// them apart.
    /// </summary>
    internal static unsafe void FromNativeLightGroup(
        global::NativeBlock046* nativeObj,
        ref global::Autodesk.Revit.Proxy.DB.Lighting.LightGroupProxy managedObj)
    {
      global::LightGroupProxy* h = (global::LightGroupProxy*) *(long*) nativeObj;
      if ((h == null))
      {
        managedObj = (global::Autodesk.Revit.Proxy.DB.Lighting.LightGroupProxy) null;
      }
      else
      {
        *(long*) nativeObj = 0L;
        // The block is zeroed before the managed LightGroupProxy takes the pointer with owned
        // true.
        managedObj = (global::Autodesk.Revit.Proxy.DB.Lighting.LightGroupProxy) new global::Autodesk.Revit.Proxy.DB.Lighting.LightGroupProxy(h, true);
      }
    }

    /// <summary>
    /// orn runs first, and then bit 1 of flags frees h with delete and size 24. There is no bit 4
    /// branch, so flags 5 and flags 1 behave alike.
    /// </summary>
    internal static unsafe void* ReleaseLightGroupManager(global::LightGroupManager* h, uint flags)
    {
        orn(h);
        if (((int)flags & 1) != 0)
            delete((void*)h, 24UL);
        return (void*)h;
    }

    /// <summary>
    /// Takes the native global::LightGroupProxy type, not the managed proxy. oro always runs, and
    /// delete with 32 follows when bit 1 is set.
    /// </summary>
    internal static unsafe void* ReleaseLightGroup(global::LightGroupProxy* h, uint flags)
    {
        oro(h);
        if (((int)flags & 1) != 0)
            delete((void*)h, 32UL);
        // The same pointer is returned whether or not the memory was freed.
        return (void*)h;
    }

    /// <summary>
    /// Extracts the native LightShape pointer from its proxy, using the shared null rules.
    /// </summary>
    internal static unsafe void ToNativeLightShape(
        global::Autodesk.Revit.Proxy.DB.Lighting.LightShapeProxy managedObj,
        global::LightShape** nativeObj,
        global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
                return;
            if (convParam.Option != global::Autodesk.Revit.Proxy.ManagedProxyToNativeOption.kAllowNull)
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APILightShapeProxyTypeConverter.h", 79, "APILightShapeProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            *nativeObj = (global::LightShape*)null;
        }
        else
            *nativeObj = (global::LightShape*)(long)managedObj.getNativeObjectAsLightShape();
    }

    /// <summary>
    /// Wraps a native LightShape. The line, point and rectangle shape creators further down use the
    /// same pattern for their own types.
    /// </summary>
    internal static unsafe object LightShapeProxy_LightShape_Creator(
      global::LightShape* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.Lighting.LightShapeProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Extracts the native LossFactor pointer from its proxy, using the shared null rules.
    /// </summary>
    internal static unsafe void ToNativeLossFactor(
        global::Autodesk.Revit.Proxy.DB.Lighting.LossFactorProxy managedObj,
        global::LossFactor** nativeObj,
        global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
                return;
            // A null LossFactor proxy is rejected unless convParam says kAllowNull.
            if (convParam.Option != global::Autodesk.Revit.Proxy.ManagedProxyToNativeOption.kAllowNull)
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APILossFactorProxyTypeConverter.h", 79, "APILossFactorProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            *nativeObj = (global::LossFactor*)null;
        }
        else
            *nativeObj = (global::LossFactor*)(long)managedObj.getNativeObjectAsLossFactor();
    }

    /// <summary>
    /// pin runs on every call, and bit 1 of flags then frees h with delete and size 24. Flags 0
    /// keeps the memory.
    /// </summary>
    internal static unsafe void* ReleaseLightType(global::LightType* h, uint flags)
    {
        pin(h);
        if (((int)flags & 1) != 0)
            delete((void*)h, 24UL);
        return (void*)h;
    }

    /// <summary>
    /// Wraps a native LineAndTextAttrSymbol pointer.
    /// </summary>
    internal static unsafe object LineAndTextAttrSymbolProxy_LineAndTextAttrSymbol_Creator(
      global::LineAndTextAttrSymbol* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.LineAndTextAttrSymbolProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Wraps a native LineLightShape in the lighting namespace proxy.
    /// </summary>
    internal static unsafe object LineLightShapeProxy_LineLightShape_Creator(
      global::LineLightShape* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.Lighting.LineLightShapeProxy(pNativeObj, owned);
    }

    /// <summary>
    /// The inverse of ToNativeLossFactor: it builds the proxy around an existing native pointer.
    /// </summary>
    internal static unsafe object LossFactorProxy_LossFactor_Creator(
      global::LossFactor* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.Lighting.LossFactorProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Converts MultiReferenceAnnotationType, and goes back to the object-cast null test used by
    /// the import option converters.
    /// </summary>
    internal static unsafe void ToNativeMultiReferenceAnnotationType(
        global::Autodesk.Revit.Proxy.DB.MultiReferenceAnnotationTypeProxy managedObj,
        global::MultiReferenceAnnotationType** nativeObj,
        global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam)
    {
        if ((object)managedObj == null)
        {
            if (convParam == null)
                return;
            if (convParam.Option != global::Autodesk.Revit.Proxy.ManagedProxyToNativeOption.kAllowNull)
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIMultiReferenceAnnotationTypeProxyTypeConverter.h", 79, "APIMultiReferenceAnnotationTypeProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            *nativeObj = (global::MultiReferenceAnnotationType*)null;
        }
        else
            *nativeObj = (global::MultiReferenceAnnotationType*)(long)managedObj.getNativeObjectAsMultiReferenceAnnotationType();
    }

    /// <summary>
    /// oru always runs, and bit 1 of flags frees h with delete and size 136. Bit 4 is not
    /// consulted.
    /// </summary>
    internal static unsafe void* ReleaseMultiReferenceAnnotationOptions(
        global::MultiReferenceAnnotationOptions* h,
        uint flags)
    {
        oru(h);
        if (((int)flags & 1) != 0)
            delete((void*)h, 136UL);
        return (void*)h;
    }

    /// <summary>
    /// Has the same null rules as the other converters, but the accessor's result is cast straight
    /// to the pointer type with no intermediate long.
    /// </summary>
    internal static unsafe void ToNativeMultiReferenceAnnotationOptions(
        global::Autodesk.Revit.Proxy.DB.MultiReferenceAnnotationOptionsProxy managedObj,
        global::MultiReferenceAnnotationOptions** nativeObj,
        global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
                return;
            // The number inside the function identifier is 83 here, where the other converters
            // pass 79. Only the exception details differ, not the control flow.
            if (convParam.Option != global::Autodesk.Revit.Proxy.ManagedProxyToNativeOption.kAllowNull)
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Essentials\\EssentialsDBAPI\\inc\\APIMultiReferenceAnnotationOptionsProxyTypeConverter.h", 83, "APIMultiReferenceAnnotationOptionsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            *nativeObj = (global::MultiReferenceAnnotationOptions*)null;
        }
        else
            *nativeObj = (global::MultiReferenceAnnotationOptions*)managedObj.getNativeObjectAsMultiReferenceAnnotationOptions();
    }

    /// <summary>
    /// Wraps a native MultiReferenceAnnotation element.
    /// </summary>
    internal static unsafe object MultiReferenceAnnotationProxy_MultiReferenceAnnotation_Creator(
      global::MultiReferenceAnnotation* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.MultiReferenceAnnotationProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Builds the proxy that ToNativeMultiReferenceAnnotationType above unwraps.
    /// </summary>
    internal static unsafe object MultiReferenceAnnotationTypeProxy_MultiReferenceAnnotationType_Creator(
      global::MultiReferenceAnnotationType* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.MultiReferenceAnnotationTypeProxy(pNativeObj, owned);
    }

    /// <summary>
    /// pvz always runs, bit 1 decides freeing, and bit 4 chooses delete with 32 over oqg.
    /// </summary>
    internal static unsafe void* ReleaseOrdinateDimSetting(global::OrdinateDimSetting* h, uint flags)
    {
        pvz(h);
        if (((int)flags & 1) != 0)
        {
            // Worked values: flags 1 calls oqg, flags 5 calls delete(h, 32), and flags 4 alone
            // skips this block entirely.
            if (((int)flags & 4) == 0)
                oqg((void*)h);
            else
                delete((void*)h, 32UL);
        }
        return (void*)h;
    }

    /// <summary>
    /// Wraps a native Path3d pointer.
    /// </summary>
    internal static unsafe object Path3dProxy_Path3d_Creator(
      global::Path3d* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.Path3dProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Wraps a photometric web distribution, one of the LightDistribution kinds in the lighting
    /// namespace.
    /// </summary>
    internal static unsafe object PhotometricWebLightDistributionProxy_PhotometricWebLightDistribution_Creator(
      global::PhotometricWebLightDistribution* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.Lighting.PhotometricWebLightDistributionProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Extracts the native PointCloudFilter pointer. Its null test goes through an object cast, as
    /// in the import option converters.
    /// </summary>
    internal static unsafe void ToNativePointCloudFilter(
        global::Autodesk.Revit.Proxy.DB.PointClouds.PointCloudFilterProxy managedObj,
        global::PointCloudFilter** nativeObj,
        global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam)
    {
        if ((object)managedObj == null)
        {
            if (convParam == null)
                return;
            // A null filter proxy throws unless the option is kAllowNull. With no convParam at
            // all, the method has already returned.
            if (convParam.Option != global::Autodesk.Revit.Proxy.ManagedProxyToNativeOption.kAllowNull)
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("E:\\Ship\\2023_px64\\Source\\Foundation\\PointCloudAccessAPI\\inc\\APIPointCloudFilterProxyTypeConverter.h", 79, "APIPointCloudFilterProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            *nativeObj = (global::PointCloudFilter*)null;
        }
        else
            *nativeObj = (global::PointCloudFilter*)(long)managedObj.getNativeObjectAsPointCloudFilter();
    }

    /// <summary>
    /// Wraps a native PointCloudInstance pointer.
    /// </summary>
    internal static unsafe object PointCloudInstanceProxy_PointCloudInstance_Creator(
      global::PointCloudInstance* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.PointCloudInstanceProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Wraps a native PointCloudType pointer.
    /// </summary>
    internal static unsafe object PointCloudTypeProxy_PointCloudType_Creator(
      global::PointCloudType* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.PointCloudTypeProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Wraps a native PointLightShape in the lighting namespace proxy.
    /// </summary>
    internal static unsafe object PointLightShapeProxy_PointLightShape_Creator(
      global::PointLightShape* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.Lighting.PointLightShapeProxy(pNativeObj, owned);
    }

    /// <summary>
    /// peh always runs, and with bit 1 set, bit 4 chooses delete with 48 over orz.
    /// </summary>
    internal static unsafe void* ReleasePointLocationOnCurve(
        global::PointLocationOnCurve* h,
        uint flags)
    {
        peh(h);
        if (((int)flags & 1) != 0)
        {
            // For example, flags 1 calls orz, flags 5 calls delete(h, 48), and flags 0 frees
            // nothing.
            if (((int)flags & 4) == 0)
                orz((void*)h);
            else
                delete((void*)h, 48UL);
        }
        return (void*)h;
    }

    /// <summary>
    /// Wraps the same native type that ReleasePointLocationOnCurve handles.
    /// </summary>
    internal static unsafe object PointLocationOnCurveProxy_PointLocationOnCurve_Creator(
      global::PointLocationOnCurve* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.PointLocationOnCurveProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Wraps a native PresetInitialColor, one of the color types alongside InitialColor.
    /// </summary>
    internal static unsafe object PresetInitialColorProxy_PresetInitialColor_Creator(
      global::PresetInitialColor* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.Lighting.PresetInitialColorProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Wraps a native ProjectInfo element.
    /// </summary>
    internal static unsafe object ProjectInfoProxy_ProjectInfo_Creator(
      global::ProjectInfo* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.ProjectInfoProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Wraps a native RectangleLightShape.
    /// </summary>
    internal static unsafe object RectangleLightShapeProxy_RectangleLightShape_Creator(
      global::RectangleLightShape* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.Lighting.RectangleLightShapeProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Pairs the native RefPlane type with ReferencePlaneProxy.
    /// </summary>
    internal static unsafe object ReferencePlaneProxy_RefPlane_Creator(
      global::RefPlane* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.ReferencePlaneProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Wraps a native ReferencePoint.
    /// </summary>
    internal static unsafe object ReferencePointProxy_ReferencePoint_Creator(
      global::ReferencePoint* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.ReferencePointProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Clears the first eight bytes at h and returns h itself, so the call can be used inline. It
    /// writes the same zero that the FromNative methods write into a block before a proxy takes the
    /// pointer.
    /// </summary>
    internal static unsafe bqg* ResetNativeHandle(bqg* h)
    {
        *(long*)h = 0L;
        return h;
    }

    /// <summary>
    /// Wraps a native RevisionCloud element.
    /// </summary>
    internal static unsafe object RevisionCloudProxy_RevisionCloud_Creator(
      global::RevisionCloud* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.RevisionCloudProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Pairs the native RevolutionElem type with RevolutionProxy.
    /// </summary>
    internal static unsafe object RevolutionProxy_RevolutionElem_Creator(
      global::RevolutionElem* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.RevolutionProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Pairs the native RvtLinkInstance type with RevitLinkInstanceProxy, forwarding owned
    /// unchanged.
    /// </summary>
    internal static unsafe object RevitLinkInstanceProxy_RvtLinkInstance_Creator(
      global::RvtLinkInstance* pNativeObj,
      [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool owned)
    {
        return new global::Autodesk.Revit.Proxy.DB.RevitLinkInstanceProxy(pNativeObj, owned);
    }
}
