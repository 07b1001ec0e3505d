/*
 * Declares a 72-byte sequential value type for a native C++ class, with only one private field
 * visible.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 72)]
	internal struct CAtlComModule
	{
		private long data;
	}
}
