/*
 * Declares a read-only COM interface through which managed code reads double-valued results from a
 * COM object. The runtime binds every property getter to the COM object rather than to a managed
 * body, so each read crosses into the COM server and returns whatever value it reports at that
 * moment. Properties are declared in a fixed order with dispatch IDs rising by one each. That
 * order and the GUID must agree with the server's type information for calls to reach the right
 * member.
 */
namespace RobotOM
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	
	
	/// <summary>
	/// The GUID is the interface identifier the runtime asks the COM object for when code casts to
	/// this interface; if it differs from the server's, the cast fails with an exception. The dual
	/// and dispatchable flags mean members can be reached both by vtable slot and by late binding
	/// through IDispatch using the DispId values.
	/// </summary>
	[Guid("C1442256-43F2-4D62-9CD2-0C5E3F113AF1")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface IRDimCodeResAS41_2
	{
		/// <summary>
		/// The same DispId appears on the property and on its getter. Late-bound callers find the
		/// member by this number, not by the property name, so the number must stay with this
		/// member.
		/// </summary>
		[DispId(1610743808)]
		double SecUppFlangeWidthB
		{
			// InternalCall marks the getter as having no managed body, so the call is routed
			// through the runtime callable wrapper to the COM object. A failing HRESULT from the
			// server surfaces as an exception rather than as a returned value.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743808)]
			get;
		}

		[DispId(1610743809)]
		double SecLowFlangeWidthB2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743809)]
			get;
		}

		[DispId(1610743810)]
		double SecHightD
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743810)]
			get;
		}

		[DispId(1610743811)]
		double SecWebHightH
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743811)]
			get;
		}

		[DispId(1610743812)]
		double SecWebThickTW
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743812)]
			get;
		}

		[DispId(1610743813)]
		double SecUppFlangeThickT
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743813)]
			get;
		}

		[DispId(1610743814)]
		double SecLowFlangeThickT2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743814)]
			get;
		}

		[DispId(1610743815)]
		double SecUppFlangeLocSlendX
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743815)]
			get;
		}

		[DispId(1610743816)]
		double SecLowFlangeLocSlendX2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743816)]
			get;
		}

		[DispId(1610743817)]
		double SecWebLocSlendY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743817)]
			get;
		}

		[DispId(1610743818)]
		double SecWebLocSlendY2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743818)]
			get;
		}

		/// <summary>
		/// Early-bound calls use vtable slots taken from declaration order. Inserting or moving a
		/// property above this point would shift this member and every later one, and calls would
		/// silently reach the wrong getter.
		/// </summary>
		[DispId(1610743819)]
		double SecNonCmpctFlangeMaxSlendComr
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743819)]
			get;
		}

		[DispId(1610743820)]
		double SecCmpctFlangeMaxSlendComr
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743820)]
			get;
		}

		[DispId(1610743821)]
		double SecNonCmpctFlangeMaxSlendBendY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743821)]
			get;
		}

		[DispId(1610743822)]
		double SecCmpctFlangeMaxSlendBendY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743822)]
			get;
		}

		[DispId(1610743823)]
		double SecNonCmpctFlangeMaxSlendBendZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743823)]
			get;
		}

		[DispId(1610743824)]
		double SecCmpctFlangeMaxSlendBendZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743824)]
			get;
		}

		[DispId(1610743825)]
		double SecNonCmpctWebMaxSlendComr
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743825)]
			get;
		}

		[DispId(1610743826)]
		double SecCmpctWebMaxSlendComr
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743826)]
			get;
		}

		[DispId(1610743827)]
		double SecNonCmpctWebMaxSlendBendY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743827)]
			get;
		}

		[DispId(1610743828)]
		double SecCmpctWebMaxSlendBendY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743828)]
			get;
		}

		[DispId(1610743829)]
		double SecNonCmpctWebMaxSlendBendZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743829)]
			get;
		}

		[DispId(1610743830)]
		double SecCmpctWebMaxSlendBendZ
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743830)]
			get;
		}

		/// <summary>
		/// No setter is declared on this or any other member, so through this interface the values
		/// can only be read. Nothing here can write a value back to the server.
		/// </summary>
		[DispId(1610743831)]
		double LatBuckFormFactorKf
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743831)]
			get;
		}

		[DispId(1610743832)]
		double LatBuckTwistRestrEffLengthFactor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743832)]
			get;
		}

		[DispId(1610743833)]
		double LatBuckLoadHeightEffLengthFactor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743833)]
			get;
		}

		[DispId(1610743834)]
		double LatBuckRestraintAgainstRotatFactor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743834)]
			get;
		}

		[DispId(1610743835)]
		double LatBuckEffLengthLe
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743835)]
			get;
		}

		[DispId(1610743836)]
		double ShearAreaAwy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743836)]
			get;
		}

		[DispId(1610743837)]
		double ShearAreaAwz
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743837)]
			get;
		}

		[DispId(1610743838)]
		double LatBuckMomentModifFactorAlfaM
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743838)]
			get;
		}

		/// <summary>
		/// Each read is a separate call into the COM object and nothing is cached on the managed
		/// side. A caller that needs the same value many times can store it locally instead of
		/// crossing the boundary again.
		/// </summary>
		[DispId(1610743839)]
		double NomSectMomentCapacityMsy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743839)]
			get;
		}

		[DispId(1610743840)]
		double NomSectMomentCapacityMsz
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743840)]
			get;
		}

		[DispId(1610743841)]
		double NomMembMomentCapacityMby
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743841)]
			get;
		}

		[DispId(1610743842)]
		double LatBuckWarpingConstantIw
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743842)]
			get;
		}

		[DispId(1610743843)]
		double TorsConstantIt
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743843)]
			get;
		}

		[DispId(1610743844)]
		double LatBuckRefBuckMomentMoa
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743844)]
			get;
		}

		[DispId(1610743845)]
		double LatBuckSlendRedFactorAlfaS
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743845)]
			get;
		}

		[DispId(1610743846)]
		double NomShearFlangeYieldCapacityVwy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743846)]
			get;
		}

		[DispId(1610743847)]
		double NomShearWebYieldCapacityVwz
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743847)]
			get;
		}

		[DispId(1610743848)]
		double NomShearFlangeCapacityVvy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743848)]
			get;
		}

		[DispId(1610743849)]
		double NomShearWebCapacityVvz
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743849)]
			get;
		}

		/// <summary>
		/// The DispIds here continue the run without gaps: 1610743850 follows 1610743849 on the
		/// previous property. A skipped or duplicated number would mismatch the server for
		/// late-bound callers.
		/// </summary>
		[DispId(1610743850)]
		double NomShearFlangeCapacityWithMomVvmy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743850)]
			get;
		}

		[DispId(1610743851)]
		double NomShearWebCapacityWithMomVvmz
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743851)]
			get;
		}

		[DispId(1610743852)]
		double NomShearFlangeBuckCapacityVby
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743852)]
			get;
		}

		[DispId(1610743853)]
		double NomShearWebBuckCapacityVbz
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743853)]
			get;
		}

		[DispId(1610743854)]
		double ShearBuckFlangeCoeffAlfavy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743854)]
			get;
		}

		[DispId(1610743855)]
		double ShearBuckFlangeTensFieldCoeffAlfady
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743855)]
			get;
		}

		[DispId(1610743856)]
		double ShearBuckFlangeRestrCoeffAlfafy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743856)]
			get;
		}

		[DispId(1610743857)]
		double ShearBuckWebCoeffAlfavz
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743857)]
			get;
		}

		[DispId(1610743858)]
		double ShearBuckWebTensFieldCoeffAlfadz
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743858)]
			get;
		}

		/// <summary>
		/// This last member carries the highest DispId, 1610743859, which is 51 above the first,
		/// 1610743808, matching the 52 properties declared. Any member added after it would need
		/// the slot and DispId the server itself assigns.
		/// </summary>
		[DispId(1610743859)]
		double ShearBuckWebRestrCoeffAlfafz
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743859)]
			get;
		}
	}
}
