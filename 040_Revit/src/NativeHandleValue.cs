/*
 * Eight-byte native handle; AssignFrom zeroes the target's field and then copies source into it
 * through Module1.CopyHandleValue, doing nothing when target is null.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeHandleValue
{
  private long m_value;

  public static unsafe void AssignFrom(NativeHandleValue* target, NativeHandleValue* source)
  {
    if (target != null)
    {
      target->m_value = 0L;
      Module1.CopyHandleValue(target, source);
    }
  }
}
