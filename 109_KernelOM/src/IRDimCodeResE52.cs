/*
 * Defines the managed side of a native COM object that hands back a set of calculated results as
 * read-only properties: 11 int getters and 114 double getters. It holds no logic of its own.
 * Because it is marked ComImport with a fixed IID, casting a managed reference to the native
 * object to this type makes the runtime query the object for that IID, and every property read
 * then calls into the native getter. The interface is dual, so each getter can be reached
 * early-bound through its vtable slot or late-bound through IDispatch with its DispId. DispIds
 * rise by one from 1610743808 in declaration order.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// IRDimCodeResE52 Interface
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("9693E171-CE37-47E5-BE11-216A162A417B")]
    [ComImport()]
    public interface IRDimCodeResE52
    {
        
        /// <summary>
        /// Declaration order fixes the vtable slot of each getter. No InterfaceType attribute is
        /// given, so the interface is treated as dual. The three IUnknown and four IDispatch
        /// methods therefore take slots 0 to 6, this getter is slot 7, and IsBuckZ below is slot 8.
        /// Moving or inserting a member shifts every later slot, and early-bound calls would then
        /// land on the wrong native getter.
        /// </summary>
        [DispId(1610743808)]
        int IsBuckY
        {
            // InternalCall marks the getter as having no managed body; the runtime forwards the
            // call to the native object. PreserveSig is not applied, so the native HRESULT never
            // reaches the caller: on success the property value is returned, and on failure an
            // exception is thrown.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743808)]
            get;
        }
        
        /// <summary>
        /// It is declared int, not bool, so any 32-bit value can arrive. Nothing in the interface
        /// limits it to two values.
        /// </summary>
        [DispId(1610743809)]
        int IsBuckZ
        {
            // The accessor repeats its property's DispId. When a DispId is changed, both the
            // property attribute and the accessor attribute carry the value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743809)]
            get;
        }
        
        /// <summary>
        /// The DispId equals 1610743808 plus the getter's zero-based position. This is the third
        /// getter, so 1610743808 + 2 = 1610743810. Late-bound callers use this number, so it stays
        /// paired with this getter whatever the managed name is.
        /// </summary>
        [DispId(1610743810)]
        double StrsShearY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743810)]
            get;
        }
        
        /// <summary>
        /// Each read is a separate call into the native object, not a read of a stored field. Code
        /// that uses one value several times can read it once into a local.
        /// </summary>
        [DispId(1610743811)]
        double StrsShearZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743811)]
            get;
        }
        
        /// <summary>
        /// Early-bound calls go by slot and late-bound calls go by DispId. Renaming a member here
        /// therefore does not change which native getter runs, while reordering members does.
        /// </summary>
        [DispId(1610743812)]
        double StrsMax
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743812)]
            get;
        }
        
        /// <summary>
        /// The double comes back exactly as the native getter reports it. The interface attaches no
        /// unit, range or rounding.
        /// </summary>
        [DispId(1610743813)]
        double StrsMom
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743813)]
            get;
        }
        
        /// <summary>
        /// There is no setter, so an assignment such as r.StrsTens = 0 does not compile. The
        /// interface declares no put entry for this or any other property.
        /// </summary>
        [DispId(1610743814)]
        double StrsTens
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743814)]
            get;
        }
        
        /// <summary>
        /// A worked slot: StrsComp is at zero-based position 7, so its DispId is 1610743808 + 7 =
        /// 1610743815 and its slot is 7 + 7 = 14.
        /// </summary>
        [DispId(1610743815)]
        double StrsComp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743815)]
            get;
        }
        
        /// <summary>
        /// The four edge getters starting here take consecutive DispIds 1610743816 to 1610743819.
        /// The interface offers no single call that returns them together, so reading all four
        /// makes four native calls.
        /// </summary>
        [DispId(1610743816)]
        double StrsUprEdgeMY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743816)]
            get;
        }
        
        [DispId(1610743817)]
        double StrsRgtEdgeMZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743817)]
            get;
        }
        
        [DispId(1610743818)]
        double StrsLowEdgeMY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743818)]
            get;
        }
        
        [DispId(1610743819)]
        double StrsLftEdgeMZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743819)]
            get;
        }
        
        /// <summary>
        /// A caller holding only a late-bound reference reaches this getter through IDispatch
        /// Invoke with DispId 1610743820. An early-bound call through this interface uses slot 19
        /// instead, which is position 12 plus the seven inherited slots.
        /// </summary>
        [DispId(1610743820)]
        double CritLatTorsBuckMomMCR
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743820)]
            get;
        }
        
        [DispId(1610743821)]
        double CritBendStressSIGCR
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743821)]
            get;
        }
        
        [DispId(1610743822)]
        double StraigtnessFactBETAC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743822)]
            get;
        }
        
        /// <summary>
        /// If the native object does not answer the IID in the Guid attribute, the failure appears
        /// at the cast to this interface as an InvalidCastException, before any property is read.
        /// </summary>
        [DispId(1610743823)]
        double InstabFactKC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743823)]
            get;
        }
        
        /// <summary>
        /// The Y and Z variants are separate getters with adjacent DispIds, 1610743824 and
        /// 1610743825. The interface does not tie one to the other, so each is read on its own.
        /// </summary>
        [DispId(1610743824)]
        double InstabFactKCY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743824)]
            get;
        }
        
        [DispId(1610743825)]
        double InstabFactKCZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743825)]
            get;
        }
        
        [DispId(1610743826)]
        double LengthY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743826)]
            get;
        }
        
        [DispId(1610743827)]
        double LengthZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743827)]
            get;
        }
        
        [DispId(1610743828)]
        double BuckLengthLFY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743828)]
            get;
        }
        
        [DispId(1610743829)]
        double BuckLengthLFZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743829)]
            get;
        }
        
        [DispId(1610743830)]
        double ShaftLengthL1Y
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743830)]
            get;
        }
        
        [DispId(1610743831)]
        double ShaftLengthL1Z
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743831)]
            get;
        }
        
        [DispId(1610743832)]
        double BuckSlendRatioLAY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743832)]
            get;
        }
        
        [DispId(1610743833)]
        double BuckSlendRatioLAZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743833)]
            get;
        }
        
        [DispId(1610743834)]
        double BendRelSlendLAM
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743834)]
            get;
        }
        
        [DispId(1610743835)]
        double LatTorsBuckLengthLd
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743835)]
            get;
        }
        
        [DispId(1610743836)]
        double BuckCritStressSIGCRY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743836)]
            get;
        }
        
        [DispId(1610743837)]
        double BuckCritStressSIGCRZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743837)]
            get;
        }
        
        [DispId(1610743838)]
        double BuckRelSlendRatioLARY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743838)]
            get;
        }
        
        [DispId(1610743839)]
        double BuckRelSlendRatioLARZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743839)]
            get;
        }
        
        [DispId(1610743840)]
        double LatTorsFactKCRIT
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743840)]
            get;
        }
        
        /// <summary>
        /// FireKmodCompr, FireKmodTens and FireKmodBend further down are separate getters with
        /// DispIds 1610743929 to 1610743931. Reading this one makes no call to them.
        /// </summary>
        [DispId(1610743841)]
        double ModifFactorKMOD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743841)]
            get;
        }
        
        [DispId(1610743842)]
        double DepthFactorKHMY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743842)]
            get;
        }
        
        [DispId(1610743843)]
        double DepthFactorKHMZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743843)]
            get;
        }
        
        [DispId(1610743844)]
        double DepthFactorKHT
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743844)]
            get;
        }
        
        [DispId(1610743845)]
        double LengthFactorKL
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743845)]
            get;
        }
        
        [DispId(1610743846)]
        double BendRedistrFactorKM
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743846)]
            get;
        }
        
        [DispId(1610743847)]
        double ShapeFactorKSHAPE
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743847)]
            get;
        }
        
        [DispId(1610743848)]
        double TaperedEdgeFactorKMALFA
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743848)]
            get;
        }
        
        [DispId(1610743849)]
        double DsgnTensStrenFT0D
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743849)]
            get;
        }
        
        [DispId(1610743850)]
        double DsgnCompStrenFC0D
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743850)]
            get;
        }
        
        [DispId(1610743851)]
        double DsgnBendStrenFMYD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743851)]
            get;
        }
        
        [DispId(1610743852)]
        double DsgnBendStrenFMZD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743852)]
            get;
        }
        
        [DispId(1610743853)]
        double DsgnShearStrenFMVD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743853)]
            get;
        }
        
        [DispId(1610743854)]
        double MaxBendStressSIGMAXY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743854)]
            get;
        }
        
        [DispId(1610743855)]
        double MaxBendStressSIGMAXZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743855)]
            get;
        }
        
        /// <summary>
        /// Position 48 in declaration order, so the DispId is 1610743808 + 48 = 1610743856 and the
        /// slot is 55.
        /// </summary>
        [DispId(1610743856)]
        double MaxUsageFact
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743856)]
            get;
        }
        
        [DispId(1610743857)]
        double MaxUsageFactAxForce
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743857)]
            get;
        }
        
        [DispId(1610743858)]
        double MaxUsageFactY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743858)]
            get;
        }
        
        [DispId(1610743859)]
        double MaxUsageFactZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743859)]
            get;
        }
        
        [DispId(1610743860)]
        double MaxUsageFactBendY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743860)]
            get;
        }
        
        [DispId(1610743861)]
        double MaxUsageFactCompBendY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743861)]
            get;
        }
        
        [DispId(1610743862)]
        double MaxUsageFactShearZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743862)]
            get;
        }
        
        [DispId(1610743863)]
        double MaxUsageFactShearY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743863)]
            get;
        }
        
        [DispId(1610743864)]
        double ElastSecModulWELY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743864)]
            get;
        }
        
        [DispId(1610743865)]
        double ElastSecModulWELZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743865)]
            get;
        }
        
        /// <summary>
        /// This value and MaxUsageFact are two separate reads. The interface performs no comparison
        /// between them; any check that relates them happens in the caller.
        /// </summary>
        [DispId(1610743866)]
        double MaxAllowUsageFact
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743866)]
            get;
        }
        
        [DispId(1610743867)]
        double MaxUsageFactEq6_38
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743867)]
            get;
        }
        
        [DispId(1610743868)]
        double MaxUsageFactEq6_41
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743868)]
            get;
        }
        
        /// <summary>
        /// Position 61, so the DispId is 1610743808 + 61 = 1610743869 and the slot is 68. The
        /// digits in the name are part of the managed identifier only.
        /// </summary>
        [DispId(1610743869)]
        double MaxUsageFactEq6_50
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743869)]
            get;
        }
        
        [DispId(1610743870)]
        double DsgnBendSressSIGMAD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743870)]
            get;
        }
        
        [DispId(1610743871)]
        double DsgnBendSressSIGMD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743871)]
            get;
        }
        
        [DispId(1610743872)]
        double DsgnTensSressSIGT90D
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743872)]
            get;
        }
        
        [DispId(1610743873)]
        double DsgnBendStrenFMAD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743873)]
            get;
        }
        
        [DispId(1610743874)]
        double DsgnCompStrenFC90D
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743874)]
            get;
        }
        
        [DispId(1610743875)]
        double DsgnTensStrenFT90D
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743875)]
            get;
        }
        
        [DispId(1610743876)]
        double SystemCoeffKLS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743876)]
            get;
        }
        
        [DispId(1610743877)]
        double VolumeFactorKVOL
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743877)]
            get;
        }
        
        /// <summary>
        /// A double cannot be null. A getter like this one therefore has no way to report "no
        /// value" other than returning a number or throwing.
        /// </summary>
        [DispId(1610743878)]
        double RedFactKR
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743878)]
            get;
        }
        
        [DispId(1610743879)]
        double RedFactKL
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743879)]
            get;
        }
        
        [DispId(1610743880)]
        double RedFactKP
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743880)]
            get;
        }
        
        [DispId(1610743881)]
        double RedFactKDIS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743881)]
            get;
        }
        
        [DispId(1610743882)]
        double EdgeAngleALFAouble
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743882)]
            get;
        }
        
        [DispId(1610743883)]
        double HightHAP
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743883)]
            get;
        }
        
        [DispId(1610743884)]
        double RadiusRINI
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743884)]
            get;
        }
        
        [DispId(1610743885)]
        double TaperedBeamThick
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743885)]
            get;
        }
        
        /// <summary>
        /// This is the first of nine consecutive int getters, ending at FireDblRectFull, with
        /// DispIds 1610743886 to 1610743894. As with IsBuckY, the type alone sets no range on the
        /// values.
        /// </summary>
        [DispId(1610743886)]
        int IsFireCalc
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743886)]
            get;
        }
        
        [DispId(1610743887)]
        int FireRightSideProtection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743887)]
            get;
        }
        
        [DispId(1610743888)]
        int FireLeftSideProtection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743888)]
            get;
        }
        
        [DispId(1610743889)]
        int FireUpperSideProtection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743889)]
            get;
        }
        
        [DispId(1610743890)]
        int FireLowerSideProtection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743890)]
            get;
        }
        
        /// <summary>
        /// No enum type is attached to this int. The interface therefore does not list which values
        /// can occur.
        /// </summary>
        [DispId(1610743891)]
        int FireCalcMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743891)]
            get;
        }
        
        [DispId(1610743892)]
        int FireRoundCorners
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743892)]
            get;
        }
        
        [DispId(1610743893)]
        int FireBurningSpeed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743893)]
            get;
        }
        
        [DispId(1610743894)]
        int FireDblRectFull
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743894)]
            get;
        }
        
        /// <summary>
        /// FireBurningSpeed above is an int and this getter is a double. They are separate native
        /// calls with DispIds 1610743893 and 1610743895, and nothing in the interface links one
        /// value to the other.
        /// </summary>
        [DispId(1610743895)]
        double FireBurningSpeedVal
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743895)]
            get;
        }
        
        [DispId(1610743896)]
        double FireResistTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743896)]
            get;
        }
        
        [DispId(1610743897)]
        double FireRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743897)]
            get;
        }
        
        [DispId(1610743898)]
        double FireEffectiveCharringDepthDEF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743898)]
            get;
        }
        
        [DispId(1610743899)]
        double FirePerimeterOfBurnedFace
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743899)]
            get;
        }
        
        [DispId(1610743900)]
        double FireBurningSpeedBETA0
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743900)]
            get;
        }
        
        [DispId(1610743901)]
        double FireCharringRateBETA
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743901)]
            get;
        }
        
        [DispId(1610743902)]
        double FireCharringDepthDCHAR
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743902)]
            get;
        }
        
        [DispId(1610743903)]
        double FireWidthB
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743903)]
            get;
        }
        
        [DispId(1610743904)]
        double FireHightH
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743904)]
            get;
        }
        
        /// <summary>
        /// Once the wrapper has been released, for example with Marshal.FinalReleaseComObject,
        /// reading this or any other property throws InvalidComObjectException instead of reaching
        /// the native object.
        /// </summary>
        [DispId(1610743905)]
        double FireAreaS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743905)]
            get;
        }
        
        [DispId(1610743906)]
        double FireShearAreaSY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743906)]
            get;
        }
        
        [DispId(1610743907)]
        double FireShearAreaSZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743907)]
            get;
        }
        
        [DispId(1610743908)]
        double FireDistBetweenDblRectD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743908)]
            get;
        }
        
        [DispId(1610743909)]
        double FireDblRectWidthBLEFT
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743909)]
            get;
        }
        
        [DispId(1610743910)]
        double FireDblRectWidthBRIGHT
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743910)]
            get;
        }
        
        [DispId(1610743911)]
        double FireMidSpanWidthB
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743911)]
            get;
        }
        
        /// <summary>
        /// The FireMidSpan getters have their own DispIds and make their own native calls, apart
        /// from the similarly named Fire getters above. The interface does not say whether the two
        /// sets agree.
        /// </summary>
        [DispId(1610743912)]
        double FireMidSpanHightH
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743912)]
            get;
        }
        
        [DispId(1610743913)]
        double FireMidSpanAreaS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743913)]
            get;
        }
        
        [DispId(1610743914)]
        double FireMidSpanDistBetweenDblRect
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743914)]
            get;
        }
        
        [DispId(1610743915)]
        double FireMidSpanDblRectWidthBLEFT
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743915)]
            get;
        }
        
        [DispId(1610743916)]
        double FireMidSpanDblRectWidthBRIGHT
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743916)]
            get;
        }
        
        /// <summary>
        /// Position 109, so the DispId is 1610743808 + 109 = 1610743917 and the slot is 116.
        /// </summary>
        [DispId(1610743917)]
        double FireMomInerIY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743917)]
            get;
        }
        
        [DispId(1610743918)]
        double FireMomInerIZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743918)]
            get;
        }
        
        [DispId(1610743919)]
        double FireRightEdgeDistVY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743919)]
            get;
        }
        
        [DispId(1610743920)]
        double FireLeftEdgeDistVPY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743920)]
            get;
        }
        
        [DispId(1610743921)]
        double FireUppEdgeDistVZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743921)]
            get;
        }
        
        [DispId(1610743922)]
        double FireLowEdgeDistVPZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743922)]
            get;
        }
        
        [DispId(1610743923)]
        double FireMidSpanMomInerIY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743923)]
            get;
        }
        
        [DispId(1610743924)]
        double FireMidSpanMomInerIZdouble
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743924)]
            get;
        }
        
        [DispId(1610743925)]
        double FireMidSpanRightEdgeDistVY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743925)]
            get;
        }
        
        [DispId(1610743926)]
        double FireMidSpanLeftEdgeDistVPY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743926)]
            get;
        }
        
        [DispId(1610743927)]
        double FireMidSpanUppEdgeDistVZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743927)]
            get;
        }
        
        [DispId(1610743928)]
        double FireMidSpanLowEdgeDistVPZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743928)]
            get;
        }
        
        [DispId(1610743929)]
        double FireKmodCompr
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743929)]
            get;
        }
        
        [DispId(1610743930)]
        double FireKmodTens
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743930)]
            get;
        }
        
        [DispId(1610743931)]
        double FireKmodBend
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743931)]
            get;
        }
        
        /// <summary>
        /// This is the last getter, at position 124 with DispId 1610743932 and slot 131. A property
        /// appended after it would take slot 132 and leave every existing slot unchanged. A
        /// property inserted anywhere earlier would move this one to slot 132.
        /// </summary>
        [DispId(1610743932)]
        double FireCoefKF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743932)]
            get;
        }
    }
}
