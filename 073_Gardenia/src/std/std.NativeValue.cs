using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [UnsafeValueType]
    internal struct NativeValue
    {
        /// <summary>
        /// Only the first 8 bytes are named. StructLayout Size = 32 reserves the rest so the struct
        /// keeps the full native size.
        /// </summary>
        long _storage;

        [SpecialName]
        public static unsafe void CopyFrom(NativeValue* target, NativeValue* source)
        {
            if (target != null)
                NativeMethods.NativeValueCopyConstruct(target, source);
        }
    }
}
