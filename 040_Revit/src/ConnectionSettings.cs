/*
 * Opaque 24-byte native value type whose only behavior is passing a pointer to
 * Module1.DestructConnectionSettings.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct ConnectionSettings
{
  private long m_value;

  public static unsafe void DestroyNative(ConnectionSettings* settings)
  {
    Module1.DestructConnectionSettings(settings);
  }
}
