/*
 * Eight-byte native value type; DestroyNative passes its pointer to Module1.DestructForgeTypeId
 * and does nothing else.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ForgeTypeId
{
  private long m_value;

  public static unsafe void DestroyNative(ForgeTypeId* typeId)
  {
    Module1.DestructForgeTypeId(typeId);
  }
}
