/*
 * Wraps a COM coclass for double values addressed by an int index. SetSize takes a count, and Set
 * and Get write or read one entry in native code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport]
    [Guid("9190A446-B9FF-4D8D-8B05-EECF7EAF7E00")]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class RobotValuesArrayClass : IRobotValuesArray, RobotValuesArray
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        public virtual extern void SetSize([In] int Count);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        public virtual extern void Set([In] int idx, [In] double val);

        /// <summary>
        /// The double is returned by value, so no wrapper object is created for the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        public virtual extern double Get([In] int idx);
    }
}
