/*
 * Declares a read-only dual COM interface that exposes calculation results as properties: two
 * Int32 values followed by doubles, many of them in Y/Z pairs. No setters are declared, so this
 * interface only reads values, and each read is a separate runtime-implemented COM call. DispIds
 * run without gaps from 1610743808 (hex 0x60020000) to 1610743851, one per property, and each
 * getter repeats its property's id. Early-bound calls use vtable slots in declaration order, so
 * inserting, removing or reordering a property shifts every later slot.
 */
#pragma warning disable 1591

namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch interface RDimCodeResANS_1 
    /// </summary>
    [Guid("E53980DB-DCEA-4F76-BFFC-3B7D6FEA99EB")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IRDimCodeResANS_1
    {
        /// <summary>
        /// This is the first of two Int32 results. Every property after SecWebClass returns
        /// System.Double.
        /// </summary>
        [DispId(1610743808)]
        System.Int32 SecFlangeClass
        {
            // InternalCall with MethodCodeType.Runtime gives the accessor no IL body. The runtime
            // forwards the read to the COM object, and every getter below is declared the same
            // way.
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743808)]
            get;
        }

        [DispId(1610743809)]
        System.Int32 SecWebClass
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743809)]
            get;
        }

        /// <summary>
        /// The double results start here. This interface gives no unit for any of them.
        /// </summary>
        [DispId(1610743810)]
        System.Double TorsSlendX
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743810)]
            get;
        }

        /// <summary>
        /// BuckSlendY and BuckSlendZ are a Y/Z pair at consecutive ids, 1610743811 and 1610743812.
        /// The same pairing repeats below for Lamc, Lp, Lr, Vn, Mr, Mn, Mp and Mcr, with Y always
        /// one id before Z.
        /// </summary>
        [DispId(1610743811)]
        System.Double BuckSlendY
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743811)]
            get;
        }

        [DispId(1610743812)]
        System.Double BuckSlendZ
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743812)]
            get;
        }

        /// <summary>
        /// X1 and X2 are separate properties with consecutive ids, and the declaration derives
        /// neither from the other.
        /// </summary>
        [DispId(1610743813)]
        System.Double SecUppUppFlangeLocSlendX1
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743813)]
            get;
        }

        [DispId(1610743814)]
        System.Double SecUppUppFlangeLocSlendX2
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743814)]
            get;
        }

        [DispId(1610743815)]
        System.Double SecUppFlangeWidthB
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743815)]
            get;
        }

        /// <summary>
        /// B1 and B2 are, likewise, two independent reads at ids 1610743816 and 1610743817.
        /// </summary>
        [DispId(1610743816)]
        System.Double SecFlangeDepthInMidSpanB1
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743816)]
            get;
        }

        [DispId(1610743817)]
        System.Double SecFlangeDepthInMidSpanB2
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743817)]
            get;
        }

        /// <summary>
        /// SecHightD, SecWebHightH and the two SecHightAtMembBeg values are four separate COM
        /// calls. The interface states no relation among them.
        /// </summary>
        [DispId(1610743818)]
        System.Double SecHightD
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743818)]
            get;
        }

        [DispId(1610743819)]
        System.Double SecUppFlangeThickT
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743819)]
            get;
        }

        /// <summary>
        /// SecUppFlangeThickT2 sits directly after SecUppFlangeThickT, at id 1610743820. Moving
        /// either one would change both ids and slots.
        /// </summary>
        [DispId(1610743820)]
        System.Double SecUppFlangeThickT2
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743820)]
            get;
        }

        [DispId(1610743821)]
        System.Double SecWebHightH
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743821)]
            get;
        }

        [DispId(1610743822)]
        System.Double SecHightAtMembBegH1
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743822)]
            get;
        }

        [DispId(1610743823)]
        System.Double SecHightAtMembBegH2
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743823)]
            get;
        }

        [DispId(1610743824)]
        System.Double SecWebThickTW
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743824)]
            get;
        }

        [DispId(1610743825)]
        System.Double SecFlangeLocSlendX
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743825)]
            get;
        }

        [DispId(1610743826)]
        System.Double SecWebLocSlendX
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743826)]
            get;
        }

        /// <summary>
        /// LimWidthThickParamKC and RedFactForSlendCompElemQ are single values with no Y/Z
        /// counterpart.
        /// </summary>
        [DispId(1610743827)]
        System.Double LimWidthThickParamKC
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743827)]
            get;
        }

        [DispId(1610743828)]
        System.Double RedFactForSlendCompElemQ
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743828)]
            get;
        }

        [DispId(1610743829)]
        System.Double BuckColSlendParamLamcY
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743829)]
            get;
        }

        [DispId(1610743830)]
        System.Double BuckColSlendParamLamcZ
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743830)]
            get;
        }

        /// <summary>
        /// LatBuckUnbracedLengthLB and LatBuckBendCoefCB are likewise single values, between the
        /// Lamc pair and the Pn group.
        /// </summary>
        [DispId(1610743831)]
        System.Double LatBuckUnbracedLengthLB
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743831)]
            get;
        }

        [DispId(1610743832)]
        System.Double LatBuckBendCoefCB
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743832)]
            get;
        }

        /// <summary>
        /// StrengthAxTensPn, StrengthAxCompPn and StrengthAxTensCompPn are three distinct
        /// properties at ids 1610743833 to 1610743835. None of them is computed from the others
        /// here.
        /// </summary>
        [DispId(1610743833)]
        System.Double StrengthAxTensPn
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743833)]
            get;
        }

        [DispId(1610743834)]
        System.Double StrengthAxCompPn
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743834)]
            get;
        }

        [DispId(1610743835)]
        System.Double StrengthAxTensCompPn
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743835)]
            get;
        }

        /// <summary>
        /// The Lp pair (ids 1610743836 and 1610743837) is followed directly by the Lr pair (ids
        /// 1610743838 and 1610743839).
        /// </summary>
        [DispId(1610743836)]
        System.Double LatBuckLimPlastUnbracedLengthLpY
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743836)]
            get;
        }

        [DispId(1610743837)]
        System.Double LatBuckLimPlastUnbracedLengthLpZ
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743837)]
            get;
        }

        [DispId(1610743838)]
        System.Double LatBuckLimUnbracedLengthLrY
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743838)]
            get;
        }

        [DispId(1610743839)]
        System.Double LatBuckLimUnbracedLengthLrZ
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743839)]
            get;
        }

        /// <summary>
        /// The Vn pair is followed in order by the Mr, Mn, Mp and Mcr pairs. That keeps each Y at
        /// an even offset from 0x60020000 and each Z at the next odd one, for example Vn at offsets
        /// 32 and 33.
        /// </summary>
        [DispId(1610743840)]
        System.Double StrengthShearVnY
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743840)]
            get;
        }

        [DispId(1610743841)]
        System.Double StrengthShearVnZ
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743841)]
            get;
        }

        [DispId(1610743842)]
        System.Double LatBuckLimMomentMrY
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743842)]
            get;
        }

        [DispId(1610743843)]
        System.Double LatBuckLimMomentMrZ
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743843)]
            get;
        }

        [DispId(1610743844)]
        System.Double StrengthFlexMnY
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743844)]
            get;
        }

        [DispId(1610743845)]
        System.Double StrengthFlexMnZ
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743845)]
            get;
        }

        [DispId(1610743846)]
        System.Double PlastBendMomMpY
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743846)]
            get;
        }

        [DispId(1610743847)]
        System.Double PlastBendMomMpZ
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743847)]
            get;
        }

        [DispId(1610743848)]
        System.Double CritElastMomMcrY
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743848)]
            get;
        }

        [DispId(1610743849)]
        System.Double CritElastMomMcrZ
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743849)]
            get;
        }

        /// <summary>
        /// CompResidulStressFR and CritStressFCR close the interface as two single doubles, without
        /// a Y/Z split.
        /// </summary>
        [DispId(1610743850)]
        System.Double CompResidulStressFR
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743850)]
            get;
        }

        /// <summary>
        /// This is the last member, at DispId 1610743851 (0x6002002B, offset 43). Members added
        /// after it would leave every earlier vtable slot and id unchanged.
        /// </summary>
        [DispId(1610743851)]
        System.Double CritStressFCR
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743851)]
            get;
        }
    }
}
