/*
 * Declares a COM-imported collection of extreme values, as returned by the multi-value queries of
 * the finite element result server. Entries can be looked up by result type or by index.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("0B80D559-3407-4F4F-9CC5-155375DDED0C"), ComImport]
    public class RobotFeMultiExtremeValueClass : IRobotFeMultiExtremeValue, RobotFeMultiExtremeValue
    {
        /// <summary>
        /// Looks up an entry by an IRobotFeResultType value rather than by its position.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743809)]
        public virtual extern RobotFeExtremeValue GetByResType([In] IRobotFeResultType _result_type);
        /// <summary>
        /// Looks up an entry by an int index into the collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743810)]
        public virtual extern RobotFeExtremeValue Get([In] int _idx);
    }
}
