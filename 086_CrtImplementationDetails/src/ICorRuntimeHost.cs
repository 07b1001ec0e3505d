/*
 * Declares an 8-byte sequential value type for a native C++ class, with only one private field
 * visible.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ICorRuntimeHost
{
	private long data;
}
