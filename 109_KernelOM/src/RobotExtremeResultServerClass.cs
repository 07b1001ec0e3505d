/*
 * Declares a COM-imported extreme result server. MinValue and MaxValue each take a
 * RobotExtremeParams object and return a RobotExtremeValue, with both objects passed as COM
 * interface pointers.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("21847CC4-F092-4104-9E15-6AEEE3BAA9C4")]
    public class RobotExtremeResultServerClass : IRobotExtremeResultServer, RobotExtremeResultServer
    {
        /// <summary>
        /// _params is marshaled as a COM interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern RobotExtremeValue MinValue([In, MarshalAs(UnmanagedType.Interface)] RobotExtremeParams _params);
        /// <summary>
        /// Mirrors MinValue on the next dispatch id, taking the same parameter type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743809)]
        public virtual extern RobotExtremeValue MaxValue([In, MarshalAs(UnmanagedType.Interface)] RobotExtremeParams _params);
    }
}
