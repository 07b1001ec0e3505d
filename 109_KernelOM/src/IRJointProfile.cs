/*
 * Declares a COM dual interface, bound by its GUID, whose two calls start editing of either a
 * joint connection type or a joint component type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("B83E8E1F-5DC3-4262-A0AE-66F22E69EE5E")]
	public interface IRJointProfile
	{
		/// <summary>
		/// Late-bound callers reach this through dispatch ID 1610743816, which must match the type
		/// library.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743816)]
		void Edit([In] IRJointConnectionType ctype);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743819)]
		void EditComponent([In] IRJointComponentType ctype);
	}
}
