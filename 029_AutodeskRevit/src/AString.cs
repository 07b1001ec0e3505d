/*
 * Holds an eight-byte native string value as one long, released by passing its address to
 * Module1.DestructAString.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct AString
{
  private long nativeData;

  [SpecialName]
  public static unsafe void ReleaseNative(AString* str) => Module1.DestructAString(str);
}
