/*
 * Exposes read-only numeric results held by a COM object through a dual interface, so managed code
 * can read them as ordinary properties. Each getter has no managed body: the runtime forwards
 * every read across the interop boundary to the object that implements the interface. The
 * properties form groups of Y and Z pairs, four numbered values, and single results. None of them
 * depend on the others or need to be read in a set order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{

	/// <summary>
	/// ComImport means the type cannot be created with new. An instance appears only when a COM
	/// object is cast to this interface, and the cast asks the object for the interface identified
	/// by the Guid below. If the Guid is changed, that cast throws InvalidCastException.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[Guid("C78A80C0-D805-4A66-A3D1-7F1A0E78B08D")]
	public interface IRDimCodeResCM66
	{
		/// <summary>
		/// No InterfaceType attribute is given, so the interface is treated as dual. Early-bound
		/// calls reach members through vtable slots in declaration order, so inserting, removing or
		/// reordering any member points every later getter at the wrong slot. The DispIds rise by
		/// one per member for late-bound callers and must stay in step with that order.
		/// </summary>
		[DispId(1610743808)]
		int IsBuckY
		{
			// Because PreserveSig is not applied, a failing HRESULT from the object comes back as
			// an exception, usually COMException, rather than as a return value.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743808)]
			get;
		}

		/// <summary>
		/// Returned as a 32-bit int rather than bool. No range is checked on this side, so any
		/// value the object produces is passed through unchanged.
		/// </summary>
		[DispId(1610743809)]
		int IsBuckZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743809)]
			get;
		}

		/// <summary>
		/// Each read is a separate call into the COM object. Code that uses a value several times
		/// can copy it into a local once.
		/// </summary>
		[DispId(1610743810)]
		double StrsShearY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743810)]
			get;
		}

		[DispId(1610743811)]
		double StrsShearZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743811)]
			get;
		}

		[DispId(1610743812)]
		double StrsMax
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743812)]
			get;
		}

		[DispId(1610743813)]
		double StrsMom
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743813)]
			get;
		}

		[DispId(1610743814)]
		double StrsTens
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743814)]
			get;
		}

		[DispId(1610743815)]
		double StrsComp
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743815)]
			get;
		}

		/// <summary>
		/// The four edge values pair Upr and Low with MY, and Rgt and Lft with MZ. The Tube group
		/// that follows repeats this pairing in the same order.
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

		[DispId(1610743820)]
		double StrsTubeUprMY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743820)]
			get;
		}

		[DispId(1610743821)]
		double StrsTubeRgtMZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743821)]
			get;
		}

		[DispId(1610743822)]
		double StrsTubeLowMY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743822)]
			get;
		}

		[DispId(1610743823)]
		double StrsTubeLftMZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743823)]
			get;
		}

		/// <summary>
		/// StrsTmp1 and StrsTmp2 are full members with their own slots and DispIds. Removing them
		/// would shift every later member.
		/// </summary>
		[DispId(1610743824)]
		double StrsTmp1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743824)]
			get;
		}

		[DispId(1610743825)]
		double StrsTmp2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743825)]
			get;
		}

		/// <summary>
		/// This group starts four families of four numbered values each, in the order Fin, TubeFin,
		/// plain, then Tube. Each family runs P1 to P4 on consecutive DispIds.
		/// </summary>
		[DispId(1610743826)]
		double StrsFinP1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743826)]
			get;
		}

		[DispId(1610743827)]
		double StrsFinP2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743827)]
			get;
		}

		[DispId(1610743828)]
		double StrsFinP3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743828)]
			get;
		}

		[DispId(1610743829)]
		double StrsFinP4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743829)]
			get;
		}

		[DispId(1610743830)]
		double StrsTubeFinP1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743830)]
			get;
		}

		[DispId(1610743831)]
		double StrsTubeFinP2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743831)]
			get;
		}

		[DispId(1610743832)]
		double StrsTubeFinP3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743832)]
			get;
		}

		[DispId(1610743833)]
		double StrsTubeFinP4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743833)]
			get;
		}

		[DispId(1610743834)]
		double StrsP1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743834)]
			get;
		}

		[DispId(1610743835)]
		double StrsP2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743835)]
			get;
		}

		[DispId(1610743836)]
		double StrsP3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743836)]
			get;
		}

		[DispId(1610743837)]
		double StrsP4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743837)]
			get;
		}

		[DispId(1610743838)]
		double StrsTubeP1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743838)]
			get;
		}

		[DispId(1610743839)]
		double StrsTubeP2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743839)]
			get;
		}

		[DispId(1610743840)]
		double StrsTubeP3
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743840)]
			get;
		}

		[DispId(1610743841)]
		double StrsTubeP4
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743841)]
			get;
		}

		/// <summary>
		/// From here on, most values come as a Y member followed directly by its Z member.
		/// </summary>
		[DispId(1610743842)]
		double BuckSlendY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743842)]
			get;
		}

		[DispId(1610743843)]
		double BuckSlendZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743843)]
			get;
		}

		[DispId(1610743844)]
		double BuckStrsKY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743844)]
			get;
		}

		[DispId(1610743845)]
		double BuckStrsKZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743845)]
			get;
		}

		[DispId(1610743846)]
		double BuckMiY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743846)]
			get;
		}

		[DispId(1610743847)]
		double BuckMiZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743847)]
			get;
		}

		[DispId(1610743848)]
		double BuckCoefKY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743848)]
			get;
		}

		[DispId(1610743849)]
		double BuckCoefKZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743849)]
			get;
		}

		/// <summary>
		/// BuckCoefK1YZ is a single value placed before the K1Y and K1Z pair. Its position, not its
		/// name, fixes its slot.
		/// </summary>
		[DispId(1610743850)]
		double BuckCoefK1YZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743850)]
			get;
		}

		[DispId(1610743851)]
		double BuckCoefK1Y
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743851)]
			get;
		}

		[DispId(1610743852)]
		double BuckCoefK1Z
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743852)]
			get;
		}

		[DispId(1610743853)]
		double BuckImpCoefKFY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743853)]
			get;
		}

		[DispId(1610743854)]
		double BuckImpCoefKFZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743854)]
			get;
		}

		[DispId(1610743855)]
		double LTBuckC
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743855)]
			get;
		}

		[DispId(1610743856)]
		double LTBuckD
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743856)]
			get;
		}

		[DispId(1610743857)]
		double LTBuckBeta
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743857)]
			get;
		}

		[DispId(1610743858)]
		double LTBuckB
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743858)]
			get;
		}

		[DispId(1610743859)]
		double LTBuckStrsSigD
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743859)]
			get;
		}

		[DispId(1610743860)]
		double LTBuckLambda0
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743860)]
			get;
		}

		[DispId(1610743861)]
		double LTBuckCoefKD
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743861)]
			get;
		}

		/// <summary>
		/// This value has its own slot, separate from LTBuckCoefKD just above. Each must be read
		/// through its own property.
		/// </summary>
		[DispId(1610743862)]
		double LTBuckCoefKDorg
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743862)]
			get;
		}

		[DispId(1610743863)]
		double LTBuckCprim
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743863)]
			get;
		}

		[DispId(1610743864)]
		double LTBuckLengthLD
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743864)]
			get;
		}

		/// <summary>
		/// This member is an int among doubles. Its declared type must match what the object
		/// returns, because the return value is marshalled by the type declared here.
		/// </summary>
		[DispId(1610743865)]
		int LTBuckLowUp
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743865)]
			get;
		}

		[DispId(1610743866)]
		double LTBuckLengthLDprim
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743866)]
			get;
		}

		/// <summary>
		/// EffRatio is a single result outside the Buck and LTBuck groups.
		/// </summary>
		[DispId(1610743867)]
		double EffRatio
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743867)]
			get;
		}

		/// <summary>
		/// This is the last slot. New members belong after it with the next DispId, so that every
		/// earlier slot and id stays where it is.
		/// </summary>
		[DispId(1610743868)]
		double AllowStressRE
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743868)]
			get;
		}
	}
}
