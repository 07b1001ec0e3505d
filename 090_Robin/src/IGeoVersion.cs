/*
 * Reads a version identifier from the COM server, marshaled from a BSTR into a .NET string.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Robin
{
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	[Guid("8394BAD8-C071-4E23-8F42-BAA4B9B57F61")]
	public interface IGeoVersion
	{
		[DispId(1)]
		string VersionID
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}
	}
}
