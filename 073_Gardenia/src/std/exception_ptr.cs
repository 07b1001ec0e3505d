/*
 * Lays out a 16-byte opaque native exception pointer and offers static helpers that copy into one
 * or destroy one through native routines.
 */
namespace std
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.CompilerServices;

    /// <summary>
    /// <para>Defines an opaque wrapper for the an implementation-dependent exception pointer type.</para>
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal unsafe struct exception_ptr
    {
        /// <summary>
        /// Only eight bytes are declared; Size = 16 pads the struct out to the native size.
        /// </summary>
        private long storage;
        
        [SpecialName]
        public static void AssignFrom(exception_ptr* @this, exception_ptr* replacement)
        {
            // A null target skips the copy; replacement is not checked here.
            if (@this != null)
            {
                Module1.__ExceptionPtrCopy((void*) @this, (void*) replacement);
            }
        }
        
        [SpecialName]
        public static void Destroy(exception_ptr* @this)
        {
            Module1.__ExceptionPtrDestroy((void*) @this);
        }
    }
}
