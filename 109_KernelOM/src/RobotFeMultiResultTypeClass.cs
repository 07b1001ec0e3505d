/*
 * Declares a COM-imported list of finite element result types, built with Add and Remove and read
 * with Get by index. The finite element result server's MultiMinValue and MultiMaxValue take it as
 * their _result_ids argument.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("8BCAA9D4-38D4-4E5A-BE68-04CE3C11C12A"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class RobotFeMultiResultTypeClass : IRobotFeMultiResultType, RobotFeMultiResultType
    {
        [DispId(1610743809), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Add([In] IRobotFeResultType _result_type);
        [DispId(1610743810), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In] IRobotFeResultType _result_type);
        /// <summary>
        /// Returns the result type stored at _idx as an IRobotFeResultType value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743811)]
        public virtual extern IRobotFeResultType Get([In] int _idx);
    }
}
