/*
 * Declares the managed binding for a dual COM interface with 102 read-only properties, 8 returning
 * int and 94 returning double, and no implementation in managed code. A caller gets an object from
 * the COM side and casts it to this interface. Each property read is then forwarded to that
 * object, either early-bound through the vtable or late-bound through IDispatch with the member's
 * DispId. The interface keeps no state and needs no call order, since every value comes from the
 * object behind it. The Guid, the DispId values and the order of the members together form the
 * contract with the COM server.
 */
namespace KernelOM
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
    /// <summary>
    /// ComImport marks the interface as defined by COM, and the Guid below is its interface ID.
    /// Casting a runtime callable wrapper to this type performs QueryInterface for that ID and
    /// throws InvalidCastException when the object does not support it. There is no InterfaceType
    /// attribute, so the runtime treats the interface as dual and its vtable slots follow
    /// declaration order. Moving, inserting or removing a property shifts every later slot, so
    /// early-bound reads call the wrong getter, even though late-bound calls by DispId would still
    /// reach the moved member.
    /// </summary>
    [ComImport]
    [Guid("D274EE93-A4F7-4D19-A539-BB991128DCEC")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRDimCodeResEC3
    {
        /// <summary>
        /// Each member repeats the same DispId on the property and on its getter, and the values
        /// run without gaps from 0x60020000 up to 0x60020065 in declaration order. A DispId must
        /// equal the ID the server assigns to that member, or late-bound reads reach a different
        /// member or fail.
        /// </summary>
        [DispId(0x60020000)]
        int IsBuckY { [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020001)]
        int IsBuckZ { [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// From here most members are double. None of the 102 properties declares a setter, so
        /// assigning one from managed code does not compile, and these values can change only
        /// inside the COM object.
        /// </summary>
        [DispId(0x60020002)]
        double StrsShearY { [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020003)]
        double StrsShearZ { [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020004)]
        double StrsComp { [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020005)]
        double StrsTens { [DispId(0x60020005), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020006)]
        double StrsUprEdgeMY { [DispId(0x60020006), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020007)]
        double StrsRgtEdgeMZ { [DispId(0x60020007), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020008)]
        double StrsLowEdgeMY { [DispId(0x60020008), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020009)]
        double StrsLftEdgeMZ { [DispId(0x60020009), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// ClassOfSect and ClassOfSectElem1 to ClassOfSectElem4 are five separate int properties
        /// with consecutive DispIds, not an indexed collection. Code that needs all five must read
        /// each one by name, because there is no index here for a loop to bind to.
        /// </summary>
        [DispId(0x6002000a)]
        int ClassOfSect { [DispId(0x6002000a), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002000b)]
        int ClassOfSectElem1 { [DispId(0x6002000b), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002000c)]
        int ClassOfSectElem2 { [DispId(0x6002000c), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002000d)]
        int ClassOfSectElem3 { [DispId(0x6002000d), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002000e)]
        int ClassOfSectElem4 { [DispId(0x6002000e), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002000f)]
        double WebSlend { [DispId(0x6002000f), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020010)]
        double WebSlend1 { [DispId(0x60020010), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020011)]
        double UppFlanSlend { [DispId(0x60020011), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020012)]
        double LowFlanSlend1 { [DispId(0x60020012), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020013)]
        double LowFlanSlend2 { [DispId(0x60020013), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020014)]
        double BuckSLendLamy { [DispId(0x60020014), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020015)]
        double BuclSlendLamz { [DispId(0x60020015), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020016)]
        double BuckRelSlendLaby { [DispId(0x60020016), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020017)]
        double BuckRelSlendLabz { [DispId(0x60020017), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020018)]
        double LatBuckSlendLamlt { [DispId(0x60020018), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Every property read is a separate call into the COM object, and nothing in this
        /// interface caches a result. Code that uses one value many times, for example inside a
        /// loop, should read it once into a local.
        /// </summary>
        [DispId(0x60020019)]
        double MaxBuckSlend { [DispId(0x60020019), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002001a)]
        double BuckParamKy { [DispId(0x6002001a), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002001b)]
        double BuckParamKz { [DispId(0x6002001b), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002001c)]
        double LatBuckParamKlt { [DispId(0x6002001c), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// PlastAxForcStrenNplrd through OverallBuckStrenNbrd are plain doubles, and the interface
        /// carries no unit information with them. Any unit handling is left to the caller and the
        /// object behind the interface.
        /// </summary>
        [DispId(0x6002001d)]
        double PlastAxForcStrenNplrd { [DispId(0x6002001d), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002001e)]
        double TensStrenNurd { [DispId(0x6002001e), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002001f)]
        double PlastTensStrenNtrd { [DispId(0x6002001f), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020020)]
        double PlastCompStrenNcrd { [DispId(0x60020020), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020021)]
        double BuckStrenNbyrd { [DispId(0x60020021), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020022)]
        double BuckStrenNbzrd { [DispId(0x60020022), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020023)]
        double OverallBuckStrenNbrd { [DispId(0x60020023), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020024)]
        double LatBuckLengthLd { [DispId(0x60020024), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// LatBuckParamLd returns int while LatBuckLengthLd just above it returns double. Assigning
        /// LatBuckParamLd to a double widens it exactly. Storing LatBuckLengthLd in an int needs an
        /// explicit cast that drops the fraction, so 3.75 becomes 3.
        /// </summary>
        [DispId(0x60020025)]
        int LatBuckParamLd { [DispId(0x60020025), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020026)]
        double InteractParamAlfa { [DispId(0x60020026), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020027)]
        double InteractParamBeta { [DispId(0x60020027), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020028)]
        double LatBuckParamC1 { [DispId(0x60020028), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020029)]
        double LatBuckParamC2 { [DispId(0x60020029), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002002a)]
        double WarpingConstantIw { [DispId(0x6002002a), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002002b)]
        double TorsMomInertIt { [DispId(0x6002002b), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002002c)]
        double InteractParamMiy { [DispId(0x6002002c), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002002d)]
        double InteractParamMiz { [DispId(0x6002002d), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002002e)]
        double InteractParamMilt { [DispId(0x6002002e), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Values pass through unchecked, because the interface enforces no range or sign on them.
        /// Dividing by a returned 0.0 gives infinity or NaN rather than an exception, so a caller
        /// forming a ratio from two of these doubles has to test the divisor itself.
        /// </summary>
        [DispId(0x6002002f)]
        double PlastMomStrenMplyrd { [DispId(0x6002002f), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020030)]
        double PlastMomStrenMplzrd { [DispId(0x60020030), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020031)]
        double ElastMomStrenMelyrd { [DispId(0x60020031), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020032)]
        double ElastMomStrenMelzrd { [DispId(0x60020032), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020033)]
        double ReducMomStrenMcyrd { [DispId(0x60020033), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020034)]
        double ReducMomStrenMczrd { [DispId(0x60020034), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020035)]
        double ReducMomStrenMnyrd { [DispId(0x60020035), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020036)]
        double ReducMomStrenMnzrd { [DispId(0x60020036), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020037)]
        double ReducMomStrenMvyrd { [DispId(0x60020037), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020038)]
        double ReducMomStrenMvzrd { [DispId(0x60020038), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020039)]
        double LatBuckMomStrenmbrd { [DispId(0x60020039), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002003a)]
        double EffectiveMomenMeff { [DispId(0x6002003a), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002003b)]
        double CritMomenMcr { [DispId(0x6002003b), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002003c)]
        double ShearStrenTplyrd { [DispId(0x6002003c), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002003d)]
        double ShearStrenTplzrd { [DispId(0x6002003d), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002003e)]
        double BuckCoeffXy { [DispId(0x6002003e), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002003f)]
        double BuckCoeffXz { [DispId(0x6002003f), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020040)]
        double BuckCoeffMinXi { [DispId(0x60020040), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020041)]
        double LatBuckParamFilt { [DispId(0x60020041), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020042)]
        double LatBuckCoeffXlt { [DispId(0x60020042), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020043)]
        double LaodLevel { [DispId(0x60020043), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// MaterCoeffGamma0, MaterCoeffGamma1 and MaterCoeffGamma2 are three separate reads, each
        /// made at its own moment. Reading them one after another does not give a consistent
        /// snapshot if the object's state changes in between.
        /// </summary>
        [DispId(0x60020044)]
        double MaterCoeffGamma0 { [DispId(0x60020044), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020045)]
        double MaterCoeffGamma1 { [DispId(0x60020045), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020046)]
        double MaterCoeffGamma2 { [DispId(0x60020046), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020047)]
        double CompParamBetaA { [DispId(0x60020047), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020048)]
        double LatBuckParamBetaW { [DispId(0x60020048), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020049)]
        double BendParamBetMy { [DispId(0x60020049), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002004a)]
        double BendParamBetaMz { [DispId(0x6002004a), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002004b)]
        double BendParamBetaMlty { [DispId(0x6002004b), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002004c)]
        double BendParamBetaMltz { [DispId(0x6002004c), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002004d)]
        double MomStrengthMpzEuro { [DispId(0x6002004d), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002004e)]
        double MaterialCapacityFy { [DispId(0x6002004e), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002004f)]
        double ElastSectModulWyel { [DispId(0x6002004f), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020050)]
        double PlastSectModulWypl { [DispId(0x60020050), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020051)]
        double ElastSectModulWzel { [DispId(0x60020051), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020052)]
        double PlastSectModulWzpl { [DispId(0x60020052), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020053)]
        double EffSectModulWyeff { [DispId(0x60020053), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020054)]
        double EffSectModulWzeff { [DispId(0x60020054), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020055)]
        double EffSectAreaSeff { [DispId(0x60020055), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020056)]
        double FlangeAreaAf { [DispId(0x60020056), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020057)]
        double FlangeAreaAw { [DispId(0x60020057), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020058)]
        double AxForceExcentrEny { [DispId(0x60020058), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020059)]
        double AxForcExcentrEnz { [DispId(0x60020059), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// BuckCurveNumbY and BuckCurveNumbZ are declared double, not int, so code that switches on
        /// them must convert first. A cast to int truncates toward zero, so 2.9 becomes 2, while
        /// Math.Round gives 3.
        /// </summary>
        [DispId(0x6002005a)]
        double BuckCurveNumbY { [DispId(0x6002005a), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002005b)]
        double BuckCurveNumbZ { [DispId(0x6002005b), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002005c)]
        double BuckCurveCoeffAlfy { [DispId(0x6002005c), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002005d)]
        double BuckCurveCoeffAlfz { [DispId(0x6002005d), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002005e)]
        double BuckParamFiy { [DispId(0x6002005e), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002005f)]
        double BuckParamFiz { [DispId(0x6002005f), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// MaEffRatio and PartEffRatio1 to PartEffRatio5 end the interface at DispId 0x60020065. A
        /// member added after PartEffRatio5 leaves every existing vtable slot and DispId in place,
        /// while a member placed earlier shifts the slots of everything after it.
        /// </summary>
        [DispId(0x60020060)]
        double MaEffRatio { [DispId(0x60020060), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020061)]
        double PartEffRatio1 { [DispId(0x60020061), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020062)]
        double PartEffRatio2 { [DispId(0x60020062), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020063)]
        double PartEffRatio3 { [DispId(0x60020063), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020064)]
        double PartEffRatio4 { [DispId(0x60020064), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020065)]
        double PartEffRatio5 { [DispId(0x60020065), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
