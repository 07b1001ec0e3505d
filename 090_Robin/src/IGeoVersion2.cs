/*
 * Asks the COM server whether it matches a given version string, sent as a BSTR, and returns the
 * answer as a bool.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Robin
{
	[Guid("8DD4D97B-9A5A-479D-A1B5-B1132C1591F3")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IGeoVersion2
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		bool IsVersion([In][MarshalAs(UnmanagedType.BStr)] string version);
	}
}
