/*
 * Declares a 64-byte sequential value type for a native C++ class, with only one private field
 * visible.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct _ATL_OBJMAP_ENTRY110
	{
		private long data;
	}
}
