/*
 * Declares a 16-byte native C++ value type marked UnsafeValueType, with one private int field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
internal struct _GUID
{
	private int data;
}
