/*
 * Exposes minimum and maximum map and diagram result values as COM getters, each taking a load
 * case number and a result type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Robin
{
	[ComImport]
	[Guid("7B50D83F-6AC3-451E-AB89-3D92276EDFF5")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IGeoStructureResults
	{
		/// <summary>
		/// SpecialName with a get_ prefix marks these as indexed property getters that C# can only
		/// call as methods, for example get_MinMapValue(1, mapType).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[SpecialName]
		double get_MinMapValue([In] int loadCase, [In] IGeoResultsMapType mapType);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		double get_MaxDiagValue([In] int loadCase, [In] IGeoResultsDiagType diagType);

		[SpecialName]
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_MinDiagValue([In] int loadCase, [In] IGeoResultsDiagType diagType);
	}
}
